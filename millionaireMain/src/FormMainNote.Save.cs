/*
 * Saves the ledger grid dw_list into noteData and keeps the linked tax documents in the separate
 * taxAccount.dtz database in step. On the shared oleDbConnection1 it reads supplier details when
 * needed, validates every row and stops at the first bad one, registers unknown client names, then
 * inserts rows marked "I" and updates the other changed rows. For each written row, the noterecipt
 * code, the side (b or a) that holds money, and the ii_auto flags decide whether a receipt in
 * taxAccountGetTable or an invoice in taxAccountTable is created, rewritten or removed. The
 * document's ta_no is then stored back on the row, and the grid is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace millionaireMain
{
	//간편 장부
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		#region "DB 저장"
		//DB 저장
		private void labelSave_Click(object sender, System.EventArgs e)
		{
			//161222
			if (checkRegister())
			{
				// checkRegister returning true aborts the save before any UI or database work, so
				// nothing is hidden and no connection is opened.
				return;
			}			

			//달력 메뉴 숨기기
			monthCalendar1.Visible = false;
			//거래처 미니 창 숨기기
			dw_client_mini.Visible = false;
			//적요 미니 창 숨기기 168720
			dw_notememo_mini.Visible = false;
			//계정 미니 창 숨기기 168720
			dw_code_mini.Visible = false;


			// isThereTax is set only in the catch blocks of the client-based document branches,
			// both when a document is created and when one is rewritten. Nothing clears it during
			// the save, so one failure in any row is enough to change the final message.
			bool isThereTax = false;

			// iRowCount counts every row that is not "N", including blank new rows that the insert
			// step later skips. A grid holding only blank new rows therefore passes the "nothing
			// to save" check and writes nothing.
			int iRowCount = 0;
			// dValue is reused: it holds the 0 for spare invoice item slots 2 to 4, the 1 for
			// ac_amount1, and once the stock count on the update path.
			double dValue = 0;

            // Application.StartupPath is the executable's folder. It becomes the location of
            // taxAccount.dtz whenever millionaireMain.is_dbFolder holds the default-folder label
            // "기본 폴더".
            string strApplicationPath = Application.StartupPath;

			// iValue1 carries the noteNo of the ledger row being handled, iValue2 the ta_no
			// already linked to that row, and iValue3 the ta_no that is finally written back to
			// noteData.ta_no.
			int iValue1 = 0;
			int iValue2 = 0;
			int iValue3 = 0;

			// sSpace holds a figure rewritten with spaces between its digits. sValue holds the
			// clientSn read by client name; several branches use it only as an existence test.
			string sSpace = "";
			string sValue = "";

			// iValue4, iValue5 and iValue6 are the a-side supply amount, the a-side tax and their
			// sum, converted from the grid's doubles for the invoice columns.
			int iValue4 = 0;
			int iValue5 = 0;
			int iValue6 = 0;

			// lValue1 is the running ta_codeNo of a new tax invoice. It is a long because the
			// codes carry year and month in their upper digits, as in 2020050001.
			long lValue1 = 0;

			string ls_value = "";
			string sql = "";

			// ii indexes characters in the digit-spacing loops. i is the 1-based grid row index
			// shared by the validation, registration and write loops.
			int ii = 0;
			int i = 0;

			//공급자
			string cm_register = "";
			// The cm_ values describe the supplier. They are filled once before the row loops and
			// copied into every taxAccountTable row this save writes or rewrites.
			string cm_name = "";
			string cm_owner = "";
			string cm_uptae = "";
			string cm_jongmok = "";
			string cm_address = "";

			//공급받는자
			string cp_register = "";
			// The cp_ values describe the counterparty of one invoice. Each invoice branch clears
			// them or reloads them from clientTable before use, so values from an earlier row do
			// not carry over.
			string cp_name = "";
			string cp_owner = "";
			string cp_type1 = "";
			string cp_type2 = "";
			string cp_address = "";


			// AcceptText pushes the cell still being edited into the grid; without it the value
			// the user just typed would not be read by GetItemString below.
			dw_list.AcceptText();

			// The current row is kept here because readData at the end reloads the grid, and the
			// cursor is put back on this row number if it still exists.
			int nn_currentRow = dw_list.CurrentRow;

			
			// The shared connection may already be open from another handler; opening it twice
			// would throw, so it is opened only when closed. Every early return after this point
			// closes it again.
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			
			//사업자 정보 가져오기
			if(ii_autoOTax == 1 || ii_autoReciptO == 1)
			{
				// Supplier fields are read only when an outgoing tax invoice or outgoing receipt
				// may be generated, since only the taxAccountTable inserts use them.
				sql =	" select "; 
				// The query has no WHERE clause, so every companyInformation row is read. Reader
				// columns 2 to 5 supply cm_owner, cm_uptae, cm_jongmok and cm_address.
				sql +=	"		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
				sql +=	"	from "; 
				sql +=	"		companyInformation ";

                oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
				
				OleDbDataReader reader = oleDbCommand1.ExecuteReader();
				
				// If companyInformation holds several rows, the last one read wins; if it holds
				// none, the cm_ fields stay empty strings and are written as such.
				while(reader.Read())
				{							
					//사업자 정보
					cm_register = millionaireMain.is_register;
					// The register number and the name are copied from millionaireMain.is_register
					// and is_name, not from reader columns 0 and 1.
					cm_name = millionaireMain.is_name;
					// GetString throws on a DBNull column, so these columns must hold text for the
					// save to proceed.
					cm_owner = reader.GetString(2);
					cm_uptae = reader.GetString(3);
					cm_jongmok = reader.GetString(4);
					cm_address = reader.GetString(5);
                }
				
				// The reader is closed before any other command runs on oleDbConnection1, since an
				// OleDb connection serves one open data reader at a time.
				reader.Close();
				oleDbCommand1.Dispose();
			}

			// Set when any live row carries a c_money or c_tax amount; the warning is shown once
			// after the loop, not per row.
			bool b_ajaMaemaeWarning =false;

			//현재 자료가 있는지 체크
			for(i = 1;i < dw_list.RowCount+1;i++)
			{
				// Rows with status "N" are unchanged and are skipped everywhere; iRowCount counts
				// only rows that will be written.
				if(dw_list.GetItemString(i,"row_status") != "N")
				{
					iRowCount = iRowCount + 1;
				}

				//세금계산서 연계되지 않는다는 메세지 안내
				//당기순자산 증감계정에 매출매입거래 입력시(매매계정 입력시) 세금계산서 같은 증빙서와 연계되지 않습니다. <-- 경고, 거래 내역 저장시 1회만 출력
				if(dw_list.GetItemDouble(i,"c_money") != 0 || dw_list.GetItemDouble(i,"c_tax") != 0 )
				{
					//삭제가 입력되었는지 체크
					if(dw_list.GetItemString(i,"row_status") != "N")
					{
						b_ajaMaemaeWarning = true;
					}
				}


				// Row 1 is exempt from the date and account checks below only when it is the
				// carry-over row.
				if(i == 1 && dw_list.GetItemString(1, "noteDetail").IndexOf("이월금") > -1
					&& !dw_list.IsItemNull(1, "codeid") && dw_list.GetItemString(1, "codeid") == "-1") //171005
				{
					// A first row whose detail contains "이월금" with codeid "-1" is the carry-over
					// row; it needs no date.
					if(dw_list.GetItemString(1, "noteDetail").IndexOf("이월금") > -1
						&& !dw_list.IsItemNull(1, "codeid") && dw_list.GetItemString(1, "codeid") == "-1"
						)
					{
						; //이월금일때는 일자가 없어도된다.
					}
				}
				else
				{
					//연월일
					if(dw_list.IsItemNull(i,"notedate"))
					{
						// Each failure clears the old highlight, moves to, selects and scrolls to
						// the bad row so the user sees which one failed.
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);


						// These checks run on every row, including unchanged "N" rows, so an older
						// stored row with a bad date or account also blocks the save.
						MessageBox.Show("일자 입력이 되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						
						// The connection is closed on every validation failure so the next save
						// starts from a closed state.
						oleDbConnection1.Close();

						// Each failed check returns at once, so only the first bad row is
						// reported, and nothing has been written to noteData yet.
						return;
					}
					// notedate is stored as an eight-character yyyyMMdd string; the Substring
					// offsets below rely on that layout, e.g. "20200520" gives year 2020, month
					// 05, day 20.
					ls_value = dw_list.GetItemString(i,"notedate");

					//null 이었어.
					if(ls_value.Trim() == "")
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}

					//8자리여야해
					if(ls_value.Length != 8)
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						// A length other than 8 is rejected before any Substring call, so the
						// offsets 4 and 6 used below stay inside the string. For example,
						// "2020520" has 7 characters and stops here.
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}

					// 160467 빈칸 체크
					if(ls_value.ToString().IndexOf(" ") > -1)
					{
						dw_list.SelectRow(dw_list.CurrentRow,false); 
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						// "2020 520" has the right length and would reach the month parse as " 5",
						// which int parsing accepts because it allows leading white space. That is
						// why spaces get their own check and message.
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}

					// Only the month (characters 4 and 5) and the day (6 and 7) are parsed; the
					// year is not checked. TryParse protects the Convert.ToInt32 calls below,
					// which would throw on text such as "2020AB20". li_datePart is only a scratch
					// target.
					int li_datePart;
					if(!int.TryParse(ls_value.Substring(4,2), out li_datePart) || !int.TryParse(ls_value.Substring(6,2), out li_datePart))
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
						dw_list.SetRow(i);
						dw_list.SelectRow(i,true);
						dw_list.ScrollToRow(i);
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						oleDbConnection1.Close();
						return;
					}

					//월
					if(Convert.ToInt32(ls_value.ToString().Substring(4,2)) < 0)
					{
						// The month must be within 0 to 12 and the day within 0 to 31. A sign
						// inside the string reaches these checks: "2020-520" parses its month as
						// -5 and is rejected here.
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}

					//월
					if(Convert.ToInt32(ls_value.ToString().Substring(4,2)) > 12)
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}
					
					//일
					if(Convert.ToInt32(ls_value.ToString().Substring(6,2)) < 0)
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);
						
						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}

					//일
					if(Convert.ToInt32(ls_value.ToString().Substring(6,2)) > 31)
					{
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}
					
					//계정
					if(dw_list.IsItemNull(i,"codeid"))
					{
						// codeid is tested for null before GetItemString reads it below. Rows with
						// codeid "-1" skip the account lookup, but their date is still checked
						// unless they are the row-1 carry-over entry.
						dw_list.SelectRow(dw_list.CurrentRow,false);
					
						dw_list.SetRow(i);
					
						dw_list.SelectRow(i,true);
					
						dw_list.ScrollToRow(i);

						MessageBox.Show("계정이 선택되지않은 자료가 있습니다.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

						oleDbConnection1.Close();

						return;
					}
					
					// codeid "-1" marks the carry-over entry and needs no lookup in codeManager;
					// those rows are also skipped by both save loops below.
					if(dw_list.GetItemString(i,"codeid") != "-1")
					{
						// The count is taken over all of codeManager, hidden accounts included, so
						// a row that keeps an account later hidden from the entry list still
						// saves.
						sql =	" select ";
						sql +=	"		count(*) ";
						sql +=	" from ";
						sql +=	"		codeManager ";
						sql +=	" where ";
						sql +=	"		codeid = @codeid";


						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

						// OleDb binds parameters by position, not by name, so the order of Add
						// calls must match the order of placeholders in the SQL.
						oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i,"codeid"));

						try
						{
							// On a query error the code falls through with an empty string, which
							// is then treated the same as a missing account.
							ls_value = oleDbCommand1.ExecuteScalar().ToString();
						}
						catch(Exception ex)
						{
							ex.Message.ToString();
							MessageBox.Show(ex.Message.ToString(),"체크7");
							ls_value = "";
						}
						oleDbCommand1.Dispose();
						
						// A count of 0 means the account id is not in codeManager and the row is
						// rejected.
						if(ls_value.Trim() == "" || ls_value.Trim() == "0")
						{
							if(dw_list.GetItemString(i,"codeid") != "-1")
							{
								dw_list.SelectRow(dw_list.CurrentRow,false);
					
								dw_list.SetRow(i);
					
								dw_list.SelectRow(i,true);
					
								dw_list.ScrollToRow(i);

								MessageBox.Show("계정이 올바르지않게 선택된 자료가 있습니다.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

								oleDbConnection1.Close();

								return;
							}
						}
						else if(dw_list.GetItemDouble(i,"noteRecipt") < 0 || dw_list.GetItemDouble(i,"noteRecipt") > 5)
						{
							// The receipt code is checked only when the account exists. It must be
							// one of the six codes 0 to 5 that loadReciptList defines; rows with
							// codeid "-1" never reach this check.
							dw_list.SelectRow(dw_list.CurrentRow,false);
					
							dw_list.SetRow(i);
					
							dw_list.SelectRow(i,true);
					
							dw_list.ScrollToRow(i);

							MessageBox.Show("비고가 올바르게 선택되지않은 자료가 있습니다.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);

							oleDbConnection1.Close();

							return;							
						}
					}
				}
			}	

			// The warning does not stop the save; rows with c_money or c_tax are still written,
			// only no document is linked for them.
			if(b_ajaMaemaeWarning)
			{
				//세금계산서 연계되지 않는다는 메세지 안내
				//당기순자산 증감계정에 매출매입거래 입력시(매매계정 입력시) 세금계산서 같은 증빙서와 연계되지 않습니다. <-- 경고, 거래 내역 저장시 1회만 출력
				MessageBox.Show("매매 계정은 세금계산서 등의 증빙서와 자동 연동되지 않습니다.\r\n\r\n세금계산서 등은 [증빙서] 메뉴에서 직접 등록을 해주십시오.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}


			//저장할 항목이 없음
			if(iRowCount == 0)
			{
				// This return comes after the trade-account warning may already have been shown.
				// No row has been written at this point, because all writes follow this check.
				MessageBox.Show("저장할 내용이 없습니다.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}


			
			//신규 거래처 자동 등록 160468
			for(i = 1;i < dw_list.RowCount+1;i++)
			{
				// First pass: register missing client names before any entries are written, so
				// later clientSn lookups by name can find them.
				if(dw_list.GetItemString(i,"row_status") != "N" &&  dw_list.GetItemString(i,"codeid") != "-1")
				{

                    // Client registration happens only when ib_autoSaveCompany is set and the
                    // company name is not blank.
                    if(dw_list.GetItemString(i,"notecompany").Trim() != "" && ib_autoSaveCompany)
					{
				
						// The count runs for every changed row that has a company name, even when
						// the same name repeats. After the first insert, later rows with that name
						// find it and add nothing.
						sql =	" select ";
						sql +=	"		count(*) ";
						sql +=	" from ";
						sql +=	"		clientTable ";
						sql +=	"	where ";
						sql +=	"		clientName = @clientName";


						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						
						oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));
					
						// Names are matched exactly as typed, untrimmed, so a name with trailing
						// spaces is treated as a different client.
						ls_value = oleDbCommand1.ExecuteScalar().ToString();

						oleDbCommand1.Dispose();

						if(ls_value.Trim() == "" || ls_value.Trim() == "0")
						{

							// The new client row gets only a name. Its clientSn is not set here,
							// so the later serial lookups find the client but read whatever the
							// table holds for an unset serial.
							sql =	" insert into clientTable ";
							sql +=	"		(clientName) ";
							sql +=	"	values ";
							sql +=	"		(@clientName) ";


							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						
							oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));
					
							oleDbCommand1.ExecuteNonQuery();
					
							oleDbCommand1.Dispose();

						}

					}
				}
			}
			
			
			//dw_list
			for(i = 1;i < dw_list.RowCount+1;i++)
			{
				// Second pass writes the entries; unchanged rows and the carry-over row are
				// skipped.
				if(dw_list.GetItemString(i,"row_status") != "N" && dw_list.GetItemString(i,"codeid") != "-1")
				{
					
					//입력
					if(dw_list.GetItemString(i,"row_status") == "I")
					{
						
						// A new row with no company, no detail and all six amounts zero is treated
						// as blank and not inserted.
						if(dw_list.GetItemString(i,"notecompany").Trim() != "" ||
							dw_list.GetItemString(i,"notedetail").Trim() != "" ||
							dw_list.GetItemDouble(i,"a_money") != 0 ||
							dw_list.GetItemDouble(i,"a_tax") != 0 ||
                            dw_list.GetItemDouble(i,"b_money") != 0 ||
                            dw_list.GetItemDouble(i,"b_tax") != 0 ||
                            dw_list.GetItemDouble(i,"c_money") != 0 ||
                            dw_list.GetItemDouble(i,"c_tax") != 0)
						{	
							// The Add calls below follow this column list one for one, because
							// OleDb binds by position. A new column needs its parameter added at
							// the same place in the sequence.
							sql =	" insert into noteData ";
							sql +=	"		(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, a_cashNoteMoney, b_cashNoteMoney, c_money, c_tax, noterecipt, notememo, p_no) ";
							sql +=	"	values ";
							sql +=	"		(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @a_cashNoteMoney, @b_cashNoteMoney, @c_money, @c_tax, @noterecipt, @notememo, @p_no) ";

					
							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
							// notedate is stored as the same eight-character text that the
							// validation pass checked; the invoice branches cut it up again with
							// Substring.
							oleDbCommand1.Parameters.Add("@notedate",dw_list.GetItemString(i,"notedate")); 
							oleDbCommand1.Parameters.Add("@codeid",dw_list.GetItemString(i,"codeid")); 
							if(dw_list.GetItemString(i,"notecompany").Trim() == "")
							{
							// A blank text field is stored as a single space, not as an empty
							// string; the same rule is used for company, detail and memo
							// throughout.
							oleDbCommand1.Parameters.Add("@notecompany"," "); 
							}
							else
							{
							oleDbCommand1.Parameters.Add("@notecompany",dw_list.GetItemString(i,"notecompany")); 
							}
							
							if(dw_list.GetItemString(i,"notedetail").Trim() == "")
							{
							oleDbCommand1.Parameters.Add("@notedetail"," "); 
							}
							else
							{
							oleDbCommand1.Parameters.Add("@notedetail",dw_list.GetItemString(i,"notedetail")); 
							}
							oleDbCommand1.Parameters.Add("@a_money",dw_list.GetItemDouble(i,"a_money")); 
							oleDbCommand1.Parameters.Add("@a_tax",dw_list.GetItemDouble(i,"a_tax")); 
							oleDbCommand1.Parameters.Add("@b_money",dw_list.GetItemDouble(i,"b_money")); 
							oleDbCommand1.Parameters.Add("@b_tax",dw_list.GetItemDouble(i,"b_tax"));
							// The cash-note totals are supply plus tax, e.g. a_money 10000 and
							// a_tax 1000 give a_cashNoteMoney 11000.
							oleDbCommand1.Parameters.Add("@a_cashNoteMoney",(dw_list.GetItemDouble(i,"a_money") + dw_list.GetItemDouble(i,"a_tax"))); 
							oleDbCommand1.Parameters.Add("@b_cashNoteMoney",(dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
							oleDbCommand1.Parameters.Add("@c_money",dw_list.GetItemDouble(i,"c_money")); 
							oleDbCommand1.Parameters.Add("@c_tax",dw_list.GetItemDouble(i,"c_tax")); 
							// noterecipt is stored as the grid's double value, one of the codes 0
							// to 5 accepted during validation.
							oleDbCommand1.Parameters.Add("@noterecipt",dw_list.GetItemDouble(i,"noterecipt")); 
							if(dw_list.GetItemString(i,"notememo").Trim() == "")
							{
							oleDbCommand1.Parameters.Add("@notememo"," "); 
							}
							else
							{
							oleDbCommand1.Parameters.Add("@notememo",dw_list.GetItemString(i,"notememo")); 
							}
							// p_no 0 is the no-project entry that fillProject places at the top of
							// the project list.
							oleDbCommand1.Parameters.Add("@p_no",dw_list.GetItemDouble(i,"p_no")); 

							// The row is inserted before any document work, so it exists when its
							// noteNo is looked up. An error here leaves the method, with the rows
							// saved earlier in the loop already written.
							oleDbCommand1.ExecuteNonQuery();
					
							oleDbCommand1.Dispose();

							#region "증빙서 작성 부분 -- 매출 현금 영수증"

							//receive_out
							if(dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax") != 0)
							{
								//증빙서 복사 안함
								if(dw_list.GetItemDouble(i,"noterecipt") == 0)
								{
									// Code 0 (영) on the b side creates a receipt row only when
									// ii_autoReciptI is 1. The b side is tried first, so a row
									// with money on both sides gets only its b-side document. For
									// example, b_money 5000 with a_money 3000 ends here, while
									// b_money 1000 with b_tax -1000 sums to 0 and falls to the a
									// side.
									if(ii_autoReciptI == 1)
									{

										// The new entry's noteNo is taken as max(noteNo) among
										// rows with cashNoteOnly = 'N'. This assumes that row is
										// the one just inserted and that no other writer inserts
										// in between.
										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										// The scalar is converted through its text. A DBNull max
										// would give an empty string, which Convert.ToInt32
										// rejects with a FormatException.
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();	


										// Linked documents live in a separate taxAccount.dtz Jet
										// database, either beside the executable or in the folder
										// the user configured.
										OleDbConnection oleDbConnection3 = new OleDbConnection();
										// The two connection strings differ only in the folder.
										// The same pair is rebuilt in every document branch below,
										// so a change to the file name or the provider has to be
										// made in each copy.
										if(millionaireMain.is_dbFolder == "기본 폴더")
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										else
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										oleDbConnection3.Open();


										sql =	" insert into taxAccountGetTable ";
										sql +=	"		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
										sql +=	" values ";
										sql +=	"		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										// get_date and buy_date both take the row's notedate text.
										// totalmoney is the gross receipt amount b_money plus
										// b_tax, so 20000 and 2000 give 22000.
										oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

										if(dw_list.GetItemString(i,"notecompany").Trim() == "")
										{
											oleDbCommand1.Parameters.Add("@cp_name", " ");
										}
										else
										{
											oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
										}
										// memo0 takes notememo as typed, without the single-space
										// substitution used for noteData. as_stock takes the
										// detail text.
										oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i,"notememo"));										
										oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
										oleDbCommand1.Parameters.Add("@totalmoney", (dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
										oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
										// gettype is a single space in every receipt this save
										// writes.
										oleDbCommand1.Parameters.Add("@gettype", " ");
										// The ta_status codes "영", "세계", "카드" and "계" written to
										// the document tables follow the noterecipt value (0, 3, 4
										// and 2) that led to each branch.
										oleDbCommand1.Parameters.Add("@ta_status", "영");
										// noteNo ties the document back to the ledger row, and the
										// update-path queries on taxAccountGetTable find it by
										// this column.
										oleDbCommand1.Parameters.Add("@noteNo", iValue1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();

										// The new document number is read back as max(ta_no),
										// which assumes ta_no grows with each insert and that
										// nothing else wrote to the table meanwhile.
										sql =	" select ";
										sql +=	"		max(ta_no) ";
										sql +=	"	from ";
										sql +=	"		taxAccountGetTable ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
										
										oleDbCommand1.Dispose();

										// The document connection is closed before updating
										// noteData, so the two databases are never written
										// together in one transaction; a failure after the insert
										// leaves a document without a link.
										oleDbConnection3.Close();

										sql =	" update ";
										sql +=	"		noteData ";
										sql +=	"	set ";
										// The ids are integers built by code, so plain
										// concatenation here does not take user text.
										sql += "		ta_no = " + iValue3.ToString();
										sql +=	" where ";
										sql +=	"		noteNo = " + iValue1.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										// After the link is written, setTax1 is called on the MDI
										// parent; the cast needs MdiParent to be a
										// millionaireMain. Receipt-table changes call setTax1, the
										// invoice branches for codes 2 and 3 call setTax2, and the
										// code 0 invoice branches call neither.
										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();									


                                        ((millionaireMain)MdiParent).setTax1(true);

									}
								}
								//세계 현금 영수증 복사
								else if(dw_list.GetItemDouble(i,"noterecipt") == 3 || dw_list.GetItemDouble(i,"noterecipt") == 4)
								{
                                    // With ii_autoITax 1, both 3 and 4 produce a document; with 2,
                                    // only 3 does. In both modes b_tax must be non-zero.
                                    if( ( ii_autoITax == 1 && dw_list.GetItemDouble(i,"b_tax") != 0 ) || ( ii_autoITax == 2 && dw_list.GetItemDouble(i,"noterecipt") == 3 && dw_list.GetItemDouble(i,"b_tax") != 0 ) )
                                    {

										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();

										// sValue keeps a single space when the company is blank,
										// and in that case no document is created at all because
										// the whole step sits inside the company check.
										sValue = " ";

										if(dw_list.GetItemString(i,"notecompany").Trim() != "")
										{

											sql =	" select ";
											sql +=	"		clientSn ";
											sql +=	" from ";
											sql +=	"		clientTable ";
											sql +=	"	where ";
											sql +=	"		clientName = @clientName";


											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));

											// Any failure in this block, including ExecuteScalar
											// returning null for an unknown client, is caught and
											// recorded in isThereTax, and the final message
											// reports that a document was skipped.
											try{

												sValue = oleDbCommand1.ExecuteScalar().ToString();


												OleDbConnection oleDbConnection3 = new OleDbConnection();
												if(millionaireMain.is_dbFolder == "기본 폴더")
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												else
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												oleDbConnection3.Open();
			

												sql =	" insert into taxAccountGetTable ";
												sql +=	"		(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, noteNo, ta_status) ";
												sql +=	" values ";
												sql +=	"		(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @noteNo, @ta_status) ";


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

												if(dw_list.GetItemString(i,"notecompany").Trim() == "")
												{
													oleDbCommand1.Parameters.Add("@cp_name", " ");
												}
												else
												{
													oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
												}
												// Here the tax and the supply amount go into
												// separate columns, while the receipt branches store
												// supply plus tax in totalmoney.
												oleDbCommand1.Parameters.Add("@totaltax", dw_list.GetItemDouble(i,"b_tax"));
												oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i,"notememo"));										
												oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
												oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i,"b_money"));
												oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
												oleDbCommand1.Parameters.Add("@gettype", " ");
												// businessCode takes the clientSn text read above. A
												// DBNull serial converts to an empty string instead
												// of throwing, so it is stored empty.
												oleDbCommand1.Parameters.Add("@businessCode", sValue);
												oleDbCommand1.Parameters.Add("@noteNo", iValue1);
												if(dw_list.GetItemDouble(i,"noterecipt") == 3)
												{
													oleDbCommand1.Parameters.Add("@ta_status", "세계");
												}
												else
												{
													oleDbCommand1.Parameters.Add("@ta_status", "카드");
												}

												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();

												sql =	" select ";
												sql +=	"		max(ta_no) ";
												sql +=	"	from ";
												sql +=	"		taxAccountGetTable ";

												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
										
												oleDbCommand1.Dispose();

												oleDbConnection3.Close();

												sql =	" update ";
												sql +=	"		noteData ";
												sql +=	"	set ";
												sql += "		ta_no = " + iValue3.ToString();
												sql +=	" where ";
												sql +=	"		noteNo = " + iValue1.ToString() ;


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();									


                                                ((millionaireMain)MdiParent).setTax1(true);

											}
											catch(Exception ex)
											{
												ex.Message.ToString();

												// The ledger row stays saved without a link from
												// this branch, and the loop continues with the next
												// row.
												isThereTax = true;
											}

											oleDbCommand1.Dispose();

										}

									}

								}
								//계 현금 영수증 복사
								else if(dw_list.GetItemDouble(i,"noterecipt") == 2)
								{
									// noterecipt 2 on the b side creates a "계" receipt row only
									// when ii_autoI is set.
									if(ii_autoI == 1)
                                    {

										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();	


										OleDbConnection oleDbConnection3 = new OleDbConnection();
										if(millionaireMain.is_dbFolder == "기본 폴더")
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										else
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										oleDbConnection3.Open();


										sql =	" insert into taxAccountGetTable ";
										sql +=	"		(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
										sql +=	" values ";
										sql +=	"		(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

										if(dw_list.GetItemString(i,"notecompany").Trim() == "")
										{
											oleDbCommand1.Parameters.Add("@cp_name", " ");
										}
										else
										{
											oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
										}
										oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i,"notememo"));										
										oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
										// Like the 영 receipt, this 계 receipt stores supply plus
										// tax as totalmoney and has no businessCode; only
										// ta_status differs.
										oleDbCommand1.Parameters.Add("@totalmoney", (dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
										oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
										oleDbCommand1.Parameters.Add("@gettype", " ");
										oleDbCommand1.Parameters.Add("@ta_status", "계");
										oleDbCommand1.Parameters.Add("@noteNo", iValue1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();

										sql =	" select ";
										sql +=	"		max(ta_no) ";
										sql +=	"	from ";
										sql +=	"		taxAccountGetTable ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
										
										oleDbCommand1.Dispose();

										oleDbConnection3.Close();

										sql =	" update ";
										sql +=	"		noteData ";
										sql +=	"	set ";
										sql += "		ta_no = " + iValue3.ToString();
										sql +=	" where ";
										sql +=	"		noteNo = " + iValue1.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();									


                                        ((millionaireMain)MdiParent).setTax1(true);

									}

								}

							}
							#endregion 반영 완료

							#region "증빙서 작성 부분 -- 매입 세금계산서"

							else if(dw_list.GetItemDouble(i,"a_money") + dw_list.GetItemDouble(i,"a_tax") != 0)
							{
								//증빙서 복사 안함
								if(dw_list.GetItemDouble(i,"noterecipt") == 0)
								{
									// Code 0 on the a side writes a full invoice row with ta_type
									// "O" when ii_autoReciptO is 1. That flag is one of the two
									// that made the supplier details load at the start.
									if(ii_autoReciptO == 1)
									{

										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();

										// cp_name is set from the row here, and cp_register,
										// cp_owner, cp_type1, cp_type2 and cp_address are
										// cleared to empty strings.
										cp_name = dw_list.GetItemString(i,"notecompany"); //160952
										cp_register = "";
										cp_owner = "";
										cp_type1 = "";
										cp_type2 = "";
										cp_address = "";


										OleDbConnection oleDbConnection3 = new OleDbConnection();
										if(millionaireMain.is_dbFolder == "기본 폴더")
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										else
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										oleDbConnection3.Open();

										//부가세
										iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
										iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
										iValue6 = iValue4 + iValue5;


										sql =	" insert into taxAccountTable ";
										sql +=	"		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
										sql +=	"		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
										sql +=	"		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
										sql +=	"		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
										sql +=	"		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
										sql +=	"		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
										sql +=	"		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
										sql +=	" values ";
										sql +=	"		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
										sql +=	"		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
										sql +=	"		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
										sql +=	"		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
										sql +=	"		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
										sql +=	"		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
										sql +=	"		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										//입력한 값
										oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
										oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
										oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
										// ac_space is 11 minus the number of digits in the total,
										// e.g. 11000 has 5 digits and gives 6.
										oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
										oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
										oleDbCommand1.Parameters.Add("@ac_month2", " ");  
										oleDbCommand1.Parameters.Add("@ac_month3", " "); 
										oleDbCommand1.Parameters.Add("@ac_month4", " "); 
										oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
										oleDbCommand1.Parameters.Add("@ac_day2", " "); 
										oleDbCommand1.Parameters.Add("@ac_day3", " "); 
										oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
										// ac_stock1 takes the trimmed detail as the item text, so
										// a blank or single-space detail is written as an empty
										// string here.
										oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
										oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
										oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
										oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
										oleDbCommand1.Parameters.Add("@ac_size1", " "); 
										oleDbCommand1.Parameters.Add("@ac_size2", " "); 
										oleDbCommand1.Parameters.Add("@ac_size3", " "); 
										oleDbCommand1.Parameters.Add("@ac_size4", " "); 
										dValue = 0;
										// On this receipt invoice, the unit price, the first
										// payment line and both totals all hold the gross iValue6.
										// For example, a_money 10000 and a_tax 1000 give 11000 for
										// ac_each1, ac_pay1, totalmoney and total1, and 1000 for
										// ac_vat1.
										oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
										oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
										oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_each4", dValue);
										dValue = 1;
										// The invoice always has one line item with quantity 1,
										// and its unit price is the whole amount.
										oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
										dValue= 0;
										oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
										oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
										oleDbCommand1.Parameters.Add("@ac_pay1", iValue6);
										oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
										oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
										oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
										oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
										oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
										oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
										oleDbCommand1.Parameters.Add("@cm_register", cm_register);
										oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
										oleDbCommand1.Parameters.Add("@cm_address", cm_address);
										oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
										oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
										// cp_register, cp_address, cp_owner and the type columns
										// receive the empty strings set above, so this invoice
										// carries only the counterparty's name.
										oleDbCommand1.Parameters.Add("@cp_register", cp_register);
										oleDbCommand1.Parameters.Add("@cp_name", cp_name);
										oleDbCommand1.Parameters.Add("@cp_address", cp_address);
										oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
										oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
										// memo0 to memo4 are single spaces on every invoice this
										// save writes or rewrites.
										oleDbCommand1.Parameters.Add("@memo0", " ");
										oleDbCommand1.Parameters.Add("@memo1", " "); 
										oleDbCommand1.Parameters.Add("@memo2", " "); 
										oleDbCommand1.Parameters.Add("@memo3", " ");
										oleDbCommand1.Parameters.Add("@memo4", " "); 
										oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
										oleDbCommand1.Parameters.Add("@total1", iValue6);
										dValue = 0;
										oleDbCommand1.Parameters.Add("@total2", dValue); 
										oleDbCommand1.Parameters.Add("@total3", dValue); 
										oleDbCommand1.Parameters.Add("@total4", dValue); 
										// bookno gets the four-digit year and bookho the two-digit
										// month of the entry, such as "2020" and "05". ac_check is
										// "1" on every invoice this save writes.
										oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
										oleDbCommand1.Parameters.Add("@ac_check","1"); 
										oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
										oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
										// ta_codeno is 0 for automatically created receipts; only
										// the tax-invoice branch computes a running code.
										oleDbCommand1.Parameters.Add("@ta_codeno", dValue); 


										
										// The tax figure is written digit by digit with spaces
										// between, e.g. 1000 becomes "1 0 0 0"; no space follows
										// the last digit. A negative value keeps its minus sign as
										// its own slot.
										sSpace = "";
										ls_value = iValue5.ToString();
									
										for(ii = 1;ii<ls_value.Length+1;ii++)
										{
											sSpace += ls_value.Substring(ii-1,1);

											if(ii < ls_value.Length)
											{
												sSpace += " ";
											}
										}
										oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
										
										sSpace = "";
										// The gross total is spaced the same way for totalpay, so
										// 11000 becomes "1 1 0 0 0".
										ls_value = iValue6.ToString();
									
										for(ii = 1;ii<ls_value.Length+1;ii++)
										{
											sSpace += ls_value.Substring(ii-1,1);

											if(ii < ls_value.Length)
											{
												sSpace += " ";
											}
										}
										oleDbCommand1.Parameters.Add("@totalpay", sSpace); 


										// ta_status 영 with ta_type O marks this invoice; the
										// a-side code 2 insert uses 계 with the same type.
										oleDbCommand1.Parameters.Add("@ta_status", "영"); 
										oleDbCommand1.Parameters.Add("@ta_type", "O"); 

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();

										sql =	" select ";
										sql +=	"		max(ta_no) ";
										sql +=	"	from ";
										sql +=	"		taxAccountTable ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
										
										oleDbCommand1.Dispose();

										oleDbConnection3.Close();

										sql =	" update ";
										sql +=	"		noteData ";
										sql +=	"	set ";
										sql += "		ta_no = " + iValue3.ToString();
										sql +=	" where ";
										sql +=	"		noteNo = " + iValue1.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();	
									}
								}

								//세계 현금 영수증 복사
								else if(dw_list.GetItemDouble(i,"noterecipt") == 3 || dw_list.GetItemDouble(i,"noterecipt") == 4)
								{
									// With ii_autoOTax 1, both 3 and 4 produce an invoice; with 2,
									// only 3 does. Unlike the b side, a zero a_tax does not
									// prevent it.
									if(ii_autoOTax == 1 || (ii_autoOTax == 2 && dw_list.GetItemDouble(i,"noterecipt") == 3) )
                                    {

										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();


										// With a blank company name no invoice is made, and
										// isThereTax is not set, so the final message does not
										// mention the missing document.
										if(dw_list.GetItemString(i,"notecompany").Trim() != "")
										{

											// cp_name and the detail lookup that follows use the
											// trimmed company text.
											cp_name = dw_list.GetItemString(i,"notecompany").Trim(); //160952

											sql =	" select ";
											sql +=	"		clientSn, type1, type2, cRepresent, address";
											sql +=	"	from ";
											sql +=	"		clientTable ";
											sql +=	"	where ";
											sql +=	"		clientName = @clientName";


											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany").Trim());

											OleDbDataReader reader = oleDbCommand1.ExecuteReader();
	
		                                    // The counterparty fields are reset before reading so
		                                    // a client with no row in clientTable does not inherit
		                                    // the previous row's values.
		                                    cp_register = "";
		                                    cp_owner = "";

		                                    cp_type1 = "";
		                                    cp_type2 = "";

                                            cp_address = "";
		
		
											// If several clients share the name, the last one read
											// wins; a DBNull column makes GetString throw outside
											// any try, and the save aborts.
											while(reader.Read())
											{	
												// The select's column order decides the mapping.
												// clientSn becomes cp_register, cRepresent becomes
												// cp_owner, address becomes cp_address, and type1
												// and type2 become cp_type1 and cp_type2, which are
												// later written as cp_uptae and cp_jongmok.
												cp_register = reader.GetString(0);
												cp_owner = reader.GetString(3);
		    
												cp_type1 	= reader.GetString(1);
												cp_type2 	= reader.GetString(2);
												cp_address = reader.GetString(4);
											}
											reader.Close();
											

											oleDbCommand1.Dispose();


                                            sql =	" select ";
											sql +=	"		clientSn ";
											sql +=	" from ";
											sql +=	"		clientTable ";
											sql +=	"	where ";
											sql +=	"		clientName = @clientName";

											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));

											try{

												// The sValue read here is not one of the
												// taxAccountTable parameters. Its effect is that a
												// client missing from clientTable throws before
												// anything is written to the invoice database.
												sValue = oleDbCommand1.ExecuteScalar().ToString();


												OleDbConnection oleDbConnection3 = new OleDbConnection();
												if(millionaireMain.is_dbFolder == "기본 폴더")
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												else
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												oleDbConnection3.Open();

												//부가세
												iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
												iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
												iValue6 = iValue4 + iValue5;


												//조건에 부합되는 ta_codeNo값 추출
												lValue1 = 0;

												// The running code is kept per year and month. The
												// max is taken over invoices whose ac_year and
												// ac_month text match the entry, such as "2020" and
												// "05".
												sql =	" select ";
												sql +=	"		max(ta_codeNo) ";
												sql +=	"	from ";
												sql +=	"		taxAccountTable ";
												sql +=	"	where ";
                                                sql +=	"		ac_year = @ac_year ";
                                                sql +=	"		and ac_month = @ac_month ";  //161150 한달단위


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												// Year and month are bound as text cut from
												// notedate, the same form in which they are written
												// into ac_year and ac_month, so the filter compares
												// "05" with "05".
												oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4));
												oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2));

												try
												{
													// When a month has no invoices yet, the max is
													// DBNull, and its text is empty, so the first branch
													// builds the base code.
													ls_value = oleDbCommand1.ExecuteScalar().ToString().Trim();
													if(ls_value == "")
													{
														// With no code yet in that month, the base is
														// year*1000000 + month*10000, e.g. 2020/05 gives
														// 2020050000 and the first code becomes 2020050001.
														// Year times 1000000 is done in Int32, so a year
														// above 2147 would overflow.
														lValue1 = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4)) * 1000000 + Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2)) * 10000;
													}
													else
													{
														// An existing max is used as it is. For example,
														// 2020050007 becomes 2020050008 after the increment
														// below.
														lValue1 = Convert.ToInt64(ls_value);
													}
												}
												catch(Exception ex)
												{
													// A query failure, or a null max that makes ToString
													// throw, also falls back to the month base.
													ex.Message.ToString();

													//161150
													lValue1 = Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(0, 4)) * 1000000 + Convert.ToInt32(dw_list.GetItemString(i, "notedate").Substring(4, 2)) * 10000;

												}
			
												oleDbCommand1.Dispose();



												// Incrementing the max gives the next free code in
												// the month.
												lValue1 += 1;

												//최초 생성
												if(lValue1 == 1)
												{
													// This branch is reached only when the month's max
													// was 0, which happens when the month holds only
													// invoices with ta_codeNo 0, as written by the code
													// 0 and code 2 branches and by edits. The code then
													// becomes the yyyyMM text plus "01", so "202005"
													// gives 20200501.
													lValue1 = Convert.ToInt64(Convert.ToInt32(dw_list.GetItemString(i,"notedate").Substring(0,6)).ToString()+"01");
												}

												sql =	" insert into taxAccountTable ";
												sql +=	"		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
												sql +=	"		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
												sql +=	"		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
												sql +=	"		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
												sql +=	"		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
												sql +=	"		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
												// This insert leaves out ta_status and ta_type,
												// unlike the other taxAccountTable inserts.
												sql +=	"		 cp_owner, bookho, ta_codeNo, totaltax, totalpay) ";
												sql +=	" values ";
												sql +=	"		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
												sql +=	"		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
												sql +=	"		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
												sql +=	"		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
												sql +=	"		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
												sql +=	"		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
												sql +=	"		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay) ";
		
										
												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												//입력한 값
												oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
												oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
												oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
												oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
												oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
												oleDbCommand1.Parameters.Add("@ac_month2", " ");  
												oleDbCommand1.Parameters.Add("@ac_month3", " "); 
												oleDbCommand1.Parameters.Add("@ac_month4", " "); 
												oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
												oleDbCommand1.Parameters.Add("@ac_day2", " "); 
												oleDbCommand1.Parameters.Add("@ac_day3", " "); 
												oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
												oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
												oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
												oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
												oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
												oleDbCommand1.Parameters.Add("@ac_size1", " "); 
												oleDbCommand1.Parameters.Add("@ac_size2", " "); 
												oleDbCommand1.Parameters.Add("@ac_size3", " "); 
												oleDbCommand1.Parameters.Add("@ac_size4", " "); 
												dValue = 0;
												oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
												oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
												oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_each4", dValue);
												dValue = 1;
												oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
												dValue= 0;
												oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
												oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
												// On the tax-invoice path ac_pay1 and totalpay carry
												// only the supply amount, while the receipt path
												// uses supply plus tax.
												oleDbCommand1.Parameters.Add("@ac_pay1", iValue4);
												oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
												oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
												oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
												oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
												oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
												oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
												oleDbCommand1.Parameters.Add("@cm_register", cm_register);
												oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
												oleDbCommand1.Parameters.Add("@cm_address", cm_address);
												oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
												oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
												oleDbCommand1.Parameters.Add("@cp_register", cp_register);
												oleDbCommand1.Parameters.Add("@cp_name", cp_name);
												oleDbCommand1.Parameters.Add("@cp_address", cp_address);
												oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
												oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
												oleDbCommand1.Parameters.Add("@memo0", " ");
												oleDbCommand1.Parameters.Add("@memo1", " "); 
												oleDbCommand1.Parameters.Add("@memo2", " "); 
												oleDbCommand1.Parameters.Add("@memo3", " ");
												oleDbCommand1.Parameters.Add("@memo4", " "); 
												oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
												oleDbCommand1.Parameters.Add("@total1", iValue6);
												dValue = 0;
												oleDbCommand1.Parameters.Add("@total2", dValue); 
												oleDbCommand1.Parameters.Add("@total3", dValue); 
												oleDbCommand1.Parameters.Add("@total4", dValue); 
												oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
												oleDbCommand1.Parameters.Add("@ac_check","1"); 
												oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
												oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
												// ta_codeNo takes lValue1 as a long. The parameter
												// name's case differs from the placeholder, which
												// has no effect because binding is by position.
												oleDbCommand1.Parameters.Add("@ta_codeno", lValue1); 

												
												sSpace = "";
												ls_value = iValue5.ToString();
											
												for(ii = 1;ii<ls_value.Length+1;ii++)
												{
													sSpace += ls_value.Substring(ii-1,1);

													if(ii < ls_value.Length)
													{
														sSpace += " ";
													}
												}
												oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
											
												sSpace = "";
												// totalpay spells out the supply amount iValue4
												// here, so 10000 becomes "1 0 0 0 0", while totaltax
												// spells out the tax.
												ls_value = iValue4.ToString();
											
												for(ii = 1;ii<ls_value.Length+1;ii++)
												{
													sSpace += ls_value.Substring(ii-1,1);

													if(ii < ls_value.Length)
													{
														sSpace += " ";
													}
												}
												oleDbCommand1.Parameters.Add("@totalpay", sSpace); 



												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();

												sql =	" select ";
												sql +=	"		max(ta_no) ";
												sql +=	"	from ";
												sql +=	"		taxAccountTable ";

												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

												oleDbCommand1.Dispose();

												oleDbConnection3.Close();

												sql =	" update ";
												sql +=	"		noteData ";
												sql +=	"	set ";
												sql += "		ta_no = " + iValue3.ToString();
												sql +=	" where ";
												sql +=	"		noteNo = " + iValue1.ToString() ;


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();									


                                                ((millionaireMain)MdiParent).setTax2(true);
											}
											catch(Exception ex)
											{
												ex.Message.ToString();

												isThereTax = true;
											}

											oleDbCommand1.Dispose();

										}

									}
								}
								else if(dw_list.GetItemDouble(i,"noterecipt") == 2)
								{
									// Code 2 (계) on the a side writes an invoice when ii_autoO is
									// 1 and a company name is set. The cm_ values it uses were
									// read at the start only when ii_autoOTax or ii_autoReciptO is
									// 1; with only ii_autoO set they remain empty strings.
									if(ii_autoO == 1)
                                    {

										sql =	" select ";
										sql +=	"		max(noteNo) ";
										sql +=	"	from ";
										sql +=	"		noteData ";
										sql +=	"	where ";
										sql +=	"		cashNoteOnly = 'N' ";
					
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
										iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
										oleDbCommand1.Dispose();


										if(dw_list.GetItemString(i,"notecompany").Trim() != "")
										{

											cp_name = dw_list.GetItemString(i,"notecompany").Trim(); //160952

											sql =	" select ";
											sql +=	"		clientSn, type1, type2, cRepresent, address";
											sql +=	"	from ";
											sql +=	"		clientTable ";
											sql +=	"	where ";
											sql +=	"		clientName = @clientName";


											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany").Trim());

											OleDbDataReader reader = oleDbCommand1.ExecuteReader();
	
		                                    cp_register = "";
		                                    cp_owner = "";

		                                    cp_type1 = "";
		                                    cp_type2 = "";
		
		                                    cp_address = "";

											while(reader.Read())
											{	
													cp_register = reader.GetString(0);
													cp_owner = reader.GetString(3);
		    
													cp_type1 	= reader.GetString(1);
													cp_type2 	= reader.GetString(2);
													cp_address = reader.GetString(4);
											}
											reader.Close();
											

											oleDbCommand1.Dispose();


                                            sql =	" select ";
											sql +=	"		clientSn ";
											sql +=	" from ";
											sql +=	"		clientTable ";
											sql +=	"	where ";
											sql +=	"		clientName = @clientName";

											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));

											try{
												// As in the tax branch, a client missing from
												// clientTable throws here, and the invoice is
												// skipped with isThereTax set.
												sValue = oleDbCommand1.ExecuteScalar().ToString();


												OleDbConnection oleDbConnection3 = new OleDbConnection();
												if(millionaireMain.is_dbFolder == "기본 폴더")
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												else
												{
													oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
												}
												oleDbConnection3.Open();
			
												//부가세
												iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
												iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
												iValue6 = iValue4 + iValue5;



												sql =	" insert into taxAccountTable ";
												sql +=	"		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
												sql +=	"		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
												sql +=	"		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
												sql +=	"		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
												sql +=	"		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
												sql +=	"		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
												sql +=	"		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
												sql +=	" values ";
												sql +=	"		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
												sql +=	"		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
												sql +=	"		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
												sql +=	"		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
												sql +=	"		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
												sql +=	"		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
												sql +=	"		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												//입력한 값
												oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
												oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
												oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
												oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
												oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
												oleDbCommand1.Parameters.Add("@ac_month2", " ");  
												oleDbCommand1.Parameters.Add("@ac_month3", " "); 
												oleDbCommand1.Parameters.Add("@ac_month4", " "); 
												oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
												oleDbCommand1.Parameters.Add("@ac_day2", " "); 
												oleDbCommand1.Parameters.Add("@ac_day3", " "); 
												oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
												oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
												oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
												oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
												oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
												oleDbCommand1.Parameters.Add("@ac_size1", " "); 
												oleDbCommand1.Parameters.Add("@ac_size2", " "); 
												oleDbCommand1.Parameters.Add("@ac_size3", " "); 
												oleDbCommand1.Parameters.Add("@ac_size4", " "); 
												dValue = 0;
												oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
												oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
												oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_each4", dValue);
												dValue = 1;
												oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
												dValue= 0;
												oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
												oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
												// ac_pay1 and totalpay carry the supply amount and
												// totalmoney the gross, the same split as the tax
												// branch rather than the 영 receipt invoice.
												oleDbCommand1.Parameters.Add("@ac_pay1", iValue4);
												oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
												oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
												oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
												oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
												oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
												oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
												oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
												oleDbCommand1.Parameters.Add("@cm_register", cm_register);
												oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
												oleDbCommand1.Parameters.Add("@cm_address", cm_address);
												oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
												oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
												oleDbCommand1.Parameters.Add("@cp_register", cp_register);
												oleDbCommand1.Parameters.Add("@cp_name", cp_name);
												oleDbCommand1.Parameters.Add("@cp_address", cp_address);
												oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
												oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
												oleDbCommand1.Parameters.Add("@memo0", " ");
												oleDbCommand1.Parameters.Add("@memo1", " "); 
												oleDbCommand1.Parameters.Add("@memo2", " "); 
												oleDbCommand1.Parameters.Add("@memo3", " ");
												oleDbCommand1.Parameters.Add("@memo4", " "); 
												oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
												oleDbCommand1.Parameters.Add("@total1", iValue6);
												dValue = 0;
												oleDbCommand1.Parameters.Add("@total2", dValue); 
												oleDbCommand1.Parameters.Add("@total3", dValue); 
												oleDbCommand1.Parameters.Add("@total4", dValue); 
												oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
												oleDbCommand1.Parameters.Add("@ac_check","1"); 
												oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
												oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
												// ta_codeNo 0 keeps this invoice out of the monthly
												// running numbers. Such rows still count when the
												// tax branch takes a month's max, as described
												// there.
												oleDbCommand1.Parameters.Add("@ta_codeno", dValue); 


												sSpace = "";
												ls_value = iValue5.ToString();
											
												for(ii = 1;ii<ls_value.Length+1;ii++)
												{
													sSpace += ls_value.Substring(ii-1,1);

													if(ii < ls_value.Length)
													{
														sSpace += " ";
													}
												}
												oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
											
												sSpace = "";
												ls_value = iValue4.ToString();
											
												for(ii = 1;ii<ls_value.Length+1;ii++)
												{
													sSpace += ls_value.Substring(ii-1,1);

													if(ii < ls_value.Length)
													{
														sSpace += " ";
													}
												}
												oleDbCommand1.Parameters.Add("@totalpay", sSpace); 


												oleDbCommand1.Parameters.Add("@ta_status", "계"); 
												oleDbCommand1.Parameters.Add("@ta_type", "O"); 

												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();

												sql =	" select ";
												sql +=	"		max(ta_no) ";
												sql +=	"	from ";
												sql +=	"		taxAccountTable ";

												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

												iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

												oleDbCommand1.Dispose();

												oleDbConnection3.Close();

												sql =	" update ";
												sql +=	"		noteData ";
												sql +=	"	set ";
												sql += "		ta_no = " + iValue3.ToString();
												sql +=	" where ";
												sql +=	"		noteNo = " + iValue1.ToString() ;


												oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

												oleDbCommand1.ExecuteNonQuery();

												oleDbCommand1.Dispose();									


                                                ((millionaireMain)MdiParent).setTax2(true);

											}
											catch(Exception ex)
											{
												ex.Message.ToString();

												isThereTax = true;
											}

											oleDbCommand1.Dispose();


										}
									}

								}
							}

							#endregion 반영 완료
							
						}							
					}
					else
					{
						// Existing rows are updated by noteno. An update error is shown but does
						// not stop the other rows or the document steps.
						sql =	" update ";
						sql +=	"		noteData ";
						sql +=	" set ";
						sql +=	"		notedate = @notedate, ";
						sql +=	"		codeid = @codeid, ";
						sql +=	"		notecompany = @notecompany, ";
						sql +=	"		notedetail = @notedetail, ";
						sql +=	"		a_money = @a_money, ";
						sql +=	"		a_tax = @a_tax, ";
						sql +=	"		b_money = @b_money, ";
						sql +=	"		b_tax = @b_tax, ";
                        sql +=	"		a_cashNoteMoney = @a_cashNoteMoney, ";
						sql +=	"		b_cashNoteMoney = @b_cashNoteMoney, ";
						sql +=	"		c_money = @c_money, ";
						sql +=	"		c_tax = @c_tax, ";
						sql +=	"		noterecipt = @noterecipt, ";
						sql +=	"		notememo = @notememo, ";
						sql +=	"		p_no = @p_no ";
						sql +=	"	where ";
						sql +=	"		noteno = @noteno ";


						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
					
						// The SET list and the Add calls must stay in the same order, with @noteno
						// added last to match the WHERE clause.
						oleDbCommand1.Parameters.Add("@notedate",dw_list.GetItemString(i,"notedate")); 
						oleDbCommand1.Parameters.Add("@codeid",dw_list.GetItemString(i,"codeid")); 
						if(dw_list.GetItemString(i,"notecompany").Trim() == "")
						{
						oleDbCommand1.Parameters.Add("@notecompany"," "); 
						}
						else
						{
						oleDbCommand1.Parameters.Add("@notecompany",dw_list.GetItemString(i,"notecompany")); 
						}
						
						if(dw_list.GetItemString(i,"notedetail").Trim() == "")
						{
						oleDbCommand1.Parameters.Add("@notedetail"," "); 
						}
						else
						{
						oleDbCommand1.Parameters.Add("@notedetail",dw_list.GetItemString(i,"notedetail")); 
						}
						oleDbCommand1.Parameters.Add("@a_money",dw_list.GetItemDouble(i,"a_money")); 
						oleDbCommand1.Parameters.Add("@a_tax",dw_list.GetItemDouble(i,"a_tax")); 
						oleDbCommand1.Parameters.Add("@b_money",dw_list.GetItemDouble(i,"b_money")); 
						oleDbCommand1.Parameters.Add("@b_tax",dw_list.GetItemDouble(i,"b_tax"));
						oleDbCommand1.Parameters.Add("@a_cashNoteMoney",(dw_list.GetItemDouble(i,"a_money") + dw_list.GetItemDouble(i,"a_tax"))); 
						oleDbCommand1.Parameters.Add("@b_cashNoteMoney",(dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
						oleDbCommand1.Parameters.Add("@c_money",dw_list.GetItemDouble(i,"c_money")); 
						oleDbCommand1.Parameters.Add("@c_tax",dw_list.GetItemDouble(i,"c_tax")); 
						oleDbCommand1.Parameters.Add("@noterecipt",dw_list.GetItemDouble(i,"noterecipt")); 
						if(dw_list.GetItemString(i,"notememo").Trim() == "")
						{
						oleDbCommand1.Parameters.Add("@notememo"," "); 
						}
						else
						{
						oleDbCommand1.Parameters.Add("@notememo",dw_list.GetItemString(i,"notememo")); 
						}
						oleDbCommand1.Parameters.Add("@p_no",dw_list.GetItemDouble(i,"p_no")); 
						// noteno is a double in the grid; it is bound as a double and compared to
						// the integer key by the database.
						oleDbCommand1.Parameters.Add("@noteno",dw_list.GetItemDouble(i,"noteno")); 
		
						try{
							oleDbCommand1.ExecuteNonQuery();
						}
						catch(Exception ex){
							MessageBox.Show(ex.Message+"","체크8");
						}
					
						oleDbCommand1.Dispose();


						//증빙서 작성 여부 체크
						if(dw_list.GetItemDouble(i,"noterecipt") != 0 && dw_list.GetItemDouble(i,"noterecipt") != 2 && dw_list.GetItemDouble(i,"noterecipt") != 3 && dw_list.GetItemDouble(i,"noterecipt") != 4)
						{									
							// Codes 1 (현영) and 5 (기타) have no automatic document. When an edited
							// row holds one of them, any document still linked by ta_no is
							// unlinked and deleted.
							iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));

							sql =	" select ";
							sql +=	"		ta_no ";
							sql +=	"	from ";
							sql +=	"		noteData ";
							sql +=	"	where ";
							// noteNo is written into the text from iValue1, the integer taken from
							// the grid's noteno.
							sql +=	"		noteNo = " + iValue1.ToString() ;

						
							oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						
							// A null ta_no makes ToString throw here outside any try, which aborts
							// the save with the connection open.
							iValue2 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());


							oleDbCommand1.Dispose();	
						
							// The link is cleared before the document is deleted, so a failed
							// delete leaves an orphan document rather than a dangling link.
							if(iValue2 > 0)
							{

								//증빙서 NO 초기화
								sql =	" update  ";
								sql +=	"		noteData ";
								sql +=	"	set ";
								sql +=	"		ta_no = 0 ";
								sql +=	"	where ";
								sql +=	"		noteNo = " + iValue1.ToString() ;


								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

								oleDbCommand1.ExecuteNonQuery();

								oleDbCommand1.Dispose();

								//연결된 증빙서 삭제
								OleDbConnection oleDbConnection3 = new OleDbConnection();
								if(millionaireMain.is_dbFolder == "기본 폴더")
								{
									oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
								}
								else
								{
									oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
								}
								oleDbConnection3.Open();

								// The delete goes to the receipt table for a b-side amount and to
								// the invoice table for an a-side amount, following which side
								// currently has money.
								if(dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax") != 0)
								{

									sql =	" delete from ";
									sql +=	"		taxAccountGetTable ";
									sql +=	"	where ";
									sql +=	"		ta_no = " + iValue2.ToString() ;

						
									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
						
									oleDbCommand1.ExecuteNonQuery();


									oleDbCommand1.Dispose();	

                                    ((millionaireMain)MdiParent).setTax1(true);

								}
								else if(dw_list.GetItemDouble(i,"a_money") + dw_list.GetItemDouble(i,"a_tax") != 0)
								{

									sql =	" delete from ";
									sql +=	"		taxAccountTable ";
									sql +=	"	where ";
									sql +=	"		ta_no = " + iValue2.ToString() ;

						
									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
						
									oleDbCommand1.ExecuteNonQuery();


									oleDbCommand1.Dispose();	

                                    ((millionaireMain)MdiParent).setTax2(true);
								}

								// If neither side holds money, the document connection opens and
								// closes without a delete, while the row's ta_no has already been
								// set to 0.
								oleDbConnection3.Close();
							}
						}


						sql =	" select ";
												
						// This count uses the grid's current row, not row i. dValue is not read
						// again after this point.
						if(dw_list.GetItemString(dw_list.CurrentRow,"codeType") == "1") //매출
						{
							// codeType "1" counts rows in stockOutTable and any other type counts
							// stockInTable, both matched by noteNo. A query failure leaves dValue
							// at 0.
							sql +=	"		count(*) ";
							sql +=	"	from ";							
							sql +=	"		stockOutTable ";
						}
						else
						{
							sql +=	"		count(*) ";
							sql +=	"	from ";		
							sql +=	"		stockInTable ";
						}
						sql +=	"	where ";
						sql +=	"		noteNo = " + dw_list.GetItemDouble(dw_list.CurrentRow,"noteno").ToString() ;


						dValue = 0;

						oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

						try
						{
							dValue = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch(Exception ex)
						{
							ex.Message.ToString();

							dValue = 0;
						}

						oleDbCommand1.Dispose();

						
						if(dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax") != 0)
						{
							//현금 영수증
							if(dw_list.GetItemDouble(i,"noterecipt") == 0)
							{
								// On edit, the b side is again chosen first. Code 0 with
								// ii_autoReciptI rewrites the receipt that carries this noteNo
								// instead of creating a new one.
								if(ii_autoReciptI == 1)
								{

									// On the update path, iValue1 is the grid row's own noteno; on
									// the insert path it came from max(noteNo).
									iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));


									OleDbConnection oleDbConnection3 = new OleDbConnection();
									if(millionaireMain.is_dbFolder == "기본 폴더")
									{
										oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
									}
									else
									{
										oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
									}
									oleDbConnection3.Open();



									// The existing receipt is updated by noteNo, so a row without
									// a prior receipt updates nothing, and its ta_no below is
									// then set to 0.
									sql =	" update ";
									sql +=	"		taxAccountGetTable ";
									sql +=	"	set ";
									sql +=	"		get_date = @get_date, ";
									sql +=	"		cp_name = @cp_name, ";
									sql +=	"		buy_date = @buy_date, ";
									sql +=	"		totalmoney = @totalmoney, ";
									sql +=	"		as_stock = @as_stock, ";
									sql +=	"		gettype = @gettype, ";
									sql +=	"		ta_status = @ta_status ";
									sql +=	" where ";
									sql +=	"		noteNo = @noteNo ";

								
									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
								
									oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

									if(dw_list.GetItemString(i,"notecompany").Trim() == "")
									{
										oleDbCommand1.Parameters.Add("@cp_name", " ");
									}
									else
									{
										oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
									}
									
									oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
									oleDbCommand1.Parameters.Add("@totalmoney", (dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
									oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
									oleDbCommand1.Parameters.Add("@gettype", " ");
									oleDbCommand1.Parameters.Add("@ta_status", "영");
									oleDbCommand1.Parameters.Add("@noteNo", iValue1);				

									// An update error is shown in a message box without a caption,
									// and the step goes on to read the link again.
									try{
										oleDbCommand1.ExecuteNonQuery();
									}
									catch(Exception ex){
										MessageBox.Show(ex.Message.ToString());
									}
				
									oleDbCommand1.Dispose();	


									sql =	" select ";
									sql +=	"		max(ta_no) ";
									sql +=	"	from ";
									sql +=	"		taxAccountGetTable ";

									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

									try{
										// A missing receipt or any failure falls back to 0, which
										// then clears the row's ta_no.
										oleDbCommand1.Dispose();
										// The max is limited to receipts carrying this row's
										// noteNo, so the number linked belongs to this row rather
										// than to the newest receipt of any row.
										oleDbCommand1 = new OleDbCommand(sql + " where noteNo = ?", oleDbConnection3);
										oleDbCommand1.Parameters.Add("@noteNo", iValue1);
										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(Exception ex){
										ex.Message.ToString();										

										iValue3 = 0;

									}
										
									oleDbCommand1.Dispose();

									// The receipt connection is closed before noteData is updated,
									// in the same order as the insert path.
									oleDbConnection3.Close();

									sql =	" update ";
									sql +=	"		noteData ";
									sql +=	"	set ";
									sql += "		ta_no = " + iValue3.ToString();
									sql +=	" where ";
									sql +=	"		noteNo = " + iValue1.ToString() ;


									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

									oleDbCommand1.ExecuteNonQuery();

									oleDbCommand1.Dispose();


                                    ((millionaireMain)MdiParent).setTax1(true);

								}
							}
							//세계 
							else if(dw_list.GetItemDouble(i,"noterecipt") == 3 || dw_list.GetItemDouble(i,"noterecipt") == 4)
							{
								// When editing, codes 3 and 4 are handled only with ii_autoITax 1,
								// and b_tax may be zero. With ii_autoITax 2, the receipt is left
								// as it was.
								if(ii_autoITax == 1)
                                {
									iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));

									sValue = " ";

									if(dw_list.GetItemString(i,"notecompany").Trim() != "")
									{


										sql =	" select ";
										sql +=	"		clientSn ";
										sql +=	" from ";
										sql +=	"		clientTable ";
										sql +=	"	where ";
										sql +=	"		clientName = @clientName";


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										// This lookup trims the company text, while the receipt
										// update below binds the untrimmed text as cp_name.
										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany").Trim());

										try{

											sValue = oleDbCommand1.ExecuteScalar().ToString();

										}
										catch(Exception){
								
											sValue = "";
										}

										oleDbCommand1.Dispose();

									}


									// The update is made only when a client serial was found. A
									// lookup error sets sValue to "", and a blank company leaves
									// it as " ", which passes this check.
									if(sValue != "")
									{

										OleDbConnection oleDbConnection3 = new OleDbConnection();
										if(millionaireMain.is_dbFolder == "기본 폴더")
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										else
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										oleDbConnection3.Open();



										sql =	" update ";
										sql +=	"		taxAccountGetTable ";
										sql +=	"	set ";
										sql +=	"		get_date = @get_date, ";
										sql +=	"		cp_name = @cp_name, ";
										sql +=	"		totaltax = @totaltax, ";
										sql +=	"		buy_date = @buy_date, ";
										sql +=	"		totalmoney = @totalmoney, ";
										sql +=	"		as_stock = @as_stock, ";
										sql +=	"		gettype = @gettype, ";
										// ta_status is written into the SQL text rather than
										// bound, so no parameter is added for it, and the Add
										// calls still line up with the remaining placeholders in
										// order.
										if(dw_list.GetItemDouble(i,"noterecipt") == 3)
										{
											sql +=	"		ta_status = '세계', ";
										}
										else
										{
											sql +=	"		ta_status = '카드', ";
										}
										sql +=	"		businessCode = @businessCode ";
										sql +=	" where ";
										sql +=	"		noteNo = @noteNo ";

								
										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
								
										oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

										if(dw_list.GetItemString(i,"notecompany").Trim() == "")
										{
											oleDbCommand1.Parameters.Add("@cp_name", " ");
										}
										else
										{
											oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
										}
										oleDbCommand1.Parameters.Add("@totaltax", dw_list.GetItemDouble(i,"b_tax"));
										oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
										oleDbCommand1.Parameters.Add("@totalmoney", dw_list.GetItemDouble(i,"b_money"));
										oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
										oleDbCommand1.Parameters.Add("@gettype", " ");
										oleDbCommand1.Parameters.Add("@businessCode", sValue);
										oleDbCommand1.Parameters.Add("@noteNo", iValue1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();	


										sql =	" select ";
										sql +=	"		max(ta_no) ";
										sql +=	"	from ";
										sql +=	"		taxAccountGetTable ";
										sql +=	"	where ";
										// The single '?' takes the one parameter by position. When
										// no receipt has this noteNo, max is DBNull, the
										// conversion fails, and the catch sets iValue3 to 0, which
										// clears the row's link.
										sql +=	"		noteNo = ? ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
										oleDbCommand1.Parameters.Add("@noteNo", iValue1);

										try{
											iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
										}
										catch(Exception){
											iValue3 = 0;
									
										}
										
										oleDbCommand1.Dispose();

										oleDbConnection3.Close();

										sql =	" update ";
										sql +=	"		noteData ";
										sql +=	"	set ";
										sql += "		ta_no = " + iValue3.ToString();
										sql +=	" where ";
										sql +=	"		noteNo = " + iValue1.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();
									}


                                    ((millionaireMain)MdiParent).setTax1(true);

								}
							}
							else if(dw_list.GetItemDouble(i,"noterecipt") == 2 && ii_autoI == 1)
							{
								// Code 2 with ii_autoI rewrites the linked 계 receipt by noteNo. It
								// also refreshes memo0 from the memo text, which the 영 receipt
								// update leaves alone.
								iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));
								
								OleDbConnection oleDbConnection3 = new OleDbConnection();
								if(millionaireMain.is_dbFolder == "기본 폴더")
								{
									oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
								}
								else
								{
									oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
								}
								oleDbConnection3.Open();



								sql =	" update ";
								sql +=	"		taxAccountGetTable ";
								sql +=	"	set ";
								sql +=	"		get_date = @get_date, ";
								sql +=	"		cp_name = @cp_name, ";
								sql +=	"		memo0 = @memo0, ";
								sql +=	"		buy_date = @buy_date, ";
								sql +=	"		totalmoney = @totalmoney, ";
								sql +=	"		as_stock = @as_stock, ";
								sql +=	"		gettype = @gettype, ";
								sql +=	"		ta_status = @ta_status ";
								sql +=	" where ";
								sql +=	"		noteNo = @noteNo ";

								
								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
								
								oleDbCommand1.Parameters.Add("@get_date", dw_list.GetItemString(i,"notedate"));

								if(dw_list.GetItemString(i,"notecompany").Trim() == "")
								{
									oleDbCommand1.Parameters.Add("@cp_name", " ");
								}
								else
								{
									oleDbCommand1.Parameters.Add("@cp_name", dw_list.GetItemString(i,"notecompany"));
								}
								oleDbCommand1.Parameters.Add("@memo0", dw_list.GetItemString(i,"notememo"));
								oleDbCommand1.Parameters.Add("@buy_date", dw_list.GetItemString(i,"notedate"));
								oleDbCommand1.Parameters.Add("@totalmoney", (dw_list.GetItemDouble(i,"b_money") + dw_list.GetItemDouble(i,"b_tax")));
								oleDbCommand1.Parameters.Add("@as_stock", dw_list.GetItemString(i,"notedetail"));
								oleDbCommand1.Parameters.Add("@gettype", " ");
								oleDbCommand1.Parameters.Add("@ta_status", "계");
								oleDbCommand1.Parameters.Add("@noteNo", iValue1);

								oleDbCommand1.ExecuteNonQuery();

								oleDbCommand1.Dispose();	


								//입력된 증빙이 있는지 없는지 확인
								sql =	" select ";
								sql +=	"		count(*) ";
								sql +=	"	from ";
								sql +=	"		taxAccountGetTable ";

								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

								try{
									iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
								}
								catch(Exception){
									iValue3 = 0;
									
								}
								
								oleDbCommand1.Dispose();

								if(iValue3 > 0)
								{
									sql =	" select ";
									sql +=	"		max(ta_no) ";
									sql +=	"	from ";
									sql +=	"		taxAccountGetTable ";
									sql +=	"	where ";
									sql +=	"		noteNo = ? ";

									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
									oleDbCommand1.Parameters.Add("@noteNo", iValue1);

									try{
										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(Exception){
										iValue3 = 0;
									
									}
										
									oleDbCommand1.Dispose();
								}
								oleDbConnection3.Close();

								sql =	" update ";
								sql +=	"		noteData ";
								sql +=	"	set ";
								sql += "		ta_no = " + iValue3.ToString();
								sql +=	" where ";
								sql +=	"		noteNo = " + iValue1.ToString() ;


								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

								oleDbCommand1.ExecuteNonQuery();

								oleDbCommand1.Dispose();


                                ((millionaireMain)MdiParent).setTax1(true);

							}							
						}
						#region "중빙 정보 변경부분"
						else if(dw_list.GetItemDouble(i,"a_money") + dw_list.GetItemDouble(i,"a_tax") != 0)
						{
							//현금 영수증
							if(dw_list.GetItemDouble(i,"noterecipt") == 0)
							{
								if(ii_autoReciptO == 1)
								{

									// On the update path the row's own noteno selects the
									// entry, so the new invoice is linked to this row, and the
									// invoice linked to it before is removed.
									sql =	" select ";
									sql +=	"		max(noteNo) ";
									sql +=	"	from ";
									sql +=	"		noteData ";
									sql +=	"	where ";
									sql +=	"		noteNo = ? ";
					
									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@noteNo", Convert.ToInt32(dw_list.GetItemDouble(i,"noteno")));
					
									iValue1 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					
									oleDbCommand1.Dispose();

									sql =	" select ";
									sql +=	"		ta_no ";
									sql +=	"	from ";
									sql +=	"		noteData ";
									sql +=	"	where ";
									sql +=	"		noteNo = ? ";

									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
									oleDbCommand1.Parameters.Add("@noteNo", iValue1);

									try{
										// A failed or empty ta_no read counts as 0, so no old
										// invoice is deleted before the new one is inserted.
										iValue2 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
									}
									catch(Exception){
										iValue2 = 0;
									}

									oleDbCommand1.Dispose();

									cp_name = dw_list.GetItemString(i,"notecompany"); //160952
									cp_register = "";
									cp_owner = "";
									cp_type1 = "";
									cp_type2 = "";
									cp_address = "";

									OleDbConnection oleDbConnection3 = new OleDbConnection();
									if(millionaireMain.is_dbFolder == "기본 폴더")
									{
										oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
									}
									else
									{
										oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
									}
									oleDbConnection3.Open();

									// Unlike the code 3 and code 2 edit branches, which rewrite
									// the invoice in place and keep its ta_no, this branch gives
									// the invoice a new ta_no on every save.
									if(iValue2 > 0)
									{
										sql =	" delete from ";
										sql +=	"		taxAccountTable ";
										sql +=	"	where ";
										sql +=	"		ta_no = ? ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
										oleDbCommand1.Parameters.Add("@ta_no", iValue2);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();
									}

									iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
									iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
									iValue6 = iValue4 + iValue5;


									sql =	" insert into taxAccountTable ";
									sql +=	"		(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
									sql +=	"		 ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
									sql +=	"		 ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
									sql +=	"		 ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
									sql +=	"		 cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
									sql +=	"		 memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
									sql +=	"		 cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
									sql +=	" values ";
									sql +=	"		(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
									sql +=	"		 @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
									sql +=	"		 @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
									sql +=	"		 @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
									sql +=	"		 @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
									sql +=	"		 @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
									sql +=	"		 @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";


									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

									//입력한 값
									oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
									oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
									oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
									oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
									oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
									oleDbCommand1.Parameters.Add("@ac_month2", " ");  
									oleDbCommand1.Parameters.Add("@ac_month3", " "); 
									oleDbCommand1.Parameters.Add("@ac_month4", " "); 
									oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
									oleDbCommand1.Parameters.Add("@ac_day2", " "); 
									oleDbCommand1.Parameters.Add("@ac_day3", " "); 
									oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
									oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
									oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
									oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
									oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
									oleDbCommand1.Parameters.Add("@ac_size1", " "); 
									oleDbCommand1.Parameters.Add("@ac_size2", " "); 
									oleDbCommand1.Parameters.Add("@ac_size3", " "); 
									oleDbCommand1.Parameters.Add("@ac_size4", " "); 
									dValue = 0;
									oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
									oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
									oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
									oleDbCommand1.Parameters.Add("@ac_each4", dValue);
									dValue = 1;
									oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
									dValue= 0;
									oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
									oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
									oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
									oleDbCommand1.Parameters.Add("@ac_pay1", iValue6);
									oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
									oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
									oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
									oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
									oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
									oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
									oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
									oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
									oleDbCommand1.Parameters.Add("@cm_register", cm_register);
									oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
									oleDbCommand1.Parameters.Add("@cm_address", cm_address);
									oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
									oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
									oleDbCommand1.Parameters.Add("@cp_register", cp_register);
									oleDbCommand1.Parameters.Add("@cp_name", cp_name);
									oleDbCommand1.Parameters.Add("@cp_address", cp_address);
									oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
									oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
									oleDbCommand1.Parameters.Add("@memo0", " ");
									oleDbCommand1.Parameters.Add("@memo1", " "); 
									oleDbCommand1.Parameters.Add("@memo2", " "); 
									oleDbCommand1.Parameters.Add("@memo3", " ");
									oleDbCommand1.Parameters.Add("@memo4", " "); 
									oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
									oleDbCommand1.Parameters.Add("@total1", iValue6);
									dValue = 0;
									oleDbCommand1.Parameters.Add("@total2", dValue); 
									oleDbCommand1.Parameters.Add("@total3", dValue); 
									oleDbCommand1.Parameters.Add("@total4", dValue); 
									oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
									oleDbCommand1.Parameters.Add("@ac_check","1"); 
									oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
									oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
									oleDbCommand1.Parameters.Add("@ta_codeno", dValue); 

										
									sSpace = "";
									ls_value = iValue5.ToString();
									
									for(ii = 1;ii<ls_value.Length+1;ii++)
									{
										sSpace += ls_value.Substring(ii-1,1);

										if(ii < ls_value.Length)
										{
											sSpace += " ";
										}
									}
									oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
									
									sSpace = "";
									ls_value = iValue6.ToString();
									
									for(ii = 1;ii<ls_value.Length+1;ii++)
									{
										sSpace += ls_value.Substring(ii-1,1);

										if(ii < ls_value.Length)
										{
											sSpace += " ";
										}
									}
									oleDbCommand1.Parameters.Add("@totalpay", sSpace); 


									oleDbCommand1.Parameters.Add("@ta_status", "영"); 
									oleDbCommand1.Parameters.Add("@ta_type", "O"); 

									oleDbCommand1.ExecuteNonQuery();

									oleDbCommand1.Dispose();

									sql =	" select ";
									sql +=	"		max(ta_no) ";
									sql +=	"	from ";
									sql +=	"		taxAccountTable ";

									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

									iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

									oleDbCommand1.Dispose();

									oleDbConnection3.Close();

									sql =	" update ";
									sql +=	"		noteData ";
									sql +=	"	set ";
									sql += "		ta_no = " + iValue3.ToString();
									sql +=	" where ";
									sql +=	"		noteNo = " + iValue1.ToString() ;


									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

									oleDbCommand1.ExecuteNonQuery();

									oleDbCommand1.Dispose();	
								}

							}
							//세계
							else if(dw_list.GetItemDouble(i,"noterecipt") == 3)
							{
								// When editing, only code 3 with ii_autoOTax 1 is handled on the a
								// side. An a-side row with code 4, or with ii_autoOTax 2, keeps
								// its invoice unchanged.
								if(ii_autoOTax == 1)
                                {
									iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));

									sql =	" select ";
									sql +=	"		ta_no ";
									sql +=	"	from ";
									sql +=	"		noteData ";
									sql +=	"	where ";
									sql +=	"		noteNo = " + iValue1.ToString() ;

						
									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						
									iValue2 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());


									oleDbCommand1.Dispose();
									// The invoice is rewritten in place only when a company is set
									// and the row already has a linked invoice.
									if(dw_list.GetItemString(i,"notecompany").Trim() != "" && iValue2 > 0)
									{
		
										cp_name = dw_list.GetItemString(i,"notecompany").Trim(); //160952

										sql =	" select ";
										sql +=	"		clientSn, type1, type2, cRepresent, address";
										sql +=	"	from ";
										sql +=	"		clientTable ";
										sql +=	"	where ";
										sql +=	"		clientName = @clientName";


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany").Trim());

										OleDbDataReader reader = oleDbCommand1.ExecuteReader();
	
										cp_register = "";
										cp_owner = "";

										cp_type1 = "";
										cp_type2 = "";
		
										cp_address = "";
		
		
										while(reader.Read())
										{	
											cp_register = reader.GetString(0);
											cp_owner = reader.GetString(3);
		    
											cp_type1 	= reader.GetString(1);
											cp_type2 	= reader.GetString(2);
											cp_address = reader.GetString(4);
										}
										reader.Close();
											

										oleDbCommand1.Dispose();


										sql =	" select ";
										sql +=	"		clientSn ";
										sql +=	" from ";
										sql +=	"		clientTable ";
										sql +=	"	where ";
										sql +=	"		clientName = @clientName";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));

										try{
											sValue = oleDbCommand1.ExecuteScalar().ToString();


											OleDbConnection oleDbConnection3 = new OleDbConnection();
											if(millionaireMain.is_dbFolder == "기본 폴더")
											{
												oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
											}
											else
											{
												oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
											}
											oleDbConnection3.Open();

											iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
											iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
											iValue6 = iValue4 + iValue5;


											// Every invoice column is rewritten from the row
											// except ta_no, ta_status and ta_type, which keep
											// their stored values.
											sql =	" update ";
											sql +=	"		taxAccountTable ";
											sql +=	"	set ";
											sql +=	"		ac_year = @ac_year, ";
											sql +=	"		ac_month = @ac_month, ";
											sql +=	"		ac_day = @ac_day, ";
											sql +=	"		ac_space = @ac_space, ";
											sql +=	"		ac_month1 = @ac_month1, ";
											sql +=	"		ac_month2 = @ac_month2, ";
											sql +=	"		ac_month3 = @ac_month3, ";
											sql +=	"		ac_month4 = @ac_month4, ";
											sql +=	"		ac_day1 = @ac_day1, ";
											sql +=	"		ac_day2 = @ac_day2, ";
											sql +=	"		ac_day3 = @ac_day3, ";
											sql +=	"		ac_day4 = @ac_day4, ";
											sql +=	"		ac_stock1 = @ac_stock1, ";
											sql +=	"		ac_stock2 = @ac_stock2, ";
											sql +=	"		ac_stock3 = @ac_stock3, ";
											sql +=	"		ac_stock4 = @ac_stock4, ";
											sql +=	"		ac_size1 = @ac_size1, ";
											sql +=	"		ac_size2 = @ac_size2, ";
											sql +=	"		ac_size3 = @ac_size3, ";
											sql +=	"		ac_size4 = @ac_size4, ";
											sql +=	"		ac_each1 = @ac_each1, ";
											sql +=	"		ac_each2 = @ac_each2, ";
											sql +=	"		ac_each3 = @ac_each3, ";
											sql +=	"		ac_each4 = @ac_each4, ";
											sql +=	"		ac_amount1 = @ac_amount1, ";
											sql +=	"		ac_amount2 = @ac_amount2, ";
											sql +=	"		ac_amount3 = @ac_amount3, ";
											sql +=	"		ac_amount4 = @ac_amount4, ";
											sql +=	"		ac_pay1 = @ac_pay1, ";
											sql +=	"		ac_pay2 = @ac_pay2, ";
											sql +=	"		ac_pay3 = @ac_pay3, ";
											sql +=	"		ac_pay4 = @ac_pay4, ";
											sql +=	"		ac_vat1 = @ac_vat1, ";
											sql +=	"		ac_vat2 = @ac_vat2, ";
											sql +=	"		ac_vat3 = @ac_vat3, ";
											sql +=	"		ac_vat4 = @ac_vat4, ";
											sql +=	"		cm_owner = @cm_owner, ";
											sql +=	"		cm_register = @cm_register, ";
											sql +=	"		cm_name = @cm_name, ";
											sql +=	"		cm_address = @cm_address, ";
											sql +=	"		cm_uptae = @cm_uptae, ";
											sql +=	"		cm_jongmok = @cm_jongmok, ";
											sql +=	"		cp_register = @cp_register, ";
											sql +=	"		cp_name = @cp_name, ";
											sql +=	"		cp_address = @cp_address, ";
											sql +=	"		cp_uptae = @cp_uptae, ";
											sql +=	"		cp_jongmok = @cp_jongmok, ";
											sql +=	"		memo0 = @memo0, ";
											sql +=	"		memo1 = @memo1, ";
											sql +=	"		memo2 = @memo2, ";
											sql +=	"		memo3 = @memo3, ";
											sql +=	"		memo4 = @memo4, ";
											sql +=	"		totalmoney = @totalmoney, ";
											sql +=	"		total1 = @total1, ";
											sql +=	"		total2 = @total2, ";
											sql +=	"		total3 = @total3, ";
											sql +=	"		total4 = @total4, ";
											sql +=	"		bookno = @bookno, ";
											sql +=	"		ac_check = @ac_check, ";
											sql +=	"		cp_owner = @cp_owner, ";
											sql +=	"		bookho = @bookho, ";
											sql +=	"		ta_codeNo = @ta_codeNo, ";
											sql +=	"		totaltax = @totaltax, ";
											sql +=	"		totalpay = @totalpay ";
											sql +=	" where ";
											// The existing invoice is updated by the ta_no read
											// from the row. ta_codeNo is reset to 0 on edit.
											sql +=	"		ta_no = " + iValue2.ToString() ;


											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

											//입력한 값
											oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
											oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
											oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
											// ac_space is based on the digit count of the gross
											// iValue6, while ac_pay1 and totalpay hold the supply
											// amount. For example, 10000 plus 1000 gives 11 - 5 =
											// 6.
											oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
											oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
											oleDbCommand1.Parameters.Add("@ac_month2", " ");  
											oleDbCommand1.Parameters.Add("@ac_month3", " "); 
											oleDbCommand1.Parameters.Add("@ac_month4", " "); 
											oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
											oleDbCommand1.Parameters.Add("@ac_day2", " "); 
											oleDbCommand1.Parameters.Add("@ac_day3", " "); 
											oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
											oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
											oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
											oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
											oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
											oleDbCommand1.Parameters.Add("@ac_size1", " "); 
											oleDbCommand1.Parameters.Add("@ac_size2", " "); 
											oleDbCommand1.Parameters.Add("@ac_size3", " "); 
											oleDbCommand1.Parameters.Add("@ac_size4", " "); 
											dValue = 0;
											oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
											oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
											oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
											oleDbCommand1.Parameters.Add("@ac_each4", dValue);
											dValue = 1;
											oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
											dValue= 0;
											oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
											oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
											oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
											oleDbCommand1.Parameters.Add("@ac_pay1", iValue4);
											oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
											oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
											oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
											oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
											oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
											oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
											oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
											oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
											oleDbCommand1.Parameters.Add("@cm_register", cm_register);
											oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
											oleDbCommand1.Parameters.Add("@cm_address", cm_address);
											oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
											oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
											oleDbCommand1.Parameters.Add("@cp_register", cp_register);
											oleDbCommand1.Parameters.Add("@cp_name", cp_name);
											oleDbCommand1.Parameters.Add("@cp_address", cp_address);
											oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
											oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
											oleDbCommand1.Parameters.Add("@memo0", " ");
											oleDbCommand1.Parameters.Add("@memo1", " "); 
											oleDbCommand1.Parameters.Add("@memo2", " "); 
											oleDbCommand1.Parameters.Add("@memo3", " ");
											oleDbCommand1.Parameters.Add("@memo4", " "); 
											oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
											oleDbCommand1.Parameters.Add("@total1", iValue6);
											dValue = 0;
											oleDbCommand1.Parameters.Add("@total2", dValue); 
											oleDbCommand1.Parameters.Add("@total3", dValue); 
											oleDbCommand1.Parameters.Add("@total4", dValue); 
											oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
											oleDbCommand1.Parameters.Add("@ac_check","1"); 
											oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
											oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
											oleDbCommand1.Parameters.Add("@ta_codeno", dValue); 


											sSpace = "";
											ls_value = iValue5.ToString();
											
											for(ii = 1;ii<ls_value.Length+1;ii++)
											{
												sSpace += ls_value.Substring(ii-1,1);

												if(ii < ls_value.Length)
												{
													sSpace += " ";
												}
											}
											oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
											
											sSpace = "";
											// totalpay again spells out only the supply amount, so
											// 10000 becomes "1 0 0 0 0".
											ls_value = iValue4.ToString();
											
											for(ii = 1;ii<ls_value.Length+1;ii++)
											{
												sSpace += ls_value.Substring(ii-1,1);

												if(ii < ls_value.Length)
												{
													sSpace += " ";
												}
											}
											oleDbCommand1.Parameters.Add("@totalpay", sSpace); 


											oleDbCommand1.ExecuteNonQuery();

											oleDbCommand1.Dispose();

											sql =	" select ";
											sql +=	"		max(ta_no) ";
											sql +=	"	from ";
											sql +=	"		taxAccountTable ";

											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

											// After an update no row is added, so the invoice is
											// looked up by the ta_no just updated, and that number
											// is then linked to this row.
											oleDbCommand1.Dispose();
											oleDbCommand1 = new OleDbCommand(sql + " where ta_no = ?", oleDbConnection3);
											oleDbCommand1.Parameters.Add("@ta_no", iValue2);
											iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

											oleDbCommand1.Dispose();

											oleDbConnection3.Close();

											sql =	" update ";
											sql +=	"		noteData ";
											sql +=	"	set ";
											sql += "		ta_no = " + iValue3.ToString();
											sql +=	" where ";
											sql +=	"		noteNo = " + iValue1.ToString() ;


											oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

											oleDbCommand1.ExecuteNonQuery();

											oleDbCommand1.Dispose();	


                                            ((millionaireMain)MdiParent).setTax2(true);
										}
										catch(Exception ex)
										{
											ex.Message.ToString();

											isThereTax = true;
										}
										oleDbCommand1.Dispose();

									}
								}
							}
							else if(dw_list.GetItemDouble(i,"noterecipt") == 2 && ii_autoO == 1)
							{
								// noterecipt 2 with ii_autoO rewrites the linked "계" invoice in
								// place when a company is set and a link exists.
								iValue1 = Convert.ToInt32(dw_list.GetItemDouble(i,"noteno"));
								
								sql =	" select ";
								sql +=	"		ta_no ";
								sql +=	"	from ";
								sql +=	"		noteData ";
								sql +=	"	where ";
								sql +=	"		noteNo = " + iValue1.ToString() ;

						
								oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
						
								iValue2 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());


								oleDbCommand1.Dispose();

								if(dw_list.GetItemString(i,"notecompany").Trim() != "" && iValue2 > 0)
								{

									cp_name = dw_list.GetItemString(i,"notecompany").Trim(); //160952

									sql =	" select ";
									sql +=	"		clientSn, type1, type2, cRepresent, address";
									sql +=	"	from ";
									sql +=	"		clientTable ";
									sql +=	"	where ";
									sql +=	"		clientName = @clientName";


									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

									oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany").Trim());

									OleDbDataReader reader = oleDbCommand1.ExecuteReader();
	
									cp_register = "";
									cp_owner = "";

									cp_type1 = "";
									cp_type2 = "";
		
									cp_address = "";
		

									while(reader.Read())
									{	
										cp_register = reader.GetString(0);
										cp_owner = reader.GetString(3);
		    
										cp_type1 	= reader.GetString(1);
										cp_type2 	= reader.GetString(2);
										cp_address = reader.GetString(4);
									}
									reader.Close();
											

									oleDbCommand1.Dispose();


									sql =	" select ";
									sql +=	"		clientSn ";
									sql +=	" from ";
									sql +=	"		clientTable ";
									sql +=	"	where ";
									sql +=	"		clientName = @clientName";

									oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

									oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i,"notecompany"));

									try{
										sValue = oleDbCommand1.ExecuteScalar().ToString();


										OleDbConnection oleDbConnection3 = new OleDbConnection();
										if(millionaireMain.is_dbFolder == "기본 폴더")
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+strApplicationPath+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										else
										{
											oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+millionaireMain.is_dbFolder+"\\taxAccount.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
										}
										oleDbConnection3.Open();

										//부가세
										iValue4 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_money"));
										iValue5 = Convert.ToInt32(dw_list.GetItemDouble(i,"a_tax"));
										iValue6 = iValue4 + iValue5;



										// This in-place update writes the same column set as the
										// code 3 edit, so ta_status and ta_type keep whatever the
										// invoice already had.
										sql =	" update ";
										sql +=	"		taxAccountTable ";
										sql +=	"	set ";
										sql +=	"		ac_year = @ac_year, ";
										sql +=	"		ac_month = @ac_month, ";
										sql +=	"		ac_day = @ac_day, ";
										sql +=	"		ac_space = @ac_space, ";
										sql +=	"		ac_month1 = @ac_month1, ";
										sql +=	"		ac_month2 = @ac_month2, ";
										sql +=	"		ac_month3 = @ac_month3, ";
										sql +=	"		ac_month4 = @ac_month4, ";
										sql +=	"		ac_day1 = @ac_day1, ";
										sql +=	"		ac_day2 = @ac_day2, ";
										sql +=	"		ac_day3 = @ac_day3, ";
										sql +=	"		ac_day4 = @ac_day4, ";
										sql +=	"		ac_stock1 = @ac_stock1, ";
										sql +=	"		ac_stock2 = @ac_stock2, ";
										sql +=	"		ac_stock3 = @ac_stock3, ";
										sql +=	"		ac_stock4 = @ac_stock4, ";
										sql +=	"		ac_size1 = @ac_size1, ";
										sql +=	"		ac_size2 = @ac_size2, ";
										sql +=	"		ac_size3 = @ac_size3, ";
										sql +=	"		ac_size4 = @ac_size4, ";
										sql +=	"		ac_each1 = @ac_each1, ";
										sql +=	"		ac_each2 = @ac_each2, ";
										sql +=	"		ac_each3 = @ac_each3, ";
										sql +=	"		ac_each4 = @ac_each4, ";
										sql +=	"		ac_amount1 = @ac_amount1, ";
										sql +=	"		ac_amount2 = @ac_amount2, ";
										sql +=	"		ac_amount3 = @ac_amount3, ";
										sql +=	"		ac_amount4 = @ac_amount4, ";
										sql +=	"		ac_pay1 = @ac_pay1, ";
										sql +=	"		ac_pay2 = @ac_pay2, ";
										sql +=	"		ac_pay3 = @ac_pay3, ";
										sql +=	"		ac_pay4 = @ac_pay4, ";
										sql +=	"		ac_vat1 = @ac_vat1, ";
										sql +=	"		ac_vat2 = @ac_vat2, ";
										sql +=	"		ac_vat3 = @ac_vat3, ";
										sql +=	"		ac_vat4 = @ac_vat4, ";
										sql +=	"		cm_owner = @cm_owner, ";
										sql +=	"		cm_register = @cm_register, ";
										sql +=	"		cm_name = @cm_name, ";
										sql +=	"		cm_address = @cm_address, ";
										sql +=	"		cm_uptae = @cm_uptae, ";
										sql +=	"		cm_jongmok = @cm_jongmok, ";
										sql +=	"		cp_register = @cp_register, ";
										sql +=	"		cp_name = @cp_name, ";
										sql +=	"		cp_address = @cp_address, ";
										sql +=	"		cp_uptae = @cp_uptae, ";
										sql +=	"		cp_jongmok = @cp_jongmok, ";
										sql +=	"		memo0 = @memo0, ";
										sql +=	"		memo1 = @memo1, ";
										sql +=	"		memo2 = @memo2, ";
										sql +=	"		memo3 = @memo3, ";
										sql +=	"		memo4 = @memo4, ";
										sql +=	"		totalmoney = @totalmoney, ";
										sql +=	"		total1 = @total1, ";
										sql +=	"		total2 = @total2, ";
										sql +=	"		total3 = @total3, ";
										sql +=	"		total4 = @total4, ";
										sql +=	"		bookno = @bookno, ";
										sql +=	"		ac_check = @ac_check, ";
										sql +=	"		cp_owner = @cp_owner, ";
										sql +=	"		bookho = @bookho, ";
										sql +=	"		ta_codeNo = @ta_codeNo, ";
										sql +=	"		totaltax = @totaltax, ";
										sql +=	"		totalpay = @totalpay ";
										sql +=	" where ";
										sql +=	"		ta_no = " + iValue2.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);

										//입력한 값
										oleDbCommand1.Parameters.Add("@ac_year", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
										oleDbCommand1.Parameters.Add("@ac_month", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
										oleDbCommand1.Parameters.Add("@ac_day", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
										oleDbCommand1.Parameters.Add("@ac_space", (11 - iValue6.ToString().Length)); 
										oleDbCommand1.Parameters.Add("@ac_month1", dw_list.GetItemString(i,"notedate").Substring(4,2)); 
										oleDbCommand1.Parameters.Add("@ac_month2", " ");  
										oleDbCommand1.Parameters.Add("@ac_month3", " "); 
										oleDbCommand1.Parameters.Add("@ac_month4", " "); 
										oleDbCommand1.Parameters.Add("@ac_day1", dw_list.GetItemString(i,"notedate").Substring(6,2)); 
										oleDbCommand1.Parameters.Add("@ac_day2", " "); 
										oleDbCommand1.Parameters.Add("@ac_day3", " "); 
										oleDbCommand1.Parameters.Add("@ac_day4", " ");                             
										oleDbCommand1.Parameters.Add("@ac_stock1", dw_list.GetItemString(i,"notedetail").Trim() );      //150123
										oleDbCommand1.Parameters.Add("@ac_stock2", " ");                          
										oleDbCommand1.Parameters.Add("@ac_stock3", " "); 
										oleDbCommand1.Parameters.Add("@ac_stock4", " "); 
										oleDbCommand1.Parameters.Add("@ac_size1", " "); 
										oleDbCommand1.Parameters.Add("@ac_size2", " "); 
										oleDbCommand1.Parameters.Add("@ac_size3", " "); 
										oleDbCommand1.Parameters.Add("@ac_size4", " "); 
										dValue = 0;
										oleDbCommand1.Parameters.Add("@ac_each1", iValue6);
										oleDbCommand1.Parameters.Add("@ac_each2", dValue); 
										oleDbCommand1.Parameters.Add("@ac_each3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_each4", dValue);
										dValue = 1;
										oleDbCommand1.Parameters.Add("@ac_amount1", dValue); 
										dValue= 0;
										oleDbCommand1.Parameters.Add("@ac_amount2", dValue);
										oleDbCommand1.Parameters.Add("@ac_amount3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_amount4", dValue);
										oleDbCommand1.Parameters.Add("@ac_pay1", iValue4);
										oleDbCommand1.Parameters.Add("@ac_pay2", dValue); 
										oleDbCommand1.Parameters.Add("@ac_pay3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_pay4", dValue);
										oleDbCommand1.Parameters.Add("@ac_vat1", iValue5);
										oleDbCommand1.Parameters.Add("@ac_vat2", dValue);
										oleDbCommand1.Parameters.Add("@ac_vat3", dValue); 
										oleDbCommand1.Parameters.Add("@ac_vat4", dValue);
										oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
										oleDbCommand1.Parameters.Add("@cm_register", cm_register);
										oleDbCommand1.Parameters.Add("@cm_name", cm_name); 
										oleDbCommand1.Parameters.Add("@cm_address", cm_address);
										oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
										oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok); 
										oleDbCommand1.Parameters.Add("@cp_register", cp_register);
										oleDbCommand1.Parameters.Add("@cp_name", cp_name);
										oleDbCommand1.Parameters.Add("@cp_address", cp_address);
										oleDbCommand1.Parameters.Add("@cp_uptae", cp_type1);
										oleDbCommand1.Parameters.Add("@cp_jongmok", cp_type2); 
										oleDbCommand1.Parameters.Add("@memo0", " ");
										oleDbCommand1.Parameters.Add("@memo1", " "); 
										oleDbCommand1.Parameters.Add("@memo2", " "); 
										oleDbCommand1.Parameters.Add("@memo3", " ");
										oleDbCommand1.Parameters.Add("@memo4", " "); 
										oleDbCommand1.Parameters.Add("@totalmoney", iValue6);
										oleDbCommand1.Parameters.Add("@total1", iValue6);
										dValue = 0;
										oleDbCommand1.Parameters.Add("@total2", dValue); 
										oleDbCommand1.Parameters.Add("@total3", dValue); 
										oleDbCommand1.Parameters.Add("@total4", dValue); 
										oleDbCommand1.Parameters.Add("@bookno", dw_list.GetItemString(i,"notedate").Substring(0,4)); 
										oleDbCommand1.Parameters.Add("@ac_check","1"); 
										oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
										oleDbCommand1.Parameters.Add("@bookho", dw_list.GetItemString(i,"notedate").Substring(4,2));  //161116
										oleDbCommand1.Parameters.Add("@ta_codeno", dValue); 


										sSpace = "";
										ls_value = iValue5.ToString();
											
										for(ii = 1;ii<ls_value.Length+1;ii++)
										{
											sSpace += ls_value.Substring(ii-1,1);

											if(ii < ls_value.Length)
											{
												sSpace += " ";
											}
										}
										oleDbCommand1.Parameters.Add("@totaltax", sSpace); 
											
										sSpace = "";
										ls_value = iValue4.ToString();
											
										for(ii = 1;ii<ls_value.Length+1;ii++)
										{
											sSpace += ls_value.Substring(ii-1,1);

											if(ii < ls_value.Length)
											{
												sSpace += " ";
											}
										}
										oleDbCommand1.Parameters.Add("@totalpay", sSpace); 


										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();

										sql =	" select ";
										sql +=	"		max(ta_no) ";
										sql +=	"	from ";
										sql +=	"		taxAccountTable ";
										sql +=	"	where ";
										sql +=	"		ta_no = ? ";

										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection3);
										oleDbCommand1.Parameters.Add("@ta_no", iValue2);
											
										// If the invoice with that ta_no no longer exists, max is
										// DBNull, the conversion throws, and the catch sets
										// isThereTax. Otherwise iValue3 equals iValue2, and the
										// link is written back unchanged.
										iValue3 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

										oleDbCommand1.Dispose();

										oleDbConnection3.Close();

										sql =	" update ";
										sql +=	"		noteData ";
										sql +=	"	set ";
										sql += "		ta_no = " + iValue3.ToString();
										sql +=	" where ";
										sql +=	"		noteNo = " + iValue1.ToString() ;


										oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);

										oleDbCommand1.ExecuteNonQuery();

										oleDbCommand1.Dispose();									


                                        ((millionaireMain)MdiParent).setTax2(true);

									}
									catch(Exception ex)
									{
										ex.Message.ToString();

										isThereTax = true;
									}

									oleDbCommand1.Dispose();

								}

							}
						}
						#endregion 변경 부분 완료

					}					
				}
			}
	
			#region "정리, 재입력 부분"
			// The connection is closed before readData reloads the grid from the database, so the
			// grid shows what was actually stored.
			oleDbConnection1.Close();
			readData();
			
			// The old highlight is cleared first because readData may have moved the current row.
			if(dw_list.CurrentRow > 0){
				dw_list.SelectRow(dw_list.CurrentRow,false);
			}
			
			try{
				// The saved row is put back only if the reloaded grid still has that many rows;
				// any grid error here is ignored.
				if(dw_list.RowCount >= nn_currentRow){
					dw_list.SetRow(nn_currentRow);
					dw_list.ScrollToRow(nn_currentRow);
					dw_list.SelectRow(nn_currentRow,true);
				}
			}catch(Exception ex){
				ex.Message.ToString();
			}
			#endregion

			// isThereTax means at least one tax document was skipped because the client lookup or
			// document write failed; the rows themselves were saved.
			if(isThereTax)
			{
				MessageBox.Show("저장하였습니다.\r\n\r\n저장 과정에서 세금 계산서인데 해당 거래처가 [업무관리] -> [거래 업체 관리] 에 사업자 번호가 등록되어 있지 않아 세금 계산서 등의 증빙서를 자동 생성하지 않은 자료가 있습니다.\r\n\r\n세금 계산서를 따로 관리를 원하시는 경우는 [증빙서] -> [매출 세금 계산서] 에서 직접 관리 가능합니다..","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("저장하였습니다.","유리트 간편 장부",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		#endregion //DB 저장
	}
}

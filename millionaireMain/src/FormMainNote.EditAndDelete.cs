/*
 * Loads the ledger settings, picks and sizes the grid layout, checks each cell edit, and deletes
 * the rows the user has checked. setNote fills the settings fields and reloads the lists only when
 * the layout, remain type or start-money setting differs from the last call. When a row's account
 * code changes, dw_list_ItemChanged moves the row's combined money and tax into the a, b or c
 * column pair for that code's type, and resetCode does the same for a given code.
 * labelDelete_Click removes checked rows from the grid and their saved records from the database,
 * and can also remove linked stock and tax documents. The shared ib_retrieve flag is set around
 * every programmatic DeleteRow so the item-changed handler returns at once.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;
using System.Collections;

namespace millionaireMain
{
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads one settings row and the company tax type into fields, then chooses the DataWindow
		/// layout and column widths. It compares the result with the values stored on the previous
		/// call to decide whether the lists and data must be reloaded.
		/// </summary>
		void setNote()
		{
			string ls_sql = "";

			// oleDbConnection1 is a shared field that other handlers open and close, so it is
			// opened only when it is found closed.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			// The reader below reads by ordinal, so this column order must stay matched to the
			// indexes: 0 noteListType, 5 prevMonthChk, 10 and 11 the output tax columns, 25
			// autoReceiptO, 26 autoReceiptI. Columns 12 to 24 are selected but not read in this
			// method.
			ls_sql += "		noteListType, noteRemainType, setStartMoney, inputAutoI, inputAutoITax, prevMonthChk, remainedMoneyChk1, prevMonthAuto, autoSaveCompany, monthStart0,outputTax1,outputTax2, ";
			ls_sql += "		i_title, o_title, s_title, i_title1, i_title2, o_title1, o_title2, s_title1, s_title2, setNote_WithRMoney, setNote_QuaterSum, setNote_ShowVAT, setNote_ShowTotal, autoReceiptO, autoReceiptI ";
			ls_sql += "	from ";
			ls_sql += "		setUpTable ";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );

			System.Data.OleDb.OleDbDataReader myData1 = oleDbCommand1.ExecuteReader();

			// ib_load stays true for the whole load and is set back to false only at the end of
			// this method.
			ib_load = true;
			// If the table has several rows the last one wins. If it has none, every settings
			// field keeps its earlier value.
			while( myData1.Read() )
			{
				ii_noteListType = myData1.GetInt32(0);
				ii_noteRemainType = myData1.GetInt32(1);
				ii_setStartMoney = myData1.GetInt32(2);
				// The flag columns hold text. Only an exact "Y" gives true, and any other string
				// gives false.
				if ( myData1.GetString(5) == "Y" )
				{
					this.ib_prevMonth = true;
				}
				else
				{
					this.ib_prevMonth = false;
				}

				if ( myData1.GetString(6) == "Y" )
				{
					this.ib_remainedMoneyChk1 = true;
				} 
				else
				{
					this.ib_remainedMoneyChk1 = false;
				}

				ii_autoI = myData1.GetInt32(3);
				ii_autoITax = myData1.GetInt32(4);

				if ( myData1.GetString(7) == "Y" )
				{
					this.ib_prevMonthAuto = true;
				}
				else
				{
					this.ib_prevMonthAuto = false;
				}

				if ( myData1.GetString(8) == "Y" )
				{
					this.ib_autoSaveCompany = true;
				}
				else
				{
					this.ib_autoSaveCompany = false;
				}

				if ( myData1.GetString(9) == "Y" )
				{
					this.ib_monthStart0 = true;
				}
				else
				{
					this.ib_monthStart0 = false;
				}

				ii_autoO = myData1.GetInt32(10);
				ii_autoOTax = myData1.GetInt32(11);

				ii_autoReciptO = myData1.GetInt32(25);
				ii_autoReciptI = myData1.GetInt32(26);
			}
			myData1.Close();
			oleDbCommand1.Dispose();

			ls_sql = " select ";
			ls_sql += "		cm_tax_type ";
			ls_sql += "	from ";
			ls_sql += "		companyInformation ";
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
			
			// ExecuteScalar returns the first column of the first row, and the code converts it
			// through its text form into the quarter type.
			ii_quaterType = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());

			oleDbCommand1.Dispose();
		
			// The connection is closed here because everything after this point works on the grid.
			oleDbConnection1.Close();


			// List types 0, 1 and 2 each choose their own layout. Any other value leaves the
			// previous DataWindowObject in place, and the reload test below then sees no change in
			// layout.
			if ( this.ii_noteListType == 0 )
			{
				dw_list.DataWindowObject = "dw_main_note";
			}
			else if ( this.ii_noteListType == 1 )
			{
				dw_list.DataWindowObject = "dw_main_note2";
			}
			else if ( this.ii_noteListType == 2 )
			{
				dw_list.DataWindowObject = "dw_main_note3";
			}


			// With totals shown, the compute columns get a width of 70. Otherwise the separate
			// money and tax columns are widened and the compute columns are hidden by setting
			// their width to 0. The c_ and compute_c columns are skipped for list type 2.
			if(checkBoxShowTotal.Checked)
			{
				dw_list.Modify("compute_income.width = '70'");
				dw_list.Modify("compute_output.width = '70'");
				if(ii_noteListType !=2)
				{
					 dw_list.Modify("compute_c.width = '70'");
				}
			}
			else
			{
				dw_list.Modify("a_money.width = '70'");
				dw_list.Modify("a_tax.width = '70'");
				dw_list.Modify("b_money.width = '70'");
				dw_list.Modify("b_tax.width = '70'");
				if(ii_noteListType !=2)
				{
					dw_list.Modify("c_money.width = '70'");
					dw_list.Modify("c_tax.width = '70'");
				}
				dw_list.Modify("compute_income.width = '0'");
				dw_list.Modify("compute_output.width = '0'");
				if(ii_noteListType !=2)
				{
					dw_list.Modify("compute_c.width = '0'");
				}
			}


			setNoteListType();

			// Reloads when the layout differs from the last call, or when the layout matches but
			// the remain type or start money changed. For example, if the layout is the same and
			// the remain type goes from 0 to 1, the lists are reloaded. If nothing changed, no
			// reload runs.
			if ( dw_list.DataWindowObject != is_prevDw )
			{
				this.loadReciptList();
				this.loadReciptList();
				this.loadProjectList();
				this.loadCodeList();
				this.readData();
			}
			else 
			{
				if ( this.ii_prevNoteRemainType != this.ii_noteRemainType )
				{
					this.loadReciptList();
					this.loadProjectList();
					this.loadCodeList();
					this.readData();
				}
				else if ( this.ii_prevSetStartMoney != this.ii_setStartMoney )
				{
					this.loadReciptList();
					this.loadProjectList();
					this.loadCodeList();
					this.readData();
				}
			}

			// Stores the current values as the baseline that the next call compares against.
			this.is_prevDw = dw_list.DataWindowObject;
			this.ii_prevNoteRemainType = this.ii_noteRemainType;
			this.ii_prevSetStartMoney = this.ii_setStartMoney;
			this.ib_load = false;
		}

		/// <summary>
		/// Returns true when the caller must stop. A register string of length 10 returns false at
		/// once. Otherwise the method returns true only when is_demoStatus is "registerSN", after
		/// showing the expiry prompt. Every other status returns false.
		/// </summary>
		private static bool checkRegister()
		{
			string ls_locFile;

			ls_locFile = Application.StartupPath;

			if ( millionaireMain.is_register.Length == 10 )
			{
				return false;
			}
			else
			{
				if ( millionaireMain.is_demoStatus == "registerSN" )
				{
					if ( MessageBox.Show("체험판 사용 기한이 종료되었습니다.\r\n\r\n새봄 간편 장부 홈페이지 (www.saebom-account.example) 에서 정품을 구입하시면 평생 사용하실 수 있습니다.\r\n\r\n새봄 간편 장부 홈페이지로 이동하시겠습니까 ?","새봄 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// On a Yes answer, starts a browser process on the product web page. The
						// method still returns true, so the caller stops either way.
						Process p = new Process();
						p.StartInfo.FileName = "iexplore";
						p.StartInfo.Arguments = "http://www.saebom.example/accountNote/communication/index.htm";
						p.StartInfo.CreateNoWindow = true;
						p.Start();
					}
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		private void pictureBoxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			return;
		}

		/// <summary>
		/// Checks the edited column and then marks the row as updated. The early returns skip that
		/// marking and the tooltip step.
		/// </summary>
		private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			double ld_a = 0, ld_b = 0, ld_c = 0, ld_d = 0, ld_e = 0, ld_f = 0;
			int li_i = 0;
			string ls_codeType = "", ls_sql = "";

			// ib_retrieve is set around programmatic row deletes, so changes made by code do not
			// run these checks.
			if ( ib_retrieve )
			{
				return;
			}

			// Ticking the selection box returns here before the row_status update, so selecting a
			// row does not mark it as changed.
			if ( e.ColumnName == "chk" )
			{
				return;
			}

			if ( e.ColumnName == "notememo" )
			{
				// Warns when the memo kind does not fit the row's codetype ("2" with one value,
				// "1" with the other). The early return leaves row_status unchanged and sets no
				// tooltip.
				if ( e.Data == "미수" && dw_list.GetItemString(dw_list.CurrentRow,"codetype") == "2" )
				{
					MessageBox.Show("매입 계정인데 미수로 체크하였습니다.\r\n\r\n매입 계정은 미결로 해주십시오.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}
				else if ( e.Data == "미결" && dw_list.GetItemString(dw_list.CurrentRow,"codetype") == "1" )
				{
					MessageBox.Show("매출 계정인데 미결로 체크하였습니다.\r\n\r\n매출 계정은 미수로 해주십시오.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}
			}

			if ( e.ColumnName == "noterecipt" )
			{
				// The warnings apply only to rows already saved (row_status not "I") and only when
				// ii_autoITax is 1 or 2. The first warning depends on the value stored in the row
				// and the second on the newly entered value. Both only inform, and processing
				// continues.
				if ( dw_list.GetItemString(dw_list.CurrentRow,"row_status") != "I" )
				{
					if ( ii_autoITax==1 || ii_autoITax==2 )
					{
						if ( dw_list.GetItemDouble(dw_list.CurrentRow,"noterecipt") == 3.0 || dw_list.GetItemDouble(dw_list.CurrentRow,"noterecipt") == 4.0 )
						{
							MessageBox.Show("비고를 정정하여 저장시 자동으로 생성된 세금 계산서가 있다면 [증빙서] -> [매출 세금계산서] 메뉴에서 조정해주십시오.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
						}
						else if ( e.Data.ToString() == "3" || e.Data.ToString() == "4" )
						{
							MessageBox.Show("비세금계산서 비고에서 카드 또는 세금계산서 유형으로 정정하여 저장시 자동으로 세금계산서가 연동되지 않습니다.\r\n\r\n세금계산서 등록을 원하시는 경우 [증빙서] -> [매출 세금계산서] 메뉴에서 등록해주십시오.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
						}
					}
				}

				// For receipt kinds "0" and "2", the code offers to fold the tax into the supply
				// amount. The a side is checked first, and the b side only when a_tax is 0. For
				// example, with a_money 10000 and a_tax 1000, a Yes answer sets a_money to 11000
				// and a_tax to 0.
				if ( e.Data.ToString() == "0" || e.Data.ToString() == "2" )
				{
					if ( dw_list.GetItemDouble(e.RowNumber,"a_tax") != 0 )
					{
						if ( MessageBox.Show("부가세액이 존재합니다.\r\n\r\n부가세액을 공급가액으로 모두 합산하시겠습니까 ?","새봄 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
						{
							dw_list.SetItemDouble(e.RowNumber,"a_money",dw_list.GetItemDouble(e.RowNumber,"a_money")+dw_list.GetItemDouble(e.RowNumber,"a_tax"));
							dw_list.SetItemDouble(e.RowNumber,"a_tax",0);
						}
					}
					else
					{
						if ( dw_list.GetItemDouble(e.RowNumber,"b_tax") != 0 )
						{
							if ( MessageBox.Show("부가세액이 존재합니다.\r\n\r\n부가세액을 공급가액으로 모두 합산하시겠습니까 ?","새봄 간편장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
							{
								dw_list.SetItemDouble(e.RowNumber,"b_money",dw_list.GetItemDouble(e.RowNumber,"b_money")+dw_list.GetItemDouble(e.RowNumber,"b_tax"));
								dw_list.SetItemDouble(e.RowNumber,"b_tax",0);
							}
						}

					}

				}


			}

			if ( e.ColumnName == "notedate" )
			{
				// Dates are expected as yyyyMMdd. The length check comes first so that the
				// Substring calls below cannot run past the end. Non-digit text in the month or day
				// passes the length check and is refused before the range checks.
				if ( e.Data.Length != 8 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}

				if ( e.Data.ToString().IndexOf(" ") > -1 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}

				// li_datePart only receives the TryParse result. The Convert calls below parse the
				// same substrings again for the range checks.
				int li_datePart;
				if ( !int.TryParse(e.Data.ToString().Substring(4,2), out li_datePart) || !int.TryParse(e.Data.ToString().Substring(6,2), out li_datePart) )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}
				if ( Convert.ToInt32(e.Data.ToString().Substring(4,2)) < 0 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}
				if ( Convert.ToInt32(e.Data.ToString().Substring(4,2)) > 12 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}
				if ( Convert.ToInt32(e.Data.ToString().Substring(6,2)) < 0 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}
				if ( Convert.ToInt32(e.Data.ToString().Substring(6,2)) > 31 )
				{
					MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
					return;
				}

			}

			// Any non-digit character returns without changing the row. An empty entry skips the
			// loop and goes straight to the lookup.
			if ( e.ColumnName == "codeid" )
			{

				string ls_no, ls_check;
				ls_no = "";
				ls_check = "";

				for( li_i=0; li_i<e.Data.Length; li_i++)
				{
					ls_no = e.Data[li_i].ToString();
					if ( ls_no != "0" && ls_no != "1" && ls_no != "2" && ls_no != "3" && ls_no != "4" && ls_no != "5" && ls_no != "6" && ls_no != "7" && ls_no != "8" && ls_no != "9")
					{
						return;
					}
				}

				// Sums all three pairs so the row's total survives the move to another pair. For
				// example, b_money 5000 and b_tax 500 with the other columns at 0 give ld_a 5000
				// and ld_b 500.
				ld_a = dw_list.GetItemDouble(e.RowNumber,"a_money") + dw_list.GetItemDouble(e.RowNumber,"b_money") + dw_list.GetItemDouble(e.RowNumber,"c_money");
				ld_b = dw_list.GetItemDouble(e.RowNumber,"a_tax") + dw_list.GetItemDouble(e.RowNumber,"b_tax") + dw_list.GetItemDouble(e.RowNumber,"c_tax");

				if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				ls_sql = "";

				ls_sql = " select ";
				ls_sql += "		count(*) ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeid = ?";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
				// OleDb binds parameters by position to the "?" placeholder, so the name given
				// here has no effect on matching.
				oleDbCommand1.Parameters.AddWithValue("codeid", e.Data.ToString());
				ls_check = oleDbCommand1.ExecuteScalar().ToString();
				// An empty scalar text is treated as a count of zero.
				if ( ls_check.Trim() == "" )
				{
					ls_check = "0";
				}
				ld_d = Convert.ToDouble(ls_check);
				// If the code is not found, the method returns before the amounts are cleared.
				if ( ld_d == 0 )
				{
					oleDbConnection1.Close();
					return;
				}

				// All six amounts are zeroed first so that only the pair matching the code's type
				// holds the total. Type "1" goes to a, type "2" goes to b, and any other type goes
				// to c.
				ld_c = 0;

				dw_list.SetItemDouble(e.RowNumber,"a_money",ld_c);
				dw_list.SetItemDouble(e.RowNumber,"a_tax",ld_c);
				dw_list.SetItemDouble(e.RowNumber,"b_money",ld_c);
				dw_list.SetItemDouble(e.RowNumber,"b_tax",ld_c);
				dw_list.SetItemDouble(e.RowNumber,"c_money",ld_c);
				dw_list.SetItemDouble(e.RowNumber,"c_tax",ld_c);

				ls_sql = "";

				ls_sql = " select ";
				ls_sql += "		codeType ";
				ls_sql += "	from ";
				ls_sql += "		codeManager ";
				ls_sql += " where ";
				ls_sql += "		codeid = ?";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
				oleDbCommand1.Parameters.AddWithValue("codeid", e.Data.ToString());
				ls_codeType = oleDbCommand1.ExecuteScalar().ToString();

				oleDbCommand1.Dispose();

				oleDbConnection1.Close();

				// The fetched type is written into the row before the amounts are placed by it.
				dw_list.SetItemString(e.RowNumber,"codeType",ls_codeType);

				if ( ls_codeType == "1" )
				{
					dw_list.SetItemDouble(e.RowNumber,"a_money",ld_a);
					dw_list.SetItemDouble(e.RowNumber,"a_tax",ld_b);
				}
				else if ( ls_codeType == "2" )
				{
					dw_list.SetItemDouble(e.RowNumber,"b_money",ld_a);
					dw_list.SetItemDouble(e.RowNumber,"b_tax",ld_b);
				}
				else
				{
					dw_list.SetItemDouble(e.RowNumber,"c_money",ld_a);
					dw_list.SetItemDouble(e.RowNumber,"c_tax",ld_b);
				}
			}

			// Any edit that gets this far changes an untouched row ("N") to updated ("U"). A newly
			// inserted row ("I") keeps its status. This step uses CurrentRow, not e.RowNumber.
			if ( dw_list.GetItemString(dw_list.CurrentRow,"row_status") == "N" )
			{
				dw_list.SetItemString(dw_list.CurrentRow,"row_status","U");
			}
			// The tooltip is set only for memo edits that passed the checks above.
			if(e.ColumnName.Equals("notememo"))
			{
				toolTip.SetToolTip(dw_list, "미결/미수금 지정시 매입/매출에는 원금 총액을 입력해주세요.\n미결/미수금 관리는 상단 메뉴의 \"장부 > 미결/미수금 관리 대장\"에서 하실 수 있습니다.");
				toolTip.Active = true;
			}


		}

		/// <summary>
		/// Moves the current row's totals into the pair that matches as_code's type, in the same
		/// way as the codeid branch above. It does not check for digits or count matching rows
		/// first. A null code is bound as DBNull.
		/// </summary>
		private void resetCode(string as_code)
		{
			string ls_sql, ls_codeType;
			double ld_a = 0, ld_b = 0, ld_c = 0;
			int li_row;

			li_row = dw_list.CurrentRow;

			// Example: a_money 3000, a_tax 300, c_money 2000 gives ld_a 5000 and ld_b 300. If the
			// type is "2", these totals end up in b_money and b_tax.
			ld_a = dw_list.GetItemDouble(li_row,"a_money") + dw_list.GetItemDouble(li_row,"b_money") + dw_list.GetItemDouble(li_row,"c_money");
			ld_b = dw_list.GetItemDouble(li_row,"a_tax") + dw_list.GetItemDouble(li_row,"b_tax") + dw_list.GetItemDouble(li_row,"c_tax");

			ld_c = 0;

			dw_list.SetItemDouble(li_row,"a_money",ld_c);
			dw_list.SetItemDouble(li_row,"a_tax",ld_c);
			dw_list.SetItemDouble(li_row,"b_money",ld_c);
			dw_list.SetItemDouble(li_row,"b_tax",ld_c);
			dw_list.SetItemDouble(li_row,"c_money",ld_c);
			dw_list.SetItemDouble(li_row,"c_tax",ld_c);

			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = "";

			ls_sql = " select ";
			ls_sql += "		codeType ";
			ls_sql += "	from ";
			ls_sql += "		codeManager ";
			ls_sql += " where ";
			ls_sql += "		codeid = ?";

			oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
			oleDbCommand1.Parameters.AddWithValue("codeid", (object)as_code ?? DBNull.Value);
			ls_codeType = oleDbCommand1.ExecuteScalar().ToString();

			oleDbCommand1.Dispose();

			oleDbConnection1.Close();

			dw_list.SetItemString(li_row,"codeType",ls_codeType);

			if ( ls_codeType == "1" )
			{
				dw_list.SetItemDouble(li_row,"a_money",ld_a);
				dw_list.SetItemDouble(li_row,"a_tax",ld_b);
			}
			else if ( ls_codeType == "2" )
			{
				dw_list.SetItemDouble(li_row,"b_money",ld_a);
				dw_list.SetItemDouble(li_row,"b_tax",ld_b);
			}
			else
			{
				dw_list.SetItemDouble(li_row,"c_money",ld_a);
				dw_list.SetItemDouble(li_row,"c_tax",ld_b);
			}
		}

		/// <summary>
		/// Validates the selection, asks for confirmation, and then deletes each checked row. It
		/// also offers to delete linked stock and tax-document records, and at the end tells the
		/// parent form what to refresh.
		/// </summary>
		private void labelDelete_Click(object sender, System.EventArgs e)
		{
			bool lb_Tax = false, lb_ptax = false, lb_kakaoon = false, lb_deleteAll = false, lb_taxSync = false, lb_stockPurFind = false, lb_stockSalFind = false;
			int li_i = 0, li_jj = 0, li_ii = 0, li_cnt = 0;
			string ls_sql = "";
			double ld_c = 0, ld_prtvNo = 0, ld_stockNo = 0;
			ArrayList larr_nos = new ArrayList();

			// When checkRegister reports an expired trial, nothing is hidden or deleted.
			if ( checkRegister() )
			{
				return;
			}

			this.monthCalendar1.Visible = false;
			this.dw_client_mini.Visible = false;
			this.dw_notememo_mini.Visible = false;
			this.dw_code_mini.Visible = false;

			// AcceptText commits the cell being edited so that the chk values read below include
			// the user's last click.
			dw_list.AcceptText();

			// Counts the checked rows. Rows whose codeid is -1 or 0 are skipped here and in the
			// delete loop. A protected row among the others stops the whole delete before any
			// change.
			for ( li_i=1; li_i < dw_list.RowCount+1; li_i++)
			{
				if ( dw_list.GetItemString(li_i,"chk") == "Y" )
				{
					li_jj++;
				}

				if ( dw_list.GetItemString(li_i,"codeid") != "-1" && dw_list.GetItemString(li_i,"codeid") != "0" )
				{
					if ( dw_list.GetItemString(li_i,"protectNote") == "Y" )
					{
						MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
						return;
					}
				}

			}

			if ( dw_list.RowCount == 0 )
			{
				MessageBox.Show("삭제할 자료가 없습니다.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
				return;
			}

			if ( li_jj < 1 )
			{
				MessageBox.Show("삭제할 자료를 우선 선택해주십시오.\r\n\r\n삭제하시려는 자료의 가장 좌측에 있는 [] 를 체크 후 삭제를 클릭해주십시오.","새봄 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
				return;
			}

			if ( MessageBox.Show("정말로 삭제하시겠습니까 ?","새봄 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}

			dw_list.SelectRow(dw_list.CurrentRow,false);

			// The note and stock tables go through oleDbConnection1, and the tax-document tables
			// go through oleDbConnection2.
			if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}


			// RowCount is read again on each pass. After a DeleteRow, li_i-- makes the next row,
			// which has moved up into the same index, get checked. For example, if rows 3 and 4
			// are checked, deleting row 3 moves the old row 4 to index 3, and the loop visits
			// index 3 again.
			for ( li_i=1; li_i < dw_list.RowCount+1; li_i++)
			{
				if ( dw_list.GetItemString(li_i,"codeid") != "-1" && dw_list.GetItemString(li_i,"codeid") != "0" && dw_list.GetItemString(li_i,"chk") != "N" )
				{
					// Inserted rows have never been saved, so they are only removed from the grid.
					if ( dw_list.GetItemString(li_i,"row_status") == "I" )
					{
						this.ib_retrieve = true;
						dw_list.DeleteRow(li_i);
						this.ib_retrieve = false;
						li_i--;
					}
					else
					{
						ls_sql = " select ";
						ls_sql += "		count(*) ";
						ls_sql += "	from ";
						// A codeType of "1" looks in stockOutTable, and every other type looks in
						// stockInTable.
						if ( dw_list.GetItemString(li_i,"codeType") == "1" )
						{
							ls_sql += "		stockOutTable ";
						}
						else
						{
							ls_sql += "		stockInTable ";
						}
						ls_sql += "	where ";
						ls_sql += "		noteNo = " + dw_list.GetItemDouble(li_i,"noteno");

						ld_c = 0;
						
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );

						// If the count query fails, the count is treated as zero, so no stock
						// prompt appears for that row.
						try
						{
							ld_c = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						}
						catch(Exception)
						{
							ld_c = 0;
						}

						oleDbCommand1.Dispose();

						if ( ld_c > 0 )
						{
							if ( dw_list.GetItemString(li_i,"codeType") == "1" )
							{
								lb_stockPurFind = true;
							}
							else
							{
								lb_stockSalFind = true;
							}

							// After the first Yes, lb_deleteAll skips the prompt for later rows. A
							// No leaves it false, so the next row with stock asks again.
							if ( lb_deleteAll || MessageBox.Show("재고 관리 메뉴에 연동된 재고 자료도 함께 삭제하시겠습니까 ?","새봄 간편 장부",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
							{
								lb_deleteAll = true;

								ls_sql = "	delete ";
								ls_sql += "	from ";
								if ( dw_list.GetItemString(li_i,"codeType") == "1" )
								{
									ls_sql += "		stockOutTable ";
								}
								else
								{
									ls_sql += "		stockInTable ";
								}
								ls_sql += "	where ";
								ls_sql += "		noteNo = " + dw_list.GetItemDouble(li_i,"noteno");

								oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();

							}
						}

						double ld_ta_no;


						// ta_no is read before the note row is deleted, because the tax-document
						// lookup further down needs it. Only the record with cashNoteOnly 'N' is
						// matched.
						ls_sql = " select ";
						ls_sql += "		ta_no ";
						ls_sql += "	from ";
						ls_sql += "		noteData ";
						ls_sql += "	where ";
						ls_sql += "		noteno = " + dw_list.GetItemDouble(li_i,"noteno");
						ls_sql += "		and cashNoteOnly = 'N' ";

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
						ld_ta_no = Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();

						ls_sql = " delete ";
						ls_sql += "		from noteData ";
						ls_sql += "	where ";
						ls_sql += "		noteno = " + dw_list.GetItemDouble(li_i,"noteno");

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();


						ls_sql = " select ";
						ls_sql += "     linkNoteNo ";
						ls_sql += " from ";
						ls_sql += "     notPaidDetailTable ";
						ls_sql += " where ";
						ls_sql += "     noteNo = " + dw_list.GetItemDouble(li_i,"noteno");

						// A new list is made for each row, so linked numbers from an earlier row
						// are not deleted a second time.
						larr_nos = new System.Collections.ArrayList();
						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
						System.Data.OleDb.OleDbDataReader myData = oleDbCommand1.ExecuteReader();
						
						while(myData.Read())
						{
							// Each linkNoteNo found for this note leads to its own noteData row
							// being deleted in the loop below.
							larr_nos.Add(myData.GetInt32(0));
						}

						myData.Close();
						oleDbCommand1.Dispose();

						if ( larr_nos.Count > 0 )
						{
							for ( li_ii=0; li_ii<larr_nos.Count; li_ii++)
							{

								ls_sql = " delete ";
								ls_sql += "		from noteData ";
								ls_sql += "	where ";
								ls_sql += "		noteno = " + larr_nos[li_ii];
								
								oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection1 );
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();
							}
						}

						// Type "1" notes are matched in taxAccountTable and type "2" notes in
						// taxAccountGetTable, both by the ta_no read above.
						if ( dw_list.GetItemString(li_i,"codeType") == "1" )
						{
							ls_sql = " select ";
							ls_sql += "		count (*) ";
							ls_sql += " from ";
							ls_sql += "		taxAccountTable ";
							ls_sql += "	where ";
							ls_sql += "		ta_no = " + ld_ta_no;
						}
						else if ( dw_list.GetItemString(li_i,"codeType") == "2" )
						{
							ls_sql = " select ";
							ls_sql += "		count (*) ";
							ls_sql += " from ";
							ls_sql += "		taxAccountGetTable ";
							ls_sql += "	where ";
							ls_sql += "		ta_no = " + ld_ta_no;
						}

						li_cnt = 0;

						oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
						// If the count fails, it is treated as zero, so no tax-document prompt
						// appears.
						try
						{
							li_cnt = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
						}
						catch(Exception)
						{
							li_cnt = 0;
						}
						oleDbCommand1.Dispose();

						if ( li_cnt > 0 )
						{
							// lb_kakaoon works like lb_deleteAll: after one Yes, later rows delete
							// their tax documents without asking. lb_ptax and lb_Tax record which
							// table was changed, and lb_taxSync records that either one was.
							if (  lb_kakaoon || MessageBox.Show("간편 장부와 연동된 거래내역 증빙서(영수증, 계산서, 세금계산서)도 함께 삭제하시겠습니까 ? ","새봄 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
							{
								lb_kakaoon = true;
								if ( dw_list.GetItemString(li_i,"codeType") == "1" )
								{
									
									ls_sql = " delete ";
									ls_sql += "		from taxAccountTable ";
									ls_sql += "	where ";
									ls_sql += "		ta_no = " + ld_ta_no;
									lb_ptax = true;
								}
								else if ( dw_list.GetItemString(li_i,"codeType") == "2" )
								{
									ls_sql = " delete ";
									ls_sql += "		from taxAccountGetTable ";
									ls_sql += "	where ";
									ls_sql += "		ta_no = " + ld_ta_no;
									lb_Tax = true;
								}

								oleDbCommand1 = new System.Data.OleDb.OleDbCommand( ls_sql, oleDbConnection2 );
								oleDbCommand1.ExecuteNonQuery();
								oleDbCommand1.Dispose();

								lb_taxSync = true;

							}
						}

						// The grid row is removed only after its database records are gone.
						// ib_retrieve silences the item-changed handler during the removal.
						this.ib_retrieve = true;
						dw_list.DeleteRow(li_i);
						this.ib_retrieve = false;
						li_i--;
					}
				}
			}

			oleDbConnection2.Close();

			oleDbConnection1.Close();

			// Puts the selection highlight back on the row that is current after the deletes.
			if ( dw_list.CurrentRow > 0 )
			{
				dw_list.ScrollToRow(dw_list.CurrentRow);
				dw_list.SelectRow(dw_list.CurrentRow,true);
			}

			// The refresh calls run at most once each, after all rows are processed.
			// taxAccountTable deletes lead to setTax2, and taxAccountGetTable deletes lead to
			// setTax1.
			if ( lb_taxSync == true )
			{
				((millionaireMain)this.ParentForm).readTaxAgain();
			}

			if ( lb_ptax == true )
			{
				((millionaireMain)MdiParent).setTax2(true);
			}

			if ( lb_Tax == true )
			{
				((millionaireMain)MdiParent).setTax1(true);
			}

		}
	}
}

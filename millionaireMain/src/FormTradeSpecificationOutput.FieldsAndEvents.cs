/*
 * Holds the fields, constructor and event handlers of the trade statement form. The constructor
 * points three Jet connections at data files in either the startup folder or
 * millionaireMain.is_dbFolder, and links the DataWindows to the library in the startup folder.
 * While ib_load and ib_retrieve are raised, it fills the year and period combos. From then on, a
 * year or period change moves the date pickers, and their handlers call readData(0). Editing a
 * header, line or footer marks the header row_status from N to U, new lines get I, and calculTotal
 * keeps totalmoney equal to the sum of the lines.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace millionaireMain
{
	/// <summary>
	/// 거래명세서 : 왼쪽 (panel4) 에서 명세서 한 장 (dw_detail1 머리, dw_detail2 품목, dw_detail3 미수금/인수자/비고) 을
	/// 작성하고, 오른쪽 (panel1) 의 dw_list 에 저장된 명세서 목록을 보여준다.
	/// 명세서는 tradeAndEstimate.dtz (oleDbConnection1), 회사/거래처/재고/설정은 Millionaire.dtz (oleDbConnection2),
	/// 세금계산서는 taxAccount.dtz (oleDbConnection3) 에 있다.
	/// </summary>
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		private Sybase.DataWindow.DataWindowControl dw_list;
		private Sybase.DataWindow.DataWindowControl dw_detail1;
		private Sybase.DataWindow.DataWindowControl dw_detail2;
		private Sybase.DataWindow.DataWindowControl dw_detail3;
		/// <summary>
		/// Created in code and never put on the form. labelPrintDetail_Click switches its
		/// DataWindowObject between the one-sheet and per-line statement layouts before filling it.
		/// </summary>
		private Sybase.DataWindow.DataWindowControl dw_print;
		private Sybase.DataWindow.DataWindowControl dw_excel;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		/// <summary>
		/// One command field is shared by every query. Each method replaces it with a new command
		/// and disposes it when finished, so two queries must not run at the same time.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		private bool ib_load = true;				// 생성자에서 조건을 채우는 동안 목록을 읽지 않는다
		private bool ib_retrieve = false;			// 목록을 다시 읽는 동안 상세를 읽지 않는다
		private bool ib_detailRetrieve = false;
		private bool ib_autoNote = false;			// 매출채권 자동 입력
		private bool ib_autoPayNotOut = false;
		private string is_code = " ";
		private string is_sort = "ts_date";		// 목록 정렬 : 열 이름과 "a" 또는 "d"
		private string is_sortType = "d";
		private System.Drawing.Point ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.ComboBox comboBoxMonth;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelExcel;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label labelDelete;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelToTax;
		private System.Windows.Forms.Label labelDeleteLine;
		private System.Windows.Forms.Label labelAddLine;
		private System.Windows.Forms.Label labelAuto;
		private System.Windows.Forms.Label labelCompanyInfo;
		private System.Windows.Forms.Label labelPrintTax;
		private System.Windows.Forms.Label labelViewList;
		private System.Windows.Forms.Label labelCopy;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBoxNotice;
		private System.Windows.Forms.CheckBox checkBoxShowBankAccount;
		private System.Windows.Forms.RadioButton radioButtonVAT1;
		private System.Windows.Forms.RadioButton radioButtonVAT2;
		private System.Windows.Forms.RadioButton radioButtonVAT3;
		private System.Windows.Forms.RadioButton radioButtonPage1;
		private System.Windows.Forms.RadioButton radioButtonPage2;
		private System.Windows.Forms.ComboBox comboBoxFromData;
		private System.Windows.Forms.ComboBox comboBoxClient;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		private System.ComponentModel.Container components = null;

		public FormTradeSpecificationOutput()
		{
			// Has to come first, because it creates the connections and DataWindows that are
			// configured below.
			InitializeComponent();

			string ls_dir = Application.StartupPath;
			string ls_dbDir = ls_dir;
			// 기본 폴더가 아니면 자료 파일은 지정된 폴더에 있다.
			if(millionaireMain.is_dbFolder != "기본 폴더")
			{
				ls_dbDir = millionaireMain.is_dbFolder;
			}
			// All three connection strings are built from ls_dbDir, so the three data files must
			// be in one folder. The DataWindow library always comes from ls_dir, the startup
			// folder.
			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_dbDir+"\\tradeAndEstimate.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			oleDbConnection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_dbDir+"\\Millionaire.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			oleDbConnection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_dbDir+"\\taxAccount.dtz\";"+"User ID=Admin;"+"Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";

			dw_list.LibraryList = ls_dir + "\\millionaire.pbl";
			dw_detail1.LibraryList = ls_dir + "\\millionaire.pbl";
			dw_detail2.LibraryList = ls_dir + "\\millionaire.pbl";
			dw_detail3.LibraryList = ls_dir + "\\millionaire.pbl";

			// 프린트와 엑셀 저장용 : 화면에 올리지 않는다.
			dw_print = new Sybase.DataWindow.DataWindowControl();
			dw_print.LibraryList = ls_dir + "\\millionaire.pbl";
			dw_print.DataWindowObject = "dw_trade_specification_print";

			dw_excel = new Sybase.DataWindow.DataWindowControl();
			dw_excel.LibraryList = ls_dir + "\\millionaire.pbl";
			dw_excel.DataWindowObject = "dw_trade_specification_list_excel";

			// Both flags are raised before the combos are set. Their SelectedIndexChanged handlers
			// move the date pickers, and without the flags the pickers' handlers would call
			// readData while the form is still being built.
			ib_retrieve = true;
			ib_load = true;

			comboBoxYear.Items.Clear();
			// The years run from 2000 to 2100, so an index is the year minus 2000; for example
			// 2024 is index 24. If the clock falls outside that range, setting SelectedIndex
			// throws.
			for(int y = 2000 ; y < 2101 ; y++)
			{
				comboBoxYear.Items.Add(y.ToString() + " 년");
			}
			comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
			comboBoxSearch.SelectedIndex = 0;

			// 오늘이 든 분기
			comboBoxMonth.SelectedIndex = (DateTime.Now.Month - 1) / 3;

			// The flags are cleared only after both combos are set, so the constructor itself
			// never reads the list.
			ib_load = false;
			ib_retrieve = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 품목 (dw_detail2) 의 공급가액과 세액의 합계를 명세서의 합계 금액으로 한다.
		/// </summary>
		private void calculTotal()
		{
			// Commits the cell being edited first, so a value still being typed is counted in the
			// total.
			dw_detail2.AcceptText();

			double ld_total = 0;

			// DataWindow rows start at 1, so the loop runs from 1 to RowCount; with no lines, the
			// total written is 0.
			for(int i = 1; i < dw_detail2.RowCount + 1; i++)
			{
				// Each line adds its supply amount and its tax. For example, lines of 10000+1000
				// and 5000+500 give 16500.
				ld_total += dw_detail2.GetItemDouble(i, "ac_pay1") + dw_detail2.GetItemDouble(i, "ac_vat1");
			}

			dw_detail1.SetItemDouble(1, "totalmoney", ld_total);
		}

		/// <summary>
		/// 공급자 : 사업자 번호와 상호는 메인 화면의 값, 나머지는 companyInformation
		/// </summary>
		private void loadCompany()
		{
			string ls_sql = "";

			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			ls_sql = " select ";
			ls_sql += "		cm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address ";
			ls_sql += " from ";
			ls_sql += "		companyInformation ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// Every row in companyInformation writes the same header fields, so with several rows
			// the last one wins. With no rows, the owner, business type, item and address fields
			// keep whatever they held before.
			while(oleDbDataReader1.Read())
			{
				dw_detail1.SetItemString(1, "cm_register", millionaireMain.is_register);
				dw_detail1.SetItemString(1, "cm_name", millionaireMain.is_name);
				// GetString throws on a DBNull column, so columns 2 to 5 must have values.
				dw_detail1.SetItemString(1, "cm_owner", oleDbDataReader1.GetString(2));
				dw_detail1.SetItemString(1, "cm_uptae", oleDbDataReader1.GetString(3));
				dw_detail1.SetItemString(1, "cm_jongmok", oleDbDataReader1.GetString(4));
				dw_detail1.SetItemString(1, "cm_address", oleDbDataReader1.GetString(5));
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
		}

		private void comboBoxYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Turns the index back into a year by adding 2000, matching how the constructor filled
			// the list.
			int y = comboBoxYear.SelectedIndex + 2000;

			// 월, 일은 두고 년도만 바꾼다 (그 해에 없는 날, 예: 2월 29일은 그 달 말일로). 날짜가 바뀌면 그 핸들러가 목록을 다시 읽는다.
			dateTimePickerFrom.Value = new DateTime(y , dateTimePickerFrom.Value.Month , Math.Min(dateTimePickerFrom.Value.Day , DateTime.DaysInMonth(y , dateTimePickerFrom.Value.Month)));
			// Each assignment raises its picker's ValueChanged, so a single year change can read
			// the list twice.
			dateTimePickerTo.Value = new DateTime(y , dateTimePickerTo.Value.Month , Math.Min(dateTimePickerTo.Value.Day , DateTime.DaysInMonth(y , dateTimePickerTo.Value.Month)));
		}

		private void comboBoxMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int y , fm , tm;

			y = comboBoxYear.SelectedIndex + 2000;

			// 0 ~ 3 은 분기, 4 와 5 는 1 기, 2 기
			fm = comboBoxMonth.SelectedIndex * 3 + 1;
			tm = (comboBoxMonth.SelectedIndex + 1) * 3 ;

			// Indexes 0 to 3 are quarters, e.g. index 2 gives months 7 to 9. Indexes 4 and 5 are
			// halves: 4 gives 1 to 6, and 5 gives (5-4)*6+1 = 7 to (5-3)*6 = 12.
			if(comboBoxMonth.SelectedIndex > 3)
			{
				fm = (comboBoxMonth.SelectedIndex - 4) * 6 + 1;
				tm = (comboBoxMonth.SelectedIndex - 3) * 6 ;
			}

			dateTimePickerFrom.Value = new DateTime(y , fm , 1);
			// The end is the last day of month tm; for example, index 0 in 2024 gives 2024-01-01
			// to 2024-03-31.
			dateTimePickerTo.Value = new DateTime(y , tm , DateTime.DaysInMonth(y , tm));
		}

		private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// ib_load stops this read while the constructor is setting the combos.
			if(ib_load == false)
			{
				readData(0);
			}
		}

		private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
		{
			if(ib_load == false)
			{
				readData(0);
			}
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			readData(0);
		}

		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Sends the key to the list's shortcut handler first, so F2, F7, F8 and the Ctrl
			// shortcuts also work from the search box. Enter then runs the search.
			dw_list_DataWindowKeyDown(sender, e);

			// [Enter] = 검색
			if(e.KeyCode == Keys.Return)
			{
				labelSearch_Click(sender, e);
			}
		}

		private void labelViewList_Click(object sender, System.EventArgs e)
		{
			// 새로 작성중이던 명세서 대신 저장된 목록을 다시 보여준다.
			dw_list.Visible = true;
			panel2.Visible = true;
			readData(0);
		}

		/// <summary>
		/// 머리 (dw_detail1) 의 변경 : 공급 받는 자 (cp_name) 의 거래처 정보와 미수금, 정정 표시는
		/// dw_detail2_ItemChanged 가 맡는다.
		/// </summary>
		private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			dw_detail2_ItemChanged(sender, e);
		}

		private void dw_detail3_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// While data is being loaded, changes made by the retrieve itself must not mark the
			// statement as edited.
			if(ib_retrieve == true) return;

			dw_detail3.AcceptText();

			// 미수금, 인수자, 비고만 고쳐도 저장되도록 명세서를 정정으로 표시한다.
			if(dw_detail1.GetItemString(1, "row_status") == "N")
			{
				dw_detail1.SetItemString(1, "row_status", "U");
			}
		}

		private void dw_detail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Commits the header's edit buffer on every key release, so other handlers read the
			// value that was just typed.
			dw_detail1.AcceptText();
		}

		private void labelAddLine_Click(object sender, System.EventArgs e)
		{
			int li_row = dw_detail2.InsertRow(0);
			dw_detail2.SetItemString(li_row, "row_status", "I");
		}

		/// <summary>
		/// 선택줄 삭제 : 저장된 품목은 detailTradeSpecificationTable 에서도 지운다 (저장은 I, U 줄만 다룬다).
		/// </summary>
		private void labelDeleteLine_Click(object sender, System.EventArgs e)
		{
			int li_row = dw_detail2.CurrentRow;

			// CurrentRow is below 1 when no line has focus or the line list is empty.
			if(li_row < 1)
			{
				MessageBox.Show("삭제할 줄을 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if(dw_detail2.GetItemString(li_row, "row_status") != "I")
			{
				if(oleDbConnection1.State == ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				oleDbCommand1 = new OleDbCommand(" delete from detailTradeSpecificationTable where dts_no = ? ", oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@dts_no", dw_detail2.GetItemDouble(li_row, "dts_no"));
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
			}

			// The row is removed before calculTotal runs, so its amount drops out of the total.
			// Marking the header U then lets the new total be saved.
			dw_detail2.DeleteRow(li_row);
			calculTotal();

			if(dw_detail1.GetItemString(1, "row_status") == "N")
			{
				dw_detail1.SetItemString(1, "row_status", "U");
			}
		}

		/// <summary>
		/// 자동 작성 (가져오기) : 이 소스에는 자동 작성의 내용과 거래처 목록을 채우는 곳이 없다.
		/// </summary>
		private void labelAuto_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 부가세 기준 : setupTable.taxAccountVAT (0 포함, 1 별도, 2 면세) 에 저장하고, loadSetup 이 읽는다.
		/// 새로 선택된 단추만 저장한다.
		/// </summary>
		private void radioButtonVAT1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Clicking a radio button raises CheckedChanged on both the button that turns off and
			// the one that turns on. That is why unchecked senders return.
			if(ib_load == true) return;
			if(((RadioButton)sender).Checked == false) return;

			// The default of 2 covers radioButtonVAT3; for example, with VAT2 checked, 1 is
			// written.
			int li_type = 2;
			if(radioButtonVAT1.Checked) li_type = 0;
			else if(radioButtonVAT2.Checked) li_type = 1;

			if(oleDbConnection2.State == ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			// The update has no WHERE clause, so every row of setupTable gets the value.
			oleDbCommand1 = new OleDbCommand(" update setupTable set taxAccountVAT = ? ", oleDbConnection2);
			oleDbCommand1.Parameters.AddWithValue("@taxAccountVAT", li_type);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();
		}

		private void radioButtonVAT2_CheckedChanged(object sender, System.EventArgs e)
		{
			radioButtonVAT1_CheckedChanged(sender, e);
		}

		private void radioButtonVAT3_CheckedChanged(object sender, System.EventArgs e)
		{
			radioButtonVAT1_CheckedChanged(sender, e);
		}

		/// <summary>
		/// The form must be an MDI child of a millionaireMain, or the cast throws.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			((millionaireMain)this.MdiParent).menuItemCompanyInfo_Click(sender , e);
		}

		/// <summary>
		/// 목록 프린트
		/// </summary>
		private void labelPrint_Click_1(object sender, System.EventArgs e)
		{
			dw_list.AcceptText();
			// Any exception from the print dialog is reported as a printer problem and is not
			// rethrown.
			try
			{
				dw_list.PrintDialog();
			}
			catch(Exception)
			{
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// 명세서 프린트 : [1 장에 인쇄] 는 공급자용과 공급받는자용을 한 장에 (9 건까지), [각각 인쇄] 는 품목마다 한 줄
		/// </summary>
		private void labelPrintDetail_Click(object sender, System.EventArgs e)
		{
			// The check is made on dw_list, not on dw_print, so an empty list blocks statement
			// printing.
			if(dw_list.RowCount == 0)
			{
				MessageBox.Show("프린트할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The layout is chosen before the data is read, because setting DataWindowObject loads
			// a new, empty layout.
			if(radioButtonPage1.Checked == true)
			{
				dw_print.DataWindowObject = "dw_trade_specification_print1";
				readDetailForPrintByOne();
			}
			else
			{
				dw_print.DataWindowObject = "dw_trade_specification_print";
				readDetailForPrint();
			}
			// The stamp image is set after the layout switch, so the Modify applies to the layout
			// that will actually print.
			dw_print.Modify("p_stamp.filename = '" + Application.StartupPath + "\\stamp.jpg'");

			try
			{
				dw_print.PrintDialog();
			}
			catch(Exception)
			{
				MessageBox.Show("프린터 연결에 문제가 있습니다.\r\n\r\n프린터의 전원 또는 연결 상태를 확인해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void dw_list_DoubleClick(object sender, System.EventArgs e)
		{
			// Header text objects are named after their column with a _tt1 or _tt2 suffix.
			string ls_name = dw_list.ObjectUnderMouse.Gob.Name;

			// 제목 (<열>_tt1, <열>_tt2) 을 두 번 누르면 그 열로 정렬 방향을 바꿔 정렬한다.
			if(!ls_name.EndsWith("_tt1") && !ls_name.EndsWith("_tt2")) return;

			// Every header double click reverses the direction, even when the click moves the sort
			// to a different column.
			if(is_sortType == "d") is_sortType = "a";
			else is_sortType = "d";

			// For example, "cp_name_tt1" gives is_sort "cp_name".
			is_sort = ls_name.Replace("_tt1", "").Replace("_tt2", "");
			sortList();
		}

		private void dw_list_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
		{
		}

		/// <summary>
		/// [Ctrl+Insert] 새로 작성, [Ctrl+Delete] 삭제, [F2] 저장, [F7] 엑셀, [F8] 프린트
		/// </summary>
		private void dw_list_DataWindowKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Insert and Delete work only with Ctrl, while F2, F7 and F8 work alone. The target
			// handlers get null event arguments.
			if(e.KeyCode == Keys.Insert)
			{
				if(e.Control) buttonAdd_Click(sender, null);
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(e.Control) buttonDelete_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F2)
			{
				buttonSave_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F7)
			{
				labelExcelDetail_Click(sender, null);
			}
			else if(e.KeyCode == Keys.F8)
			{
				labelPrintDetail_Click(sender, null);
			}
		}

		private void FormTradeSpecificationOutput_Activated(object sender, System.EventArgs e)
		{
		}

		private void FormTradeSpecificationOutput_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void FormTradeSpecificationOutput_Leave(object sender, System.EventArgs e)
		{
		}

		private void FormTradeSpecificationOutput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FormTradeSpecificationOutput_Resize(object sender, System.EventArgs e)
		{
		}

		private void FormTradeSpecificationOutput_StyleChanged(object sender, System.EventArgs e)
		{
		}
	}
}

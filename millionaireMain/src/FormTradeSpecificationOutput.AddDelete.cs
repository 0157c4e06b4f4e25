/*
 * Adds and deletes trade specifications on this form. Adding clears the three detail DataWindows
 * and puts today's zero-padded date and a stamp image path on the header row. It then adds four
 * detail lines, loads company data and marks the header and footer rows with status "I". Deleting
 * checks that status: an unsaved entry is only cleared locally. Otherwise the rows for the
 * selected list entry's ts_no are removed from both tables. In both cases the details are reset
 * and readData(0) reloads.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Sybase.DataWindow;
using Excel = Microsoft.Office.Interop.Excel;


namespace millionaireMain
{
	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{

	////// 거래 명세서 추가버튼 이벤트 핸들러 
	public void buttonAdd_Click(System.Object sender, System.EventArgs e)
	{
		addTradeSpecification();
		// The list and its panel are hidden so only the new blank statement is shown.
		dw_list.Visible=false;
		panel2.Visible=false;
	}
	
	/////// 거래 명세서 추가 함수 
	private void addTradeSpecification() 
	{
		// The stamp image is read from stamp.jpg in the application's startup folder.
		string ls_stampFile=System.Windows.Forms.Application.StartupPath+"\\stamp.jpg";
		dw_detail1.Reset();
		dw_detail2.Reset();
		dw_detail3.Reset();
		dw_detail1.InsertRow(1);
		dw_detail3.InsertRow(1);
		dw_detail1.Modify("p_stamp.filename = '"+ls_stampFile+"'");
		
		int li_count;
		string ls_year,ls_month, ls_day;
		ls_year=DateTime.Now.Year.ToString();
		ls_month=DateTime.Now.Month.ToString();
		ls_day=DateTime.Now.Day.ToString();
		// Pads to two digits, e.g. month 3 becomes "03", so the month and day fields always get
		// two characters.
		if(ls_month.Length==1)
			ls_month="0"+ls_month;
		if(ls_day.Length==1)
			ls_day="0"+ls_day;
		dw_detail1.SetItemString(1, "ac_year", ls_year);
		dw_detail1.SetItemString(1, "ac_month", ls_month);
		dw_detail1.SetItemString(1, "ac_day", ls_day);

		// Runs four times (li_count 1 to 4), adding four blank detail lines through the same
		// handler the add-line label uses.
		for(li_count=1;li_count<5;li_count++)
		{
			labelAddLine_Click(this, null);
		}

		loadCompany();
		ib_retrieve=false;
		// Status "I" marks the statement as not yet saved, and buttonDelete_Click checks it before
		// touching the database.
		dw_detail1.SetItemString(1, "row_status","I");
		dw_detail3.SetItemString(1, "row_status", "I");
		groupBoxNotice.Visible=true;

	}

	/////// 거래 명세서 삭제버튼 이벤트 핸들러 
	private void buttonDelete_Click(object sender, System.EventArgs e)
	{
		if(dw_detail1.RowCount==0)
		{
			MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		

		if(dw_list.RowCount==0)
		{
			MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
	
		if(MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
			return;

		// An unsaved statement exists only in the DataWindows, so clearing them and reloading is
		// enough.
		if(dw_detail1.GetItemString(1, "row_status")=="I")
		{
			dw_detail1.Reset();
			dw_detail2.Reset();
			dw_detail3.Reset();
			readData(0);		
			return;		
		}

		string ls_sql="";
				
		// Opened only when closed, and closed again after both deletes.
		if(oleDbConnection1.State==ConnectionState.Closed)
			oleDbConnection1.Open();
		
		ls_sql=		" delete ";
		ls_sql+=	"		from tradeSpecificationTable ";
		ls_sql+=	" where ";
		ls_sql+=	"		ts_no = ?";
		
		oleDbCommand1=new OleDbCommand(ls_sql, oleDbConnection1);
		// The key comes from the list's current row, not from the detail DataWindows.
		oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();

		// Removes the detail lines that share the same ts_no.
		ls_sql=		" delete ";
		ls_sql+=	"		from detailTradeSpecificationTable ";
		ls_sql+=	"	where ";
		ls_sql+=	"		ts_no = ?";
		
		oleDbCommand1=new OleDbCommand(ls_sql, oleDbConnection1);
		oleDbCommand1.Parameters.AddWithValue("@ts_no", dw_list.GetItemDouble(dw_list.CurrentRow, "ts_no"));
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();

		oleDbConnection1.Close();

		dw_detail1.Reset();
		dw_detail2.Reset();
		dw_detail3.Reset();
		readData(0);

		MessageBox.Show("선택된 거래 명세서를 삭제하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		
	}

	}
}

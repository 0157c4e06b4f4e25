/*
 * Handles main note form events: keeps the list cursor off tax columns, brings the matching search
 * input to the front, runs the search on Enter, and stores the dropdown-display setting in the
 * database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Data.OleDb;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;

namespace millionaireMain
{
	/// <summary>
	/// FormMainNote 的摘要描述。
	/// </summary>
	public partial class FormMainNote : System.Windows.Forms.Form
	{
		#region # 事件
		private void dw_list_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
        {
			// While ib_retrieve is set, nothing happens; otherwise any column ending in "_tax"
			// moves the cursor to notecompany.
			if (ib_retrieve) return;
			if (dw_list.GetColumnName().EndsWith("_tax"))
			{
				dw_list.Focus();
				dw_list.SetColumn("notecompany");
			}
		}
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 3 shows the receipt combo, index 0 the code combo, and any other index the
			// text box, by changing which overlapping control is on top.
			if (comboBoxType.SelectedIndex==3)
			{
				comboBoxReceipt.BringToFront();
			}
			else
			{
				if (comboBoxType.SelectedIndex==0)
				{
					comboBoxCode.BringToFront();
				}
				else
				{
					textBoxData.BringToFront();
				}
			}
		}
		private void textBoxData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter reuses the search-sort label's click handler.
				labelSearchSort_Click(sender,e);
			}
		}
		private void checkBoxShowDDDW_CheckedChanged(object sender, System.EventArgs e)
		{
			string ls_sql;
			ls_sql=" update ";
			ls_sql+="		setUpTable ";
			ls_sql+="	set ";
			// The update has no WHERE clause, so showDDDW changes on every row of setUpTable.
			if (checkBoxShowDDDW.Checked)
			{
				ls_sql+="		showDDDW = 'Y'";
			}
			else
			{
				ls_sql+="		showDDDW = 'N'";
			}
			if (oleDbConnection1.State==ConnectionState.Closed)
				oleDbConnection1.Open();
			oleDbCommand1=new System.Data.OleDb.OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// Unchecking does not make the mini windows visible again.
			if (checkBoxShowDDDW.Checked)
			{
				this.dw_client_mini.Visible=false;
				this.dw_code_mini.Visible=false;
				this.dw_notememo_mini.Visible=false;
			}
		}

		private void checkBoxNoSort_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		#endregion	
	}
}

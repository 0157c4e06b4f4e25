/*
 * Lets the user pick one registered stock item. The constructor sets up the connection, puts the
 * caller's text into the search box and fills the list at once. Enter in the search box, or a
 * click on the search label, reloads the list. Choosing a row by button or double-click stores the
 * row's number in ii_no and sets ib_applied; the caller reads both through checkApplied() and
 * getChildNo() after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace millionaireMain
{
	/// <summary>
	/// 재고 선택 창 : 등록된 재고(stockRegisterTable) 중 하나를 고른다.
	/// 닫힌 뒤 checkApplied() 가 true 이면 getChildNo() 가 고른 재고의 st_no.
	/// </summary>
	public class FormSelectStock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ListView listViewStock;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private bool ib_applied = false;
		/// <summary>
		/// Stays 0 unless a row is chosen, so it is meaningful only when ib_applied is true.
		/// </summary>
		private int ii_no = 0;

		public FormSelectStock(string as_find)
		{
			InitializeComponent();

			if(millionaireMain.is_dbFolder == "기본 폴더")
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Application.StartupPath + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				oleDbConnection1.ConnectionString = 
					"Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}

			textBoxSearch.Text = as_find;
			// Runs before the form is shown, so the list is already filled when the dialog opens.
			loadStock();
		}

		private void InitializeComponent()
		{
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelSearch = new System.Windows.Forms.Label();
			this.listViewStock = new System.Windows.Forms.ListView();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.SuspendLayout();
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(12, 12);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(200, 21);
			this.textBoxSearch.TabIndex = 0;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// labelSearch
			// 
			this.labelSearch.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSearch.Location = new System.Drawing.Point(218, 12);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(60, 21);
			this.labelSearch.Text = "검 색";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);
			// 
			// listViewStock
			// 
			this.listViewStock.Columns.Add("번호", 50);
			this.listViewStock.Columns.Add("품명", 170);
			this.listViewStock.Columns.Add("규격", 80);
			this.listViewStock.Columns.Add("현재고", 70);
			this.listViewStock.FullRowSelect = true;
			this.listViewStock.HideSelection = false;
			this.listViewStock.Location = new System.Drawing.Point(12, 42);
			this.listViewStock.MultiSelect = false;
			this.listViewStock.Name = "listViewStock";
			this.listViewStock.Size = new System.Drawing.Size(400, 250);
			this.listViewStock.TabIndex = 1;
			this.listViewStock.View = System.Windows.Forms.View.Details;
			this.listViewStock.DoubleClick += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonApply.Location = new System.Drawing.Point(272, 302);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(64, 28);
			this.buttonApply.TabIndex = 2;
			this.buttonApply.Text = "선택";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancel.Location = new System.Drawing.Point(348, 302);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 28);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "취소";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormSelectStock
			// 
			this.ClientSize = new System.Drawing.Size(424, 342);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.listViewStock);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.textBoxSearch);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectStock";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "재고 선택";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 사용중인 재고 중 품명에 검색어가 들어간 것
		/// </summary>
		private void loadStock()
		{
			string ls_sql = "";

			// Cleared first so each search replaces the earlier results instead of adding to them.
			listViewStock.Items.Clear();

			// Opens only if closed; the method closes the connection again at its end.
			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select ";
			ls_sql += "		st_no, st_name, st_size, st_now_amount ";
			ls_sql += "	from ";
			ls_sql += "		stockRegisterTable ";
			ls_sql += "	where ";
			ls_sql += "		st_visible = 'Y' ";
			ls_sql += "		and st_name like @st_name ";
			ls_sql += "	order by ";
			ls_sql += "		st_name ";

			OleDbCommand oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// The search text is wrapped in % so that LIKE matches it anywhere in st_name; for
			// example, "abc" becomes "%abc%".
			oleDbCommand1.Parameters.Add("@st_name", "%" + textBoxSearch.Text.Trim() + "%");

			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			while(oleDbDataReader1.Read())
			{
				// Columns 0 and 3 are read with GetInt32. The text of column 0 is what
				// buttonApply_Click later parses back into ii_no.
				ListViewItem lvi_stock = new ListViewItem(oleDbDataReader1.GetInt32(0).ToString());
				lvi_stock.SubItems.Add(oleDbDataReader1.GetString(1));
				lvi_stock.SubItems.Add(oleDbDataReader1.GetString(2));
				lvi_stock.SubItems.Add(oleDbDataReader1.GetInt32(3).ToString());
				listViewStock.Items.Add(lvi_stock);
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void labelSearch_Click(object sender, System.EventArgs e)
		{
			loadStock();
		}

		private void textBoxSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				loadStock();
			}
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			if(listViewStock.SelectedItems.Count == 0)
			{
				// With no selection, the dialog stays open and neither flag changes.
				MessageBox.Show("선택된 재고가 없습니다.","obsatec 간편장부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			// The item text is the st_no that loadStock wrote, parsed back to an int.
			ii_no = Convert.ToInt32(listViewStock.SelectedItems[0].Text);
			ib_applied = true;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting the flag means a cancel always reports false, whatever happened before.
			ib_applied = false;
			this.Close();
		}

		/// <summary>
		/// 선택으로 닫았을 때만 true
		/// </summary>
		public bool checkApplied()
		{
			return ib_applied;
		}

		/// <summary>
		/// 고른 재고의 st_no
		/// </summary>
		public int getChildNo()
		{
			return ii_no;
		}
	}
}

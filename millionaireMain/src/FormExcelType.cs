/*
 * Edits one row of autoNoteTable, the column mapping for one Excel file type, keyed by a_typeName.
 * Three parallel arrays give each column its caption and the value a new type starts with, and the
 * text boxes are built from them in the same order. The caller puts the form in add or edit mode
 * before showing it. labelSave_Click validates the input, inserts or updates the row, and records
 * success for checkSaved.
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
	/// 엑셀 파일 유형 (autoNoteTable 한 행) 추가 / 수정 창.
	/// 각 열 칸에는 엑셀 첫 줄의 열 이름을 적는다 ('[자료없음]' = 엑셀에 없음). 계정 코드와 증빙은 SQL 값 그대로 쓰인다.
	/// 추가는 labelAdd_Click 을 부른 뒤, 수정은 ib_edit = true 와 selectExcelType(유형 이름) 뒤에 연다.
	/// 닫힌 뒤 checkSaved() 가 true 이면 저장된 것이다.
	/// </summary>
	public class FormExcelType : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTypeName;
		private System.Windows.Forms.TextBox textBoxTypeName;
		private System.Windows.Forms.Label labelSave;
		private System.Windows.Forms.Label labelClose;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// One box per entry of is_columns, at the same index.
		/// </summary>
		private System.Windows.Forms.TextBox[] itb_values;

		/// <summary>
		/// Must be set true by the caller for edit mode, because selectExcelType leaves it
		/// unchanged and labelAdd_Click resets it to false.
		/// </summary>
		public bool ib_edit = false;
		private bool ib_saved = false;
		/// <summary>
		/// The name the row was loaded under, used as the update's key so the row is still found if
		/// the name box changes.
		/// </summary>
		private string is_typeName = "";

		// autoNoteTable 의 열, 화면 글, 추가할 때의 처음 값
		private string[] is_columns = { "a_no", "a_date", "a_client", "a_detail", "a_stock", "a_amount", "a_eachprice",
			"a_money", "a_money_calcul1", "a_money2", "a_money_calcul2", "a_money3", "a_getmoney", "a_expressMoney", "a_expressCode",
			"a_codeid", "a_recipt", "a_commissionCode", "a_check_commission", "a_check_note", "a_check_stock", "a_check_vat",
			"a_note_money", "p_no" };
		private string[] is_captions = { "주문번호 열", "날짜 열", "거래처 열", "적요 열", "품목 열", "수량 열", "단가 열",
			"금액 열", "금액2 계산 (+/-)", "금액2 열", "금액3 계산 (+/-)", "금액3 열", "입금액 열", "배송비 열", "배송비 계정",
			"계정 코드 (SQL 값)", "증빙 (SQL 값)", "수수료 계정", "수수료 처리 (Y/N)", "장부 기록 (Y/N)", "재고 출고 (Y/N)", "부가세 포함 (Y/N)",
			"장부 금액 (Y/N)", "프로젝트 번호" };
		/// <summary>
		/// The last entry feeds p_no, which is saved as an integer, so its default must stay
		/// numeric.
		/// </summary>
		private string[] is_defaults = { "[자료없음]", "[자료없음]", "[자료없음]", "[자료없음]", "[자료없음]", "[자료없음]", "[자료없음]",
			"[자료없음]", "+", "[자료없음]", "+", "[자료없음]", "[자료없음]", "[자료없음]", "0",
			"'101'", "0", "0", "N", "Y", "N", "Y",
			"N", "0" };

		public FormExcelType()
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
		}

		private void InitializeComponent()
		{
			this.labelTypeName = new System.Windows.Forms.Label();
			this.textBoxTypeName = new System.Windows.Forms.TextBox();
			this.labelSave = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.SuspendLayout();
			// 
			// labelTypeName
			// 
			this.labelTypeName.Location = new System.Drawing.Point(12, 15);
			this.labelTypeName.Size = new System.Drawing.Size(120, 20);
			this.labelTypeName.Text = "엑셀 파일 유형";
			// 
			// textBoxTypeName
			// 
			this.textBoxTypeName.Location = new System.Drawing.Point(140, 12);
			this.textBoxTypeName.MaxLength = 50;
			this.textBoxTypeName.Name = "textBoxTypeName";
			this.textBoxTypeName.Size = new System.Drawing.Size(200, 21);
			this.textBoxTypeName.TabIndex = 0;
			// 
			// itb_values : 열마다 글과 칸 한 쌍 (두 줄로)
			// 
			this.itb_values = new System.Windows.Forms.TextBox[is_columns.Length];
			for(int i = 0; i < is_columns.Length; i ++)
			{
				Label llb_caption = new Label();
				llb_caption.Location = new System.Drawing.Point(12 + (i % 2) * 340, 45 + (i / 2) * 27);
				llb_caption.Size = new System.Drawing.Size(125, 20);
				llb_caption.Text = is_captions[i];
				this.Controls.Add(llb_caption);

				this.itb_values[i] = new System.Windows.Forms.TextBox();
				this.itb_values[i].Location = new System.Drawing.Point(140 + (i % 2) * 340, 42 + (i / 2) * 27);
				this.itb_values[i].Name = "textBox_" + is_columns[i];
				this.itb_values[i].Size = new System.Drawing.Size(190, 21);
				this.itb_values[i].TabIndex = i + 1;
				this.Controls.Add(this.itb_values[i]);
			}
			// 
			// labelSave
			// 
			this.labelSave.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSave.Location = new System.Drawing.Point(530, 380);
			this.labelSave.Name = "labelSave";
			this.labelSave.Size = new System.Drawing.Size(64, 26);
			this.labelSave.Text = "저 장";
			this.labelSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelSave.Click += new System.EventHandler(this.labelSave_Click);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.Location = new System.Drawing.Point(602, 380);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(64, 26);
			this.labelClose.Text = "닫 기";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// FormExcelType
			// 
			this.ClientSize = new System.Drawing.Size(680, 418);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelSave);
			this.Controls.Add(this.textBoxTypeName);
			this.Controls.Add(this.labelTypeName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormExcelType";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "엑셀 파일 유형";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 추가 : 빈 유형 이름과 처음 값으로
		/// </summary>
		public void labelAdd_Click(object sender, System.EventArgs e)
		{
			ib_edit = false;
			is_typeName = "";
			textBoxTypeName.Text = "";
			textBoxTypeName.ReadOnly = false;

			for(int i = 0; i < is_columns.Length; i ++)
			{
				itb_values[i].Text = is_defaults[i];
			}
		}

		/// <summary>
		/// 수정 : 이름이 as_typeName 인 유형을 읽는다
		/// </summary>
		public void selectExcelType(string as_typeName)
		{
			string ls_sql = "";

			is_typeName = as_typeName;
			textBoxTypeName.Text = as_typeName;
			// The name is locked in edit mode, so the update normally rewrites a_typeName with the
			// same value.
			textBoxTypeName.ReadOnly = true;

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			ls_sql = " select " + String.Join(", ", is_columns) + " from autoNoteTable where a_typeName = @a_typeName ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			oleDbCommand1.Parameters.Add("@a_typeName", as_typeName);

			OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

			// When no row has this name, the boxes keep their previous text.
			if(oleDbDataReader1.Read())
			{
				for(int i = 0; i < is_columns.Length; i ++)
				{
					// A database null shows as empty text here, and it then fails the empty-box
					// check on save.
					itb_values[i].Text = oleDbDataReader1.GetValue(i).ToString();
				}
			}

			oleDbDataReader1.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void labelSave_Click(object sender, System.EventArgs e)
		{
			string ls_sql = "";

			if(textBoxTypeName.Text.Trim() == "")
			{
				MessageBox.Show("[엑셀 파일 유형] 이름을 입력해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Every box must be non-empty after trimming, including the Y/N and SQL-value ones.
			// The first empty box is named and nothing is written.
			for(int i = 0; i < is_columns.Length; i ++)
			{
				if(itb_values[i].Text.Trim() == "")
				{
					MessageBox.Show("[" + is_captions[i] + "] 을 입력해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			if(oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			if(ib_edit == false)
			{
				// Duplicate names are checked only when adding.
				oleDbCommand1 = new OleDbCommand(" select count(*) from autoNoteTable where a_typeName = @a_typeName ", oleDbConnection1);
				oleDbCommand1.Parameters.Add("@a_typeName", textBoxTypeName.Text.Trim());
				int li_count = Convert.ToInt32(oleDbCommand1.ExecuteScalar());
				oleDbCommand1.Dispose();

				if(li_count > 0)
				{
					// The connection is closed here because this early return skips the close at
					// the end.
					oleDbConnection1.Close();
					MessageBox.Show("같은 이름의 [엑셀 파일 유형] 이 이미 있습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				ls_sql = " insert into autoNoteTable (" + String.Join(", ", is_columns) + ", a_typeName) ";
				ls_sql += " values (@" + String.Join(", @", is_columns) + ", @a_typeName) ";
			}
			else
			{
				ls_sql = " update autoNoteTable set ";
				for(int i = 0; i < is_columns.Length; i ++)
				{
					ls_sql += is_columns[i] + " = @" + is_columns[i] + ", ";
				}
				ls_sql += " a_typeName = @a_typeName where a_typeName = @old_typeName ";
			}

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			// OleDb binds parameters by position, so they are added in the order the placeholders
			// appear: all columns, then a_typeName, then old_typeName for an update. The loop
			// stops before p_no so that value can be added as an integer in its place.
			for(int i = 0; i < is_columns.Length - 1; i ++)
			{
				oleDbCommand1.Parameters.Add("@" + is_columns[i], itb_values[i].Text.Trim());
			}
			// A non-numeric project number makes Convert.ToInt32 throw before the statement runs.
			oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(itb_values[is_columns.Length - 1].Text.Trim()));
			oleDbCommand1.Parameters.Add("@a_typeName", textBoxTypeName.Text.Trim());
			if(ib_edit)
			{
				oleDbCommand1.Parameters.Add("@old_typeName", is_typeName);
			}
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Set only after the write succeeds, so closing with the close label leaves checkSaved
			// false.
			ib_saved = true;
			MessageBox.Show("저장하였습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
		}

		private void labelClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 닫기 전에 저장했으면 true
		/// </summary>
		public bool checkSaved()
		{
			return ib_saved;
		}
	}
}

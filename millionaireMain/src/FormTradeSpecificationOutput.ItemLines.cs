/*
 * Handles edits and keystrokes in the line-item DataWindow, dw_detail2, of a trade specification
 * form. A change to a line's stock name, quantity or unit price looks up or reuses the unit price,
 * recomputes the line's pay and VAT for the selected VAT option, then calls calculTotal. A change
 * to the client name copies client details into header row 1 of dw_detail1 and can move an
 * outstanding total from noteData into dw_detail3. Each processed edit flags the header row and
 * the edited row from "N" to "U". Key handlers map shortcuts onto the form's buttons and commit
 * pending edits in all three DataWindows.
 */
namespace millionaireMain
{
	using System.Windows.Forms;
	using Sybase.DataWindow;

	public partial class FormTradeSpecificationOutput : System.Windows.Forms.Form
	{
		private void dw_detail2_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			string ls_null = "";
			double ld_; int li_cnt;

			// Skips all recalculation while ib_retrieve is set, so loading rows does not trigger
			// lookups or change row_status.
			if (this.ib_retrieve) return;

			dw_detail2.AcceptText(); 
			dw_detail3.AcceptText();

			// Matched by prefix, but every write below goes to the "1"-suffixed columns of the
			// edited row.
			if (e.ColumnName.StartsWith("ac_stock"))
			{
				ld_ = 0; li_cnt = 0;

				if (oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

				ls_null = (@" select ");
				ls_null += (@"		count(*) ");
				ls_null += (@"	from ");
				ls_null += (@"		stockRegisterTable ");
				ls_null += (@"	where ");
				ls_null += (@"		st_name = @st_name ");
				ls_null += (@"		and sell_price <> 0 ");
				ls_null += (@"		and st_visible = 'Y' ");

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_null, oleDbConnection2);

				oleDbCommand1.Parameters.Add("@st_name", (object)e.Data);

				try
				{
					// If the count query throws, li_cnt stays 0 and the else branch clears the
					// line's price, pay and VAT.
					li_cnt = System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString()); 
				}
				catch (System.Exception e3)
				{
					MessageBox.Show(e3.Message); 
				}
				
				oleDbCommand1.Dispose();

				if (li_cnt > 0)
				{
					ls_null = (@" select ");
					ls_null += (@"		sell_price ");
					ls_null += (@"	from ");
					ls_null += (@"		stockRegisterTable ");
					ls_null += (@"	where ");
					ls_null += (@"		st_name = @st_name ");
					ls_null += (@"		and st_visible = 'Y' ");

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_null, oleDbConnection2);

					oleDbCommand1.Parameters.Add("@st_name", (object)e.Data);

					// Convert.ToInt32 rounds the price to a whole number, with ties going to the
					// even value. Unlike the count query, this query does not filter on sell_price
					// <> 0.
					ld_ = System.Convert.ToInt32(System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString())); 

					double ld_each ;
					double ld_vat = 0;

					oleDbCommand1.Dispose();

					oleDbConnection2.Close();

					dw_detail2.SetItemDouble(e.RowNumber, "ac_each1", ld_);
					dw_detail2.AcceptText();

					ld_each = 0; 
					ld_vat = 0;
					ld_each = ld_ * dw_detail2.GetItemDouble(e.RowNumber, "ac_amount1");
					dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);

					if (this.radioButtonVAT1.Checked)
					{
						// VAT-inclusive mode splits the total into a one-eleventh VAT part and the
						// ten-elevenths remainder: 11000 gives vat 1000 and pay 10000. The second
						// mode adds 10% on top and leaves pay unchanged. With neither option
						// checked, VAT is 0.
						ld_vat = ld_each / 11;
						ld_each = ld_each / 11 * 10;

					}
					else if (this.radioButtonVAT2.Checked)
					{
						ld_vat = ld_each * 0.1;

					}
					dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);
					dw_detail2.SetItemDouble(e.RowNumber, "ac_vat1", ld_vat);
					calculTotal();

				}
				else
				{
					double ld_each = 0;
					dw_detail2.SetItemDouble(e.RowNumber, "ac_each1", ld_each);
					dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);
					dw_detail2.SetItemDouble(e.RowNumber, "ac_vat1", ld_each);

					oleDbConnection2.Close();
				}
			}

			if (e.ColumnName == "cp_name")
			{

				if (oleDbConnection2.State == System.Data.ConnectionState.Closed) oleDbConnection2.Open();

				ls_null = (@" select ");
				ls_null += (@"		clientSn, type1, type2, cRepresent, address ");
				ls_null += (@"	from ");
				ls_null += (@"		clientTable ");
				ls_null += (@" where  ");
				ls_null += (@"		clientName = @clientName ");

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_null, oleDbConnection2);

				oleDbCommand1.Parameters.Add("@clientName", (object)e.Data.Trim());

				System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand1.ExecuteReader();

				// Each matching client overwrites the same header fields, so with duplicate names
				// the last row read is kept.
				while (oleDbDataReader1.Read())
				{ 
					dw_detail1.SetItemString(1, "cp_register", oleDbDataReader1.GetString(0));
					dw_detail1.SetItemString(1, "cp_uptae", oleDbDataReader1.GetString(1));
					dw_detail1.SetItemString(1, "cp_jongmok", oleDbDataReader1.GetString(2));
					dw_detail1.SetItemString(1, "cp_owner", oleDbDataReader1.GetString(3));
					dw_detail1.SetItemString(1, "cp_address", oleDbDataReader1.GetString(4)); 

				}
				oleDbDataReader1.Close();

				oleDbCommand1.Dispose();

				ls_null = (@" select ");
				ls_null += (@"		count(*) ");
				ls_null += (@"	from ");
				ls_null += (@"		noteData ");
				ls_null += (@"	where ");
				// Counts unsettled entries for this company that have the fixed memo value and
				// cashNoteOnly = 'N'. A failed count becomes "0", which skips the sum.
				ls_null += (@"		noteMemo = '미수' ");
				ls_null += (@"		and cashNoteOnly = 'N' ");
				ls_null += (@"		and noteCompany = @noteCompany ");

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_null, oleDbConnection2);

				oleDbCommand1.Parameters.Add("@noteCompany", (object)e.Data.Trim());

				string ls_cnt = "";
				try { ls_cnt = oleDbCommand1.ExecuteScalar().ToString(); }
				catch (System.Exception) { ls_cnt = "0"; }

				oleDbCommand1.Dispose();

				if (ls_cnt != "0")
				{

					ls_null = (@" select ");
					ls_null += (@"		sum (a_money + a_tax) ");
					ls_null += (@"	from ");
					ls_null += (@"		noteData ");
					ls_null += (@"	where ");
					ls_null += (@"		noteMemo = '미수' ");
					ls_null += (@"		and cashNoteOnly = 'N' ");
					ls_null += (@"		and noteCompany = @noteCompany ");

					oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_null, oleDbConnection2);

					oleDbCommand1.Parameters.Add("@noteCompany", (object)e.Data.Trim());

					// The loop body runs once, because it ends in an unconditional break.
					for (double ll_; ; ) 
					{
						ll_ = 0;
						try
						{ 
							ll_ = System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());  
						}
						catch (System.Exception e3)
						{ 
							ll_ = 0; MessageBox.Show(ls_null, e3.Message); 
						}

						oleDbCommand1.Dispose(); oleDbConnection2.Close();

						// The "n" format adds group separators and decimals. Cutting the last
						// three characters drops the decimal part, so 1234567 becomes
						// "1,234,567.00" and then "1,234,567".
						ls_cnt = ll_.ToString("n");
						ls_cnt = ls_cnt.Substring(0, ls_cnt.Length - 3);

						if (ll_ > 0)
						{
							if (MessageBox.Show("간편장부에 [" + e.Data 
								+ "] 업체의 미수금이 " + ls_cnt
								+ " 원이 있습니다.\r\n\r\n이 금액을 거래명세서의 미수금란에 설정하시겠습니까 ?",
								"obsatec 간편장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								// Only a Yes answer writes the sum into totalnotreceive on row 1
								// of dw_detail3. A No leaves that field unchanged.
								dw_detail3.SetItemDouble(1, "totalnotreceive", ll_);
								calculTotal();
							}
						}

						break;						
					}
				}
			}

			
			if (e.ColumnName.StartsWith("ac_amount"))
			{
				double ld_each;
				double ld_vat = 0;

				ld_each = 0; ld_vat = 0;
				dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);

				ld_each = (e.Data.Trim() == "" ? 0 : System.Convert.ToDouble(e.Data)) * dw_detail2.GetItemDouble(e.RowNumber, "ac_each1");

				if (this.radioButtonVAT1.Checked)
				{
			    	ld_vat = ld_each / 11;
			    	ld_each = ld_each / 11 * 10;

				}
				else if (this.radioButtonVAT2.Checked)
				{
			    	ld_vat = ld_each * 0.1;

				}

				dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);
				dw_detail2.SetItemDouble(e.RowNumber, "ac_vat1", ld_vat);
				calculTotal();
			}

			if (e.ColumnName.StartsWith("ac_each"))
			{
				double ld_each;
				double ld_vat = 0;

				ld_each = 0; ld_vat = 0;
				dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);

				ld_each = (e.Data.Trim() == "" ? 0 : System.Convert.ToDouble(e.Data)) * dw_detail2.GetItemDouble(e.RowNumber, "ac_amount1");

				if (this.radioButtonVAT1.Checked)
				{
					ld_vat = ld_each / 11;
					// Rounds VAT to a whole number and takes pay as total minus VAT, so the two
					// add up to the total: 10000 gives vat 909 and pay 9091.
					ld_vat = System.Convert.ToInt64(ld_vat);
					ld_each = ld_each - ld_vat;
				
				}
				else if (this.radioButtonVAT2.Checked)
				{
					ld_vat = ld_each * 0.1;
					ld_vat = System.Convert.ToInt64(ld_vat);
				}

				dw_detail2.SetItemDouble(e.RowNumber, "ac_pay1", ld_each);
				dw_detail2.SetItemDouble(e.RowNumber, "ac_vat1", ld_vat);

				calculTotal();
			}

			// A hand-edited pay or VAT amount is kept as entered, and only the totals are
			// recomputed.
			if (e.ColumnName.StartsWith("ac_pay"))
			{
				calculTotal();
			}

			if (e.ColumnName.StartsWith("ac_vat"))
			{
				calculTotal();
			}

			// Runs for any column change: an "N" row becomes "U", and other status values are left
			// as they are.
			if (dw_detail1.GetItemString(1, "row_status") == "N")
			{
				dw_detail1.SetItemString(1, "row_status", "U");
			}

			if (dw_detail2.GetItemString(e.RowNumber, "row_status") == "N")
			{
				dw_detail2.SetItemString(e.RowNumber, "row_status", "U");
			}


		}
		private void dw_detail2_DataWindowKeyDown(object sender,
			System.Windows.Forms.KeyEventArgs e)
		{
			// [Insert] = 신규모드
			if (e.KeyCode == Keys.Insert)
			{
				// Insert and Delete act only with Ctrl held. The function keys below act without
				// modifiers. Handlers get the DataWindow as sender and null event args.
				if (e.Control) this.buttonAdd_Click(sender, null);
			}
			// [Delete] = 삭제모드
			else if (e.KeyCode == Keys.Delete)
			{
				if (e.Control) this.buttonDelete_Click(sender, null);
			}
			// [F2] = 저장모드
			else if (e.KeyCode == Keys.F2)
			{
				this.buttonSave_Click(sender, null);
			}
			// [F7] = EXCEL
			else if (e.KeyCode == Keys.F7)
			{
				this.labelExcelDetail_Click(sender, null);
			}
			// [F8] = PRINT
			else if (e.KeyCode == Keys.F8)
			{
				this.labelPrintDetail_Click(sender, null);
			}
		}
		private void dw_detail2_KeyUp(object sender,
			System.Windows.Forms.KeyEventArgs e)
		{
			// Commits pending edits in all three DataWindows after every key release, so values
			// read elsewhere match what was typed.
			this.dw_detail1.AcceptText();
			this.dw_detail2.AcceptText();
			this.dw_detail3.AcceptText();
		}

	}
}

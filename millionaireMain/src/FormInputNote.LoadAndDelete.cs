/*
 * Handles the note list and edit panel of the note-entry form. It routes the F2, F9 and F5
 * shortcuts from many controls to save, add and delete. Clicking a row in dw_list loads that note
 * into the edit fields. Deleting the checked notes also removes their linked stock records, the
 * noteData rows they link to through notPaidDetailTable, and, if the user agrees, their tax
 * receipts. The quantity and unit-price boxes are reformatted on every key and recompute supply
 * value, VAT and total. The ib_retrieve flag is raised around programmatic DataWindow changes, and
 * database connections are opened on demand and closed after each operation.
 */
namespace millionaireMain
{
    using Sybase.DataWindow;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public partial class FormInputNote : Form
    {
        /// <summary>
        /// Routes the form shortcuts while this control has focus: F2 runs labelSave_Click, F9 runs
        /// labelAdd_Click and F5 runs labelDelete_Click. Any other key is ignored.
        /// </summary>
        private void buttonAddClient_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Gives this button the same F2/F9/F5 routing as buttonAddClient_KeyUp, so the shortcuts
        /// work wherever focus sits.
        /// </summary>
        private void buttonAddCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Gives this button the same F2/F9/F5 routing to save, add and delete.
        /// </summary>
        private void buttonSetDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Gives this checkbox the same F2/F9/F5 routing to save, add and delete.
        /// </summary>
        private void checkBoxCheckClientByCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Gives the month combo the same F2/F9/F5 routing to save, add and delete.
        /// </summary>
        private void comboBoxMonth_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Gives the year combo the same F2/F9/F5 routing to save, add and delete.
        /// </summary>
        private void comboBoxYear_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// AcceptText commits any edit in the current cell first, so GetColumnName reports a
        /// settled column. A click in last_input_date only shows a notice that repayment details
        /// are managed in the ledger screen. A click anywhere else closes the stock, client, memo
        /// and code pop-ups.
        /// </summary>
        private void dw_list_MouseDown(object sender, MouseEventArgs e)
        {
            this.dw_list.AcceptText();
            if (this.dw_list.GetColumnName() == "last_input_date")
            {
                MessageBox.Show("최종 입금일 등 상세 상환 내용은 [장부] -> [미결/미수금 대장] 에서 관리하실 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                this.dw_stock_mini.Visible = false;
                this.panel_client.Visible = false;
                this.panel_notememo_mini.Visible = false;
                this.panel_code.Visible = false;
            }
        }

        /// <summary>
        /// DataWindow rows are 1-based, so a CurrentRow of 0 means no row and nothing is loaded.
        /// labelDelete_Click also calls this with null arguments, which works because neither
        /// argument is read.
        /// </summary>
        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.dw_list.CurrentRow >= 1)
            {
                // Clearing ib_new switches the form from entering a new note to correcting the
                // selected one. The save label changes to match.
                this.ib_new = false;
                // Every row is unhighlighted first so that only the clicked row stays selected.
                for (int i = 1; i < (this.dw_list.RowCount + 1); i++)
                {
                    this.dw_list.SelectRow(i, false);
                }
                this.dw_list.SetRow(this.dw_list.CurrentRow);
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                this.dw_list.ScrollToRow(this.dw_list.CurrentRow);
                this.labelSave.Text = "정정하기 (F2)";
                this.loadDetail(this.dw_list.CurrentRow);
            }
        }

        private void FormInputNote_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Deletes every checked note in dw_list in two passes. The first pass counts the checked
        /// rows and checks for protected rows. The second pass removes each checked row from the
        /// database and the grid. Each question to the user is asked at most until it gets a Yes.
        /// </summary>
        private void labelDelete_Click(object sender, EventArgs e)
        {
            // The delete stops here whenever checkRegister returns true.
            if (checkRegister())
            {
                return;
            }
            // When a new unsaved entry is being typed, the pickers are hidden and labelAdd_Click
            // runs before anything is deleted.
            if (this.ib_new)
            {
                this.monthCalendarDate.Visible = false;
                this.panel_code.Visible = false;
                this.panel_client.Visible = false;
                this.panel_notememo_mini.Visible = false;
                this.labelAdd_Click(this, null);
            }
            // AcceptText commits a pending checkbox edit, so the chk values read below match what
            // the user sees.
            this.dw_list.AcceptText();
            string commandText = "";
            int num = 0;
            int li_row = 1;
            
            // This pass checks every row in the list, checked or not. A single row with a real
            // code (codeid not "-1" or "0") and protectNote "Y" cancels the whole delete before
            // anything is removed.
            while (li_row < (this.dw_list.RowCount + 1))
            {
                if (this.dw_list.GetItemString(li_row, "chk") == "Y")
                {
                    num++;
                }
                if (((this.dw_list.GetItemString(li_row, "codeid") != "-1") && (this.dw_list.GetItemString(li_row, "codeid") != "0")) && (this.dw_list.GetItemString(li_row, "protectNote") == "Y"))
                {
                    MessageBox.Show("마감 처리된 자료는 삭제할 수 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                li_row++;
            }
            // The checks run in this order: an empty list, then no checked row, then confirmation.
            // Anything but No in the confirmation dialog continues.
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("삭제할 자료가 없습니다.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (num < 1)
            {
                MessageBox.Show("삭제할 자료를 우선 선택해주십시오.\r\n\r\n삭제하시려는 자료의 가장 좌측에 있는 [] 를 체크 후 삭제를 클릭해주십시오.", "obsatec 간편 장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("정말로 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.No)
            {
                this.dw_list.SelectRow(this.dw_list.CurrentRow, false);
                // oleDbConnection1 serves the note and stock tables, and oleDbConnection2 serves
                // the tax receipt tables. Both stay open for the whole loop and are closed after
                // it.
                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                if (this.oleDbConnection2.State == ConnectionState.Closed)
                {
                    this.oleDbConnection2.Open();
                }
                // These flags carry over between rows. lb_deleteReceipt and lb_deleteStock
                // remember a Yes answer. The other three record what was deleted, so the matching
                // parent views can be refreshed after the loop.
                bool lb_deleteReceipt = false;
                bool lb_receiptDeleted = false;
                bool lb_taxDeleted = false;
                bool lb_taxGetDeleted = false;
                bool lb_deleteStock = false;

                li_row = 1;
                while (li_row < (this.dw_list.RowCount + 1))
                {
                    // Only rows with a real code are processed, and only if chk is anything other
                    // than "N".
                    if (((this.dw_list.GetItemString(li_row, "codeid") != "-1") && (this.dw_list.GetItemString(li_row, "codeid") != "0")) && (this.dw_list.GetItemString(li_row, "chk") != "N"))
                    {
                        // A row_status of "I" marks a row that exists only in the grid. It is
                        // removed from the DataWindow without touching the database, and li_row
                        // steps back so that the row moving up into its place is still visited.
                        if (this.dw_list.GetItemString(li_row, "row_status") == "I")
                        {
                            this.ib_retrieve = true;
                            this.dw_list.DeleteRow(li_row);
                            this.ib_retrieve = false;
                            li_row--;
                        }
                        else
                        {
                            // Stock records live in stockOutTable when codeType is "1" and in
                            // stockInTable otherwise. The count is keyed on the row's note number.
                            commandText = " select " +
                                "\t\tcount(*) " +
                                "\tfrom " +
                                ((this.dw_list.GetItemString(li_row, "codeType") == "1") ? "\t\tstockOutTable " : "\t\tstockInTable ") +
                                "\twhere " +
                                "\t\tnoteNo = " + this.dw_list.GetItemDouble(li_row, "noteno").ToString();
                            double ld_stockCount = 0.0;
                            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                            // A failed or null count is treated as zero, so that row gets no stock
                            // question and no stock delete.
                            try
                            {
                                ld_stockCount = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                ld_stockCount = 0.0;
                            }
                            this.oleDbCommand1.Dispose();
                            if (ld_stockCount > 0.0)
                            {
                                // Once the user answers Yes, lb_deleteStock stays true and later rows
                                // delete their stock records without asking again; answering No
                                // means the question is asked again for the next row that has
                                // stock.
                                if (lb_deleteStock || (MessageBox.Show("재고 관리 메뉴에 연동된 재고 자료도 함께 삭제하시겠습니까 ?", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                {
                                    lb_deleteStock = true;
                                    commandText = "\tdelete " +
                                        "\tfrom " +
                                        ((this.dw_list.GetItemString(li_row, "codeType") == "1") ? "\t\tstockOutTable " : "\t\tstockInTable ") +
                                        "\twhere " +
                                        "\t\tnoteNo = " + this.dw_list.GetItemDouble(li_row, "noteno").ToString();
                                    this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                            // ta_no has to be read before the noteData row is deleted, because it
                            // is the only link to the tax receipt handled further down. Only rows
                            // with cashNoteOnly = 'N' are matched. A missing row or an empty
                            // ta_no is taken as zero so that the delete is not aborted midway.
                            commandText = " select " +
                                "\t\tta_no " +
                                "\tfrom " +
                                "\t\tnoteData " +
                                "\twhere " +
                                "\t\tnoteno = " + this.dw_list.GetItemDouble(li_row, "noteno").ToString() +
                                "\t\tand cashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                            double ld_taNo = 0.0;
                            try
                            {
                                ld_taNo = Convert.ToDouble(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                ld_taNo = 0.0;
                            }
                            this.oleDbCommand1.Dispose();
                            // The noteData row is deleted only after its ta_no has been read
                            // above.
                            commandText = " delete " +
                                "\t\tfrom noteData " +
                                "\twhere " +
                                "\t\tnoteno = " + this.dw_list.GetItemDouble(li_row, "noteno").ToString();
                            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // notPaidDetailTable lists further note numbers linked to this note.
                            // Each of them is collected first and then deleted from noteData after
                            // the reader has closed.
                            commandText = " select " +
                                "     linkNoteNo " +
                                " from " +
                                "     notPaidDetailTable " +
                                " where " +
                                "     noteNo = " + this.dw_list.GetItemDouble(li_row, "noteno").ToString();
                            ArrayList list = new ArrayList();
                            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                            // GetInt32 below requires linkNoteNo to be an integer column.
                            OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                            while (reader.Read())
                            {
                                list.Add(reader.GetInt32(0));
                            }
                            reader.Close();
                            this.oleDbCommand1.Dispose();
                            if (list.Count > 0)
                            {
                                int li_i;
                                for (li_i = 0; li_i < list.Count; li_i++)
                                {
                                    commandText = " delete " +
                                        "\t\tfrom noteData " +
                                        "\twhere " +
                                        "\t\tnoteno = " + list[li_i].ToString();
                                    this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                }
                            }
                            // For codeType "1" the receipt count comes from taxAccountTable, and
                            // for "2" from taxAccountGetTable. Both are matched on the ta_no read
                            // earlier. num is reused here, because the checked-row count is no
                            // longer needed.
                            commandText = (this.dw_list.GetItemString(li_row, "codeType") != "1") ?
                                ((this.dw_list.GetItemString(li_row, "codeType") != "2") ? commandText :
                                (" select " +
                                    "\t\tcount (*) " +
                                    " from " +
                                    "\t\ttaxAccountGetTable " +
                                    "\twhere " +
                                    "\t\tta_no = " + ld_taNo.ToString())) :
                                (" select " +
                                    "\t\tcount (*) " +
                                    " from " +
                                    "\t\ttaxAccountTable " +
                                    "\twhere " +
                                    "\t\tta_no = " + ld_taNo.ToString());
                            num = 0;
                            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection2);
                            try
                            {
                                // A failed count is treated as zero, so no receipt question is
                                // asked for this row.
                                num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar());
                            }
                            catch (Exception)
                            {
                                num = 0;
                            }
                            this.oleDbCommand1.Dispose();
                            // As with stock, one Yes applies to every later row through lb_deleteReceipt.
                            // lb_taxDeleted and lb_taxGetDeleted record which receipt table changed, so that only the
                            // matching tax view in the parent is refreshed.
                            if ((num > 0) && (lb_deleteReceipt || (MessageBox.Show("간편 장부와 연동된 거래내역 증빙서(영수증, 계산서, 세금계산서)도 함께 삭제하시겠습니까 ? ", "obsatec 간편 장부", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)))
                            {
                                lb_deleteReceipt = true;
                                // The receipt table deleted from follows codeType the same way as
                                // the count above. The flag set here decides which tax view the
                                // parent refreshes.
                                if (this.dw_list.GetItemString(li_row, "codeType") == "1")
                                {
                                    commandText = " delete " +
                                        "\t\tfrom taxAccountTable " +
                                        "\twhere " +
                                        "\t\tta_no = " + ld_taNo.ToString();
                                    lb_taxDeleted = true;
                                }
                                else if (this.dw_list.GetItemString(li_row, "codeType") == "2")
                                {
                                    commandText = " delete " +
                                        "\t\tfrom taxAccountGetTable " +
                                        "\twhere " +
                                        "\t\tta_no = " + ld_taNo.ToString();
                                    lb_taxGetDeleted = true;
                                }
                                this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection2);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                lb_receiptDeleted = true;
                            }
                            // The database work for this row is finished, so the row is removed
                            // from the grid with ib_retrieve raised, the same way loadDetail
                            // raises it around its own programmatic changes.
                            this.ib_retrieve = true;
                            this.dw_list.DeleteRow(li_row);
                            this.ib_retrieve = false;
                            // Deleting the row shifts the next row up into index li_row. Stepping
                            // back one makes the li_row++ below examine that row instead of skipping
                            // it.
                            li_row--;
                        }
                    }
                    li_row++;
                }
                // The connections close only after all rows have been processed. The current row,
                // if any remains, is scrolled to and highlighted again.
                this.oleDbConnection2.Close();
                this.oleDbConnection1.Close();
                if (this.dw_list.CurrentRow > 0)
                {
                    this.dw_list.ScrollToRow(this.dw_list.CurrentRow);
                    this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
                }
                // Each refresh targets one parent view. readTaxAgain runs if any receipt was
                // deleted. Deletes from taxAccountTable trigger setTax2, and deletes from
                // taxAccountGetTable trigger setTax1. readCashManagerAgain runs after every
                // confirmed delete.
                if (lb_receiptDeleted)
                {
                    ((millionaireMain)this.ParentForm).readTaxAgain();
                }
                if (lb_taxDeleted)
                {
                    ((millionaireMain)this.MdiParent).setTax2(true);
                }
                if (lb_taxGetDeleted)
                {
                    ((millionaireMain)this.MdiParent).setTax1(true);
                }
                ((millionaireMain)this.MdiParent).readCashManagerAgain();
                // dw_list_MouseUp reloads the detail of whatever row is now current, and
                // labelAdd_Click follows.
                this.dw_list_MouseUp(this, null);
                this.labelAdd_Click(this, null);
            }
        }

        /// <summary>
        /// Fills the edit panel from dw_list row ai_row. It loads the receipt detail lines into
        /// dw_detail, looks up the code's type and name in codeManager, shows the amounts by code
        /// type and selects the matching project and stock entries. ib_retrieve stays raised from
        /// the start of the load to its end.
        /// </summary>
        private void loadDetail(int ai_row)
        {
            this.dw_stock_mini.Visible = false;
            string commandText = "";
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
            this.ib_retrieve = true;
            // o_notedate must hold at least eight characters: four for the year, two for the month
            // and two for the day. They are joined with slashes for display, and a shorter value
            // makes Substring throw.
            this.is_date = this.dw_list.GetItemString(ai_row, "o_notedate");
            string[] ls_dateParts = new string[] {
                this.dw_list.GetItemString(ai_row, "o_notedate").Substring(0, 4), "/", this.dw_list.GetItemString(ai_row, "o_notedate").Substring(4, 2), "/", this.dw_list.GetItemString(ai_row, "o_notedate").Substring(6, 2)
            };
            this.textBoxDate.Text = string.Concat(ls_dateParts);
            this.is_code = this.dw_list.GetItemString(ai_row, "codeid");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            int num = 0;
            // Redraw and layout stay suspended while the detail rows are added and are restored
            // after the reader closes. This avoids repainting once per inserted row.
            this.dw_detail.SetRedrawOff();
            this.dw_detail.Reset();
            this.panel1.SuspendLayout();
            // The detail query is keyed on the note number of dw_list.CurrentRow rather than
            // ai_row. The caller shown, dw_list_MouseUp, passes CurrentRow, so the two are the
            // same row.
            commandText = " select " +
                "\t\tnoteNo, ac_month, ac_day, ac_stock, ac_size, ac_amount, ac_each, ac_pay, ac_vat, dtn_no " +
                "\tfrom " +
                "\t\tdetailReceiptInNoteTable " +
                "\twhere " +
                "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteNo").ToString() +
                "\torder by " +
                "\t\tdtn_no asc ";
            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
            
            OleDbDataReader reader;
            // InsertRow(0) appends at the end, so the rows keep the dtn_no order of the query.
            // Each reader column must have the type its Get call expects, or the call throws.
            for (reader = this.oleDbCommand1.ExecuteReader(); reader.Read(); )
            {
                num = this.dw_detail.InsertRow(0);
                this.dw_detail.SetItemDouble(num, "noteNo", reader.GetInt32(0));
                this.dw_detail.SetItemString(num, "dstock", reader.GetString(3));
                this.dw_detail.SetItemString(num, "dsize", reader.GetString(4));
                this.dw_detail.SetItemDouble(num, "damount", reader.GetDouble(5));
                this.dw_detail.SetItemDouble(num, "deach", reader.GetDouble(6));
                this.dw_detail.SetItemDouble(num, "dpay", reader.GetDouble(7));
                this.dw_detail.SetItemDouble(num, "dvat", reader.GetDouble(8));
                this.dw_detail.SetItemDouble(num, "dtn_no", reader.GetInt32(9));
            }
            reader.Close();
            this.oleDbCommand1.Dispose();
            // The receipt section is expanded only when the note has at least one detail line.
            if (this.dw_detail.RowCount > 0)
            {
                this.checkBoxExpandReceiptMenu.Checked = true;
            }
            else
            {
                this.checkBoxExpandReceiptMenu.Checked = false;
            }
            this.dw_detail.SetRedrawOn();
            this.dw_detail.Refresh();
            this.panel1.ResumeLayout();
            // The "?" placeholder is positional in OleDb, so the value bound by AddWithValue fills
            // it regardless of the parameter's name. A null is_code is sent as an empty string.
            commandText = " select " +
                "\t\tcodeType, codename " +
                "\tfrom " +
                "\t\tcodeManager " +
                " where " +
                "\t\tcodeid = ? ";
            this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
            this.oleDbCommand1.Parameters.AddWithValue("@codeid", this.is_code ?? "");

            // If several rows match, the last one wins. If none match, is_codeType and textBoxCode
            // keep the values from the previously loaded note.
            for (reader = this.oleDbCommand1.ExecuteReader(); reader.Read(); )
            {
                this.is_codeType = reader.GetString(0);
                this.textBoxCode.Text = reader.GetString(1);
                this.textBoxCode.BackColor = Color.White;
            }
            reader.Close();
            this.oleDbCommand1.Dispose();
            this.oleDbConnection1.Close();
            this.textBoxClient.Text = this.dw_list.GetItemString(ai_row, "notecompany");
            this.textBoxNoteMemo.Text = this.dw_list.GetItemString(ai_row, "notedetail");
            this.textBoxClientMemo.Text = this.dw_list.GetItemString(ai_row, "clientmemo").Trim();
            this.textBoxNoteAmount.Text = string.Format("{0:#,##0}", this.dw_list.GetItemDouble(ai_row, "noteamount"));
            this.textBoxNoteEach.Text = string.Format("{0:#,##0}", this.dw_list.GetItemDouble(ai_row, "noteeach"));
            int li_money = 0;
            int li_pureMoney = 0;
            int li_vat = 0;
            // Code type "1" shows a_money and a_tax under the receivable label, and type "2" shows
            // b_money and b_tax under the unpaid label. Any other type shows zeros. For example,
            // a_money 10000 and a_tax 1000 display as 10,000, 1,000 and a total of 11,000.
            if (this.is_codeType == "1")
            {
                li_pureMoney = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "a_money"));
                li_vat = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "a_tax"));
                li_money = li_pureMoney + li_vat;
                this.label11.Text = "미수금 :";
            }
            else if (this.is_codeType == "2")
            {
                li_pureMoney = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "b_money"));
                li_vat = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "b_tax"));
                li_money = li_pureMoney + li_vat;
                this.label11.Text = "미결금 :";
            }
            this.textBoxPureMoney.Text = string.Format("{0:#,##0}", li_pureMoney);
            this.textBoxVat.Text = string.Format("{0:#,##0}", li_vat);
            this.textBoxMoney.Text = string.Format("{0:#,##0}", li_money);
            this.textBoxNotPaidMoney.Text = string.Format("{0:#,##0}", this.dw_list.GetItemDouble(ai_row, "not_accept_money"));
            // noterecipt is used directly as the combo index, so it must fall within
            // comboBoxReceipt's item range.
            this.comboBoxReceipt.SelectedIndex = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "noterecipt"));
            // The index found in comboBoxProjectNo is applied to comboBoxProject, so the two lists
            // are expected to line up item for item. IndexOf compares boxed ints, so it matches
            // only items stored as ints. When no item matches, the first entry is used.
            int projectNo = Convert.ToInt32(this.dw_list.GetItemDouble(ai_row, "p_no"));
            int li_projectIndex = this.comboBoxProjectNo.Items.IndexOf(projectNo);
            if (li_projectIndex > -1)
            {
                this.comboBoxProject.SelectedIndex = li_projectIndex;
            }
            else
            {
                this.comboBoxProject.SelectedIndex = 0;
            }
            // The stock combo starts at its first entry. It changes only if a linked stock record
            // names an item that exists in the list.
            this.comboBoxStock.Text = "";
            this.comboBoxStock.SelectedIndex = 0;
            // ExecuteScalar returns the first row's st_name. If that name is missing from
            // comboBoxStock, index 0 is kept.
            if (this.checkBoxCreateStockOutput.Checked)
            {
                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                commandText = " select " +
                    "\t\tcount(*) " +
                    "\tfrom " +
                    "\t\tstockOutTable " +
                    "\twhere " +
                    "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteNo").ToString();
                this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                this.oleDbCommand1.Dispose();
                if (num > 0)
                {
                    commandText = " select " +
                        "\t\tst_name " +
                        "\tfrom " +
                        "\t\tstockOutTable " +
                        "\twhere " +
                        "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteNo").ToString();
                    this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                    string ls_stName = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                    this.oleDbCommand1.Dispose();
                    int li_stockIndex = this.comboBoxStock.Items.IndexOf(ls_stName);
                    if (li_stockIndex < 0)
                    {
                        li_stockIndex = 0;
                    }
                    this.comboBoxStock.SelectedIndex = li_stockIndex;
                }
                this.oleDbConnection1.Close();
            }
            // This block runs after the stock-out lookup, so when both checkboxes are set, the
            // stock-in name decides the selection.
            if (this.checkBoxCreateStockInput.Checked)
            {
                if (this.oleDbConnection1.State == ConnectionState.Closed)
                {
                    this.oleDbConnection1.Open();
                }
                commandText = " select " +
                    "\t\tcount(*) " +
                    "\tfrom " +
                    "\t\tstockInTable " +
                    "\twhere " +
                    "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteNo").ToString();
                this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                int li_stockInCount = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                this.oleDbCommand1.Dispose();
                if (li_stockInCount > 0)
                {
                    commandText = " select " +
                        "\t\tst_name " +
                        "\tfrom " +
                        "\t\tstockInTable " +
                        "\twhere " +
                        "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteNo").ToString();
                    this.oleDbCommand1 = new OleDbCommand(commandText, this.oleDbConnection1);
                    string ls_stName = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                    this.oleDbCommand1.Dispose();
                    int li_stockIndex = this.comboBoxStock.Items.IndexOf(ls_stName);
                    if (li_stockIndex < 0)
                    {
                        li_stockIndex = 0;
                    }
                    this.comboBoxStock.SelectedIndex = li_stockIndex;
                }
                this.oleDbConnection1.Close();
            }
            this.ib_retrieve = false;
        }

        /// <summary>
        /// Besides the F2/F9/F5 shortcuts, Up and Down do nothing here. Return or Tab takes the
        /// code picked in dw_code through dw_code_MouseUp, closes the code panel and moves on to
        /// the client box with its panel open.
        /// </summary>
        private void textBoxCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
            else if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up)
            {
                if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                {
                    // This is an incremental search over dw_code. Each row is tested on codename
                    // first and then on codeid, and the first row where either starts with the
                    // trimmed text is highlighted. For example, typing "10" highlights the first
                    // row whose name or id begins with "10". Empty text matches row 1, because
                    // every string starts with "".
                    int li_foundRow = 0;
                    for (int i = 1; i < (this.dw_code.RowCount + 1); i++)
                    {
                        this.dw_code.SelectRow(i, false);
                    }
                    for (int j = 1; j < (this.dw_code.RowCount + 1); j++)
                    {
                        if (this.dw_code.GetItemString(j, "codename").StartsWith(this.textBoxCode.Text.Trim()))
                        {
                            li_foundRow = j;
                            break;
                        }
                        if (this.dw_code.GetItemString(j, "codeid").StartsWith(this.textBoxCode.Text.Trim()))
                        {
                            li_foundRow = j;
                            break;
                        }
                    }
                    if (li_foundRow > 0)
                    {
                        this.dw_code.SetRow(li_foundRow);
                        this.dw_code.ScrollToRow(li_foundRow);
                        this.dw_code.SelectRow(li_foundRow, true);
                    }
                }
                else
                {
                    this.dw_code_MouseUp(this, null);
                    this.panel_code.Visible = false;
                    this.textBoxClient.Focus();
                    this.panel_client.Visible = true;
                }
            }
        }

        private void textBoxDate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Only digits, backspace and '-' get through. Every other typed character is suppressed,
        /// and the thousands commas come from reformatting in KeyUp.
        /// </summary>
        private void textBoxNoteAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != '\b'))
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A trailing '-' or the text "-0" resets the box to a lone "-" with the caret after it.
        /// This lets a negative number be started, because reformatting "-0" would give "0" and
        /// drop the sign.
        /// </summary>
        private void textBoxNoteAmount_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.textBoxNoteAmount.Text.EndsWith("-") || (this.textBoxNoteAmount.Text.Trim() == "-0"))
            {
                this.textBoxNoteAmount.Text = "-";
                this.textBoxNoteAmount.SelectionStart = 1;
            }
            else
            {
                try
                {
                    int li_value;
                    try
                    {
                        // Empty text becomes "0", and text that still fails to parse after
                        // removing the commas is treated as 0.
                        if (this.textBoxNoteAmount.Text.Trim() == "")
                        {
                            this.textBoxNoteAmount.Text = "0";
                        }
                        li_value = Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", ""));
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        li_value = 0;
                    }
                    // Reformatting can add a comma, so the caret moves right by one when the text
                    // grows. For example, "1234" with the caret at 4 becomes "1,234" with the
                    // caret at 5, still at the end.
                    int selectionStart = this.textBoxNoteAmount.SelectionStart;
                    int length = this.textBoxNoteAmount.Text.Length;
                    this.textBoxNoteAmount.Text = string.Format("{0:#,##0}", li_value);
                    if (length < this.textBoxNoteAmount.Text.Length)
                    {
                        selectionStart++;
                    }
                    this.textBoxNoteAmount.SelectionStart = selectionStart;
                    int li_noteAmount = Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", ""));

                    // textBoxNoteEach is parsed as it stands. If it holds a lone "-", Convert
                    // throws and the outer catch shows the exception message.
                    int li_noteEach = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                    // The checked multiplication throws OverflowException when quantity times unit
                    // price exceeds int range, and the outer catch reports it.
                    int li_pureMoney = checked(li_noteAmount * li_noteEach);
                    // The default VAT is 10% on top, truncated toward zero: 10,000 gives 1,000 and
                    // a total of 11,000. With both VAT boxes checked, the product is taken as a
                    // VAT-inclusive total instead. 11,000 splits into 10,000 and 1,000, and 1,000
                    // splits into 909 and 91. With checkBoxCalculVat cleared, VAT is 0.
                    int li_vat = (int)(li_pureMoney * 0.1);
                    if (this.checkBoxCalculVat.Checked)
                    {
                        if (this.checkBoxAutoVat.Checked)
                        {
                            int li_totalMoney = li_pureMoney;
                            li_pureMoney = (int)((li_pureMoney * 10.0) / 11.0);
                            li_vat = li_totalMoney - li_pureMoney;
                        }
                    }
                    else
                    {
                        li_vat = 0;
                    }
                    this.textBoxPureMoney.Text = string.Format("{0:#,##0}", li_pureMoney);
                    this.textBoxVat.Text = string.Format("{0:#,##0}", li_vat);
                    this.textBoxMoney.Text = string.Format("{0:#,##0}", li_pureMoney + li_vat);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The shortcuts run after the recomputation, so a save started with F2 sees the
            // updated totals. Return moves on to the unit price.
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.textBoxNoteEach.Focus();
            }
        }

        /// <summary>
        /// Uses the same filter as textBoxNoteAmount_KeyPress: only digits, backspace and '-' are
        /// accepted.
        /// </summary>
        private void textBoxNoteEach_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != '\b'))
            {
                if (e.KeyChar.ToString() != "-")
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Mirrors textBoxNoteAmount_KeyUp for the unit price, applying the same sign handling,
        /// reformatting, caret shift and VAT split. Here the quantity is the other factor, and
        /// Return moves focus to the supply value box.
        /// </summary>
        private void textBoxNoteEach_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.textBoxNoteEach.Text.EndsWith("-") || (this.textBoxNoteEach.Text.Trim() == "-0"))
            {
                this.textBoxNoteEach.Text = "-";
                this.textBoxNoteEach.SelectionStart = 1;
            }
            else
            {
                try
                {
                    int li_value;
                    try
                    {
                        if (this.textBoxNoteEach.Text.Trim() == "")
                        {
                            this.textBoxNoteEach.Text = "0";
                        }
                        li_value = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        li_value = 0;
                    }
                    int selectionStart = this.textBoxNoteEach.SelectionStart;
                    int length = this.textBoxNoteEach.Text.Length;
                    this.textBoxNoteEach.Text = string.Format("{0:#,##0}", li_value);
                    if (length < this.textBoxNoteEach.Text.Length)
                    {
                        selectionStart++;
                    }
                    this.textBoxNoteEach.SelectionStart = selectionStart;
                    // textBoxNoteAmount is read as it stands. A lone "-" there makes Convert
                    // throw, and the message is shown through the outer catch.
                    int li_noteAmount = Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", ""));
                    int li_noteEach = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                    int li_pureMoney = checked(li_noteAmount * li_noteEach);
                    int li_vat = (int)(li_pureMoney * 0.1);
                    // The VAT rules match the quantity box: 10% on top by default, split out of a
                    // VAT-inclusive total when auto VAT is also checked, and 0 when VAT
                    // calculation is off.
                    if (this.checkBoxCalculVat.Checked)
                    {
                        if (this.checkBoxAutoVat.Checked)
                        {
                            int li_totalMoney = li_pureMoney;
                            li_pureMoney = (int)((li_pureMoney * 10.0) / 11.0);
                            li_vat = li_totalMoney - li_pureMoney;
                        }
                    }
                    else
                    {
                        li_vat = 0;
                    }
                    this.textBoxPureMoney.Text = string.Format("{0:#,##0}", li_pureMoney);
                    this.textBoxVat.Text = string.Format("{0:#,##0}", li_vat);
                    this.textBoxMoney.Text = string.Format("{0:#,##0}", li_pureMoney + li_vat);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (e.KeyCode == Keys.F2)
            {
                this.labelSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.labelAdd_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.labelDelete_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.textBoxPureMoney.Focus();
            }
        }
    }
}

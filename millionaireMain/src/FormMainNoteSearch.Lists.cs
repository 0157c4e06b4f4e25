/*
 * Loads the lookup data for the note search form: the dropdown children inside the dw_list and
 * dw_print DataWindows, the receipt and account combo boxes used as filters, and the popup
 * DataWindows dw_code_mini, dw_client_mini and dw_notememo_mini. Each database loader opens the
 * shared oleDbConnection1 only if it is closed, runs fixed SELECTs through the shared
 * oleDbCommand1 field, copies rows in reader order, and closes the connection before returning. A
 * query error is shown in a message box, and the method goes on with whatever rows were already
 * copied. The three popup loaders then place their popup next to the current row of dw_list.
 */
namespace millionaireMain
{
    using Sybase.DataWindow;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormMainNoteSearch : Form
    {
        /// <summary>
        /// Builds the receipt-type lookup from constants, without the database: codes 0 to 5, each
        /// with a short label and a full label.
        /// </summary>
        private void loadReciptList()
        {
            // InsertRow(0) appends at the end in a DataWindow, so the rows end up in code order 0,
            // 1, …, 5.
            DataWindowChild child = this.dw_list.GetChild("noteRecipt");
            child.Reset();
            int row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 0.0);
            child.SetItemString(row, "reciptname", "영");
            child.SetItemString(row, "reciptfull", "영수증");
            row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 1.0);
            child.SetItemString(row, "reciptname", "현영");
            child.SetItemString(row, "reciptfull", "현금영수증");
            row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 2.0);
            child.SetItemString(row, "reciptname", "계");
            child.SetItemString(row, "reciptfull", "계산서");
            row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 3.0);
            child.SetItemString(row, "reciptname", "세계");
            child.SetItemString(row, "reciptfull", "세금계산서");
            row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 4.0);
            child.SetItemString(row, "reciptname", "카드");
            child.SetItemString(row, "reciptfull", "신용카드");
            row = child.InsertRow(0);
            child.SetItemDouble(row, "noterecipt", 5.0);
            child.SetItemString(row, "reciptname", "기타");
            child.SetItemString(row, "reciptfull", "기타");
            // The combo gets one extra leading item and then the full labels in code order, so
            // combo index equals receipt code plus one. For example, index 1 is code 0 and index 6
            // is code 5; SelectedIndex 0 is the leading item.
            this.comboBoxReceipt.Items.Clear();
            this.comboBoxReceipt.Items.Add("전체");
            this.comboBoxReceipt.Items.Add("영수증");
            this.comboBoxReceipt.Items.Add("현금영수증");
            this.comboBoxReceipt.Items.Add("계산서");
            this.comboBoxReceipt.Items.Add("세금계산서");
            this.comboBoxReceipt.Items.Add("신용카드");
            this.comboBoxReceipt.Items.Add("기타");
            this.comboBoxReceipt.SelectedIndex = 0;
            // dw_print gets the same six rows so printed notes show the same labels for each code.
            // A change to the list above has to be repeated here.
            DataWindowChild child2 = this.dw_print.GetChild("noteRecipt");
            child2.Reset();
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 0.0);
            child2.SetItemString(row, "reciptname", "영");
            child2.SetItemString(row, "reciptfull", "영수증");
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 1.0);
            child2.SetItemString(row, "reciptname", "현영");
            child2.SetItemString(row, "reciptfull", "현금영수증");
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 2.0);
            child2.SetItemString(row, "reciptname", "계");
            child2.SetItemString(row, "reciptfull", "계산서");
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 3.0);
            child2.SetItemString(row, "reciptname", "세계");
            child2.SetItemString(row, "reciptfull", "세금계산서");
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 4.0);
            child2.SetItemString(row, "reciptname", "카드");
            child2.SetItemString(row, "reciptfull", "신용카드");
            row = child2.InsertRow(0);
            child2.SetItemDouble(row, "noterecipt", 5.0);
            child2.SetItemString(row, "reciptname", "기타");
            child2.SetItemString(row, "reciptfull", "기타");
            // AcceptText commits any pending edit in dw_list before the redraw, so the new
            // dropdown values are shown for the current cell too.
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Loads the visible account codes twice: once by codeid for the dw_list codeid dropdown
        /// and the dw_code_mini popup, and once by type and name for the two parallel filter
        /// combos. It then positions the popup under the codeid column of the current row.
        /// </summary>
        private void loadCodeList()
        {
            DataWindowChild child = null;
            child = this.dw_list.GetChild("codeid");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            // The popup and both combos are cleared before the first query. The dropdown child is
            // only reset after ExecuteReader succeeds, so a failing query empties the popup but
            // leaves the dropdown's previous rows.
            this.dw_code_mini.Reset();
            this.comboBoxCode.Items.Clear();
            this.comboBoxCodeID.Items.Clear();
            try
            {
                string ls_sql = " select ";
                ls_sql = ls_sql + "\t\tcodeno, codeid, codename, ioChk,codeType ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tcodeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "\t\tcodeVisible = 'Y'";
                ls_sql = ls_sql + "\torder by codeid asc ";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                int row = 0;
                this.dw_code_mini.Reset();
                child.Reset();
                // Each code row goes to both the dropdown and the popup. o_codeid starts as a copy
                // of codeid. GetString on a NULL column throws, which ends the loop; rows copied
                // up to that point stay.
                while (reader.Read())
                {
                    row = child.InsertRow(0);
                    child.SetItemString(row, "codeID", reader.GetString(1));
                    child.SetItemString(row, "codeName", reader.GetString(2));
                    row = this.dw_code_mini.InsertRow(0);
                    this.dw_code_mini.SetItemDouble(row, "codeno", reader.GetInt32(0));
                    this.dw_code_mini.SetItemString(row, "codeid", reader.GetString(1));
                    this.dw_code_mini.SetItemString(row, "o_codeid", reader.GetString(1));
                    this.dw_code_mini.SetItemString(row, "codename", reader.GetString(2));
                    this.dw_code_mini.SetItemString(row, "ioChk", reader.GetString(3));
                    this.dw_code_mini.SetItemString(row, "codeType", reader.GetString(4));
                }
                // The reader is closed here so the same connection can run the second query.
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크");
            }
            // Index 0 of both combos is a pair: the leading label with ID "0". Every later label
            // sits at the same index as its codeid.
            this.comboBoxCode.Items.Add("모든 계정");
            this.comboBoxCodeID.Items.Add("0");
            try
            {
                string ls_sql = " select ";
                ls_sql = ls_sql + "\t\tcodeno, codeid, codename, ioChk,codeType ";
                ls_sql = ls_sql + "\tfrom ";
                ls_sql = ls_sql + "\t\tcodeManager ";
                ls_sql = ls_sql + " where ";
                ls_sql = ls_sql + "\t\tcodeVisible = 'Y'";
                ls_sql = ls_sql + "\torder by codeType asc, codename asc ";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    // codeType "1", "2" and "3" each get their own prefix on the code name.
                    // Because the query sorts by codeType, the groups appear in that order.
                    if (reader.GetString(4) == "1")
                    {
                        this.comboBoxCode.Items.Add("매출:" + reader.GetString(2));
                    }
                    else if (reader.GetString(4) == "2")
                    {
                        this.comboBoxCode.Items.Add("매입:" + reader.GetString(2));
                    }
                    else if (reader.GetString(4) == "3")
                    {
                        this.comboBoxCode.Items.Add("매매:" + reader.GetString(2));
                    }
                    else
                    {
                        // Any other codeType skips both Adds, so the two combos stay
                        // index-aligned. For example, a type "4" row appears in neither combo.
                        continue;
                    }
                    this.comboBoxCodeID.Items.Add(reader.GetString(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크");
            }
            this.oleDbConnection1.Close();
            // Both combos are reset to the leading pair even if a query failed, because that pair
            // is added outside the try blocks.
            this.comboBoxCode.SelectedIndex = 0;
            this.comboBoxCodeID.SelectedIndex = 0;
            // Describe returns text. The x position of the codeid column and the first visible row
            // number are parsed as integers, so both must be numeric or Convert throws.
            int li_x = Convert.ToInt32(this.dw_list.Describe("codeid.x"));
            int li_firstRow = Convert.ToInt32(this.dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            // The formula gives the popup top from the current row's offset within the visible
            // page: 25 plus 24 per row. For example, CurrentRow 20 on a page starting at row 1
            // gives 25 + 20*24 = 505.
            int y = 0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18;
            int li_bottom = y + this.dw_code_mini.Height;
            // When the popup bottom plus 136 would pass the parent form's height, the popup is
            // moved above the row. For example, with height 150 and parent height 700: 505 + 150 +
            // 136 = 791 > 700, so y = 505 − 24 − 150 + 2 = 333. ParentForm must be a
            // millionaireMain, or the cast throws.
            if ((li_bottom + 0x24 + 60 + 40) > ((millionaireMain) this.ParentForm).Height)
            {
                y = (0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18) - 24 - this.dw_code_mini.Height;
                y += 2;
            }
            this.dw_code_mini.Location = new Point(li_x, y);
            // BringToFront keeps the popup drawn over dw_list at its new location.
            this.dw_code_mini.BringToFront();
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Fills the notememo dropdown of dw_list from statusTable, sorted by s_name.
        /// </summary>
        private void loadNoteMemo()
        {
            OleDbDataReader reader;
            DataWindowChild child = this.dw_list.GetChild("notememo");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string ls_sql = " select ";
                ls_sql = (ls_sql + "\t\ts_name, s_memo ") + "\tfrom ";
                ls_sql = (ls_sql + "\t\tstatusTable ") + "\torder by s_name asc ";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                reader = this.oleDbCommand1.ExecuteReader();
                child.Reset();
                // A row holding single spaces goes first, so the dropdown offers an empty choice
                // at row 1 ahead of the sorted names.
                int row = child.InsertRow(0);
                child.SetItemString(row, "s_name", " ");
                child.SetItemString(row, "s_memo", " ");
                while (reader.Read())
                {
                    row = child.InsertRow(0);
                    child.SetItemString(row, "s_name", reader.GetString(0));
                    child.SetItemString(row, "s_memo", reader.GetString(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크2");
            }
            this.oleDbConnection1.Close();
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Loads the visible projects whose status is 'Y', sorted by name, into the p_no dropdowns
        /// of dw_list and dw_notememo_mini and into the parallel lists ial_pNo and ial_pName.
        /// </summary>
        private void loadProjectList()
        {
            OleDbDataReader reader;
            DataWindowChild child = this.dw_list.GetChild("p_no");
            DataWindowChild child2 = this.dw_notememo_mini.GetChild("p_no");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string ls_sql = " select ";
                ls_sql = (ls_sql + "\t\tp_no, p_name ") + "\tfrom ";
                ls_sql = (ls_sql + "\t\tprojectManager ") + " where ";
                ls_sql = (ls_sql + "\t\tp_visible = 'Y' ") + "\t\tand p_status = 'Y' ";
                ls_sql = (ls_sql + " order by ") + "\t\tp_name asc";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                reader = this.oleDbCommand1.ExecuteReader();
                // Clearing happens only after ExecuteReader succeeds, so a failed query leaves
                // both dropdowns and both lists with their previous contents.
                child.Reset();
                child2.Reset();
                this.ial_pNo.Clear();
                this.ial_pName.Clear();
                // The blank p_no 0 row goes only into the dropdowns, not the lists. List index i
                // therefore matches dropdown row i + 2; for example, ial_pNo[0] is dropdown row 2.
                int row = child.InsertRow(0);
                child.SetItemDouble(row, "p_no", 0.0);
                child.SetItemString(row, "p_name", " ");
                row = child2.InsertRow(0);
                child2.SetItemDouble(row, "p_no", 0.0);
                child2.SetItemString(row, "p_name", " ");
                while (reader.Read())
                {
                    row = child.InsertRow(0);
                    child.SetItemDouble(row, "p_no", reader.GetInt32(0));
                    child.SetItemString(row, "p_name", reader.GetString(1));
                    row = child2.InsertRow(0);
                    child2.SetItemDouble(row, "p_no", reader.GetInt32(0));
                    child2.SetItemString(row, "p_name", reader.GetString(1));
                    // ial_pNo and ial_pName are filled in the same iteration, so equal indexes
                    // refer to the same project.
                    this.ial_pNo.Add(reader.GetInt32(0));
                    this.ial_pName.Add(reader.GetString(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크3");
            }
            this.oleDbConnection1.Close();
            this.dw_list.AcceptText();
            this.dw_list.Refresh();
        }

        /// <summary>
        /// Loads the same project query into the p_no dropdown of dw_print only, again with a blank
        /// p_no 0 row first. Unlike the other loaders, it does not accept or refresh dw_list.
        /// </summary>
        private void loadProjectPrintList()
        {
            OleDbDataReader reader;
            DataWindowChild child = this.dw_print.GetChild("p_no");
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            try
            {
                string ls_sql = " select ";
                ls_sql = (ls_sql + "\t\tp_no, p_name ") + "\tfrom ";
                ls_sql = (ls_sql + "\t\tprojectManager ") + " where ";
                ls_sql = (ls_sql + "\t\tp_visible = 'Y' ") + "\t\tand p_status = 'Y' ";
                ls_sql = (ls_sql + " order by ") + "\t\tp_name asc";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                reader = this.oleDbCommand1.ExecuteReader();
                child.Reset();
                int row = child.InsertRow(0);
                child.SetItemDouble(row, "p_no", 0.0);
                child.SetItemString(row, "p_name", " ");
                while (reader.Read())
                {
                    row = child.InsertRow(0);
                    child.SetItemDouble(row, "p_no", reader.GetInt32(0));
                    child.SetItemString(row, "p_name", reader.GetString(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크4");
            }
            this.oleDbConnection1.Close();
        }

        /// <summary>
        /// Fills the dw_client_mini popup with every client in name order, headed by a blank
        /// clientNo 0 row, and places the popup under the notecompany column of the current row.
        /// </summary>
        private void loadClientList()
        {
            OleDbDataReader reader;
            string ls_sql;
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            // The popup is reset and given its blank row before the query runs, so after a failure
            // it still holds that row plus any clients read before the error.
            this.dw_client_mini.Reset();
            int row = this.dw_client_mini.InsertRow(0);
            double ld_clientNo = 0.0;
            this.dw_client_mini.SetItemDouble(row, "clientNo", ld_clientNo);
            this.dw_client_mini.SetItemString(row, "clientName", " ");
            try
            {
                ls_sql = (((" select " + "\t\tclientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ") + "\tfrom ") + "\t\tclientTable ") + "\torder by clientName asc ";
                this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);
                // The for loop's third clause runs after the body on each pass and fills
                // clientmemo on the row just inserted. Each client row therefore gets all twelve
                // columns.
                for (reader = this.oleDbCommand1.ExecuteReader(); reader.Read(); this.dw_client_mini.SetItemString(row, "clientmemo", reader.GetString(11)))
                {
                    row = this.dw_client_mini.InsertRow(0);
                    this.dw_client_mini.SetItemDouble(row, "clientNo", reader.GetInt32(0));
                    this.dw_client_mini.SetItemString(row, "clientName", reader.GetString(1));
                    this.dw_client_mini.SetItemString(row, "clientSn", reader.GetString(2));
                    this.dw_client_mini.SetItemString(row, "type1", reader.GetString(3));
                    this.dw_client_mini.SetItemString(row, "type2", reader.GetString(4));
                    this.dw_client_mini.SetItemString(row, "cRepresent", reader.GetString(5));
                    this.dw_client_mini.SetItemString(row, "cCare", reader.GetString(6));
                    this.dw_client_mini.SetItemString(row, "tel1", reader.GetString(7));
                    this.dw_client_mini.SetItemString(row, "tel2", reader.GetString(8));
                    this.dw_client_mini.SetItemString(row, "fax", reader.GetString(9));
                    this.dw_client_mini.SetItemString(row, "address", reader.GetString(10));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크5");
            }
            this.oleDbConnection1.Close();
            // Row 1 is given a blank clientNo 0 entry only when it is not already blank. A name of
            // spaces trims to "", so this check does not add a second blank row.
            if ((this.dw_client_mini.RowCount > 0) && (this.dw_client_mini.GetItemString(1, "clientName").Trim() != ""))
            {
                ld_clientNo = 0.0;
                row = this.dw_client_mini.InsertRow(1);
                this.dw_client_mini.SetItemString(row, "clientName", " ");
                this.dw_client_mini.SetItemDouble(row, "clientNo", ld_clientNo);
            }
            // Uses the same above-or-below placement rule as the code popup, anchored at the
            // notecompany column's x position.
            int li_x = Convert.ToInt32(this.dw_list.Describe("notecompany.x"));
            int li_firstRow = Convert.ToInt32(this.dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            int y = 0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18;
            int li_bottom = y + this.dw_client_mini.Height;
            if ((li_bottom + 0x24 + 60 + 40) > ((millionaireMain) this.ParentForm).Height)
            {
                y = (0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18) - 24 - this.dw_client_mini.Height;
                y += 2;
            }
            this.dw_client_mini.Location = new Point(li_x, y);
        }

        /// <summary>
        /// Lists the distinct note detail and project pairs from notes where cashNoteOnly is 'N' in
        /// dw_notememo_mini, then places the popup under the notedetail column.
        /// </summary>
        private void loadNoteDetailList()
        {
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            this.dw_notememo_mini.Reset();
            try
            {
                // DISTINCT applies to the pair, so the same detail text appears once for each
                // project number it was used with.
                this.oleDbCommand1 = new OleDbCommand(" select " + "\t\tdistinct noteDetail, p_no " + "\tfrom " + "\t\tnoteData " + "\twhere " + "\t\tcashNoteOnly = 'N' " + " order by " + "\t\tnoteDetail asc", this.oleDbConnection1);
                OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                while (reader.Read())
                {
                    int row = this.dw_notememo_mini.InsertRow(0);
                    this.dw_notememo_mini.SetItemString(row, "notememo", reader.GetString(0));
                    this.dw_notememo_mini.SetItemDouble(row, "p_no", reader.GetInt32(1));
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                MessageBox.Show(exception.Message, "체크6");
            }
            this.oleDbConnection1.Close();
            // A blank row with p_no 0 is put at row 1 only when rows were loaded and the first
            // detail is not blank. If the sorted data already starts with an empty detail, no
            // blank row is added. An empty result gets no blank row at all.
            if ((this.dw_notememo_mini.RowCount > 0) && (this.dw_notememo_mini.GetItemString(1, "notememo").Trim() != ""))
            {
                double ld_pNo = 0.0;
                int row = this.dw_notememo_mini.InsertRow(1);
                this.dw_notememo_mini.SetItemString(row, "notememo", " ");
                this.dw_notememo_mini.SetItemDouble(row, "p_no", ld_pNo);
            }
            // The vertical position follows the same formula and flip test as above, anchored at
            // the notedetail column's x position.
            int li_x = Convert.ToInt32(this.dw_list.Describe("notedetail.x"));
            int li_firstRow = Convert.ToInt32(this.dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
            int y = 0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18;
            int li_bottom = y + this.dw_client_mini.Height;
            if ((li_bottom + 0x24 + 60 + 40) > ((millionaireMain) this.ParentForm).Height)
            {
                y = (0x19 + ((this.dw_list.CurrentRow - li_firstRow) + 1) * 0x18) - 24 - this.dw_client_mini.Height;
                y += 2;
            }
            this.dw_notememo_mini.Location = new Point(li_x, y);
        }
    }
}

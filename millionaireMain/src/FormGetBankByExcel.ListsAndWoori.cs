/*
 * Imports one bank's transaction export into dw_list and supports a code-list editor on the same
 * form. label2_Click asks before clearing rows, picks an import routine from the name chosen in
 * comboBoxBank, then recalculates and redraws. getFromWoori copies the HTML table part of the
 * chosen file to tmpFile.htm, reads it through the Jet OLE DB provider and adds one dw_list row
 * per dated, non-zero line. Three load routines fill the pop-up lists dw_code_mini, dw_client_mini
 * and dw_notememo_mini and place each one near the current dw_list row. The two search routines
 * highlight the matching pop-up row. The ib_retrieve flag stops dw_list_ItemChanged from treating
 * rows added by an import as user edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;

namespace millionaireMain {
	public partial class FormGetBankByExcel : Form {

        /// <summary>
        /// Highlights the first dw_notememo_mini row whose trimmed memo starts with the text typed
        /// in the current row's notedetail cell, and scrolls it into view.
        /// </summary>
        private void searchNotememo() {


            // Commits the value still being edited, so GetItemString reads what the user just
            // typed rather than the earlier value.
            dw_list.AcceptText();
            // A null notedetail keeps this single space. Trimmed entries never start with a space,
            // so nothing matches and row 1 is highlighted.
            string wstrCode = " ";

            if (!dw_list.IsItemNull(dw_list.CurrentRow, "notedetail")) {
                wstrCode = dw_list.GetItemString(dw_list.CurrentRow, "notedetail").Trim();
            }
            
            int i = 1;

            // Clears every highlight first, so only one row is marked when the search ends.
            for (int j = 1; j < dw_notememo_mini.RowCount + 1; j++) {
                dw_notememo_mini.SelectRow(j, false);
            }
            // The first prefix match wins. For example, typing "ren" picks "rent" ahead of a later
            // "rental" when "rent" comes first in the list.
            for (int j = 1; j < dw_notememo_mini.RowCount + 1; j++) {
                if (dw_notememo_mini.GetItemString(j, "notememo").Trim().StartsWith( wstrCode ) ) {
                    i = j;
                    break;
                }
            }
            if (i > dw_notememo_mini.RowCount) {
                i = 1;
            }
            // With an empty pop-up list there is no row to set, so nothing is selected.
            if (dw_notememo_mini.RowCount > 0) {
                dw_notememo_mini.SetRow(i);
                dw_notememo_mini.SelectRow(i, true);
                dw_notememo_mini.ScrollToRow(i);
            }

        }

        /// <summary>
        /// Highlights the dw_code_mini row that matches the current row's codeid text. All-digit
        /// input is matched against codeid, and any other input against codename.
        /// </summary>
        private void searchCode() {

            dw_list.AcceptText();
            // A null codeid keeps this space. Because a space is not a digit, the search then runs
            // on codename.
            string wstrCode = " ";

            if (!dw_list.IsItemNull(dw_list.CurrentRow, "codeid")) {
                wstrCode = dw_list.GetItemString(dw_list.CurrentRow, "codeid").Trim();
            }
            
            int i = 1;
            string wstrtemp = ""; string wstrColumn = "codeid";
            for (int j = 1; j < dw_code_mini.RowCount + 1; j++) {
                dw_code_mini.SelectRow(j, false);
            }

            // A single non-digit character switches the column. For example, "401" searches codeid
            // and "40a" searches codename. An empty string keeps codeid, and since every string
            // starts with "", it matches row 1.
            for (int k = 0 ; k < wstrCode.Length; k++) {

                wstrtemp = wstrCode[k].ToString();
    
                if (wstrtemp != "0" &&
                    wstrtemp != "1" &&
                    wstrtemp != "2" &&
                    wstrtemp != "3" &&
                    wstrtemp != "4" &&
                    wstrtemp != "5" &&
                    wstrtemp != "6" &&
                    wstrtemp != "7" &&
                    wstrtemp != "8" &&
                    wstrtemp != "9") {
                    wstrColumn = "codename"; 
                    }
                }
            // Finds the first row whose trimmed value in the chosen column starts with the code.
            // If nothing matches, i stays 1.
            for (int j = 1; j < dw_code_mini.RowCount + 1; j++) {
                if (dw_code_mini.GetItemString(j, wstrColumn ).Trim().StartsWith(wstrCode)) {
                    i = j;
                    break;
                }
            }

            if (i > dw_code_mini.RowCount) {
                i = 1;
            }
            if (dw_code_mini.RowCount > 0) {
                dw_code_mini.SetRow(i);
                dw_code_mini.SelectRow(i, true);
                dw_code_mini.ScrollToRow(i);
            }

        }

        /// <summary>
        /// Saves dw_list rows to codeManager in two passes. The first pass validates every row and
        /// stops at the first problem before anything is written. The second pass inserts or
        /// updates each row that changed.
        /// </summary>
        private void labelSave_Click(object sender, EventArgs e) {

            int i = 0;
            dw_list.AcceptText();

            string wstrCommand = "";

            // Opens the connection only if it is closed, so the same connection object is used by
            // the load routines and by this save.
            if (oleDbConnection1.State == ConnectionState.Closed) {
                oleDbConnection1.Open();
            }

            // Counts rows whose row_status is not "N". Rows with status "N" are still checked
            // below.
            for (int j = 1; j < dw_list.RowCount + 1; j++) {
                if (dw_list.GetItemString(j, "row_status") != "N") {
                    i = i + 1;
                }

                // Compares each row with every other row, so each pair is checked twice. One
                // duplicate name anywhere stops the whole save.
                for (int k = 1; k < dw_list.RowCount + 1; k++) {
                    if (dw_list.GetItemString(j, "codename") == dw_list.GetItemString(k, "codename") && j != k) {
                        MessageBox.Show("계정 이름이 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                for (int k = 1; k < dw_list.RowCount + 1; k++) {
                    if (dw_list.GetItemString(j, "codeid") == dw_list.GetItemString(k, "codeid") && j != k) {
                        MessageBox.Show("계정 코드가 같은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // A null codeid is checked first and a blank one second. Each case shows the same
                // message and stops the save.
                if (dw_list.IsItemNull(j, "codeid")) {
                    MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (dw_list.GetItemString(j, "codeid").ToString().Trim() == "") {
                    MessageBox.Show("계정코드를 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (dw_list.IsItemNull(j, "codename")) {
                    MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (dw_list.GetItemString(j, "codename").ToString().Trim() == "") {
                    MessageBox.Show("계정이름을 입력하지않은 자료가 있습니다.\r\n\r\n확인 후 저장해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // When every row still has status "N", there is nothing to write and the save stops
            // here.
            if (i == 0) {
                MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Write pass. Status "I" rows are inserted. Any other status except "N" updates the
            // existing record found by codeno.
            for (int j = 1; j < dw_list.RowCount + 1; j++) {

                if (dw_list.GetItemString(j, "row_status") == "N") {
                    continue;
                }

                if (dw_list.GetItemString(j, "row_status") == "I") {
                    wstrCommand = " insert into codeManager ";
                    wstrCommand += "\t\t(codeid, codename) ";
                    wstrCommand += "\tvalues ";
                    wstrCommand += "\t\t(@codeid, @codename) ";

                    oleDbCommand1 = new OleDbCommand(wstrCommand, this.oleDbConnection1);

                    // OleDb binds parameters by position, not by name, so the Add calls must
                    // follow the order of the placeholders in the SQL text.
                    oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(j, "codeid"));
                    oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(j, "codename"));

                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                } else {
                    wstrCommand = " update ";
                    wstrCommand += "\t\tcodeManager ";
                    wstrCommand += " set ";
                    wstrCommand += "\t\tcodeid = @codeid, ";
                    wstrCommand += "\t\tcodename = @codename ";
                    wstrCommand += "\twhere ";
                    wstrCommand += "\t\tcodeno = @codeno ";

                    oleDbCommand1 = new OleDbCommand(wstrCommand, this.oleDbConnection1);

                    oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(j, "codeid"));
                    oleDbCommand1.Parameters.Add("@codename", dw_list.GetItemString(j, "codename"));
                    // codeno is read as a string and passed as the key for the update's where
                    // clause.
                    oleDbCommand1.Parameters.Add("@codeno", dw_list.GetItemString(j, "codeno" ));
                    oleDbCommand1.ExecuteNonQuery();
                    oleDbCommand1.Dispose();
                }
            }
            // Reached only when every write succeeded. An exception from ExecuteNonQuery leaves
            // this method before the connection is closed.
            oleDbConnection1.Close();
            MessageBox.Show("저장하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Checks and reacts to cell edits in dw_list. At the end it marks an unchanged row as
        /// updated.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {

            // ib_retrieve is true while an import is filling dw_list. label2_Click clears it
            // afterwards, so rows added by code are not treated as edits.
            if (this.ib_retrieve) {
                return;
            }

            // The date must be exactly eight characters, for example "20200520". Each failed check
            // returns early, so that edit also skips the row_status update at the end.
            if (e.ColumnName == "notedate") {

                if (e.Data.Length != 8) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Reports a space found after the first character.
                if (e.Data.ToString().IndexOf(" ") > 0) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Month and day are checked only against their range bounds. Non-digits in those
                // positions only show the message. The message is only a
                // warning, and the edited value is not rejected.
                int wnMonth, wnDay;
                // TryParse runs first so that the Convert.ToInt32 calls below never meet
                // non-digits. For example, "2020ab20" stops here.
                if (!int.TryParse(e.Data.ToString().Substring(4,2), out wnMonth) || !int.TryParse(e.Data.ToString().Substring(6,2), out wnDay)) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Convert.ToInt32(e.Data.ToString().Substring(4,2)) < 0 ) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // For "20201320" the month is 13, so this message is shown. Day 31 passes the day
                // check in every month.
                if (Convert.ToInt32(e.Data.ToString().Substring(4,2)) > 12 ) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Convert.ToInt32(e.Data.ToString().Substring(6,2)) < 0 ) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Convert.ToInt32(e.Data.ToString().Substring(6,2)) > 31 ) {
                    MessageBox.Show("일자 입력이 올바르지 않습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

            }

            // Changing the account code ticks savechk and highlights the row.
            if (e.ColumnName == "codeid") {

                this.dw_list.SetItemString(this.dw_list.CurrentRow, "savechk", "Y" );
                this.dw_list.SelectRow(this.dw_list.CurrentRow, true);
            }

            // Keeps the row highlight in step with the savechk tick. The redraw calls make the
            // change visible at once.
            if (e.ColumnName == "savechk") {
                if (e.Data == "Y") {
                    this.dw_list.SelectRow(e.RowNumber, true);
                } else {
                    this.dw_list.SelectRow(e.RowNumber, false);
                }
                dw_list.AcceptText();
                dw_list.Refresh();
                dw_list.SetRedrawOn();
            }

            // The first edit turns status "N" into "U", so labelSave_Click then counts and updates
            // the row instead of skipping it.
            if (dw_list.GetItemString(e.RowNumber, "row_status") == "N") {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// Fills the noteRecipt drop-down of dw_list with six fixed receipt kinds. Each one has a
        /// numeric value from 0 to 5, a short label and a full label.
        /// </summary>
        private void loadReciptList() {

            Sybase.DataWindow.DataWindowChild wdcChild = dw_list.GetChild("noteRecipt");
            int rowCount;

            // InsertRow(0) adds the row after the last one, so the drop-down shows the kinds in
            // value order, 0 to 5.
            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 0);
            wdcChild.SetItemString(rowCount, "reciptname", "영");
            wdcChild.SetItemString(rowCount, "reciptfull", "영수증");

            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 1);
            wdcChild.SetItemString(rowCount, "reciptname", "현영");
            wdcChild.SetItemString(rowCount, "reciptfull", "현금영수증");

            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 2);
            wdcChild.SetItemString(rowCount, "reciptname", "계");
            wdcChild.SetItemString(rowCount, "reciptfull", "계산서");

            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 3);
            wdcChild.SetItemString(rowCount, "reciptname", "세계");
            wdcChild.SetItemString(rowCount, "reciptfull", "세금계산서");

            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 4);
            wdcChild.SetItemString(rowCount, "reciptname", "카드");
            wdcChild.SetItemString(rowCount, "reciptfull", "신용카드");

            rowCount = wdcChild.InsertRow(0);
            wdcChild.SetItemDouble(rowCount, "noterecipt", 5);
            wdcChild.SetItemString(rowCount, "reciptname", "기타");
            wdcChild.SetItemString(rowCount, "reciptfull", "기타");

            // Commits and redraws so the filled drop-down is used by cells shown right away.
            dw_list.AcceptText();
            dw_list.Refresh();

        }

        /// <summary>
        /// Reloads the visible account codes into comboBoxCode (names), comboBoxCodeID (ids), the
        /// codeid drop-down of dw_list and dw_code_mini, then places dw_code_mini.
        /// </summary>
        private void loadCodeList() {

            Sybase.DataWindow.DataWindowChild wdcCode = dw_list.GetChild("codeid");

            if (oleDbConnection1.State == ConnectionState.Closed) {
                oleDbConnection1.Open();
            }

            // Clearing the lists before the query means a failed query leaves them empty rather
            // than stale.
            this.dw_code_mini.Reset();

            this.comboBoxCode.Items.Clear();
            this.comboBoxCodeID.Items.Clear();

            string wstrCommand;

            try {

                // Only codes with codeVisible 'Y' are loaded, in ascending codeid order. That
                // order is the one searchCode walks through.
                wstrCommand = " select ";
                wstrCommand += "\t\tcodeno, codeid, codename, ioChk,codeType ";
                wstrCommand += "\tfrom ";
                wstrCommand += "\t\tcodeManager ";
                wstrCommand += " where ";
                wstrCommand += "\t\tcodeVisible = 'Y'";
                wstrCommand += "\torder by codeid asc ";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(wstrCommand, oleDbConnection1);

                System.Data.OleDb.OleDbDataReader a_dr = this.oleDbCommand1.ExecuteReader();

                this.dw_code_mini.Reset();
                wdcCode.Reset();

                int rowsCount;

                // Each record is added to all four targets in the same order. Index n of
                // comboBoxCode and index n of comboBoxCodeID therefore describe the same account.
                while (a_dr.Read()) {
                    
                    this.comboBoxCode.Items.Add(a_dr.GetString(2));

                    this.comboBoxCodeID.Items.Add(a_dr.GetString(1));

                    rowsCount = wdcCode.InsertRow(0);
                    wdcCode.SetItemString(rowsCount, "codeID", a_dr.GetString(1));
                    wdcCode.SetItemString(rowsCount, "codeName", a_dr.GetString(2));

                    rowsCount = this.dw_code_mini.InsertRow(0);

                    this.dw_code_mini.SetItemDouble(rowsCount, "codeno", a_dr.GetInt32(0));
                    this.dw_code_mini.SetItemString(rowsCount, "codeid", a_dr.GetString(1));
                    // o_codeid keeps the id as loaded, next to codeid, which can be edited.
                    this.dw_code_mini.SetItemString(rowsCount, "o_codeid", a_dr.GetString(1));
                    this.dw_code_mini.SetItemString(rowsCount, "codename", a_dr.GetString(2));
                    this.dw_code_mini.SetItemString(rowsCount, "ioChk", a_dr.GetString(3));
                    this.dw_code_mini.SetItemString(rowsCount, "codeType", a_dr.GetString(4));
                }
                a_dr.Close();
                this.oleDbCommand1.Dispose();

            } catch (System.Exception ex) {
                string wstrTemp;
                wstrTemp = ex.Message;
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();

            // Places dw_code_mini even if the query failed, so an empty list still appears at the
            // current row.
            this.placeCodeList();
        }

        // 계정 목록을 현재 줄 한칸 아래에 놓는다 (목록을 여는 dw_list_DoubleClick 도 부른다)
        private void placeCodeList() {

            // Positions dw_code_mini at the codeid column's x, one row below the current row. If
            // it would run past the form's bottom edge, it is flipped to sit above the row.
            int wnColumnLocation;
            wnColumnLocation = Convert.ToInt32(dw_list.Describe("codeid.x"));

            int wnRowLocation;
            int wnFRop;
            wnFRop = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
            // Uses a 25-pixel header and 24-pixel rows. For current row 15 with first visible row
            // 1, y = 25 + 15 × 24 = 385.
            wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop + 1) * 24); // 한칸 아래로

            int wnWindowSize = wnRowLocation + this.dw_code_mini.Height;
            // The three added values leave a 222-pixel margin. With a list height of 150, 385 +
            // 150 + 222 = 757, so a form 700 pixels high triggers the flip.
            if (wnWindowSize + 122 + 60 + 40 > this.ParentForm.Height) {	// 창 하단 넘어가지 않도록
                // Continuing the example, y = 25 + 14 × 24 + 10 − 150 − 2 = 219, which puts the
                // list's bottom edge just above the current row.
                wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop) * 24) + 10 - this.dw_code_mini.Height - 2;	// 한칸 위로
            }

            this.dw_code_mini.Location = new Point(wnColumnLocation, wnRowLocation);
            dw_list.AcceptText();
            dw_list.Refresh();
        }

        /// <summary>
        /// Reloads every client from clientTable into dw_client_mini, sorted by name. It then
        /// places the list 400 pixels left of the notecompany column, using the same below-or-above
        /// rule as placeCodeList.
        /// </summary>
        private void loadClientList() {

            if (oleDbConnection1.State == ConnectionState.Closed) {
                oleDbConnection1.Open();
            }

            this.dw_client_mini.Reset();

            string wstrCommand;

            try {
                wstrCommand = " select ";
                wstrCommand += "\t\tclientNo, clientName, clientSn, type1, type2, cRepresent, cCare, tel1, tel2, fax, address, clientmemo ";
                wstrCommand += "\tfrom ";
                wstrCommand += "\t\tclientTable ";
                wstrCommand += "\torder by clientName asc ";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(wstrCommand, oleDbConnection1);

                System.Data.OleDb.OleDbDataReader a_dr = this.oleDbCommand1.ExecuteReader();

                int rowsCount;

                // Reads twelve columns by position. A NULL in any of them throws, which stops the
                // loop and keeps the clients read so far.
                while (a_dr.Read()) {

                    rowsCount = this.dw_client_mini.InsertRow(0);

                    this.dw_client_mini.SetItemDouble(rowsCount, "clientNo", a_dr.GetInt32(0));
                    this.dw_client_mini.SetItemString(rowsCount, "clientName", a_dr.GetString(1));
                    this.dw_client_mini.SetItemString(rowsCount, "clientSn", a_dr.GetString(2));
                    this.dw_client_mini.SetItemString(rowsCount, "type1", a_dr.GetString(3));
                    this.dw_client_mini.SetItemString(rowsCount, "type2", a_dr.GetString(4));
                    this.dw_client_mini.SetItemString(rowsCount, "cRepresent", a_dr.GetString(5));
                    this.dw_client_mini.SetItemString(rowsCount, "cCare", a_dr.GetString(6));
                    this.dw_client_mini.SetItemString(rowsCount, "tel1", a_dr.GetString(7));
                    this.dw_client_mini.SetItemString(rowsCount, "tel2", a_dr.GetString(8));
                    this.dw_client_mini.SetItemString(rowsCount, "fax", a_dr.GetString(9));
                    this.dw_client_mini.SetItemString(rowsCount, "address", a_dr.GetString(10));
                    this.dw_client_mini.SetItemString(rowsCount, "clientmemo", a_dr.GetString(11));

                }
                a_dr.Close();
                this.oleDbCommand1.Dispose();

            } catch (System.Exception ex) {
                string wstrTemp;
                wstrTemp = ex.Message;
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();


            // The 400-pixel shift is applied to the column's x as returned by Describe. The row
            // position then follows the same formula as placeCodeList.
            int wnColumnLocation;
            wnColumnLocation = Convert.ToInt32(dw_list.Describe("notecompany.x"));
            wnColumnLocation = wnColumnLocation - 400;

            int wnRowLocation;
            int wnFRop;
            wnFRop = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
            wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop + 1) * 24); // 한칸 아래로

            int wnWindowSize = wnRowLocation + this.dw_client_mini.Height;
            if (wnWindowSize + 122 + 60 + 40 > this.ParentForm.Height) {	// 창 하단 넘어가지 않도록
                    wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop) * 24) + 10 - this.dw_client_mini.Height  - 2;	// 한칸 위로
            }

            this.dw_client_mini.Location = new Point(wnColumnLocation, wnRowLocation);

        }

        /// <summary>
        /// Reloads the earlier notedetail texts of non-cash entries into dw_notememo_mini. It
        /// places the list 100 pixels left of the notedetail column, with the same flip rule as
        /// placeCodeList.
        /// </summary>
        private void loadNoteDetailList() {

            if (oleDbConnection1.State == ConnectionState.Closed) {
                oleDbConnection1.Open();
            }

            this.dw_notememo_mini.Reset();

            string wstrCommand;

            try {
                wstrCommand = " select ";
                // distinct applies to the noteDetail and p_no pair, so one memo text appears once
                // for each different p_no.
                wstrCommand += "\t\tdistinct noteDetail, p_no ";
                wstrCommand += "\tfrom ";
                wstrCommand += "\t\tnoteData ";
                wstrCommand += " where ";
                wstrCommand += "\t\tcashNoteOnly = 'N' ";
                wstrCommand += " order by ";
                wstrCommand += "\t\tnoteDetail asc";

                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(wstrCommand, oleDbConnection1);

                System.Data.OleDb.OleDbDataReader a_dr = this.oleDbCommand1.ExecuteReader();

                int rowsCount;

                while (a_dr.Read()) {
                    
                    rowsCount = this.dw_notememo_mini.InsertRow(0);

                    this.dw_notememo_mini.SetItemString(rowsCount, "notememo", a_dr.GetString(0));
                    this.dw_notememo_mini.SetItemDouble(rowsCount, "p_no", a_dr.GetInt32(1));
                }
                a_dr.Close();
                this.oleDbCommand1.Dispose();

            } catch (System.Exception ex) {
                string wstrTemp;
                wstrTemp = ex.Message;
                MessageBox.Show(ex.Message);
            }
            oleDbConnection1.Close();

            // Placement happens after the connection is closed, whether the query worked or not.
            int wnColumnLocation;
            wnColumnLocation = Convert.ToInt32(dw_list.Describe("notedetail.x"));
            wnColumnLocation = wnColumnLocation - 100;

            int wnRowLocation;
            int wnFRop;
            wnFRop = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage"));
            wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop + 1) * 24); // 한칸 아래로

            int wnWindowSize = wnRowLocation + this.dw_notememo_mini.Height;
            if (wnWindowSize + 122 + 60 + 40 > this.ParentForm.Height) {	// 창 하단 넘어가지 않도록
                wnRowLocation = 25 + ((dw_list.CurrentRow - wnFRop) * 24) + 10 - this.dw_notememo_mini.Height - 2;	// 한칸 위로
            }

            this.dw_notememo_mini.Location = new Point(wnColumnLocation, wnRowLocation);

        }

        /// <summary>
        /// Runs one bank import. It confirms before clearing existing rows, then chooses the import
        /// routine from the selected bank name and refreshes totals and display.
        /// </summary>
        private void label2_Click(object sender, System.EventArgs e) {

            if (this.dw_list.RowCount > 0) {
                if (MessageBox.Show("현재 화면상에 엑셀에서 불러온 내역이 있습니다." +
                    "\r\n\r\n새로 거래내역을 불러오실 경우 현재 화면이 초기화됩니다." +
                        "\r\n\r\n계속 진행하시겠습니까 ?", "obsatec 간편장부",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
                    return;
                }
            }

            // The list is cleared before the bank check, so rows are removed even when the method
            // then stops because no bank is chosen.
            dw_list.Reset();

            // Index 0 means no bank has been selected.
            if (this.comboBoxBank.SelectedIndex == 0) {
                MessageBox.Show("[은행 선택] 에서 은행을 우선 선택해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.is_bank = this.comboBoxBank.SelectedItem.ToString();

            // Chooses the routine by the start of the item text. The first matching prefix in this
            // chain wins.
            if (this.is_bank.StartsWith("우리은행") == true) {
                this.getFromWoori();
            } else if (this.is_bank.StartsWith("광주은행") == true) {
                this.getFromKJ();
            } else if (this.is_bank.StartsWith("농협") == true) {
                this.getFromNH();
            } else if (this.is_bank.StartsWith("국민") == true) {
                this.getFromKB();
            } else if (this.is_bank.StartsWith("씨티은행") == true) {
                this.getFromCiti();
            } else if (this.is_bank.StartsWith("신한은행") == true) {
                this.getFromSH();
            } else if (this.is_bank.StartsWith("외환은행") == true) {
                this.getFromKEB();
            } else if (this.is_bank.StartsWith("경남은행") == true) {
                this.getFromKN();
            } else if (this.is_bank.StartsWith("하나은행") == true) {
                this.getFromHana();
            } else if (this.is_bank.StartsWith("기업은행") == true) {
                this.getFromIBK();
            } else if (this.is_bank.StartsWith("대구은행") == true) {
                this.getFromDGB();
            } else if (this.is_bank.StartsWith("동양CMA") == true) {
                this.getFromDYCMA();
            } else if (this.is_bank.StartsWith("제일은행") == true) {
                this.getFromSCFirst();
            } else if (this.is_bank.StartsWith("우체국") == true) {
                this.getFromEPost();
            } else if (this.is_bank.StartsWith("신협") == true) {
                this.getFromCU();
            } else if (this.is_bank.StartsWith("새마을금고") == true) {
                this.getFromKFCC();
            } else if (this.is_bank.StartsWith("전북은행") == true) {
                this.getFromJB();
            } else if (this.is_bank.StartsWith("수협") == true) {
                this.getFromSuHyup();
            } else if (this.is_bank.StartsWith("부산은행") == true) {
                this.getFromPusan();
            } else {
                // A name with no matching prefix gets a message and no import.
                MessageBox.Show("고객센터 1500-0000 로 문의주십시오.", "알림",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The routine's return value is not checked, so the steps below run even when the
            // import failed or was cancelled.
            this.ib_save = false;

            this.calculBankToNoteMoney();

            dw_list.Refresh();
            dw_list.Invalidate(true);
            dw_list.Visible = true;

            this.ib_retrieve = false;

            // Re-runs both checkbox handlers with their current state, so their settings are
            // applied again to the newly loaded rows.
            this.checkBoxSetBankClient_CheckedChanged(sender, e);
            this.checkBoxSetBankMemo_CheckedChanged(sender, e);

        }

        /// <summary>
        /// Reads the chosen export and fills dw_list. It returns false on cancel or on any read
        /// problem, and true after at least a clean pass over the table.
        /// </summary>
        private bool getFromWoori() {
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel) {
				return false;
			}

            string is_fileName;
            string wstrCommand;
            string wstrPaperNO;
            string wstrnoteMoney;
            string wstrbankremain;
            string wstrPath;
            string wstrnotememo;

            is_fileName = this.openFileDialog1.FileName;

            wstrCommand = "";
            wstrPaperNO = "";
            wstrnoteMoney = "";
            wstrbankremain = "";

            // Excel 파일 오픈과 데이타 읽기 //
            wstrPath = "tmpFile.htm";

            wstrnotememo = "";

            bool begin;
            begin = false;

            try {
                // Removes any tmpFile.htm left from an earlier import. The relative path is
                // resolved against the current working directory.
                File.Delete(wstrPath);

                FileStream fs;
                FileStream fs2;
                // The source is read with the system ANSI code page, and the copy is written as
                // UTF-16 for the HTML import.
                fs = new FileStream(is_fileName, FileMode.OpenOrCreate, FileAccess.Read);
                fs2 = new FileStream(wstrPath, FileMode.OpenOrCreate, FileAccess.Write);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);

                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);

                // Copies everything from the first line containing the table start tag to the end
                // of the file. Lines before that tag are dropped, so Jet sees the table first.
                while (sr.Peek() > -1) {
                    wstrnotememo = sr.ReadLine();

                    if (wstrnotememo.IndexOf("<table border=1>") > -1) {
                        begin = true;
                    }
                    if (begin == true) {
                        sw.WriteLine(wstrnotememo);
                    }
                }
                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();
            } catch (Exception) {
                File.Delete(wstrPath);
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // HDR=YES takes the first table row as column names, so data starts at the second row.
            // IMEX=1 reads mixed-type columns as text.
            oleDbConnection2.ConnectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + wstrPath +
                "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try {
                oleDbConnection2.Open();
            } catch (Exception) {
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." +
                    "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." +
                    "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
                    , "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DataTable worksheets;
            // Lists the tables Jet finds in tmpFile.htm. Only the first one is queried below.
            worksheets = oleDbConnection2.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });

            // Only the first table Jet reports is read. If the schema returns no tables, the
            // import stops with a message.
            if (worksheets == null || worksheets.Rows.Count == 0) {
                oleDbConnection2.Close();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." +
                    "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." +
                    "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
                    , "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // The table name is wrapped in brackets so that names with spaces still form a valid
            // query.
            wstrCommand = " select * from [" + worksheets.Rows[0]["Table_Name"].ToString() + "] ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(wstrCommand, oleDbConnection2);
            DataSet ds = new DataSet();

            // The using block disposes the adapter whether Fill succeeds or throws.
            OleDbDataAdapter da = new OleDbDataAdapter(wstrCommand, oleDbConnection2);

            try {
                using (da) {
                    da.Fill(ds);
                }
            } catch (Exception e) {
                MessageBox.Show(e.Message);
                oleDbCommand1.Dispose();
                oleDbConnection2.Close();
                return false;
            }
            // If Fill failed, the error is shown and the import stops.
            DataTable dt = ds.Tables[0];

            // Clears dw_list again directly before rows are added, so only rows from this file
            // remain.
            dw_list.Reset();

            int i = 0;
            int j = DateTime.Now.Year;
            wstrnotememo = "";

            oleDbCommand1.Dispose();
            oleDbConnection2.Close();

            int wnCount = 0;
            string wstrDate = "";

            // Redraw stays off while rows are added and is turned back on in both the success path
            // and the error path.
            dw_list.SetRedrawOff();

            try {
                foreach (DataRow dr in dt.Rows) {

                    wnCount++;
                    if (wnCount >= 1) {
                        // Dashes and dots are removed from column 0. For example, "2020.05.20"
                        // becomes "20200520". Rows with an empty date, such as blank or summary
                        // lines, are skipped.
                        wstrDate = dr[0].ToString().Replace("-", "").Replace(".", "");

                        if (wstrDate == "") {
                            continue;
                        }
                    	// InsertRow(1) puts each new row at the top, so dw_list shows the file's
                    	// rows in reverse order.
                    	i = dw_list.InsertRow(1);

                        dw_list.SetItemString(i, "noteDate", wstrDate);
                        dw_list.SetItemString(i, "o_bankdate", wstrDate);

                        // Column 2 is kept as the memo. It is written only if the row survives the
                        // zero-amount check.
                        wstrnotememo = dr[2].ToString();

                        // ------ 금액
                        try {
                            // Removes thousands separators, spaces and the currency suffix. For
                            // example, "1,250,000원" becomes "1250000".
                            wstrnoteMoney = dr[3].ToString().Replace(",", "");
                            wstrnoteMoney = wstrnoteMoney.Replace(" ", "");
                            wstrnoteMoney = wstrnoteMoney.Replace("원", "");
                        } catch (Exception e) {
                            string wstrTemp;
                            wstrTemp = e.Message;
                            wstrnoteMoney = "0";
                        }

                        try {
                            // A value that is not a whole number, for example "12.5" or an empty
                            // cell, is taken as 0.
                            Convert.ToInt32(wstrnoteMoney);
                        } catch (Exception e) {
                            string wstrTemp;
                            wstrTemp = e.Message;
                            wstrnoteMoney = "0";
                        }
                        // Column 3 is stored first with notetype "2". o_bankmoney keeps the amount
                        // as imported.
                        dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(wstrnoteMoney));
                        dw_list.SetItemString(i, "notetype", "2");
                        // Both amount columns write the same noteMoney, notetype and o_bankmoney
                        // cells. Column 4 overwrites column 3 only when its amount is not 0.
                        dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(wstrnoteMoney));

                        try {
                            wstrnoteMoney = dr[4].ToString().Replace(",", "");
                            wstrnoteMoney = wstrnoteMoney.Replace(" ", "");
                            wstrnoteMoney = wstrnoteMoney.Replace("원", "");
                        } catch (Exception e) {
                            string wstrTemp;
                            wstrTemp = e.Message;
                            wstrnoteMoney = "0";
                        }

                        try {
                            Convert.ToInt32(wstrnoteMoney);
                        } catch (Exception e) {
                            string wstrTemp;
                            wstrTemp = e.Message;
                            wstrnoteMoney = "0";
                        }
                        // A non-zero column 4 replaces the column 3 values and sets notetype "1".
                        // If both columns hold amounts, column 4 wins.
                        if (Convert.ToInt32(wstrnoteMoney) != 0) {
                            dw_list.SetItemDouble(i, "noteMoney", Convert.ToInt32(wstrnoteMoney));
                            dw_list.SetItemString(i, "notetype", "1");
                            dw_list.SetItemDouble(i, "o_bankmoney", Convert.ToInt32(wstrnoteMoney));
                        }

                        // Zero-amount rows are deleted here, that is rows where both columns
                        // 3 and 4 are 0.
                        if (dw_list.IsItemNull(i, "noteMoney")) {
                            dw_list.DeleteRow(i);
                            continue;
                        } else if (dw_list.GetItemDouble(i, "noteMoney") == 0) {
                            dw_list.DeleteRow(i);
                            continue;
                        } else {
                            // Column 5 is the running balance, and blank is taken as 0. A balance
                            // that is not a whole number throws to the outer catch, which ends the
                            // whole import.
                            wstrnoteMoney = dr[5].ToString().Replace(",", "");
                            wstrnoteMoney = wstrnoteMoney.Replace(" ", "");
                            wstrnoteMoney = wstrnoteMoney.Replace("원", "");

                            if (wstrnoteMoney.Trim() == "") {
                                wstrnoteMoney = "0";
                            }
                            dw_list.SetItemDouble(i, "bankremain", Convert.ToInt32(wstrnoteMoney));
                            dw_list.SetItemString(i, "bankmemo", wstrnotememo);
                            dw_list.SetItemString(i, "o_bankmemo", wstrnotememo);
                        }
                    }
                }
            } catch (Exception e) {
                MessageBox.Show(e.Message);
                // i is the last inserted row, or 0 when no row was inserted yet. The redraw that
                // was switched off above is turned back on.
                dw_list.DeleteRow(i);
                dw_list.SetRedrawOn();
                MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + this.is_bank + "] 의 엑셀 파일이 맞는지 확인해주십시오." +
                    "\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." +
                    "\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오."
                    , "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Success path: redraw resumes and the loaded rows are painted before the confirmation
            // message.
            dw_list.SetRedrawOn();
            dw_list.Refresh();
            dw_list.Invalidate(false);

            MessageBox.Show("엑셀 파일을 불러왔습니다.\r\n\r\n계정 등의 내용을 편집 후 저장해주십시오.", "알림",
                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

    } // 클래스 끝
} // 네임스페이스 끝

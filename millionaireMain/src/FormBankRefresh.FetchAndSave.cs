/*
 * Pulls transactions from the user's registered bank accounts into the dw_list grid, checks them
 * against the bankHistory table, and saves the checked rows as noteData entries. label2_Click
 * drives the fetch. startAutoBank walks the accounts from loadBankList and hands each one to a
 * per-type start method through shared is_* fields and the ib_ready gate. deletePreviousBankData
 * then drops or flags rows that bankHistory already holds, saveBankHistory records the rest, and
 * calculBankToNoteMoney splits the amounts. labelSave_Click_1 validates every checked row before
 * writing any of them. All methods share oleDbConnection1 and the single oleDbCommand1 field, so
 * they must run one after another.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Sybase.DataWindow;
using SHDocVw;
using System.Text;
using Microsoft.Win32;
using mshtml;

namespace millionaireMain
{
    public partial class FormBankRefresh : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a yyyyMMdd window that ends today and starts about one month and one day earlier.
        /// For each auto bank it reads the bankHistory rows in that window and looks for a grid row
        /// with the same date, amount and memo. A match is deleted from the grid when
        /// radioButtonBank2 is checked; otherwise its bankSave column is set to "N". It needs
        /// ial_bankList already filled by loadBankList.
        /// </summary>
        private void deletePreviousBankData()
        {
            // Commits any pending edit in the grid so FindRow searches the current values.
            dw_list.AcceptText();

            string ls_sql = "";
            string ls_sdate, ls_edate = "";
            int li_FoundRow = 0;
            int li_year = DateTime.Now.Year;
            int li_month = DateTime.Now.Month;
            int li_day = DateTime.Now.Day;
            OleDbDataReader read;

            // The end date is today as yyyyMMdd, with month and day zero-padded to two digits. The
            // copy into ls_sdate here is overwritten further down.
            ls_edate = DateTime.Now.Year.ToString();
            ls_sdate = ls_edate;
            if (li_month < 10)
            {
                ls_edate = ls_edate + "0" + li_month.ToString();
            }
            else
            {
                ls_edate = ls_edate + li_month.ToString();
            }
            if (li_day < 10)
            {
                ls_edate = ls_edate + "0" + li_day.ToString();
            }
            else
            {
                ls_edate = ls_edate + li_day.ToString();
            }

            // The month always steps back by one, wrapping from January to 12 of the prior year,
            // and the day step below is applied on top of that.
            li_month = li_month - 1;
            if (li_month == 0)
            {
                li_month = 12;
                li_year = li_year - 1;
            }

            // When the day was 1, the day step borrows one more month and takes that month's last
            // day. For example, day 15 of month 3 gives day 14 of month 2, while day 1 of month 3
            // gives month 1, day 31.
            li_day = li_day - 1;
            if (li_day == 0)
            {
                li_month = li_month - 1;
                if (li_month == 0)
                {
                    li_month = 12;
                    li_year = li_year - 1;
                }
                li_day = DateTime.DaysInMonth(li_year, li_month);
            }

            // The start date uses the same fixed-width, zero-padded yyyyMMdd form, so the text
            // comparison in BETWEEN orders these dates correctly.
            ls_sdate = li_year.ToString();
            if (li_month < 10)
            {
                ls_sdate = ls_sdate + "0" + li_month.ToString();
            }
            else
            {
                ls_sdate = ls_sdate + li_month.ToString();
            }
            if (li_day < 10)
            {
                ls_sdate = ls_sdate + "0" + li_day.ToString();
            }
            else
            {
                ls_sdate = ls_sdate + li_day.ToString();
            }

            // Opens the shared connection only if it is closed, and it is closed again after the
            // loop.
            if (oleDbConnection1.State == ConnectionState.Closed) { oleDbConnection1.Open(); }

            // Runs one query per bank id. An error for one bank shows its message and the loop
            // moves on to the next bank.
            for (int i = 0; i < ial_bankList.Count; i++)
            {
                try
                {
                    ls_sql = " select ";
                    ls_sql += "\t\tbankDate ,bankMoney, bankMemo ";
                    ls_sql += "\tfrom ";
                    ls_sql += "\t\tbankHistory ";
                    ls_sql += "\twhere ";
                    ls_sql += "\t\tbankid = " + ial_bankList[i].ToString();
                    // BETWEEN includes both bounds, so rows dated on the start day and on today
                    // are both taken.
                    ls_sql += "\t\tand (bankDate between '" + ls_sdate + "' and '" + ls_edate + "')";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    read = oleDbCommand1.ExecuteReader();

                    while (read.Read())
                    {
                        // Only the first eight characters of o_bankdate are compared, so the grid
                        // value is matched as yyyyMMdd. The reader assumes bankDate and bankMemo
                        // are text and bankMoney is an integer. FindRow returns 0 when nothing
                        // matches, and it handles only the first matching row for each history
                        // row.
                        li_FoundRow = dw_list.FindRow("left(o_bankdate, 8) = '" + read.GetString(0) + "' and o_bankmoney = " + read.GetInt32(1).ToString() + " and o_bankmemo = '" + read.GetString(2) + "'", 1, dw_list.RowCount);
                        if (li_FoundRow > 0)
                        {
                            // A deletion shifts the later row numbers, which is harmless because
                            // every search starts again from row 1.
                            if (radioButtonBank2.Checked) { dw_list.DeleteRow(li_FoundRow); }
                            else { dw_list.SetItemString(li_FoundRow, "bankSave", "N"); }
                        }
                    }
                    read.Close();
                    oleDbCommand1.Dispose();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Refills the two parallel lists with the id and name of each bank marked both visible and
        /// auto, ordered by name. Index i in ial_bankList and index i in ial_bankNameList therefore
        /// describe the same bank. A query error is swallowed without a message, which leaves
        /// whatever rows were read before it.
        /// </summary>
        private void loadBankList()
        {
            string ls_sql = "";

            // Both lists are cleared together so their indexes stay aligned.
            ial_bankList.Clear();
            ial_bankNameList.Clear();

            if (oleDbConnection1.State == ConnectionState.Closed) { oleDbConnection1.Open(); }
            try
            {
                ls_sql = " select ";
                ls_sql += "\t\tbankID, bankName ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\tbankTable ";
                ls_sql += " where ";
                ls_sql += "\t\tbankVisible = 'Y' ";
                ls_sql += "\t\tand bankAuto = 'Y' ";
                ls_sql += " order by ";
                ls_sql += "\t\tbankName asc";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader read = oleDbCommand1.ExecuteReader();

                while (read.Read())
                {
                    // The id is stored as text. Callers either convert it back with
                    // Convert.ToInt32 or concatenate it into SQL.
                    ial_bankList.Add(read.GetInt32(0).ToString());
                    ial_bankNameList.Add(read.GetString(1));
                }
                read.Close();
                oleDbCommand1.Dispose();
            }
            catch (Exception)
            {
            }
            oleDbConnection1.Close();
        }

        /// <summary>
        /// Clears the grid and reloads the bank list. Then, for each bank, it reads the bank's
        /// credential row and passes it to the start method chosen by bankType. Values travel
        /// through shared fields: is_bankName and ii_bankID are set per bank, and is_sn, is_bankID,
        /// is_bankPW, is_bankAccount, is_bankPassword and is_bankType are set per row. Each start
        /// method therefore reads whatever the last row put there.
        /// </summary>
        private void startAutoBank()
        {
            string ls_sql = "";
            int li_countShowBank = 0;

            dw_list.Reset();
            loadBankList();

            if (oleDbConnection1.State == ConnectionState.Closed) { oleDbConnection1.Open(); }
            listBoxStatus.Items.Clear();

            listBoxStatus.Items.Add("계좌정보 가져오기 시작");
            // ib_ready gates the read loop below; true means the next credential row may be read.
            ib_ready = true;

            for (int i = 0; i < ial_bankList.Count; i++)
            {
                // is_bankName is used by the start methods in their status lines.
                is_bankName = ial_bankNameList[i].ToString();
                ii_bankID = Convert.ToInt32(ial_bankList[i].ToString());

                ls_sql = " select ";
                ls_sql += "\t\tbankAccount, bankAccountPass, bankSn, bankUserID, bankType, bankUserPass ";
                ls_sql += " from ";
                ls_sql += "\t\tbankTable ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tbankid = " + ial_bankList[i].ToString();

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                OleDbDataReader read = oleDbCommand1.ExecuteReader();

                // A bank id with no row in bankTable is skipped, and its reader and command are
                // released first.
                if (read.HasRows == false)
                {
                    read.Close();
                    oleDbCommand1.Dispose();
                    continue;
                }

                // A row is read only while ib_ready is true, and reading a row sets ib_ready to
                // false. A row of type "no" or an unmatched type sets it back at once. After a
                // start method it stays false, and the loop keeps cycling without reading until
                // ib_ready turns true again.
                while (true)
                {
                    if (ib_ready == false) { continue; }

                    if (read.Read() == false) { break; }
                    // Counts every credential row read, including "no" rows. This count decides
                    // which of the two warnings appears at the end.
                    li_countShowBank++;
                    ib_ready = false;

                    // The column indexes follow the select list: 0 account, 1 account password, 2
                    // sn, 3 user id, 4 type, 5 user password. GetString throws on a database null.
                    is_sn = read.GetString(2);
                    is_bankID = read.GetString(3);
                    is_bankPW = read.GetString(5);
                    is_bankAccount = read.GetString(0);
                    is_bankPassword = read.GetString(1);
                    is_bankType = read.GetString(4);

                    // The type "no" marks an account that is kept on file but not fetched.
                    if (is_bankType == "no") { ib_ready = true; continue; }

                    // Dispatch is an exact string match on bankType. Each branch calls one start
                    // method and goes back to the top of the loop with ib_ready still false.
                    if (is_bankType == "국민은행") { startKB(); continue; }
                    if (is_bankType == "우체국") { startEPost(); continue; }
                    if (is_bankType == "농협") { startNH(); continue; }
                    if (is_bankType == "부산은행") { startPusan(); continue; }
                    if (is_bankType == "우리은행") { startWoori(); continue; }
                    if (is_bankType == "기업은행") { startIBK(); continue; }
                    if (is_bankType == "새마을금고") { startSM(); continue; }
                    if (is_bankType == "전북은행") { startJB(); continue; }
                    if (is_bankType == "하나은행") { startHana(); continue; }
                    if (is_bankType == "제일은행") { startFirst(); continue; }
                    if (is_bankType == "경남은행") { startKN(); continue; }
                    if (is_bankType == "광주은행") { startKJ(); continue; }
                    if (is_bankType == "대구은행") { startDGB(); continue; }
                    if (is_bankType == "외환은행") { startKEB(); continue; }
                    if (is_bankType == "씨티은행") { startCity(); continue; }
                    if (is_bankType == "제주은행") { startJeju(); continue; }
                    if (is_bankType == "신한은행") { startShinHan(); continue; }
                    if (is_bankType == "산업은행") { startKDB(); continue; }
                    // An unrecognized type frees the gate, and the row is ignored.
                    ib_ready = true;
                }

                read.Close();
                oleDbCommand1.Dispose();
            }

            oleDbConnection1.Close();

            // Reading zero rows means no account is registered, and that warning takes priority.
            // Otherwise an empty grid means the fetch found no new transactions.
            if (li_countShowBank == 0)
            {
                MessageBox.Show("등록된 계좌가 없습니다.\r\n\r\n[계좌통합용 은행계좌 등록하기] 버튼을 클릭해서 계좌 정보를 입력해주십시오.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dw_list.RowCount == 0)
                {
                    MessageBox.Show("새로 생성된 은행 거래 내역이 없습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Fetches, records and prepares the rows in a fixed order: fetch, drop or flag the rows
        /// bankHistory already holds, record in bankHistory, apply client and memo settings, then
        /// split the amounts.
        /// </summary>
        private void label2_Click(object sender, System.EventArgs e)
        {
            // Clearing ib_save lets labelSave_Click_1 save this new batch.
            ib_retrieve = true;
            ib_save = false;

            // ib_autoStart turns away a second click while a fetch is running; it is cleared at
            // the end of the handler.
            if (ib_autoStart)
            {
                MessageBox.Show("은행 거래 내역 가져오기가 현재 실행중입니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ib_autoStart = true;

            // Hides the grid and turns redraw off so the many row inserts and edits during the
            // fetch are not painted one at a time.
            dw_list.Visible = false;
            dw_list.SetRedrawOff();

            startAutoBank();
            // This must come before saveBankHistory. Saving first would put every fetched row into
            // bankHistory, and then every row inside the date window would match and be dropped or
            // flagged.
            deletePreviousBankData();
            saveBankHistory();

            checkBoxSetBankClient_CheckedChanged(this, null);
            checkBoxSetBankMemo_CheckedChanged(this, null);
            calculBankToNoteMoney();

            // Redraw is restored and the grid repainted before it is shown again.
            dw_list.SetRedrawOn();
            ((Control)dw_list).Refresh();
            ((Control)dw_list).Invalidate(false);
            dw_list.Visible = true;
            if (dw_list.RowCount == 0)
            {
                MessageBox.Show("등록된 통장에 새로 생성된 거래가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Releases the re-entry guard so the next fetch can start.
            ib_autoStart = false;
        }

        /// <summary>
        /// Fills a_money and a_tax for every grid row from notemoney. With radioButtonMoney1
        /// checked, the whole amount goes to a_money and a_tax gets li_tax, which is still 0 there
        /// because the radio state does not change inside the loop. Otherwise the amount is split
        /// into a tax part of one eleventh and the remainder.
        /// </summary>
        private void calculBankToNoteMoney()
        {
            double ld_money = 0;
            int li_tax = 0;
            int li_supportMoney = 0;

            // With an empty grid there is nothing to split.
            if (dw_list.RowCount == 0) { return; }

            // DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (radioButtonMoney1.Checked)
                {
                    dw_list.SetItemDouble(i, "a_money", dw_list.GetItemDouble(i, "notemoney"));
                    dw_list.SetItemDouble(i, "a_tax", li_tax);
                }
                else
                {
                    ld_money = dw_list.GetItemDouble(i, "notemoney");

                    // The tax is rounded down and the rest goes to the supply amount, so the two
                    // parts add back to the rounded amount. For example, 11000 gives 1000 and
                    // 10000, and 10000 gives floor(909.09) = 909 and 9091. A negative amount also
                    // rounds down: -100 gives -10 and -90.
                    li_tax = Convert.ToInt32(Math.Floor(ld_money / 11));
                    li_supportMoney = Convert.ToInt32(ld_money) - li_tax;

                    dw_list.SetItemDouble(i, "a_tax", li_tax);
                    dw_list.SetItemDouble(i, "a_money", li_supportMoney);
                }
            }
        }

        /// <summary>
        /// Inserts into bankHistory each grid row that is not already there, matched on the
        /// eight-character date, memo, amount, bank id and remaining balance. A null or blank memo
        /// is both searched and stored as a single space, so the lookup and the insert agree on it.
        /// A failure while counting skips that row without a message. A failed insert shows its
        /// error, and the loop goes on.
        /// </summary>
        private void saveBankHistory()
        {
            string ls_sql = "";
            bool ib_have = false;
            string is_found = "";
            double id_found = 0;

            if (oleDbConnection1.State == ConnectionState.Closed) { oleDbConnection1.Open(); }

            for (int itemp = 1; itemp < dw_list.RowCount + 1; itemp++)
            {
                // ib_have is reset for each row so one row's result does not carry over to the
                // next.
                ib_have = false;

                ls_sql = " select ";
                ls_sql += "\t\tcount(*) ";
                ls_sql += "\tfrom ";
                ls_sql += "\t\tbankHistory ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tbankDate = @bankDate ";
                ls_sql += "\t\tand bankMemo = @bankMemo ";
                ls_sql += "\t\tand bankMoney = @bankMoney ";
                ls_sql += "\t\tand bankid = @bankid ";
                ls_sql += "\t\tand bankRemain = @bankRemain ";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                try
                {
                    // Substring(0, 8) throws when o_bankdate is null or shorter than eight
                    // characters. The catch below then skips the row.
                    oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(itemp, "o_bankdate").Substring(0, 8));
                    if (dw_list.IsItemNull(itemp, "o_bankmemo"))
                    {
                        oleDbCommand1.Parameters.Add("@bankMemo", " ");
                    }
                    else
                    {
                        if (dw_list.GetItemString(itemp, "o_bankmemo").Trim() == "") { oleDbCommand1.Parameters.Add("@bankMemo", " "); }
                        else { oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(itemp, "o_bankmemo")); }
                    }
                    oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(itemp, "o_bankmoney"));
                    oleDbCommand1.Parameters.Add("@bankid", dw_list.GetItemDouble(itemp, "bankid"));
                    oleDbCommand1.Parameters.Add("@bankRemain", dw_list.GetItemDouble(itemp, "bankRemain"));

                    // A null scalar makes ToString throw, which lands in the same catch and skips
                    // the row.
                    is_found = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception)
                {
                    oleDbCommand1.Dispose();
                    continue;
                }
                oleDbCommand1.Dispose();

                // A blank count is read as 0, so the row is treated as new.
                if (is_found.Trim() == "") { is_found = "0"; }
                id_found = Convert.ToDouble(is_found);
                if (id_found > 0) { ib_have = true; }

                if (ib_have == false)
                {
                    // OleDb binds parameters by position rather than by name. The values are
                    // therefore matched to the placeholders in the order they are added, and the
                    // fifth value, taken from notetype, fills the bankType slot.
                    ls_sql = " insert into bankHistory ";
                    ls_sql += "\t\t(bankDate, bankMemo, bankMoney, bankid, bankType, bankRemain) ";
                    ls_sql += " values ";
                    ls_sql += "\t\t(@bankDate, @bankMemo, @bankMoney, @bankid, @bankType, @bankRemain) ";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    try
                    {
                        oleDbCommand1.Parameters.Add("@bankDate", dw_list.GetItemString(itemp, "o_bankdate").Substring(0, 8));
                        if (dw_list.IsItemNull(itemp, "o_bankmemo")) { oleDbCommand1.Parameters.Add("@bankMemo", " "); }
                        else
                        {
                            if (dw_list.GetItemString(itemp, "o_bankmemo").Trim() == "") { oleDbCommand1.Parameters.Add("@bankMemo", " "); }
                            else { oleDbCommand1.Parameters.Add("@bankMemo", dw_list.GetItemString(itemp, "o_bankmemo")); }
                        }
                        oleDbCommand1.Parameters.Add("@bankMoney", dw_list.GetItemDouble(itemp, "o_bankmoney"));
                        oleDbCommand1.Parameters.Add("@bankid", dw_list.GetItemDouble(itemp, "bankid"));
                        oleDbCommand1.Parameters.Add("@notetype", dw_list.GetItemString(itemp, "notetype"));
                        oleDbCommand1.Parameters.Add("@bankRemain", dw_list.GetItemDouble(itemp, "bankRemain"));

                        oleDbCommand1.ExecuteNonQuery();
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "saveBankHistory");
                    }
                    oleDbCommand1.Dispose();
                }
            }

            oleDbConnection1.Close();
        }

        /// <summary>
        /// Saves the checked grid rows as noteData in two passes. The first pass validates every
        /// row whose savechk is not "N" and returns, with the connection closed, at the first bad
        /// row, before anything is written. The second pass inserts each row and adds its
        /// notecompany to clientTable when that name is new. Afterwards the grid is cleared, and
        /// ib_save blocks saving the same batch again until the next fetch.
        /// </summary>
        private void labelSave_Click_1(object sender, System.EventArgs e)
        {
            if (ib_save)
            {
                MessageBox.Show("현재 불러온 거래 내역들은 이미 저장했습니다.\r\n\r\n거래 내역을 새로 불러오십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int li_count = 0;
            string ls_date = "";
            string ls_codeType = "";
            string ls_sql = "";

            // Commits the cell being edited so the checks see the user's latest input.
            dw_list.AcceptText();

            if (oleDbConnection1.State == ConnectionState.Closed) { oleDbConnection1.Open(); }
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.GetItemString(i, "savechk") == "N") { continue; }

                // Counts the rows to save; zero ends the handler after this pass without writing
                // anything.
                li_count++;

                if (dw_list.IsItemNull(i, "notedate"))
                {
                    MessageBox.Show("일자 입력이 되지않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }
                // notedate is trimmed, cut to eight characters and written back to the grid, so a
                // longer entry is kept as its first eight characters. It must then be exactly
                // eight characters long, and the substrings below read it as yyyyMMdd.
                ls_date = dw_list.GetItemString(i, "notedate").Trim();
                if (ls_date.Length > 8) { ls_date = ls_date.Substring(0, 8); }
                dw_list.SetItemString(i, "notedate", ls_date);
                if (ls_date.Length != 8)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                // After Trim there is no leading space, so any position above 0 catches an inner
                // space. This check also runs before TryParse, which would otherwise accept
                // padding around the digits.
                if (ls_date.ToString().IndexOf(" ") > 0)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n공백을 제거해주십시오.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                // The month and day checks only bound the numbers at 0 to 12 and 0 to 31. A
                // non-numeric part is rejected before them.
                int li_datePart;
                // Only the month at index 4 and the day at index 6 are parsed; the four-character
                // year part is not checked.
                if (!int.TryParse(ls_date.Substring(4, 2), out li_datePart) || !int.TryParse(ls_date.Substring(6, 2), out li_datePart))
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }
                if (Convert.ToInt32(ls_date.ToString().Substring(4, 2)) < 0)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }
                if (Convert.ToInt32(ls_date.ToString().Substring(4, 2)) > 12)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n월이 12 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                if (Convert.ToInt32(ls_date.ToString().Substring(6, 2)) < 0)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 0 보다 작을 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }
                if (Convert.ToInt32(ls_date.ToString().Substring(6, 2)) > 31)
                {
                    MessageBox.Show("일자 입력이 올바르지 않은 자료가 있습니다.\r\n\r\n일이 31 보다 클 수 없습니다.\r\n\r\n입력예) 2020/05/20", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                // codeid must be present and must exist in codeManager. ls_date is reused below to
                // hold the count.
                if (dw_list.IsItemNull(i, "codeid"))
                {
                    MessageBox.Show("계정이 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                ls_sql = " select ";
                ls_sql += "\t\tcount(*) ";
                ls_sql += " from ";
                ls_sql += "\t\tcodeManager ";
                ls_sql += " where ";
                ls_sql += "\t\tcodeid = @codeid";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

                try
                {
                    ls_date = oleDbCommand1.ExecuteScalar().ToString();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    ls_date = "";
                }
                oleDbCommand1.Dispose();
                if (ls_date.Trim() == "" || ls_date.Trim() == "0")
                {
                    MessageBox.Show("계정이 올바르지않게 선택된 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }

                // noteRecipt must lie between 0 and 5 inclusive.
                if (dw_list.GetItemDouble(i, "noteRecipt") < 0 || dw_list.GetItemDouble(i, "noteRecipt") > 5)
                {
                    MessageBox.Show("비고가 올바르게 선택되지않은 자료가 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oleDbConnection1.Close();
                    return;
                }
            }

            if (li_count == 0)
            {
                MessageBox.Show("저장할 내용이 없습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            double ld_emptyMoney = 0;

            // The second pass uses the same savechk rule as the first, so it writes exactly the
            // rows that were validated.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.GetItemString(i, "savechk") == "N") { continue; }

                ls_sql = " select ";
                ls_sql += "\t\tcodeType ";
                ls_sql += " from ";
                ls_sql += "\t\tcodeManager ";
                ls_sql += "\twhere ";
                ls_sql += "\t\tcodeid = @codeid";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));
                // codeType chooses which column group the amounts go into; codes were confirmed to
                // exist in the first pass.
                ls_codeType = oleDbCommand1.ExecuteScalar().ToString();
                oleDbCommand1.Dispose();

                ls_sql = " insert into noteData ";
                ls_sql += "\t\t(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, a_cashNoteMoney, b_cashNoteMoney, c_money, c_tax, noterecipt, notememo, p_no, noteAmount, noteEach) ";
                ls_sql += "\tvalues ";
                ls_sql += "\t\t(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @a_cashNoteMoney, @b_cashNoteMoney, @c_money, @c_tax, @noterecipt, @notememo, @p_no, @noteAmount, @noteEach) ";

                oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                oleDbCommand1.Parameters.Add("@notedate", dw_list.GetItemString(i, "notedate"));
                oleDbCommand1.Parameters.Add("@codeid", dw_list.GetItemString(i, "codeid"));

                // The text fields follow one rule: a blank value is stored as a single space, and
                // a value longer than 50 characters is cut to its first 50.
                if (dw_list.GetItemString(i, "notecompany").Trim() == "") { oleDbCommand1.Parameters.Add("@notecompany", " "); }
                else if (dw_list.GetItemString(i, "notecompany").Length > 50) { oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany").Substring(0, 50)); }
                else { oleDbCommand1.Parameters.Add("@notecompany", dw_list.GetItemString(i, "notecompany")); }

                if (dw_list.IsItemNull(i, "notedetail")) { oleDbCommand1.Parameters.Add("@notedetail", " "); }
                else
                {
                    if (dw_list.GetItemString(i, "notedetail").Trim() == "") { oleDbCommand1.Parameters.Add("@notedetail", " "); }
                    else if (dw_list.GetItemString(i, "notedetail").Length > 50) { oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail").Substring(0, 50)); }
                    else { oleDbCommand1.Parameters.Add("@notedetail", dw_list.GetItemString(i, "notedetail")); }
                }

                // Type "1" fills the a_ columns, type "2" the b_ columns and type "3" the c_
                // columns, and every other column gets 0. The cash total adds money and tax for
                // types "1" and "2" only. For example, type "2" with a_money 10000 and a_tax 1000
                // stores b_money 10000, b_tax 1000 and b_cashNoteMoney 11000.
                if (ls_codeType == "1") { oleDbCommand1.Parameters.Add("@a_money", dw_list.GetItemDouble(i, "a_money")); }
                else { oleDbCommand1.Parameters.Add("@a_money", ld_emptyMoney); }
                if (ls_codeType == "1") { oleDbCommand1.Parameters.Add("@a_tax", dw_list.GetItemDouble(i, "a_tax")); }
                else { oleDbCommand1.Parameters.Add("@a_tax", ld_emptyMoney); }

                if (ls_codeType == "2") { oleDbCommand1.Parameters.Add("@b_money", dw_list.GetItemDouble(i, "a_money")); }
                else { oleDbCommand1.Parameters.Add("@b_money", ld_emptyMoney); }
                if (ls_codeType == "2") { oleDbCommand1.Parameters.Add("@b_tax", dw_list.GetItemDouble(i, "a_tax")); }
                else { oleDbCommand1.Parameters.Add("@b_tax", ld_emptyMoney); }

                if (ls_codeType == "1")
                {
                    oleDbCommand1.Parameters.Add("@a_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
                }
                else
                {
                    oleDbCommand1.Parameters.Add("@a_cashNoteMoney", ld_emptyMoney);
                }

                if (ls_codeType == "2")
                {
                    oleDbCommand1.Parameters.Add("@b_cashNoteMoney", dw_list.GetItemDouble(i, "a_money") + dw_list.GetItemDouble(i, "a_tax"));
                }
                else
                {
                    oleDbCommand1.Parameters.Add("@b_cashNoteMoney", ld_emptyMoney);
                }

                if (ls_codeType == "3") { oleDbCommand1.Parameters.Add("@c_money", dw_list.GetItemDouble(i, "a_money")); }
                else { oleDbCommand1.Parameters.Add("@c_money", ld_emptyMoney); }
                if (ls_codeType == "3") { oleDbCommand1.Parameters.Add("@c_tax", dw_list.GetItemDouble(i, "a_tax")); }
                else { oleDbCommand1.Parameters.Add("@c_tax", ld_emptyMoney); }

                oleDbCommand1.Parameters.Add("@noterecipt", dw_list.GetItemDouble(i, "noterecipt"));

                if (dw_list.IsItemNull(i, "notememo")) { oleDbCommand1.Parameters.Add("@notememo", " "); }
                else
                {
                    if (dw_list.GetItemString(i, "notememo").Trim() == "") { oleDbCommand1.Parameters.Add("@notememo", " "); }
                    else if (dw_list.GetItemString(i, "notememo").Length > 50) { oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo").Substring(0, 50)); }
                    else { oleDbCommand1.Parameters.Add("@notememo", dw_list.GetItemString(i, "notememo")); }
                }

                oleDbCommand1.Parameters.Add("@p_no", dw_list.GetItemDouble(i, "p_no"));
                // Each note is saved as one unit, so noteAmount times noteEach equals noteMoney.
                oleDbCommand1.Parameters.Add("@noteAmount", 1);
                oleDbCommand1.Parameters.Add("@noteEach", dw_list.GetItemDouble(i, "noteMoney"));

                oleDbCommand1.ExecuteNonQuery();
                oleDbCommand1.Dispose();

                // A blank company name adds no client. Otherwise the name is inserted into
                // clientTable only when a count finds it absent.
                if (dw_list.GetItemString(i, "notecompany").Trim() != "")
                {
                    ls_sql = " select ";
                    ls_sql += "\t\tcount(*) ";
                    ls_sql += " from ";
                    ls_sql += "\t\tclientTable ";
                    ls_sql += "\twhere ";
                    ls_sql += "\t\tclientName = @clientName";

                    oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
                    oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
                    // ls_date is reused here to hold the client count.
                    ls_date = oleDbCommand1.ExecuteScalar().ToString();
                    oleDbCommand1.Dispose();

                    if (ls_date.Trim() == "" || ls_date.Trim() == "0")
                    {
                        ls_sql = " insert into clientTable ";
                        ls_sql += "\t\t(clientName) ";
                        ls_sql += "\tvalues ";
                        ls_sql += "\t\t(@clientName) ";

                        oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

                        oleDbCommand1.Parameters.Add("@clientName", dw_list.GetItemString(i, "notecompany"));
                        oleDbCommand1.ExecuteNonQuery();

                        oleDbCommand1.Dispose();
                    }
                }
            }

            oleDbConnection1.Close();
            // Marks this batch as saved; label2_Click clears the flag on the next fetch.
            ib_save = true;

            // Clears the grid so the saved rows cannot be edited or submitted again.
            dw_list.Reset();

            saveBankHistory();

            ((millionaireMain)this.ParentForm).readCashManagerAgain();
            MessageBox.Show("저장하였습니다.\r\n\r\n[간편 장부] 또는 [통장 관리] 에서 확인하실 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void radioButtonBank1_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void radioButtonBank2_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// CheckedChanged also fires when this button is unchecked, so moving the selection off
        /// radioButtonMoney1 recomputes the split too.
        /// </summary>
        private void radioButtonMoney1_CheckedChanged(object sender, System.EventArgs e)
        {
            calculBankToNoteMoney();
        }

        private void radioButtonMoney2_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Adds a blank separator and a connecting line for is_bankName to the status list, then
        /// selects the last item so the list scrolls to it. It calls GatherFirst with the account,
        /// the account password, seven characters of is_sn from index 6, a status of 0 and 3
        /// retries, and a negative result shows a warning. is_sn must have at least 13 characters,
        /// or Substring throws.
        /// </summary>
        private void startFirst()
        {
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            int iFTPStatus = 0;
            int li_retryCount = 3;

            if (GatherFirst(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
            {
                MessageBox.Show("제일은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Follows the same steps as startFirst, but calls GatherHana and shows its own warning on
        /// a negative result.
        /// </summary>
        private void startHana()
        {
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            int iFTPStatus = 0;
            int li_retryCount = 3;

            if (GatherHana(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
            {
                MessageBox.Show("하나은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Follows the same steps as startFirst, but calls GatherJB and shows its own warning on a
        /// negative result.
        /// </summary>
        private void startJB()
        {
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            int iFTPStatus = 0;
            int li_retryCount = 3;

            if (GatherJB(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), iFTPStatus, li_retryCount) < 0)
            {
                MessageBox.Show("전북은행 계좌 정보를 가져오는데 문제가 있습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Logs status the same way, but GatherKEB receives the full is_sn plus is_bankID and
        /// is_bankPW, and its result is not checked.
        /// </summary>
        private void startKEB()
        {
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            int i_iFTPStatus = 0;
            int i_li_retryCount = 3;

            GatherKEB(is_bankAccount, is_bankPassword, is_bankID, is_bankPW, is_sn, i_iFTPStatus, i_li_retryCount);
        }

        /// <summary>
        /// Logs status the same way and passes the seven-character slice of is_sn together with
        /// is_bankID and is_bankPW. The result of GatherCity is not checked.
        /// </summary>
        private void startCity()
        {
            listBoxStatus.Items.Add(" ");
            listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
            listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

            int iFTPStatus = 0;
            int li_retryCount = 3;

            GatherCity(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), is_bankID, is_bankPW, iFTPStatus, li_retryCount);
        }
    }
}

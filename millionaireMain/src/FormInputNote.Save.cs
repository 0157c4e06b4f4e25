/*
 * Saves one ledger entry from the form into noteData on the shared oleDbConnection1, inserting or
 * updating according to ib_new and the save caption. Once the ledger row is written, optional
 * stockOutTable and stockInTable rows are tied to it through noteNo, and optional tax records are
 * written to taxAccount.dtz and tied back through noteData.ta_no. Every statement is built in the
 * reused oleDbCommand1 field, which is disposed before the next one is created. The form fields
 * is_date, is_code and is_codeType steer every branch, and ib_parentSetTax1 and ib_parentSetTax2
 * hold back the main window's tax refresh until the connection is closed.
 */
namespace millionaireMain
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class FormInputNote : Form
    {
        /// <summary>
        /// Saves the form's entry to noteData, inserting it when ib_new is set and otherwise
        /// updating the row selected in dw_list. Depending on the options chosen it also writes
        /// stockOutTable or stockInTable rows and creates or updates the matching record in
        /// taxAccount.dtz. It returns false when no account code is selected or the new entry cannot
        /// be inserted; every other path returns true.
        /// </summary>
        private bool saveNote()
        {
            // A save button whose caption starts with this text forces insert mode, even if ib_new
            // was left false by an earlier load.
            if (this.labelSave.Text.StartsWith("저장하기"))
            {
                // ib_new is a field, so setting it to true here lasts beyond this call. Later
                // saves also take the insert path until other code sets it back.
                this.ib_new = true;
            }
            // The pop-up pickers are hidden first so they are no longer over the form after the
            // save.
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
            // li_noteNo holds the noteData key that gets linked and li_taNo holds the tax record key
            // (ta_no). Both are reused by every branch below.
            int li_noteNo = 0;
            // On the insert path li_taNo changes only inside a tax branch, and each such branch
            // writes it back to noteData.ta_no right after reading it. On the edit path the value
            // 0 is what the deletion check treats as "nothing linked".
            int li_taNo = 0;
            double num3 = 0.0;
            // str builds the space-separated digit strings bound to totaltax and totalpay. In the
            // invoice-number lookup it briefly holds the month's highest ta_codeNo as text. Every
            // use sets it to "" first.
            string str = "";
            // These six doubles are assigned from Convert.ToInt32, so the boxes must hold whole
            // numbers. "1,500" works once the comma is stripped, but "1.5" throws FormatException
            // before any double is stored.
            double ld_aMoney = 0.0;
            double ld_aTax = 0.0;
            double ld_bMoney = 0.0;
            double ld_bTax = 0.0;
            double ld_cMoney = 0.0;
            double ld_cTax = 0.0;
            // li_pureMoney, li_vat and li_totalMoney hold the supply amount, the VAT and the gross
            // amount, and each tax branch fills them just before its write. On the edit path the
            // first two are parsed again right after the noteData update, so later branches see
            // the edited values.
            int li_pureMoney = 0;
            int li_vat = 0;
            int li_totalMoney = 0;
            // cm_register and the other cm_ strings describe the issuing company and stay empty
            // unless the company lookup below runs. Every tax branch that binds them is guarded by
            // the same radio button, so whenever they are bound, the lookup has already run.
            string cm_register = "";
            string sql = "";
            // The startup folder is read once here. Every tax connection uses it to locate
            // taxAccount.dtz when the folder setting holds the default text.
            string ls_startupPath = Application.StartupPath;
            string cm_name = "";
            // cp_owner, cp_register, cp_uptae and cp_jongmok describe the client on a
            // taxAccountTable record. Only the client lookups in the type "1" index 2 and index 3
            // branches fill them. Every other branch binds them as empty strings.
            string cp_owner = "";
            string cm_owner = "";
            string cm_uptae = "";
            string cm_jongmok = "";
            string cm_address = "";
            string cp_register = "";
            string cp_uptae = "";
            string cp_jongmok = "";
            // str16 changes role between branches. In the type "2" index 3 and 4 insert it holds
            // the client's clientSn, which is bound to businessCode. In the type "1" branches it
            // holds the client's address, which is bound to cp_address. The type "1" index 0
            // branches never assign it, so there cp_address receives "".
            string str16 = "";
            // clientName feeds cp_name in every taxAccountTable write. Each type "1" branch sets
            // it from the trimmed client box before binding it.
            string clientName = "";
            // li_notPaid is the unpaid amount. A non-zero value decides whether the ledger memo and the
            // tax memo carry the outstanding-balance marker.
            int li_notPaid = 0;
            try
            {
                // Thousands separators are stripped before parsing, so "20,000" becomes 20000.
                // Text that is empty or not a number counts as 0 here.
                li_notPaid = Convert.ToInt32(this.textBoxNotPaidMoney.Text.Replace(",", "").Trim());
            }
            catch (Exception)
            {
                // With this fallback both memo markers stay blank and paidMoney becomes the full
                // total. For example, a blank unpaid box with a total of 50000 stores paidMoney
                // 50000.
                li_notPaid = 0;
            }
            // The shared connection may already be open from the form's other work. It is only
            // opened when it is closed, and it is closed again at the end of the method.
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                // If the database cannot be opened, Open throws and the exception leaves saveNote
                // before any statement has run, so nothing is written.
                this.oleDbConnection1.Open();
            }
            // The issuing company's own details are only needed when a tax record is going to be
            // generated.
            if (this.radioButtonCreateReceiptYes.Checked)
            {
                sql = " select ";
                // The column order in this select fixes the ordinals the loop reads: 2 is
                // cm_owner, 3 cm_uptae, 4 cm_jongmok and 5 cm_address.
                sql = sql + "\t\tcm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
                sql = sql + "\tfrom ";
                sql = sql + "\t\tcompanyInformation ";
                // oleDbCommand1 is a form field that this method replaces for every statement.
                // Each instance is disposed before the next assignment. A fresh command is needed
                // each time because every statement has its own text and its own positional
                // parameter list.
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                // The reader must be closed before any other command runs on this connection,
                // because an OleDb connection serves only one open data reader at a time.
                OleDbDataReader lo_companyReader = this.oleDbCommand1.ExecuteReader();
                // When companyInformation has several rows, the last one read wins. The
                // registration number and name come from static fields on millionaireMain, not
                // from the reader.
                while (lo_companyReader.Read())
                {
                    cm_register = millionaireMain.is_register;
                    cm_name = millionaireMain.is_name;
                    // GetString throws when a column holds DBNull. A companyInformation row with
                    // an empty owner, business type, item or address therefore ends the save with
                    // an exception, before anything is written.
                    cm_owner = lo_companyReader.GetString(2);
                    cm_uptae = lo_companyReader.GetString(3);
                    cm_jongmok = lo_companyReader.GetString(4);
                    cm_address = lo_companyReader.GetString(5);
                }
                // Closing the reader frees the connection for the next command. The company values
                // are already copied into the locals and stay available to every tax branch.
                lo_companyReader.Close();
                this.oleDbCommand1.Dispose();
            }
            // The account code is checked after the company lookup but before anything is written.
            // An empty code therefore leaves the database untouched, apart from closing the
            // connection.
            if (this.is_code == "")
            {
                // MessageBox.Show is modal, so the focus change and the close below run only after
                // the user dismisses the warning.
                MessageBox.Show("계정이 올바르게 선택되지 않았습니다.\r\n\r\n좌측에서 계정을 클릭하여 계정을 선택해주십시오..", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Focus moves to the account-code box so the user can correct the code and save
                // again without hunting for the field.
                this.textBoxCode.Focus();
                // This early return skips the close at the end of the method, so the connection is
                // closed here. It is closed even if it was already open when saveNote was entered.
                this.oleDbConnection1.Close();
                return false;
            }
            // An empty total is stored as "0" so the later Convert.ToInt32 calls on textBoxMoney
            // do not throw.
            if (this.textBoxMoney.Text.Trim() == "")
            {
                // The "0" is written back into the control itself. The user sees it, and every
                // later read of textBoxMoney in this call parses it as 0 instead of failing on
                // blank text.
                this.textBoxMoney.Text = "0";
            }
            // Insert path: a brand-new ledger row.
            if (this.ib_new)
            {
                // OleDb binds parameters by position, not by name. The order of Parameters.Add
                // calls must match the order of the placeholders in this column list.
                sql = " insert into noteData ";
                // There are nineteen columns. p_no follows notememo here, while the update's SET
                // list places it after paidMoney. Each statement's Parameters.Add calls follow
                // that statement's own order.
                sql = sql + "\t\t(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, c_money, c_tax, a_cashNoteMoney, b_cashNoteMoney, noterecipt, notememo, p_no, noteAmount, noteEach, paidMoney, clientMemo) ";
                sql = sql + "\tvalues ";
                sql = sql + "\t\t(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @c_money, @c_tax, @a_cashNoteMoney, @b_cashNoteMoney,@noterecipt, @notememo, @p_no, @noteAmount, @noteEach, @paidMoney, @clientMemo) ";
                // The insert runs on the main connection opened above. ta_no is not in the column
                // list, so the new row's tax link starts at the column's default and is set later
                // only if a tax record is created.
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                // is_date is bound here unchanged, as text. The tax branches later slice the same
                // string by position, so its layout must be year, month and day in eight
                // characters.
                this.oleDbCommand1.Parameters.Add("@notedate", this.is_date);
                // The check above guarantees is_code is not empty, so codeid never receives "".
                this.oleDbCommand1.Parameters.Add("@codeid", this.is_code);
                if (this.textBoxClient.Text.Trim() == "")
                {
                    // Blank text fields are stored as a single space rather than an empty string,
                    // and the same convention is used for every optional column below.
                    this.oleDbCommand1.Parameters.Add("@notecompany", " ");
                }
                else
                {
                    // Trim also removes surrounding spaces from a non-blank name, so "  abc  " is
                    // stored as "abc".
                    this.oleDbCommand1.Parameters.Add("@notecompany", this.textBoxClient.Text.Trim());
                }
                if (this.textBoxNoteMemo.Text.Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@notedetail", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@notedetail", this.textBoxNoteMemo.Text.Trim());
                }
                // The amount is split into the a_, b_ or c_ columns according to is_codeType "1",
                // "2" or "3". The other two pairs stay 0, so exactly one pair carries the values.
                if (this.is_codeType == "1")
                {
                    // Removing the separator turns "100,000" into 100000. This box gets no default
                    // the way textBoxMoney does, so for a type "1" account a blank supply amount
                    // throws FormatException here, before the insert runs.
                    ld_aMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_aMoney = 0.0;
                }
                // Add with a name and a value infers the OleDb type from the boxed value, so these
                // amount parameters are sent as doubles even though the parsed input is an int.
                this.oleDbCommand1.Parameters.Add("@a_money", ld_aMoney);
                if (this.is_codeType == "1")
                {
                    // The VAT box is parsed the same way, so "10,000" becomes 10000. A blank VAT
                    // on a type "1" account throws here.
                    ld_aTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_aTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_tax", ld_aTax);
                // For a type "2" account the same two boxes feed the b_ pair instead. A code type
                // other than "1", "2" or "3" leaves all three pairs at 0.
                if (this.is_codeType == "2")
                {
                    ld_bMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_bMoney = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_money", ld_bMoney);
                if (this.is_codeType == "2")
                {
                    ld_bTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_bTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_tax", ld_bTax);
                // The c_ pair is the only slot for type "3". The cash-note totals below read only
                // the a_ and b_ pairs, so a type "3" amount never reaches them.
                if (this.is_codeType == "3")
                {
                    ld_cMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_cMoney = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_money", ld_cMoney);
                if (this.is_codeType == "3")
                {
                    ld_cTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_cTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_tax", ld_cTax);
                // The cash-note totals are supply amount plus VAT for the matching pair. For
                // example, 100000 + 10000 gives 110000, and the pair that does not apply gives 0.
                this.oleDbCommand1.Parameters.Add("@a_cashNoteMoney", ld_aMoney + ld_aTax);
                this.oleDbCommand1.Parameters.Add("@b_cashNoteMoney", ld_bMoney + ld_bTax);
                // The receipt kind is stored as the combo index. The branches below treat 0, 2, 3
                // and 4 differently and 1 specially on edit, so the combo order must not change.
                int li_receiptIndex = this.comboBoxReceipt.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@noterecipt", li_receiptIndex);
                // The memo marker depends on both the code type and whether an unpaid amount
                // exists. Type "3" never gets a marker.
                if (this.is_codeType == "1")
                {
                    if (li_notPaid != 0)
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", "미수");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", " ");
                    }
                }
                else if (this.is_codeType == "2")
                {
                    if (li_notPaid != 0)
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", "미결");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", " ");
                    }
                }
                else if (this.is_codeType == "3")
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", " ");
                }
                // comboBoxProject must have a selection. With index -1 the Items lookup below
                // throws ArgumentOutOfRangeException before the insert executes.
                int li_projectIndex = this.comboBoxProject.SelectedIndex;
                // comboBoxProjectNo runs parallel to comboBoxProject, and the project number is
                // taken from the same index. The two lists must stay the same length and in the
                // same order.
                this.oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(this.comboBoxProjectNo.Items[li_projectIndex].ToString()));
                // num16 is reused, first for the quantity and then for the unit price. Each gets
                // its own fallback to 0, so a failed quantity parse does not affect the price.
                int num16 = 0;
                try
                {
                    // Quantity and unit price fall back to 0 when the text does not parse, so an
                    // empty field does not abort the save.
                    num16 = Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    num16 = 0;
                }
                this.oleDbCommand1.Parameters.Add("@noteAmount", num16);
                try
                {
                    // A unit price of "1,200" is stored as 1200, and "abc" is stored as 0.
                    num16 = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    num16 = 0;
                }
                this.oleDbCommand1.Parameters.Add("@noteEach", num16);
                // The amount paid is the total minus the unpaid part. For example, 50000 - 20000
                // gives 30000. The unpaid part reuses li_notPaid above; the total parse is not guarded
                // and throws on non-numeric text.
                int li_money = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                // The result is not limited to zero or more. An unpaid amount of 60000 against a
                // total of 50000 stores paidMoney -10000.
                int li_paidMoney = li_money - li_notPaid;
                this.oleDbCommand1.Parameters.Add("@paidMoney", li_paidMoney);
                if (this.textBoxClientMemo.Text.Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@clientMemo", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@clientMemo", this.textBoxClientMemo.Text.Trim());
                }
                try
                {
                    // A failed insert shows the message and ends the save, so nothing is linked
                    // to another row's key.
                    this.oleDbCommand1.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // The provider's own error text is shown. The command is disposed and the
                    // connection closed before returning, so nothing stays open after a failed
                    // insert.
                    MessageBox.Show(ex.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection1.Close();
                    return false;
                }
                // Disposing the command leaves the shared connection open, and the key lookup
                // below reuses it.
                this.oleDbCommand1.Dispose();
                // The new row's key is taken as the highest noteNo. This holds only while no other
                // insert reaches noteData between the insert and this query.
                sql = " select max (noteNo) from noteData ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                // li_newNoteNo is used only to link the stock rows. The tax branches read their
                // own key with a query filtered on cashNoteOnly.
                int li_newNoteNo = 0;
                try
                {
                    // If the query fails, li_newNoteNo stays 0, and the stock rows below are linked to
                    // noteNo 0.
                    li_newNoteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception)
                {
                }
                this.oleDbCommand1.Dispose();
                // The stock-out row is tied to the ledger row through noteNo, which lets the edit
                // path later find it and update it instead of adding a duplicate.
                if (this.checkBoxCreateStockOutput.Checked)
                {
                    // The stock-out row is written on the main connection right after the ledger
                    // row, so both sit in the same database file.
                    sql = " insert into stockOutTable ";
                    sql = sql + "\t\t(st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo) ";
                    sql = sql + "\tvalues ";
                    sql = sql + "\t\t(@st_name, @st_sell_amount, @st_sell_to, @st_sell_memo, @st_each_price, @st_output_date, @st_sell_money, @noteNo) ";
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    // The item name comes from the combo's Text, so a name the user typed is
                    // stored even if it is not one of the list's items.
                    this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                    // Unlike the ledger's quantity and unit price, these parses have no fallback.
                    // A blank quantity or price throws here, after the noteData row has already
                    // been inserted.
                    this.oleDbCommand1.Parameters.Add("@st_sell_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                    // Unlike notecompany, the trimmed client text is stored without the
                    // single-space substitution, so a blank client becomes "".
                    this.oleDbCommand1.Parameters.Add("@st_sell_to", this.textBoxClient.Text.Trim());
                    this.oleDbCommand1.Parameters.Add("@st_sell_memo", " ");
                    this.oleDbCommand1.Parameters.Add("@st_each_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@st_output_date", this.is_date);
                    // st_sell_money is the gross total from textBoxMoney. Nothing here ties it to
                    // quantity times unit price: 3 units at 1000 with a typed total of 3300 stores
                    // 3300.
                    this.oleDbCommand1.Parameters.Add("@st_sell_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@noteNo", li_newNoteNo);
                    this.oleDbCommand1.ExecuteNonQuery();
                    // Once this command is disposed, the main window is asked to reload its
                    // stock-out data. That call casts MdiParent to millionaireMain, so the form
                    // must be an MDI child of that window.
                    this.oleDbCommand1.Dispose();
                    ((millionaireMain)this.MdiParent).readStockOutAgain();
                }
                // For stock received, the item code and warehouse are looked up by item name. If
                // no item matches, a single-space code and warehouse 0 are used. If several items
                // match, the last row read wins.
                if (this.checkBoxCreateStockInput.Checked)
                {
                    // These values are used when stockRegisterTable has no row with the name. For
                    // example, a newly typed item is stored with code " " and warehouse 0.
                    string ls_stCode = " ";
                    int li_whNo = 0;
                    sql = " select ";
                    sql = sql + "\t\tst_code, wh_no ";
                    sql = sql + " from ";
                    sql = sql + "\t\tstockRegisterTable ";
                    sql = sql + "\twhere ";
                    sql = sql + "\t\tst_name = @st_name ";
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                    // The lookup uses the same trimmed combo text as the insert below, so the
                    // match and the stored name always agree.
                    OleDbDataReader lo_stockReader = this.oleDbCommand1.ExecuteReader();
                    while (lo_stockReader.Read())
                    {
                        ls_stCode = lo_stockReader.GetString(0);
                        // GetInt32 expects wh_no to be a 32-bit integer column, and GetString
                        // throws on a NULL st_code. Either failure ends the save with an
                        // exception, after the ledger row is already stored.
                        li_whNo = lo_stockReader.GetInt32(1);
                    }
                    // The reader is closed before the insert command is created on the same
                    // connection.
                    lo_stockReader.Close();
                    this.oleDbCommand1.Dispose();
                    sql = " insert into stockInTable ";
                    sql = sql + "\t\t(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
                    sql = sql + "\tvalues ";
                    sql = sql + "\t\t(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                    this.oleDbCommand1.Parameters.Add("@st_code", ls_stCode);
                    // st_size and st_each always receive a single space on this path. The form has
                    // no fields for them.
                    this.oleDbCommand1.Parameters.Add("@st_size", " ");
                    this.oleDbCommand1.Parameters.Add("@st_each", " ");
                    this.oleDbCommand1.Parameters.Add("@wh_no", li_whNo);
                    // A blank client is stored here as "", the same as on the stock-out row.
                    this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                    // The unit price is multiplied by 1.1 before storing, so 1000 becomes 1100.0.
                    // st_price therefore receives a double even though the input is an integer.
                    this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                    // The quantity parse has no fallback, so a blank quantity throws here, the
                    // same as on the stock-out row.
                    this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                    // st_money is the gross total from textBoxMoney, which differs from st_price
                    // times the amount whenever the 1.1 factor or a typed total makes them
                    // diverge.
                    this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@noteNo", li_newNoteNo);
                    this.oleDbCommand1.ExecuteNonQuery();
                    // After this insert the main window reloads its stock-in data through the same
                    // MDI-parent cast.
                    this.oleDbCommand1.Dispose();
                    ((millionaireMain)this.MdiParent).readStockInAgain();
                }
                // Tax records are only generated on request. For type "2" they go to
                // taxAccountGetTable and for type "1" to taxAccountTable, both in the separate
                // taxAccount.dtz database.
                if (this.radioButtonCreateReceiptYes.Checked)
                {
                    // Only types "2" and "1" have tax branches. A type "3" entry passes through
                    // this block without writing anything, even when the radio button is on.
                    if (this.is_codeType == "2")
                    {
                        // Index 0 has no client lookup and no VAT check, so the record is written
                        // even when the client box is blank; in that case cp_name gets a single
                        // space.
                        if (li_receiptIndex == 0)
                        {
                            // Unlike li_newNoteNo, this key is limited to rows with cashNoteOnly = 'N'.
                            // The result is the newest non-cash-note entry, which is expected to
                            // be the row just inserted.
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The insert above does not set cashNoteOnly, so whether the new row
                            // passes this filter depends on that column's default in noteData. If
                            // no row matches, max returns DBNull, ToString gives "", and the
                            // conversion throws.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // A second connection is needed because the tax tables live in a
                            // separate Jet file from noteData.
                            OleDbConnection lcon_tax = new OleDbConnection();
                            // taxAccount.dtz sits next to the executable when the folder setting
                            // holds the default-folder text. Otherwise it sits in the configured
                            // folder. The same rule is repeated for every tax connection in this
                            // method.
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                // Both the provider name and the data source are quoted, so a
                                // folder path containing spaces still parses. The file name is the
                                // same for both folder choices.
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                // Any other setting is taken as the folder path and joined to the
                                // file name with a backslash. For example, "D:\books" gives
                                // "D:\books\taxAccount.dtz".
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            // Each tax branch opens its own short-lived connection and closes it
                            // before updating noteData on the main connection.
                            lcon_tax.Open();
                            // There is no totaltax column in this column list, so index 0 records
                            // in taxAccountGetTable carry only the gross amount.
                            sql = " insert into taxAccountGetTable ";
                            sql = sql + "\t\t(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";
                            // This command is bound to lcon_tax, not the main connection, because
                            // taxAccountGetTable is in the tax file.
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            // get_date and buy_date both receive is_date, so the two dates on a
                            // new record are always equal.
                            this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                            if (this.textBoxClient.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                            }
                            // The unpaid marker matches the one the type "2" ledger memo uses, so
                            // the ledger row and its tax record show the same status.
                            if (li_notPaid != 0)
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            }
                            this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                            // totalmoney takes the gross amount. For example, 100000 supply with
                            // 10000 VAT entered as a 110000 total stores 110000.
                            this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "")));
                            if (this.textBoxNoteMemo.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                            }
                            else
                            {
                                // The ledger's trimmed memo becomes as_stock, with the same
                                // single-space convention for a blank memo.
                                this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                            }
                            // gettype is always a single space in every taxAccountGetTable write
                            // in this method.
                            this.oleDbCommand1.Parameters.Add("@gettype", " ");
                            // ta_status records which receipt kind produced the tax record. The
                            // literals used here must match what the tax screens filter on.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            // The key bound here is li_noteNo from the filtered query just above,
                            // not li_newNoteNo from the unfiltered one.
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The new tax record's key is taken as max(ta_no). This relies on no
                            // other insert into the table between the two statements.
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            // The table was written on this same connection a moment ago, so
                            // max(ta_no) is not NULL and the conversion succeeds.
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // The tax connection is closed before the noteData update, so the
                            // back-link is written with only the main connection in use.
                            lcon_tax.Close();
                            // noteData.ta_no is the back-link to the tax record. The edit path
                            // reads it to find, update or delete the tax record, and 0 means no
                            // link.
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            // Both keys are integers, so they are concatenated directly into the
                            // SQL here rather than bound as parameters.
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The update targets li_noteNo. If the filtered query picked a
                            // different row than the one just inserted, that row receives the link
                            // and the new row keeps its default ta_no.
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The flag makes the main window refresh its tax-received view once,
                            // after the connection is closed at the end.
                            this.ib_parentSetTax1 = true;
                        }
                        else if (((li_receiptIndex == 3) && (this.textBoxVat.Text != "0")) || ((li_receiptIndex == 4) && this.checkBoxCardVat.Checked && (this.textBoxVat.Text != "0")))
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The same filtered maximum is read as in the index 0 branch, with the
                            // same dependence on the cashNoteOnly default.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // businessCode defaults to a space when no client name was typed. In
                            // that case the whole block is skipped and no tax record is made.
                            str16 = " ";
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                sql = " select ";
                                sql = sql + "\t\tclientSn ";
                                sql = sql + " from ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                // The name is matched exactly against the trimmed client text, so
                                // any difference in spelling finds no client.
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                // Everything up to the back-link runs inside this try. A failure
                                // in any of these statements, including a blank or non-numeric VAT
                                // box, leads to the same unknown-client message and stops the
                                // remaining tax writes.
                                try
                                {
                                    // ExecuteScalar returns null when no client matches, so
                                    // ToString throws. The catch below then shows the
                                    // unknown-client message instead of creating the record.
                                    str16 = this.oleDbCommand1.ExecuteScalar().ToString();
                                    // The tax connection is created only after the client check
                                    // succeeds, so an unknown client never opens taxAccount.dtz.
                                    OleDbConnection lcon_tax = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    lcon_tax.Open();
                                    sql = " insert into taxAccountGetTable ";
                                    // For this receipt kind the supply amount goes to totalmoney
                                    // and the VAT to totaltax separately. The index 0 and 2
                                    // branches store only the gross total.
                                    sql = sql + "\t\t(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, noteNo, ta_status) ";
                                    sql = sql + " values ";
                                    sql = sql + "\t\t(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @noteNo, @ta_status) ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                                    if (this.textBoxClient.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                                    }
                                    // Here totaltax receives the VAT as an integer, so "10,000"
                                    // gives 10000. The taxAccountTable branches instead store
                                    // their totaltax as a spaced digit string.
                                    this.oleDbCommand1.Parameters.Add("@totaltax", Convert.ToInt32(this.textBoxVat.Text.Replace(",", "")));
                                    if (li_notPaid != 0)
                                    {
                                        this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    }
                                    this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                                    // totalmoney receives the supply amount, not the gross. For
                                    // example, it stores 100000 where the index 0 branch would
                                    // store 110000.
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", "")));
                                    if (this.textBoxNoteMemo.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                                    }
                                    this.oleDbCommand1.Parameters.Add("@gettype", " ");
                                    // businessCode stores the client's clientSn as text, taken
                                    // from the lookup above.
                                    this.oleDbCommand1.Parameters.Add("@businessCode", str16);
                                    this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                                    // Index 3 and index 4 get different status literals, so the
                                    // tax list can tell the two receipt kinds apart.
                                    if (this.comboBoxReceipt.SelectedIndex == 3)
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ta_status", "세계");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ta_status", "카드");
                                    }
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_no) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountGetTable ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    // The key is the highest ta_no in the whole table, read
                                    // immediately after the insert on the same connection.
                                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    lcon_tax.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The flag defers the refresh until the end, so the main
                                    // window is notified only once, after the main connection is
                                    // closed.
                                    this.ib_parentSetTax1 = true;
                                }
                                catch (Exception)
                                {
                                    // The warning is modal and the save continues afterwards. The
                                    // ledger row and any stock rows remain, but no tax record or
                                    // link is written.
                                    MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                // This runs after the try and the catch as well. On the success
                                // path the command was already disposed, and disposing it again is
                                // harmless.
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if (li_receiptIndex == 2)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The back-link key again comes from the filtered maximum, with the
                            // same dependence on the new row's cashNoteOnly value.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            OleDbConnection lcon_tax = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            lcon_tax.Open();
                            sql = " insert into taxAccountGetTable ";
                            sql = sql + "\t\t(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                            if (this.textBoxClient.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                            }
                            if (li_notPaid != 0)
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            }
                            this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                            // The gross total from textBoxMoney is stored, the same as at index 0.
                            this.oleDbCommand1.Parameters.Add("@totalmoney", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "")));
                            if (this.textBoxNoteMemo.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@as_stock", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                            }
                            this.oleDbCommand1.Parameters.Add("@gettype", " ");
                            // "계" marks records created from index 2, against "영" for index 0, so
                            // the tax list can separate them.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            lcon_tax.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // Setting the flag instead of calling the main window directly keeps
                            // the refresh after the connection close at the end.
                            this.ib_parentSetTax1 = true;
                        }
                    }
                    else if (this.is_codeType == "1")
                    {
                        // Type "1" records go to taxAccountTable, a wider layout with company and
                        // client blocks and four item lines.
                        if (li_receiptIndex == 0)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // As in the type "2" branches, the link targets the highest noteNo
                            // with cashNoteOnly 'N'.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // For index 0 on type "1", no client lookup runs. The cp_ fields other
                            // than cp_name therefore keep their initial empty values.
                            clientName = this.textBoxClient.Text.Trim();
                            OleDbConnection lcon_tax = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            // The tax file is opened before the amounts are parsed, so a parse
                            // failure below leaves lcon_tax open while the exception leaves
                            // saveNote.
                            lcon_tax.Open();
                            // Here li_totalMoney is supply plus VAT. For example, 100000 + 10000 gives
                            // 110000.
                            li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                            // A blank VAT box throws FormatException here, because no fallback
                            // surrounds this parse.
                            li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                            li_totalMoney = li_pureMoney + li_vat;
                            sql = " insert into taxAccountTable ";
                            sql = sql + "\t\t(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                            sql = sql + "\t\t ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                            sql = sql + "\t\t ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                            sql = sql + "\t\t ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                            sql = sql + "\t\t cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                            sql = sql + "\t\t memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                            sql = sql + "\t\t cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                            sql = sql + "\t\t @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                            sql = sql + "\t\t @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                            sql = sql + "\t\t @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                            sql = sql + "\t\t @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                            sql = sql + "\t\t @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                            sql = sql + "\t\t @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";
                            // The command is bound to lcon_tax. Every one of the sixty-odd
                            // placeholders below must be added in exactly this order.
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            // is_date is assumed to be an 8-character yyyyMMdd string. "20120906"
                            // splits into year "2012", month "09" and day "06", and a shorter
                            // value throws here.
                            this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                            // ac_space is the number of unused positions in an 11-digit amount
                            // field. For example, 110000 has 6 digits, which gives 11 - 6 = 5.
                            this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_totalMoney.ToString().Length);
                            this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                            // A blank memo becomes a single space in ac_stock1, the same
                            // convention as in noteData.
                            if (this.textBoxNoteMemo.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                            }
                            this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                            // The size columns always get a single space, because the form has no
                            // size field.
                            this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                            // Only the first of the four item lines is filled in from the form.
                            // Lines 2 to 4 get 0 or a space.
                            num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                            this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                            // The quantity is parsed as a double with no fallback, so a blank
                            // quantity throws FormatException here.
                            num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                            this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                            // In this branch ac_pay1 receives the gross total li_totalMoney. The index 2
                            // and 3 branches put the supply amount li_pureMoney there instead.
                            this.oleDbCommand1.Parameters.Add("@ac_pay1", li_totalMoney);
                            this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                            // ac_vat1 carries the VAT as a number. With 100000 supply and 10000
                            // VAT, this branch stores ac_pay1 110000 and ac_vat1 10000.
                            this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                            this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                            // These values come from the company lookup at the start of the
                            // method. cm_register and cm_name come from the static fields rather
                            // than the table.
                            this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                            this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                            this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                            this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                            this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                            this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                            // No client lookup runs in this branch, so cp_register, cp_uptae,
                            // cp_jongmok and cp_owner are all bound as "".
                            this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                            this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                            // str16 is still "" here, so cp_address is stored empty.
                            this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                            this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                            this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            this.oleDbCommand1.Parameters.Add("@memo1", " ");
                            this.oleDbCommand1.Parameters.Add("@memo2", " ");
                            this.oleDbCommand1.Parameters.Add("@memo3", " ");
                            this.oleDbCommand1.Parameters.Add("@memo4", " ");
                            // totalmoney and total1 both receive the gross amount, for example
                            // 110000, while total2 to total4 get 0.
                            this.oleDbCommand1.Parameters.Add("@totalmoney", li_totalMoney);
                            this.oleDbCommand1.Parameters.Add("@total1", li_totalMoney);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@total2", num3);
                            this.oleDbCommand1.Parameters.Add("@total3", num3);
                            this.oleDbCommand1.Parameters.Add("@total4", num3);
                            // bookno takes the year and bookho the month from is_date. For
                            // example, "20120906" gives "2012" and "09".
                            this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                            // ac_check is always "1" on records written by this method.
                            this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                            this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                            this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                            // The parameter name's casing differs from the column list, which is
                            // harmless because OleDb binds parameters by position.
                            this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                            // This builds the digits of the VAT separated by single spaces, so
                            // 12345 becomes "1 2 3 4 5". No space follows the last digit, and 0
                            // becomes "0".
                            str = "";
                            // A negative VAT keeps its sign as the first character, so -500
                            // becomes "- 5 0 0".
                            string ls_digits = li_vat.ToString();
                            for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                            {
                                str = str + ls_digits.Substring(li_i - 1, 1);
                                if (li_i < ls_digits.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            // totaltax is the VAT's digit string, for example "1 0 0 0 0" for
                            // 10000.
                            this.oleDbCommand1.Parameters.Add("@totaltax", str);
                            str = "";
                            // The same spacing is applied to the supply amount. For example,
                            // 100000 becomes "1 0 0 0 0 0".
                            ls_digits = li_pureMoney.ToString();
                            for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                            {
                                str = str + ls_digits.Substring(li_i - 1, 1);
                                if (li_i < ls_digits.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            // totalpay spaces the supply amount, even though ac_pay1 holds the
                            // gross in this branch. For example, 100000 gives "1 0 0 0 0 0".
                            this.oleDbCommand1.Parameters.Add("@totalpay", str);
                            // The status literal is the same one the type "2" index 0 record uses.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            // ta_type "O" is set for type "1" records created at index 0 or index
                            // 2. The index 3 and 4 insert leaves both ta_type and ta_status out.
                            this.oleDbCommand1.Parameters.Add("@ta_type", "O");
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            // The new record's key is the table's highest ta_no, read on the same
                            // connection right after the insert.
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // The tax file is closed before noteData is updated with the new link.
                            lcon_tax.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // Type "1" records set the second flag, which refreshes the other tax
                            // view in the main window.
                            this.ib_parentSetTax2 = true;
                        }
                        else if (((li_receiptIndex == 3) && (this.textBoxVat.Text != "0")) || ((li_receiptIndex == 4) && (this.textBoxVat.Text != "0") && this.checkBoxCardVat.Checked))
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The back-link key comes from the same filtered maximum as in the
                            // other branches.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // A blank client skips this branch without any message, so no invoice
                            // is created.
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                // The client's registration number, business type, item and
                                // address are copied into the record. If the name matches no row,
                                // all four stay empty.
                                clientName = this.textBoxClient.Text.Trim();
                                sql = " select ";
                                // The ordinals are clientSn 0, type1 1, type2 2, cRepresent 3 and
                                // address 4. The loop maps them to cp_register, cp_uptae,
                                // cp_jongmok, cp_owner and str16.
                                sql = sql + "\t\tclientSn, type1, type2, cRepresent, address";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                OleDbDataReader lo_clientReader = this.oleDbCommand1.ExecuteReader();
                                // Resetting here keeps values from an earlier branch from
                                // surviving when the name matches no client row.
                                cp_register = "";
                                cp_owner = "";
                                cp_uptae = "";
                                cp_jongmok = "";
                                str16 = "";
                                // When several clients share the name, the last row read supplies
                                // the details.
                                while (lo_clientReader.Read())
                                {
                                    // This reader runs outside the try below, so a client row with
                                    // a NULL in any of these columns throws from GetString and
                                    // ends the save without the unknown-client message.
                                    cp_register = lo_clientReader.GetString(0);
                                    cp_owner = lo_clientReader.GetString(3);
                                    cp_uptae = lo_clientReader.GetString(1);
                                    cp_jongmok = lo_clientReader.GetString(2);
                                    str16 = lo_clientReader.GetString(4);
                                }
                                lo_clientReader.Close();
                                this.oleDbCommand1.Dispose();
                                // The same name is queried a second time, only for the existence
                                // check inside the try.
                                sql = " select ";
                                sql = sql + "\t\tclientSn ";
                                sql = sql + " from ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // The result is discarded, and the call only serves as an
                                    // existence check: a missing client makes ToString throw,
                                    // which skips the tax record.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    // The tax connection is opened only after the existence check
                                    // has passed, so an unknown client never touches
                                    // taxAccount.dtz.
                                    OleDbConnection lcon_tax = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    lcon_tax.Open();
                                    // A long is needed because numbers such as 2012090001 exceed
                                    // the int range.
                                    long ll_taCodeNo = 0L;
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_codeNo) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    sql = sql + "\twhere ";
                                    // The date parts are concatenated into the SQL text as quoted
                                    // literals. They come from is_date, not from free text.
                                    sql = sql + "\t\tac_year = '" + this.is_date.Substring(0, 4) + "' ";
                                    sql = sql + "\t\tand ac_month = '" + this.is_date.Substring(4, 2) + "' ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    try
                                    {
                                        // When the month has no record, max returns DBNull, whose
                                        // ToString is "". That selects the seed branch below. A
                                        // stored maximum such as 2012090003 arrives here as text.
                                        str = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                        if (str == "")
                                        {
                                            // With no record yet this month, the numbering starts
                                            // from year*1000000 + month*10000. For 2012-09 that
                                            // gives 2012090000, and the increment below makes the
                                            // first number 2012090001. The calculation is done in
                                            // int, which stays in range only for years up to 2147.
                                            ll_taCodeNo = (Convert.ToInt32(this.is_date.Substring(0, 4)) * 1000000) + (Convert.ToInt32(this.is_date.Substring(4, 2)) * 10000);
                                        }
                                        else
                                        {
                                            // Otherwise numbering continues from the month's
                                            // highest ta_codeNo. The value is parsed as long
                                            // because it is wider than an int.
                                            ll_taCodeNo = Convert.ToInt64(str);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // The same seed applies when the lookup fails, including
                                        // when ExecuteScalar returns null.
                                        ll_taCodeNo = (Convert.ToInt32(this.is_date.Substring(0, 4)) * 1000000) + (Convert.ToInt32(this.is_date.Substring(4, 2)) * 10000);
                                    }
                                    // The lookup command is disposed whichever way the try ended.
                                    this.oleDbCommand1.Dispose();
                                    // Incrementing the seed 2012090000 gives 2012090001, and
                                    // continuing from 2012090003 gives 2012090004.
                                    ll_taCodeNo += 1L;
                                    // This is reached only if the base was 0. The number then
                                    // becomes yyyyMM followed by "01", so "201209" becomes
                                    // 20120901.
                                    if (ll_taCodeNo == 1L)
                                    {
                                        ll_taCodeNo = Convert.ToInt64((Convert.ToInt32(this.is_date.Substring(0, 6)).ToString() + "01"));
                                    }
                                    // The amounts are parsed only after the invoice number is
                                    // settled. A blank box throws into the catch below, which
                                    // shows the unknown-client message.
                                    li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    li_totalMoney = li_pureMoney + li_vat;
                                    // This is the same column list as the index 0 insert, minus
                                    // the last two columns.
                                    sql = " insert into taxAccountTable ";
                                    sql = sql + "\t\t(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                                    sql = sql + "\t\t ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                                    sql = sql + "\t\t ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                                    sql = sql + "\t\t ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                                    sql = sql + "\t\t cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                                    sql = sql + "\t\t memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                                    // This insert also leaves ta_status and ta_type out of the
                                    // column list, unlike the index 0 and 2 inserts.
                                    sql = sql + "\t\t cp_owner, bookho, ta_codeNo, totaltax, totalpay) ";
                                    sql = sql + " values ";
                                    sql = sql + "\t\t(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                                    sql = sql + "\t\t @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                                    sql = sql + "\t\t @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                                    sql = sql + "\t\t @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                                    sql = sql + "\t\t @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                                    sql = sql + "\t\t @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                                    sql = sql + "\t\t @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay) ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    // ac_space is derived from the gross amount. For example, 1100
                                    // has 4 digits, giving 7.
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_totalMoney.ToString().Length);
                                    this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                    if (this.textBoxNoteMemo.Text.Trim() == "")
                                    {
                                        // A blank memo is stored as a single space, the same as in
                                        // the index 0 insert.
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                                    }
                                    this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                    num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                                    num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                                    // Here ac_pay1 is the supply amount and totalmoney the gross
                                    // amount.
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pureMoney);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                                    // The cp_ values here come from the client lookup above. A
                                    // matching client therefore fills the registration number,
                                    // business type, item and representative.
                                    this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    // cp_address receives the client's address, which was read
                                    // into str16.
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    // totalmoney and total1 carry the gross, for example 110000
                                    // for 100000 supply plus 10000 VAT.
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", li_totalMoney);
                                    this.oleDbCommand1.Parameters.Add("@total1", li_totalMoney);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    // Only this branch stores a real invoice number. The other
                                    // branches store 0.
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", ll_taCodeNo);
                                    str = "";
                                    // The VAT is spaced digit by digit, the same as in the index 0
                                    // insert.
                                    string ls_digits = li_vat.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    // totalpay spaces the supply amount, which here also matches
                                    // ac_pay1.
                                    ls_digits = li_pureMoney.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totalpay", str);
                                    // The insert leaves ta_status and ta_type at their column
                                    // defaults, as the column list above shows.
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_no) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    // max(ta_no) covers the whole table, so it assumes this insert
                                    // produced the highest key.
                                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    lcon_tax.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The flag leads to a single refresh of the second tax view
                                    // after the main connection is closed.
                                    this.ib_parentSetTax2 = true;
                                }
                                catch (Exception)
                                {
                                    // The message is the same as in the type "2" index 3 and 4
                                    // branch, and it appears for any exception in the try, not
                                    // only for an unknown client.
                                    MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                // The command is disposed after both the success path and the
                                // catch.
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if (li_receiptIndex == 2)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The back-link key comes from the same filtered maximum as in the
                            // other branches.
                            li_noteNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // As with index 3, a blank client skips the invoice without a message.
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                clientName = this.textBoxClient.Text.Trim();
                                sql = " select ";
                                sql = sql + "\t\tclientSn, type1, type2, cRepresent, address";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                OleDbDataReader lo_clientReader = this.oleDbCommand1.ExecuteReader();
                                cp_register = "";
                                cp_owner = "";
                                cp_uptae = "";
                                cp_jongmok = "";
                                // Resetting clears client details from an earlier branch before
                                // the reader fills them.
                                str16 = "";
                                while (lo_clientReader.Read())
                                {
                                    cp_register = lo_clientReader.GetString(0);
                                    cp_owner = lo_clientReader.GetString(3);
                                    cp_uptae = lo_clientReader.GetString(1);
                                    cp_jongmok = lo_clientReader.GetString(2);
                                    str16 = lo_clientReader.GetString(4);
                                }
                                lo_clientReader.Close();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = sql + "\t\tclientSn ";
                                sql = sql + " from ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // The result is discarded. A client name with no row makes
                                    // ExecuteScalar return null, ToString throws, and the catch
                                    // below runs.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection lcon_tax = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    lcon_tax.Open();
                                    li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    // The gross is recomputed as supply plus VAT. For example,
                                    // 100000 + 10000 gives 110000, even if textBoxMoney shows
                                    // another figure.
                                    li_totalMoney = li_pureMoney + li_vat;
                                    sql = " insert into taxAccountTable ";
                                    sql = sql + "\t\t(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                                    sql = sql + "\t\t ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                                    sql = sql + "\t\t ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                                    sql = sql + "\t\t ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                                    sql = sql + "\t\t cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                                    sql = sql + "\t\t memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                                    sql = sql + "\t\t cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
                                    sql = sql + " values ";
                                    sql = sql + "\t\t(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                                    sql = sql + "\t\t @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                                    sql = sql + "\t\t @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                                    sql = sql + "\t\t @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                                    sql = sql + "\t\t @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                                    sql = sql + "\t\t @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                                    sql = sql + "\t\t @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    // ac_space counts the unused places out of 11. For example,
                                    // 110000 gives 5.
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_totalMoney.ToString().Length);
                                    this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                    if (this.textBoxNoteMemo.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                                    }
                                    this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                    num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                                    num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                                    // As with index 3 and 4, ac_pay1 receives the supply amount,
                                    // not the gross.
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pureMoney);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", li_totalMoney);
                                    this.oleDbCommand1.Parameters.Add("@total1", li_totalMoney);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    // num3 was set to 0.0 just before total2, so this branch
                                    // stores ta_codeno 0. Only the index 3 and 4 branch assigns a
                                    // real invoice number.
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                    str = "";
                                    string ls_digits = li_vat.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    ls_digits = li_pureMoney.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totalpay", str);
                                    // "계" is the same status literal that type "2" index 2 records
                                    // carry in taxAccountGetTable.
                                    this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                                    // ta_type "O" is written here, as in the index 0 insert.
                                    this.oleDbCommand1.Parameters.Add("@ta_type", "O");
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_no) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    // The table's highest ta_no is taken as the key of the record
                                    // just inserted.
                                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    lcon_tax.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    // The second flag is set, so the refresh happens after the
                                    // connection close at the end.
                                    this.ib_parentSetTax2 = true;
                                }
                                catch (Exception)
                                {
                                    // The message here differs from the one used in the index 3
                                    // and 4 branch, even though the failure is the same.
                                    MessageBox.Show("거래처 정보가 없어 세금계산서를 자동으로 생성하지 않았습니다.\r\n\r\n세금계산서를 자동으로 생성하시려면 [업무] -> [거래업체관리] 에서 거래처를 우선 등록해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                // The command is disposed after the try and the catch, whichever
                                // ran.
                                this.oleDbCommand1.Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                // Edit path: the row selected in dw_list is overwritten with the form's values.
                sql = " update ";
                sql = sql + "\t\tnoteData ";
                sql = sql + " set ";
                sql = sql + "\t\tnotedate = @notedate, ";
                sql = sql + "\t\tcodeid = @codeid, ";
                sql = sql + "\t\tnotecompany = @notecompany, ";
                sql = sql + "\t\tnotedetail = @notedetail, ";
                sql = sql + "\t\ta_money = @a_money, ";
                sql = sql + "\t\ta_tax = @a_tax, ";
                sql = sql + "\t\tb_money = @b_money, ";
                sql = sql + "\t\tb_tax = @b_tax, ";
                sql = sql + "\t\tc_money = @c_money, ";
                sql = sql + "\t\tc_tax = @c_tax, ";
                sql = sql + "\t\ta_cashNoteMoney = @a_cashNoteMoney, ";
                sql = sql + "\t\tb_cashNoteMoney = @b_cashNoteMoney, ";
                sql = sql + "\t\tnoterecipt = @noterecipt, ";
                sql = sql + "\t\tnotememo = @notememo, ";
                sql = sql + "\t\tnoteAmount = @noteAmount, ";
                sql = sql + "\t\tnoteEach = @noteEach, ";
                sql = sql + "\t\tpaidMoney = @paidMoney, ";
                sql = sql + "\t\tp_no = @p_no, ";
                // p_no sits before clientMemo in this SET list, so its Parameters.Add must also
                // come before clientMemo to keep positional binding aligned.
                sql = sql + "     clientMemo = @clientMemo ";
                sql = sql + "\twhere ";
                // Jet column names are not case-sensitive, so noteno here matches noteNo
                // elsewhere.
                sql = sql + "\t\tnoteno = @noteno ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                // The parameters below are added in SET-list order, ending with the key for the
                // WHERE clause.
                this.oleDbCommand1.Parameters.Add("@notedate", this.is_date);
                this.oleDbCommand1.Parameters.Add("@codeid", this.is_code);
                if (this.textBoxClient.Text.Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@notecompany", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@notecompany", this.textBoxClient.Text.Trim());
                }
                if (this.textBoxNoteMemo.Text.Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@notedetail", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@notedetail", this.textBoxNoteMemo.Text.Trim());
                }
                // The amounts are split into the a_, b_ and c_ pairs exactly as on insert.
                // Switching an entry's code type on edit therefore moves its amount into the new
                // pair and zeroes the old one.
                if (this.is_codeType == "1")
                {
                    ld_aMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_aMoney = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_money", ld_aMoney);
                if (this.is_codeType == "1")
                {
                    ld_aTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_aTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_tax", ld_aTax);
                if (this.is_codeType == "2")
                {
                    ld_bMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_bMoney = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_money", ld_bMoney);
                if (this.is_codeType == "2")
                {
                    ld_bTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_bTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_tax", ld_bTax);
                if (this.is_codeType == "3")
                {
                    ld_cMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    ld_cMoney = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_money", ld_cMoney);
                if (this.is_codeType == "3")
                {
                    ld_cTax = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    ld_cTax = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_tax", ld_cTax);
                // The cash-note totals are recomputed from the edited pair, for example 100000 +
                // 10000 = 110000 for a type "1" entry.
                this.oleDbCommand1.Parameters.Add("@a_cashNoteMoney", ld_aMoney + ld_aTax);
                this.oleDbCommand1.Parameters.Add("@b_cashNoteMoney", ld_bMoney + ld_bTax);
                // This local has the same name as the insert path's variable but is declared in a
                // separate block, so the two never share a value.
                int li_receiptIndex = this.comboBoxReceipt.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@noterecipt", li_receiptIndex);
                // The memo marker logic matches the insert, so an edit that clears the unpaid
                // amount also clears the marker.
                if (this.is_codeType == "1")
                {
                    if (li_notPaid != 0)
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", "미수");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", " ");
                    }
                }
                else if (this.is_codeType == "2")
                {
                    if (li_notPaid != 0)
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", "미결");
                    }
                    else
                    {
                        this.oleDbCommand1.Parameters.Add("@notememo", " ");
                    }
                }
                else if (this.is_codeType == "3")
                {
                    this.oleDbCommand1.Parameters.Add("@notememo", " ");
                }
                // num29 plays the same role as num16 on insert: quantity first, then unit price,
                // each with its own fallback to 0.
                int num29 = 0;
                try
                {
                    num29 = Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    num29 = 0;
                }
                this.oleDbCommand1.Parameters.Add("@noteAmount", num29);
                try
                {
                    num29 = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    num29 = 0;
                }
                this.oleDbCommand1.Parameters.Add("@noteEach", num29);
                // paidMoney is recomputed from the edited total. For example, 80000 minus 30000
                // unpaid stores 50000.
                int li_money = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                int li_paidMoney = li_money - li_notPaid;
                this.oleDbCommand1.Parameters.Add("@paidMoney", li_paidMoney);
                // The project parameter is added after paidMoney, matching p_no's place in the SET
                // list.
                int li_projectIndex = this.comboBoxProject.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(this.comboBoxProjectNo.Items[li_projectIndex].ToString()));
                if (this.textBoxClientMemo.Text.Trim() == "")
                {
                    this.oleDbCommand1.Parameters.Add("@clientMemo", " ");
                }
                else
                {
                    this.oleDbCommand1.Parameters.Add("@clientMemo", this.textBoxClientMemo.Text.Trim());
                }
                // The key is read as a double from the list's current row. The selection must
                // therefore still point at the entry being edited.
                this.oleDbCommand1.Parameters.Add("@noteno", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                try
                {
                    // The update changes every noteData row whose noteno equals the selected key.
                    this.oleDbCommand1.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A failed update only shows a message. The stock and tax sync below still
                    // runs against the previous values in the database.
                    MessageBox.Show(ex.Message, "체크8");
                }
                // The command is disposed even when the update failed, so the sync below starts
                // from a clean command.
                this.oleDbCommand1.Dispose();
                // These are re-parsed after the update so the tax sync below uses the edited
                // amounts.
                li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                // li_editedMoney is the gross from textBoxMoney. The type "2" index 0 and index 2
                // updates store it as totalmoney.
                int li_editedMoney = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                // Switching the receipt kind to index 1 removes the linked tax record. The link in
                // noteData is cleared first, then the record is deleted from the table that
                // matches the code type.
                if (li_receiptIndex == 1)
                {
                    // The selected row's key is read as a double and converted by Convert.ToInt32,
                    // which rounds. Keys are whole numbers, so 42.0 becomes 42.
                    li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                    sql = " select ";
                    sql = sql + "\t\tta_no ";
                    sql = sql + "\tfrom ";
                    sql = sql + "\t\tnoteData ";
                    sql = sql + "\twhere ";
                    // The key is an int, so concatenating it produces plain digits such as "noteNo
                    // = 42".
                    sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    // A NULL ta_no gives an empty string here and Convert throws. The check below
                    // expects 0 when no link exists.
                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    this.oleDbCommand1.Dispose();
                    // A value of 0 means nothing is linked, so both the unlink and the delete are
                    // skipped.
                    if (li_taNo > 0)
                    {
                        sql = " update  ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tta_no = 0 ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        OleDbConnection lcon_tax = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        else
                        {
                            lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        lcon_tax.Open();
                        // Type "2" records are deleted from taxAccountGetTable and type "1"
                        // records from taxAccountTable. For any other type the tax file is opened
                        // and closed without a delete.
                        if (this.is_codeType == "2")
                        {
                            sql = " delete from ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.ExecuteNonQuery();
                            // After the delete the main window is told to refresh its first tax
                            // view directly, without the deferred flag.
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                        else if (this.is_codeType == "1")
                        {
                            sql = " delete from ";
                            sql = sql + "\t\ttaxAccountTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.ExecuteNonQuery();
                            // After a type "1" delete the second tax view is refreshed directly.
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax2(true);
                        }
                        // The tax connection is closed only here, after whichever delete ran.
                        lcon_tax.Close();
                    }
                }
                // The row count by noteNo decides between updating the existing stock-out row and
                // inserting a new one. An entry edited several times therefore keeps a single
                // linked row.
                if (this.checkBoxCreateStockOutput.Checked)
                {
                    sql = " select ";
                    sql = sql + "\t\tcount(*) ";
                    sql = sql + "\tfrom ";
                    sql = sql + "\t\tstockOutTable ";
                    sql = sql + "\twhere ";
                    // The double key goes into the SQL text through ToString, so 42.0 becomes
                    // "42".
                    sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                    double ld_stockOutCount = 0.0;
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    try
                    {
                        // A failed count is treated as 0, which leads to an insert.
                        ld_stockOutCount = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception)
                    {
                        ld_stockOutCount = 0.0;
                    }
                    this.oleDbCommand1.Dispose();
                    // Any positive count takes the update branch, so an entry linked to two
                    // stock-out rows has both rewritten.
                    if (ld_stockOutCount > 0.0)
                    {
                        sql = " update ";
                        sql = sql + "\t\tstockOutTable ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tst_name = @st_name, ";
                        sql = sql + "\t\tst_sell_amount = @st_sell_amount, ";
                        sql = sql + "\t\tst_sell_to = @st_sell_to, ";
                        sql = sql + "\t\tst_sell_memo = @st_sell_memo, ";
                        sql = sql + "\t\tst_each_price = @st_each_price, ";
                        sql = sql + "\t\tst_output_date = @st_output_date, ";
                        // noteNo is not in the SET list, so the link between the ledger row and
                        // its stock-out row is kept.
                        sql = sql + "\t\tst_sell_money = @st_sell_money ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_sell_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", this.textBoxClient.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_sell_memo", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_output_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_sell_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        // Every stockOutTable row carrying this noteNo receives the edited values.
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockOutAgain();
                    }
                    else
                    {
                        // This insert runs when the box is ticked on an edit and no linked row
                        // exists yet, such as an entry first saved without stock tracking.
                        sql = " insert into stockOutTable ";
                        sql = sql + "\t\t(st_name, st_sell_amount, st_sell_to, st_sell_memo, st_each_price, st_output_date, st_sell_money, noteNo) ";
                        sql = sql + "\tvalues ";
                        sql = sql + "\t\t(@st_name, @st_sell_amount, @st_sell_to, @st_sell_memo, @st_each_price, @st_output_date, @st_sell_money, @noteNo) ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_sell_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_sell_to", this.textBoxClient.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_sell_memo", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_output_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_sell_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        // The key is bound here as the double read from the list, whereas the
                        // insert path binds an int.
                        this.oleDbCommand1.Parameters.Add("@noteNo", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockOutAgain();
                    }
                }
                // Stock-in rows follow the same count-then-update-or-insert rule as stock-out
                // rows.
                if (this.checkBoxCreateStockInput.Checked)
                {
                    sql = " select ";
                    sql = sql + "\t\tcount(*) ";
                    sql = sql + "\tfrom ";
                    sql = sql + "\t\tstockInTable ";
                    sql = sql + "\twhere ";
                    sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                    double ld_stockInCount = 0.0;
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    try
                    {
                        // A failed count falls back to 0 and leads to an insert.
                        ld_stockInCount = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception)
                    {
                        ld_stockInCount = 0.0;
                    }
                    this.oleDbCommand1.Dispose();
                    // The item code and warehouse are looked up again so that renaming the item on
                    // edit updates them too.
                    if (ld_stockInCount > 0.0)
                    {
                        string ls_stCode = " ";
                        int li_whNo = 0;
                        sql = " select ";
                        sql = sql + "\t\tst_code, wh_no ";
                        sql = sql + " from ";
                        sql = sql + "\t\tstockRegisterTable ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tst_name = @st_name ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        OleDbDataReader lo_stockReader = this.oleDbCommand1.ExecuteReader();
                        while (lo_stockReader.Read())
                        {
                            ls_stCode = lo_stockReader.GetString(0);
                            li_whNo = lo_stockReader.GetInt32(1);
                        }
                        lo_stockReader.Close();
                        this.oleDbCommand1.Dispose();
                        // The update rewrites the item code and warehouse found by the lookup just
                        // above, so renaming the item also moves the row to the new item's
                        // warehouse.
                        sql = " update ";
                        sql = sql + "\t\tstockInTable ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tst_name = @st_name,";
                        sql = sql + "\t\tst_code = @st_code,";
                        sql = sql + "\t\tst_size = @st_size,";
                        sql = sql + "\t\tst_each = @st_each,";
                        sql = sql + "\t\twh_no = @wh_no,";
                        sql = sql + "\t\tst_buy_from = @st_buy_from,";
                        sql = sql + "\t\tst_price = @st_price,";
                        sql = sql + "\t\tst_input_amount = @st_input_amount,";
                        sql = sql + "\t\tst_input_date = @st_input_date,";
                        // The tab at the start of the next fragment keeps the last assignment
                        // apart from the where keyword.
                        sql = sql + "\t\tst_money = @st_money";
                        sql = sql + "\twhere ";
                        // The key is concatenated from the double in the same way as in the count
                        // query.
                        sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_code", ls_stCode);
                        this.oleDbCommand1.Parameters.Add("@st_size", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each", " ");
                        this.oleDbCommand1.Parameters.Add("@wh_no", li_whNo);
                        this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                        // The same 1.1 factor as on insert is applied, so the stored price matches
                        // on both paths.
                        this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                        this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        // Every stockInTable row linked to this noteNo gets the new values,
                        // including the st_price rounding from the 1.1 factor.
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockInAgain();
                    }
                    else
                    {
                        // These are the same fallback code and warehouse as on the insert path.
                        string ls_stCode = " ";
                        int li_whNo = 0;
                        sql = " select ";
                        sql = sql + "\t\tst_code, wh_no ";
                        sql = sql + " from ";
                        sql = sql + "\t\tstockRegisterTable ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tst_name = @st_name ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        OleDbDataReader lo_stockReader = this.oleDbCommand1.ExecuteReader();
                        while (lo_stockReader.Read())
                        {
                            ls_stCode = lo_stockReader.GetString(0);
                            li_whNo = lo_stockReader.GetInt32(1);
                        }
                        lo_stockReader.Close();
                        this.oleDbCommand1.Dispose();
                        sql = " insert into stockInTable ";
                        sql = sql + "\t\t(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
                        sql = sql + "\tvalues ";
                        sql = sql + "\t\t(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_code", ls_stCode);
                        this.oleDbCommand1.Parameters.Add("@st_size", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each", " ");
                        this.oleDbCommand1.Parameters.Add("@wh_no", li_whNo);
                        this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                        this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        // As on the stock-out insert, the key is bound as a double taken from the
                        // list.
                        this.oleDbCommand1.Parameters.Add("@noteNo", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockInAgain();
                    }
                }
                // Type "2" edits update taxAccountGetTable records in place through their noteNo
                // column. Type "1" edits work on taxAccountTable through the ta_no link.
                if (this.is_codeType == "2")
                {
                    // For type "2" at index 0, the existing tax record is updated by its noteNo
                    // rather than re-created. Its key is then re-read as max(ta_no) and written
                    // back to noteData.
                    if (li_receiptIndex == 0)
                    {
                        // With the radio button off, the existing tax record and its link are left
                        // untouched.
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            // The key again comes from the list's current row, so the selection
                            // must not move between the noteData update and this point.
                            li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            OleDbConnection lcon_tax = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            lcon_tax.Open();
                            // The WHERE clause matches on noteNo, so if no taxAccountGetTable row
                            // carries this key, nothing changes and no record is created.
                            sql = " update ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tget_date = @get_date, ";
                            sql = sql + "\t\tcp_name = @cp_name, ";
                            sql = sql + "\t\tbuy_date = @buy_date, ";
                            sql = sql + "\t\ttotalmoney = @totalmoney, ";
                            sql = sql + "\t\tas_stock = @as_stock, ";
                            sql = sql + "\t\tgettype = @gettype, ";
                            sql = sql + "\t\tta_status = @ta_status ";
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = @noteNo ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                            if (this.textBoxClient.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                            }
                            this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                            // totalmoney is the gross from the edited total. For example, changing
                            // 110000 to 121000 stores 121000.
                            this.oleDbCommand1.Parameters.Add("@totalmoney", li_editedMoney);
                            // Unlike the insert, a blank memo is stored here as "" rather than a
                            // single space.
                            this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                            this.oleDbCommand1.Parameters.Add("@gettype", " ");
                            // Re-saving at index 0 rewrites the status to "영", even if the record
                            // was created under another index.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            try
                            {
                                // A failed update only shows the provider's message, and the key
                                // lookup and relink below still run.
                                this.oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            // The ? placeholder is bound by position to the one parameter added
                            // below, whatever name that parameter has.
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            try
                            {
                                // The key is read from the record linked to this noteNo. On
                                // failure the link becomes 0.
                                li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                // If no record carries this noteNo, max returns DBNull, ToString
                                // gives "", and the conversion throws. The link is then written as
                                // 0, which detaches the entry from any tax record.
                                li_taNo = 0;
                            }
                            this.oleDbCommand1.Dispose();
                            lcon_tax.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // The relink always runs, so a missing tax record resets
                            // noteData.ta_no to 0 here.
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                    }
                    else if ((li_receiptIndex == 3) || (li_receiptIndex == 4))
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            // businessCode starts as a single space, which counts as a successful
                            // lookup in the test below.
                            string businessCode = " ";
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                sql = " select ";
                                sql = sql + "\t\tclientSn ";
                                sql = sql + " from ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // A matching client supplies its clientSn as text. When no
                                    // client matches, ExecuteScalar returns null and ToString
                                    // throws.
                                    businessCode = this.oleDbCommand1.ExecuteScalar().ToString();
                                }
                                catch (Exception)
                                {
                                    // "" marks a failed lookup and blocks the tax update below.
                                    businessCode = "";
                                }
                                this.oleDbCommand1.Dispose();
                            }
                            // When no client is typed, businessCode stays a single space, so the
                            // record is still updated. Only a failed lookup leaves it empty and
                            // skips the update.
                            if (businessCode != "")
                            {
                                OleDbConnection lcon_tax = new OleDbConnection();
                                if (millionaireMain.is_dbFolder == "기본 폴더")
                                {
                                    lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                else
                                {
                                    lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                lcon_tax.Open();
                                // Only totaltax and businessCode are bound as parameters in
                                // addition to the index 0 columns. The status is written into the
                                // SQL text.
                                sql = " update ";
                                sql = sql + "\t\ttaxAccountGetTable ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tget_date = @get_date, ";
                                sql = sql + "\t\tcp_name = @cp_name, ";
                                sql = sql + "\t\ttotaltax = @totaltax, ";
                                sql = sql + "\t\tbuy_date = @buy_date, ";
                                sql = sql + "\t\ttotalmoney = @totalmoney, ";
                                sql = sql + "\t\tas_stock = @as_stock, ";
                                sql = sql + "\t\tgettype = @gettype, ";
                                // The status is inlined as a literal chosen by index, because here
                                // it is not bound as a parameter.
                                if (li_receiptIndex == 3)
                                {
                                    sql = sql + "\t\tta_status = '세계', ";
                                }
                                else
                                {
                                    sql = sql + "\t\tta_status = '카드', ";
                                }
                                // businessCode comes last in the SET list, just before the noteNo
                                // condition, and the Parameters.Add calls follow that order.
                                sql = sql + "\t\tbusinessCode = @businessCode ";
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = @noteNo ";
                                this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                                if (this.textBoxClient.Text.Trim() == "")
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                                }
                                // totaltax and totalmoney take the amounts re-parsed after the
                                // noteData update. For example, 100000 supply and 10000 VAT store
                                // 10000 and 100000.
                                this.oleDbCommand1.Parameters.Add("@totaltax", li_vat);
                                this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                                this.oleDbCommand1.Parameters.Add("@totalmoney", li_pureMoney);
                                this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                                this.oleDbCommand1.Parameters.Add("@gettype", " ");
                                this.oleDbCommand1.Parameters.Add("@businessCode", businessCode);
                                this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                                // This update is not wrapped in a try, so a failure here leaves
                                // saveNote with an exception and the tax connection still open.
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = sql + "\t\tmax(ta_no) ";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\ttaxAccountGetTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tnoteNo = ? ";
                                this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                                try
                                {
                                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                }
                                catch (Exception)
                                {
                                    li_taNo = 0;
                                }
                                this.oleDbCommand1.Dispose();
                                // The tax file is closed before the relink on the main connection.
                                lcon_tax.Close();
                                sql = " update ";
                                sql = sql + "\t\tnoteData ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                // The refresh call that follows runs even when businessCode was
                                // empty and nothing in the tax file changed.
                                this.oleDbCommand1.Dispose();
                            }
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                    }
                    else if ((li_receiptIndex == 2) && this.radioButtonCreateReceiptYes.Checked)
                    {
                        // The selected row's key is used both for the tax record's noteNo and for
                        // the relink.
                        li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        OleDbConnection lcon_tax = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        else
                        {
                            lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        lcon_tax.Open();
                        sql = " update ";
                        sql = sql + "\t\ttaxAccountGetTable ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tget_date = @get_date, ";
                        sql = sql + "\t\tcp_name = @cp_name, ";
                        // This is the only update in the type "2" branches that rewrites memo0.
                        sql = sql + "\t\tmemo0 = @memo0, ";
                        sql = sql + "\t\tbuy_date = @buy_date, ";
                        sql = sql + "\t\ttotalmoney = @totalmoney, ";
                        sql = sql + "\t\tas_stock = @as_stock, ";
                        sql = sql + "\t\tgettype = @gettype, ";
                        sql = sql + "\t\tta_status = @ta_status ";
                        sql = sql + " where ";
                        sql = sql + "\t\tnoteNo = @noteNo ";
                        this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                        this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                        if (this.textBoxClient.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                        }
                        if (li_notPaid != 0)
                        {
                            // This update writes "미수" into memo0, while the insert into the same
                            // table writes "미결". For example, an unpaid 5000 stores "미수" here.
                            this.oleDbCommand1.Parameters.Add("@memo0", "미수");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                        }
                        this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                        // totalmoney takes the edited gross. For example, a total changed to 55000
                        // stores 55000.
                        this.oleDbCommand1.Parameters.Add("@totalmoney", li_editedMoney);
                        this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@gettype", " ");
                        this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                        this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                        // No try surrounds this update, so a failure ends the save with an
                        // exception.
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        // The table's row count is checked first, so an empty table writes 0 as
                        // the link instead of failing on max.
                        sql = " select ";
                        sql = sql + "\t\tcount(*) ";
                        sql = sql + "\tfrom ";
                        sql = sql + "\t\ttaxAccountGetTable ";
                        // The count covers the whole table, not just this entry, so it only guards
                        // against an empty table.
                        this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                        try
                        {
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception)
                        {
                            li_taNo = 0;
                        }
                        this.oleDbCommand1.Dispose();
                        // When the table has rows but none for this entry, max returns DBNull and
                        // the catch sets 0. A count of 0 is reused as the link value directly.
                        if (li_taNo > 0)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            try
                            {
                                li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                li_taNo = 0;
                            }
                            this.oleDbCommand1.Dispose();
                        }
                        // The tax connection is closed before noteData is relinked.
                        lcon_tax.Close();
                        sql = " update ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tta_no = " + li_taNo.ToString();
                        sql = sql + " where ";
                        sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        // The relink always runs, so an entry with no record for its noteNo ends
                        // with ta_no 0.
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).setTax1(true);
                    }
                }
                else if (this.is_codeType == "1")
                {
                    // For type "1" at index 0, any linked invoice is removed and a new one is
                    // inserted, and the new key is linked to the edited row.
                    if (li_receiptIndex == 0)
                    {
                        // Type "1" index 0 edits replace the invoice rather than update it, so the
                        // invoice gets a new ta_no each time the entry is saved.
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            sql = " select ";
                            sql = sql + "\t\tta_no ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            // The ? placeholder takes the single parameter added below, by
                            // position.
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@noteNo", li_noteNo);
                            try
                            {
                                li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                // A NULL or absent ta_no ends up as 0, so no delete runs and a
                                // fresh invoice is inserted.
                                li_taNo = 0;
                            }
                            this.oleDbCommand1.Dispose();
                            // No client lookup runs here, so only cp_name reflects the client. The
                            // other cp_ fields are bound as "".
                            clientName = this.textBoxClient.Text.Trim();
                            OleDbConnection lcon_tax = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            lcon_tax.Open();
                            // The old invoice is deleted by its key before the new one is
                            // inserted, so the entry never links to two invoices. Both statements
                            // run on lcon_tax.
                            if (li_taNo > 0)
                            {
                                sql = " delete from ";
                                sql = sql + "\t\ttaxAccountTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tta_no = ? ";
                                this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                // The key is bound as a parameter here, while the type "1" delete
                                // elsewhere concatenates it into the SQL.
                                this.oleDbCommand1.Parameters.Add("@ta_no", li_taNo);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            // Trim is applied here, unlike on the insert path, so surrounding
                            // spaces in the boxes do not stop the parse.
                            li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", "").Trim());
                            li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", "").Trim());
                            // Unlike the insert path, this branch uses textBoxMoney as the gross
                            // amount for ac_pay1, the totals and ac_space.
                            int li_grossMoney = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim());
                            sql = " insert into taxAccountTable ";
                            sql = sql + "\t\t(ac_year, ac_month, ac_day, ac_space, ac_month1, ac_month2, ac_month3, ac_month4, ac_day1, ac_day2, ";
                            sql = sql + "\t\t ac_day3, ac_day4, ac_stock1, ac_stock2, ac_stock3, ac_stock4, ac_size1, ac_size2, ac_size3, ac_size4, ";
                            sql = sql + "\t\t ac_each1, ac_each2, ac_each3, ac_each4, ac_amount1, ac_amount2, ac_amount3, ac_amount4, ac_pay1, ";
                            sql = sql + "\t\t ac_pay2, ac_pay3, ac_pay4, ac_vat1, ac_vat2, ac_vat3, ac_vat4, cm_owner, cm_register, cm_name, ";
                            sql = sql + "\t\t cm_address, cm_uptae, cm_jongmok, cp_register, cp_name, cp_address, cp_uptae, cp_jongmok, ";
                            sql = sql + "\t\t memo0, memo1, memo2, memo3, memo4, totalmoney, total1, total2, total3, total4, bookno, ac_check, ";
                            sql = sql + "\t\t cp_owner, bookho, ta_codeNo, totaltax, totalpay, ta_status, ta_type) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@ac_year, @ac_month, @ac_day, @ac_space, @ac_month1, @ac_month2, @ac_month3, @ac_month4, @ac_day1, @ac_day2, ";
                            sql = sql + "\t\t @ac_day3, @ac_day4, @ac_stock1, @ac_stock2, @ac_stock3, @ac_stock4, @ac_size1, @ac_size2, @ac_size3, @ac_size4, ";
                            sql = sql + "\t\t @ac_each1, @ac_each2, @ac_each3, @ac_each4, @ac_amount1, @ac_amount2, @ac_amount3, @ac_amount4, @ac_pay1, ";
                            sql = sql + "\t\t @ac_pay2, @ac_pay3, @ac_pay4, @ac_vat1, @ac_vat2, @ac_vat3, @ac_vat4, @cm_owner, @cm_register, @cm_name, ";
                            sql = sql + "\t\t @cm_address, @cm_uptae, @cm_jongmok, @cp_register, @cp_name, @cp_address, @cp_uptae, @cp_jongmok, ";
                            sql = sql + "\t\t @memo0, @memo1, @memo2, @memo3, @memo4, @totalmoney, @total1, @total2, @total3, @total4, @bookno, @ac_check, ";
                            sql = sql + "\t\t @cp_owner, @bookho, @ta_codeNo, @totaltax, @totalpay, @ta_status, @ta_type) ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                            // ac_space comes from the gross. For example, 110000 has 6 digits,
                            // giving 5.
                            this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_grossMoney.ToString().Length);
                            this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                            // The memo is stored without the single-space substitution, so a blank
                            // memo becomes "".
                            this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                            this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                            this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                            num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                            this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                            num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                            this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                            // ac_pay1 receives the gross here, the same choice as the type "1"
                            // index 0 insert.
                            this.oleDbCommand1.Parameters.Add("@ac_pay1", li_grossMoney);
                            this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                            this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                            this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                            this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                            this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                            this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                            this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                            this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                            // With no client lookup, cp_register, cp_uptae, cp_jongmok and
                            // cp_owner are all "".
                            this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                            this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                            // str16 is still "" in this branch, so cp_address is stored empty.
                            this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                            this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                            this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            this.oleDbCommand1.Parameters.Add("@memo1", " ");
                            this.oleDbCommand1.Parameters.Add("@memo2", " ");
                            this.oleDbCommand1.Parameters.Add("@memo3", " ");
                            this.oleDbCommand1.Parameters.Add("@memo4", " ");
                            // totalmoney and total1 both take the gross from textBoxMoney.
                            this.oleDbCommand1.Parameters.Add("@totalmoney", li_grossMoney);
                            this.oleDbCommand1.Parameters.Add("@total1", li_grossMoney);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@total2", num3);
                            this.oleDbCommand1.Parameters.Add("@total3", num3);
                            this.oleDbCommand1.Parameters.Add("@total4", num3);
                            this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                            this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                            this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                            // num3 was set to 0.0 before total2, so ta_codeno is 0.
                            this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                            str = "";
                            string ls_digits = li_vat.ToString();
                            for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                            {
                                str = str + ls_digits.Substring(li_i - 1, 1);
                                if (li_i < ls_digits.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totaltax", str);
                            str = "";
                            // totalpay spaces the gross here rather than the supply amount. For
                            // example, 110000 gives "1 1 0 0 0 0".
                            ls_digits = li_grossMoney.ToString();
                            for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                            {
                                str = str + ls_digits.Substring(li_i - 1, 1);
                                if (li_i < ls_digits.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totalpay", str);
                            // The replacement invoice gets the same status and type as a newly
                            // inserted index 0 invoice.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            this.oleDbCommand1.Parameters.Add("@ta_type", "O");
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                            // The new invoice's key is the highest ta_no in the table, read right
                            // after the insert.
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            lcon_tax.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + li_taNo.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            // This branch ends after the relink without a refresh call to the main
                            // window.
                            this.oleDbCommand1.Dispose();
                        }
                    }
                    else if (li_receiptIndex == 3)
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            sql = " select ";
                            sql = sql + "\t\tta_no ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            // The key is concatenated as digits, for example "noteNo = 42".
                            sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // Only an entry that already has a linked invoice (ta_no > 0) and a
                            // client name gets its invoice rewritten. Otherwise nothing is
                            // changed.
                            li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // Both conditions must hold. A blank client or an entry with no linked
                            // invoice skips the rewrite without a message.
                            if ((this.textBoxClient.Text.Trim() != "") && (li_taNo > 0))
                            {
                                clientName = this.textBoxClient.Text.Trim();
                                sql = " select ";
                                sql = sql + "\t\tclientSn, type1, type2, cRepresent, address";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                // This reader runs outside the try below, so a NULL in any client
                                // column throws from GetString and ends the save.
                                OleDbDataReader lo_clientReader = this.oleDbCommand1.ExecuteReader();
                                cp_register = "";
                                cp_owner = "";
                                cp_uptae = "";
                                cp_jongmok = "";
                                // Resetting clears values from any earlier lookup before the
                                // reader fills them.
                                str16 = "";
                                while (lo_clientReader.Read())
                                {
                                    cp_register = lo_clientReader.GetString(0);
                                    cp_owner = lo_clientReader.GetString(3);
                                    cp_uptae = lo_clientReader.GetString(1);
                                    cp_jongmok = lo_clientReader.GetString(2);
                                    str16 = lo_clientReader.GetString(4);
                                }
                                lo_clientReader.Close();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = sql + "\t\tclientSn ";
                                sql = sql + " from ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // The result is discarded. An unknown client makes ToString
                                    // throw NullReferenceException, which the first catch below
                                    // absorbs silently.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection lcon_tax = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    // The tax file is opened only for a known client, so an
                                    // unknown name leaves taxAccount.dtz untouched.
                                    lcon_tax.Open();
                                    // Thousands separators are stripped before parsing, so
                                    // "1,000" becomes 1000.
                                    li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    // li_totalMoney is read from textBoxMoney here rather than
                                    // computed from its parts, so a typed total that differs from
                                    // supply plus VAT is kept as typed.
                                    li_totalMoney = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                                    // The SET list order is the same as the insert's column list
                                    // minus ta_status and ta_type, and the Parameters.Add calls
                                    // below follow it.
                                    sql = " update ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tac_year = @ac_year, ";
                                    sql = sql + "\t\tac_month = @ac_month, ";
                                    sql = sql + "\t\tac_day = @ac_day, ";
                                    sql = sql + "\t\tac_space = @ac_space, ";
                                    sql = sql + "\t\tac_month1 = @ac_month1, ";
                                    sql = sql + "\t\tac_month2 = @ac_month2, ";
                                    sql = sql + "\t\tac_month3 = @ac_month3, ";
                                    sql = sql + "\t\tac_month4 = @ac_month4, ";
                                    sql = sql + "\t\tac_day1 = @ac_day1, ";
                                    sql = sql + "\t\tac_day2 = @ac_day2, ";
                                    sql = sql + "\t\tac_day3 = @ac_day3, ";
                                    sql = sql + "\t\tac_day4 = @ac_day4, ";
                                    sql = sql + "\t\tac_stock1 = @ac_stock1, ";
                                    sql = sql + "\t\tac_stock2 = @ac_stock2, ";
                                    sql = sql + "\t\tac_stock3 = @ac_stock3, ";
                                    sql = sql + "\t\tac_stock4 = @ac_stock4, ";
                                    sql = sql + "\t\tac_size1 = @ac_size1, ";
                                    sql = sql + "\t\tac_size2 = @ac_size2, ";
                                    sql = sql + "\t\tac_size3 = @ac_size3, ";
                                    sql = sql + "\t\tac_size4 = @ac_size4, ";
                                    sql = sql + "\t\tac_each1 = @ac_each1, ";
                                    sql = sql + "\t\tac_each2 = @ac_each2, ";
                                    sql = sql + "\t\tac_each3 = @ac_each3, ";
                                    sql = sql + "\t\tac_each4 = @ac_each4, ";
                                    sql = sql + "\t\tac_amount1 = @ac_amount1, ";
                                    sql = sql + "\t\tac_amount2 = @ac_amount2, ";
                                    sql = sql + "\t\tac_amount3 = @ac_amount3, ";
                                    sql = sql + "\t\tac_amount4 = @ac_amount4, ";
                                    sql = sql + "\t\tac_pay1 = @ac_pay1, ";
                                    sql = sql + "\t\tac_pay2 = @ac_pay2, ";
                                    sql = sql + "\t\tac_pay3 = @ac_pay3, ";
                                    sql = sql + "\t\tac_pay4 = @ac_pay4, ";
                                    sql = sql + "\t\tac_vat1 = @ac_vat1, ";
                                    sql = sql + "\t\tac_vat2 = @ac_vat2, ";
                                    sql = sql + "\t\tac_vat3 = @ac_vat3, ";
                                    sql = sql + "\t\tac_vat4 = @ac_vat4, ";
                                    sql = sql + "\t\tcm_owner = @cm_owner, ";
                                    sql = sql + "\t\tcm_register = @cm_register, ";
                                    sql = sql + "\t\tcm_name = @cm_name, ";
                                    sql = sql + "\t\tcm_address = @cm_address, ";
                                    sql = sql + "\t\tcm_uptae = @cm_uptae, ";
                                    sql = sql + "\t\tcm_jongmok = @cm_jongmok, ";
                                    sql = sql + "\t\tcp_register = @cp_register, ";
                                    sql = sql + "\t\tcp_name = @cp_name, ";
                                    sql = sql + "\t\tcp_address = @cp_address, ";
                                    sql = sql + "\t\tcp_uptae = @cp_uptae, ";
                                    sql = sql + "\t\tcp_jongmok = @cp_jongmok, ";
                                    sql = sql + "\t\tmemo0 = @memo0, ";
                                    sql = sql + "\t\tmemo1 = @memo1, ";
                                    sql = sql + "\t\tmemo2 = @memo2, ";
                                    sql = sql + "\t\tmemo3 = @memo3, ";
                                    sql = sql + "\t\tmemo4 = @memo4, ";
                                    sql = sql + "\t\ttotalmoney = @totalmoney, ";
                                    sql = sql + "\t\ttotal1 = @total1, ";
                                    sql = sql + "\t\ttotal2 = @total2, ";
                                    sql = sql + "\t\ttotal3 = @total3, ";
                                    sql = sql + "\t\ttotal4 = @total4, ";
                                    sql = sql + "\t\tbookno = @bookno, ";
                                    sql = sql + "\t\tac_check = @ac_check, ";
                                    sql = sql + "\t\tcp_owner = @cp_owner, ";
                                    sql = sql + "\t\tbookho = @bookho, ";
                                    sql = sql + "\t\tta_codeNo = @ta_codeNo, ";
                                    sql = sql + "\t\ttotaltax = @totaltax, ";
                                    sql = sql + "\t\ttotalpay = @totalpay ";
                                    sql = sql + " where ";
                                    // The linked invoice is updated in place by its ta_no.
                                    // ta_codeNo is reset to 0 here.
                                    sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    // ac_space uses the typed total's length. For example, 55000
                                    // gives 11 - 5 = 6.
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_totalMoney.ToString().Length);
                                    this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                    // A blank memo is stored as "" here, without the single-space
                                    // substitution.
                                    this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                                    this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                    this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                    num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                                    num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                                    this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                                    // ac_pay1 is the supply amount, matching the index 3 insert.
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pureMoney);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    // totalmoney and total1 store the typed total from
                                    // textBoxMoney.
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", li_totalMoney);
                                    this.oleDbCommand1.Parameters.Add("@total1", li_totalMoney);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                    str = "";
                                    string ls_digits = li_vat.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    // The VAT digits are spaced twice. Only the second result is
                                    // bound to @totaltax, and both passes produce the same string.
                                    str = "";
                                    ls_digits = li_vat.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    // The value bound here is the second pass's VAT string, for
                                    // example "1 0 0 0 0" for 10000.
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    ls_digits = li_pureMoney.ToString();
                                    for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                    {
                                        str = str + ls_digits.Substring(li_i - 1, 1);
                                        if (li_i < ls_digits.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    // totalpay spaces the supply amount. For example, 50000 gives
                                    // "5 0 0 0 0".
                                    this.oleDbCommand1.Parameters.Add("@totalpay", str);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_no) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    sql = sql + "\twhere ";
                                    // If the updated row exists, this reads back its own key. If
                                    // the update matched nothing, max returns DBNull, the
                                    // conversion throws, and the general catch below shows the
                                    // message.
                                    sql = sql + "\t\tta_no = ? ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                    this.oleDbCommand1.Parameters.Add("@ta_no", li_taNo);
                                    // The key of the invoice just updated is read back for the
                                    // link.
                                    li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    lcon_tax.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    ((millionaireMain)this.MdiParent).setTax2(true);
                                }
                                catch (NullReferenceException)
                                {
                                    // A client missing from clientTable fails the existence check
                                    // above, and the invoice is left as it is.
                                }
                                catch (Exception ex)
                                {
                                    // Any failure other than an unknown client shows the
                                    // exception's own text, and the invoice link stays as it was.
                                    MessageBox.Show(ex.Message);
                                }
                                // The command is disposed after every outcome of the try.
                                this.oleDbCommand1.Dispose();
                            }
                        }
                    }
                    else if ((li_receiptIndex == 2) && this.radioButtonCreateReceiptYes.Checked)
                    {
                        // Index 2 on type "1" mirrors the index 3 branch, but li_totalMoney is recomputed
                        // as supply plus VAT instead of being read from textBoxMoney.
                        li_noteNo = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        sql = " select ";
                        sql = sql + "\t\tta_no ";
                        sql = sql + "\tfrom ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        // The entry's current link is read here. A link of 0 makes the test below
                        // skip the rewrite.
                        li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();
                        // As with index 3, a blank client or no linked invoice leaves everything
                        // unchanged.
                        if ((this.textBoxClient.Text.Trim() != "") && (li_taNo > 0))
                        {
                            clientName = this.textBoxClient.Text.Trim();
                            sql = " select ";
                            sql = sql + "\t\tclientSn, type1, type2, cRepresent, address";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tclientTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tclientName = @clientName";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                            OleDbDataReader lo_clientReader = this.oleDbCommand1.ExecuteReader();
                            cp_register = "";
                            cp_owner = "";
                            cp_uptae = "";
                            cp_jongmok = "";
                            str16 = "";
                            while (lo_clientReader.Read())
                            {
                                cp_register = lo_clientReader.GetString(0);
                                cp_owner = lo_clientReader.GetString(3);
                                cp_uptae = lo_clientReader.GetString(1);
                                cp_jongmok = lo_clientReader.GetString(2);
                                str16 = lo_clientReader.GetString(4);
                            }
                            lo_clientReader.Close();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tclientSn ";
                            sql = sql + " from ";
                            sql = sql + "\t\tclientTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tclientName = @clientName";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                            try
                            {
                                // The existence check works as in index 3: an unknown client
                                // throws NullReferenceException, and the empty catch below ignores
                                // it.
                                this.oleDbCommand1.ExecuteScalar().ToString();
                                OleDbConnection lcon_tax = new OleDbConnection();
                                if (millionaireMain.is_dbFolder == "기본 폴더")
                                {
                                    lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_startupPath + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                else
                                {
                                    lcon_tax.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                lcon_tax.Open();
                                li_pureMoney = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                li_vat = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                // For example, 100000 + 10000 gives 110000. That figure is used
                                // for ac_space and the totals even if textBoxMoney shows something
                                // else.
                                li_totalMoney = li_pureMoney + li_vat;
                                sql = " update ";
                                sql = sql + "\t\ttaxAccountTable ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tac_year = @ac_year, ";
                                sql = sql + "\t\tac_month = @ac_month, ";
                                sql = sql + "\t\tac_day = @ac_day, ";
                                sql = sql + "\t\tac_space = @ac_space, ";
                                sql = sql + "\t\tac_month1 = @ac_month1, ";
                                sql = sql + "\t\tac_month2 = @ac_month2, ";
                                sql = sql + "\t\tac_month3 = @ac_month3, ";
                                sql = sql + "\t\tac_month4 = @ac_month4, ";
                                sql = sql + "\t\tac_day1 = @ac_day1, ";
                                sql = sql + "\t\tac_day2 = @ac_day2, ";
                                sql = sql + "\t\tac_day3 = @ac_day3, ";
                                sql = sql + "\t\tac_day4 = @ac_day4, ";
                                sql = sql + "\t\tac_stock1 = @ac_stock1, ";
                                sql = sql + "\t\tac_stock2 = @ac_stock2, ";
                                sql = sql + "\t\tac_stock3 = @ac_stock3, ";
                                sql = sql + "\t\tac_stock4 = @ac_stock4, ";
                                sql = sql + "\t\tac_size1 = @ac_size1, ";
                                sql = sql + "\t\tac_size2 = @ac_size2, ";
                                sql = sql + "\t\tac_size3 = @ac_size3, ";
                                sql = sql + "\t\tac_size4 = @ac_size4, ";
                                sql = sql + "\t\tac_each1 = @ac_each1, ";
                                sql = sql + "\t\tac_each2 = @ac_each2, ";
                                sql = sql + "\t\tac_each3 = @ac_each3, ";
                                sql = sql + "\t\tac_each4 = @ac_each4, ";
                                sql = sql + "\t\tac_amount1 = @ac_amount1, ";
                                sql = sql + "\t\tac_amount2 = @ac_amount2, ";
                                sql = sql + "\t\tac_amount3 = @ac_amount3, ";
                                sql = sql + "\t\tac_amount4 = @ac_amount4, ";
                                sql = sql + "\t\tac_pay1 = @ac_pay1, ";
                                sql = sql + "\t\tac_pay2 = @ac_pay2, ";
                                sql = sql + "\t\tac_pay3 = @ac_pay3, ";
                                sql = sql + "\t\tac_pay4 = @ac_pay4, ";
                                sql = sql + "\t\tac_vat1 = @ac_vat1, ";
                                sql = sql + "\t\tac_vat2 = @ac_vat2, ";
                                sql = sql + "\t\tac_vat3 = @ac_vat3, ";
                                sql = sql + "\t\tac_vat4 = @ac_vat4, ";
                                sql = sql + "\t\tcm_owner = @cm_owner, ";
                                sql = sql + "\t\tcm_register = @cm_register, ";
                                sql = sql + "\t\tcm_name = @cm_name, ";
                                sql = sql + "\t\tcm_address = @cm_address, ";
                                sql = sql + "\t\tcm_uptae = @cm_uptae, ";
                                sql = sql + "\t\tcm_jongmok = @cm_jongmok, ";
                                sql = sql + "\t\tcp_register = @cp_register, ";
                                sql = sql + "\t\tcp_name = @cp_name, ";
                                sql = sql + "\t\tcp_address = @cp_address, ";
                                sql = sql + "\t\tcp_uptae = @cp_uptae, ";
                                sql = sql + "\t\tcp_jongmok = @cp_jongmok, ";
                                sql = sql + "\t\tmemo0 = @memo0, ";
                                sql = sql + "\t\tmemo1 = @memo1, ";
                                sql = sql + "\t\tmemo2 = @memo2, ";
                                sql = sql + "\t\tmemo3 = @memo3, ";
                                sql = sql + "\t\tmemo4 = @memo4, ";
                                sql = sql + "\t\ttotalmoney = @totalmoney, ";
                                sql = sql + "\t\ttotal1 = @total1, ";
                                sql = sql + "\t\ttotal2 = @total2, ";
                                sql = sql + "\t\ttotal3 = @total3, ";
                                sql = sql + "\t\ttotal4 = @total4, ";
                                sql = sql + "\t\tbookno = @bookno, ";
                                sql = sql + "\t\tac_check = @ac_check, ";
                                sql = sql + "\t\tcp_owner = @cp_owner, ";
                                sql = sql + "\t\tbookho = @bookho, ";
                                sql = sql + "\t\tta_codeNo = @ta_codeNo, ";
                                sql = sql + "\t\ttotaltax = @totaltax, ";
                                sql = sql + "\t\ttotalpay = @totalpay ";
                                sql = sql + " where ";
                                sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                // ac_space uses the recomputed gross. For example, 110000 gives 5.
                                this.oleDbCommand1.Parameters.Add("@ac_space", 11 - li_totalMoney.ToString().Length);
                                this.oleDbCommand1.Parameters.Add("@ac_month1", this.is_date.Substring(4, 2));
                                this.oleDbCommand1.Parameters.Add("@ac_month2", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_month3", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_month4", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_day1", this.is_date.Substring(6, 2));
                                this.oleDbCommand1.Parameters.Add("@ac_day2", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_day3", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_day4", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_stock1", this.textBoxNoteMemo.Text.Trim());
                                this.oleDbCommand1.Parameters.Add("@ac_stock2", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_stock3", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_stock4", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_size1", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_size2", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_size3", " ");
                                this.oleDbCommand1.Parameters.Add("@ac_size4", " ");
                                num3 = Convert.ToDouble(this.textBoxNoteEach.Text.Replace(",", ""));
                                this.oleDbCommand1.Parameters.Add("@ac_each1", num3);
                                num3 = 0.0;
                                this.oleDbCommand1.Parameters.Add("@ac_each2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_each3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_each4", num3);
                                num3 = Convert.ToDouble(this.textBoxNoteAmount.Text.Replace(",", ""));
                                this.oleDbCommand1.Parameters.Add("@ac_amount1", num3);
                                num3 = 0.0;
                                this.oleDbCommand1.Parameters.Add("@ac_amount2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_amount3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_amount4", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_pay1", li_pureMoney);
                                this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat1", li_vat);
                                this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                this.oleDbCommand1.Parameters.Add("@cm_name", cm_name);
                                this.oleDbCommand1.Parameters.Add("@cm_address", cm_address);
                                this.oleDbCommand1.Parameters.Add("@cm_uptae", cm_uptae);
                                this.oleDbCommand1.Parameters.Add("@cm_jongmok", cm_jongmok);
                                this.oleDbCommand1.Parameters.Add("@cp_register", cp_register);
                                this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                this.oleDbCommand1.Parameters.Add("@cp_uptae", cp_uptae);
                                this.oleDbCommand1.Parameters.Add("@cp_jongmok", cp_jongmok);
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                this.oleDbCommand1.Parameters.Add("@totalmoney", li_totalMoney);
                                this.oleDbCommand1.Parameters.Add("@total1", li_totalMoney);
                                num3 = 0.0;
                                this.oleDbCommand1.Parameters.Add("@total2", num3);
                                this.oleDbCommand1.Parameters.Add("@total3", num3);
                                this.oleDbCommand1.Parameters.Add("@total4", num3);
                                this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                this.oleDbCommand1.Parameters.Add("@cp_owner", cp_owner);
                                this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                str = "";
                                string ls_digits = li_vat.ToString();
                                for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                {
                                    str = str + ls_digits.Substring(li_i - 1, 1);
                                    if (li_i < ls_digits.Length)
                                    {
                                        str = str + " ";
                                    }
                                }
                                str = "";
                                ls_digits = li_vat.ToString();
                                for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                {
                                    str = str + ls_digits.Substring(li_i - 1, 1);
                                    if (li_i < ls_digits.Length)
                                    {
                                        str = str + " ";
                                    }
                                }
                                // The second pass's result is bound, so totaltax holds the spaced
                                // VAT digits.
                                this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                str = "";
                                ls_digits = li_pureMoney.ToString();
                                for (int li_i = 1; li_i < (ls_digits.Length + 1); li_i++)
                                {
                                    str = str + ls_digits.Substring(li_i - 1, 1);
                                    if (li_i < ls_digits.Length)
                                    {
                                        str = str + " ";
                                    }
                                }
                                this.oleDbCommand1.Parameters.Add("@totalpay", str);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = sql + "\t\tmax(ta_no) ";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\ttaxAccountTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tta_no = ? ";
                                this.oleDbCommand1 = new OleDbCommand(sql, lcon_tax);
                                this.oleDbCommand1.Parameters.Add("@ta_no", li_taNo);
                                // The key of the invoice just updated is read back by its own
                                // ta_no. If no row matched, the conversion throws into the general
                                // catch.
                                li_taNo = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                lcon_tax.Close();
                                sql = " update ";
                                sql = sql + "\t\tnoteData ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tta_no = " + li_taNo.ToString();
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = " + li_noteNo.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                ((millionaireMain)this.MdiParent).setTax2(true);
                            }
                            catch (NullReferenceException)
                            {
                            }
                            catch (Exception ex)
                            {
                                // Failures other than an unknown client show the exception's own
                                // text.
                                MessageBox.Show(ex.Message);
                            }
                            // The command is disposed whichever way the try ended.
                            this.oleDbCommand1.Dispose();
                        }
                    }
                }
            }
            // The main connection is closed before the main window is told to refresh, so its
            // reload does not compete with this form's open connection.
            this.oleDbConnection1.Close();
            // Either flag is set only on the insert path. The edit path calls setTax1 or setTax2
            // directly inside its branches.
            if (this.ib_parentSetTax1)
            {
                ((millionaireMain)this.MdiParent).setTax1(true);
            }
            // Within one call at most one of these flags is set here, because type "2" branches
            // set the first and type "1" branches the second. Both are fields, and this method
            // never resets them.
            if (this.ib_parentSetTax2)
            {
                ((millionaireMain)this.MdiParent).setTax2(true);
            }
            // The edit path reaches this return even when its noteData update failed and only a
            // message was shown.
            return true;
        }
    }
}

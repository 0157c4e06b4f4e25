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
                this.ib_new = true;
            }
            // The pop-up pickers are hidden first so they are no longer over the form after the
            // save.
            this.monthCalendarDate.Visible = false;
            this.panel_code.Visible = false;
            this.panel_client.Visible = false;
            this.panel_notememo_mini.Visible = false;
            // num holds the noteData key that gets linked and num2 holds the tax record key
            // (ta_no). Both are reused by every branch below.
            int num = 0;
            int num2 = 0;
            double num3 = 0.0;
            string str = "";
            double num4 = 0.0;
            double num5 = 0.0;
            double num6 = 0.0;
            double num7 = 0.0;
            double num8 = 0.0;
            double num9 = 0.0;
            int num10 = 0;
            int num11 = 0;
            int num12 = 0;
            string cm_register = "";
            string sql = "";
            string str5 = Application.StartupPath;
            string str6 = "";
            string str7 = "";
            string cm_owner = "";
            string str10 = "";
            string str11 = "";
            string str12 = "";
            string str13 = "";
            string str14 = "";
            string str15 = "";
            string str16 = "";
            string clientName = "";
            // num13 is the unpaid amount. A non-zero value decides whether the ledger memo and the
            // tax memo carry the outstanding-balance marker.
            int num13 = 0;
            try
            {
                // Thousands separators are stripped before parsing, so "20,000" becomes 20000.
                // Text that is empty or not a number counts as 0 here.
                num13 = Convert.ToInt32(this.textBoxNotPaidMoney.Text.Replace(",", "").Trim());
            }
            catch (Exception)
            {
                num13 = 0;
            }
            // The shared connection may already be open from the form's other work. It is only
            // opened when it is closed, and it is closed again at the end of the method.
            if (this.oleDbConnection1.State == ConnectionState.Closed)
            {
                this.oleDbConnection1.Open();
            }
            // The issuing company's own details are only needed when a tax record is going to be
            // generated.
            if (this.radioButtonCreateReceiptYes.Checked)
            {
                sql = " select ";
                sql = sql + "\t\tcm_register, cm_name, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_type ";
                sql = sql + "\tfrom ";
                sql = sql + "\t\tcompanyInformation ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                OleDbDataReader reader = this.oleDbCommand1.ExecuteReader();
                // When companyInformation has several rows, the last one read wins. The
                // registration number and name come from static fields on millionaireMain, not
                // from the reader.
                while (reader.Read())
                {
                    cm_register = millionaireMain.is_register;
                    str6 = millionaireMain.is_name;
                    cm_owner = reader.GetString(2);
                    str10 = reader.GetString(3);
                    str11 = reader.GetString(4);
                    str12 = reader.GetString(5);
                }
                reader.Close();
                this.oleDbCommand1.Dispose();
            }
            // The account code is checked after the company lookup but before anything is written.
            // An empty code therefore leaves the database untouched, apart from closing the
            // connection.
            if (this.is_code == "")
            {
                MessageBox.Show("계정이 올바르게 선택되지 않았습니다.\r\n\r\n좌측에서 계정을 클릭하여 계정을 선택해주십시오..", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textBoxCode.Focus();
                this.oleDbConnection1.Close();
                return false;
            }
            // An empty total is stored as "0" so the later Convert.ToInt32 calls on textBoxMoney
            // do not throw.
            if (this.textBoxMoney.Text.Trim() == "")
            {
                this.textBoxMoney.Text = "0";
            }
            // Insert path: a brand-new ledger row.
            if (this.ib_new)
            {
                // OleDb binds parameters by position, not by name. The order of Parameters.Add
                // calls must match the order of the placeholders in this column list.
                sql = " insert into noteData ";
                sql = sql + "\t\t(notedate, codeid, notecompany, notedetail, a_money, a_tax, b_money, b_tax, c_money, c_tax, a_cashNoteMoney, b_cashNoteMoney, noterecipt, notememo, p_no, noteAmount, noteEach, paidMoney, clientMemo) ";
                sql = sql + "\tvalues ";
                sql = sql + "\t\t(@notedate, @codeid, @notecompany, @notedetail, @a_money, @a_tax, @b_money, @b_tax, @c_money, @c_tax, @a_cashNoteMoney, @b_cashNoteMoney,@noterecipt, @notememo, @p_no, @noteAmount, @noteEach, @paidMoney, @clientMemo) ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                this.oleDbCommand1.Parameters.Add("@notedate", this.is_date);
                this.oleDbCommand1.Parameters.Add("@codeid", this.is_code);
                if (this.textBoxClient.Text.Trim() == "")
                {
                    // Blank text fields are stored as a single space rather than an empty string,
                    // and the same convention is used for every optional column below.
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
                // The amount is split into the a_, b_ or c_ columns according to is_codeType "1",
                // "2" or "3". The other two pairs stay 0, so exactly one pair carries the values.
                if (this.is_codeType == "1")
                {
                    num4 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num4 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_money", num4);
                if (this.is_codeType == "1")
                {
                    num5 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num5 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_tax", num5);
                if (this.is_codeType == "2")
                {
                    num6 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num6 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_money", num6);
                if (this.is_codeType == "2")
                {
                    num7 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num7 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_tax", num7);
                if (this.is_codeType == "3")
                {
                    num8 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num8 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_money", num8);
                if (this.is_codeType == "3")
                {
                    num9 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num9 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_tax", num9);
                // The cash-note totals are supply amount plus VAT for the matching pair. For
                // example, 100000 + 10000 gives 110000, and the pair that does not apply gives 0.
                this.oleDbCommand1.Parameters.Add("@a_cashNoteMoney", num4 + num5);
                this.oleDbCommand1.Parameters.Add("@b_cashNoteMoney", num6 + num7);
                // The receipt kind is stored as the combo index. The branches below treat 0, 2, 3
                // and 4 differently and 1 specially on edit, so the combo order must not change.
                int selectedIndex = this.comboBoxReceipt.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@noterecipt", selectedIndex);
                // The memo marker depends on both the code type and whether an unpaid amount
                // exists. Type "3" never gets a marker.
                if (this.is_codeType == "1")
                {
                    if (num13 != 0)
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
                    if (num13 != 0)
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
                int index = this.comboBoxProject.SelectedIndex;
                // comboBoxProjectNo runs parallel to comboBoxProject, and the project number is
                // taken from the same index. The two lists must stay the same length and in the
                // same order.
                this.oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(this.comboBoxProjectNo.Items[index].ToString()));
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
                    num16 = Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", ""));
                }
                catch (Exception)
                {
                    num16 = 0;
                }
                this.oleDbCommand1.Parameters.Add("@noteEach", num16);
                // The amount paid is the total minus the unpaid part. For example, 50000 - 20000
                // gives 30000. The unpaid part reuses num13 above; the total parse is not guarded
                // and throws on non-numeric text.
                int num17 = num13;
                int num18 = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                int num19 = num18 - num17;
                this.oleDbCommand1.Parameters.Add("@paidMoney", num19);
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
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    this.oleDbCommand1.Dispose();
                    this.oleDbConnection1.Close();
                    return false;
                }
                this.oleDbCommand1.Dispose();
                // The new row's key is taken as the highest noteNo. This holds only while no other
                // insert reaches noteData between the insert and this query.
                sql = " select max (noteNo) from noteData ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                int num20 = 0;
                try
                {
                    // If the query fails, num20 stays 0, and the stock rows below are linked to
                    // noteNo 0.
                    num20 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                }
                catch (Exception)
                {
                }
                this.oleDbCommand1.Dispose();
                // The stock-out row is tied to the ledger row through noteNo, which lets the edit
                // path later find it and update it instead of adding a duplicate.
                if (this.checkBoxCreateStockOutput.Checked)
                {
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
                    this.oleDbCommand1.Parameters.Add("@noteNo", num20);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                    ((millionaireMain)this.MdiParent).readStockOutAgain();
                }
                // For stock received, the item code and warehouse are looked up by item name. If
                // no item matches, a single-space code and warehouse 0 are used. If several items
                // match, the last row read wins.
                if (this.checkBoxCreateStockInput.Checked)
                {
                    string str18 = " ";
                    int num21 = 0;
                    sql = " select ";
                    sql = sql + "\t\tst_code, wh_no ";
                    sql = sql + " from ";
                    sql = sql + "\t\tstockRegisterTable ";
                    sql = sql + "\twhere ";
                    sql = sql + "\t\tst_name = @st_name ";
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                    OleDbDataReader reader2 = this.oleDbCommand1.ExecuteReader();
                    while (reader2.Read())
                    {
                        str18 = reader2.GetString(0);
                        num21 = reader2.GetInt32(1);
                    }
                    reader2.Close();
                    this.oleDbCommand1.Dispose();
                    sql = " insert into stockInTable ";
                    sql = sql + "\t\t(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
                    sql = sql + "\tvalues ";
                    sql = sql + "\t\t(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                    this.oleDbCommand1.Parameters.Add("@st_code", str18);
                    this.oleDbCommand1.Parameters.Add("@st_size", " ");
                    this.oleDbCommand1.Parameters.Add("@st_each", " ");
                    this.oleDbCommand1.Parameters.Add("@wh_no", num21);
                    this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                    // The unit price is multiplied by 1.1 before storing, so 1000 becomes 1100.0.
                    // st_price therefore receives a double even though the input is an integer.
                    this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                    this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                    this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                    this.oleDbCommand1.Parameters.Add("@noteNo", num20);
                    this.oleDbCommand1.ExecuteNonQuery();
                    this.oleDbCommand1.Dispose();
                    ((millionaireMain)this.MdiParent).readStockInAgain();
                }
                // Tax records are only generated on request. For type "2" they go to
                // taxAccountGetTable and for type "1" to taxAccountTable, both in the separate
                // taxAccount.dtz database.
                if (this.radioButtonCreateReceiptYes.Checked)
                {
                    if (this.is_codeType == "2")
                    {
                        if (selectedIndex == 0)
                        {
                            // Unlike num20, this key is limited to rows with cashNoteOnly = 'N'.
                            // The result is the newest non-cash-note entry, which is expected to
                            // be the row just inserted.
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            OleDbConnection connection = new OleDbConnection();
                            // taxAccount.dtz sits next to the executable when the folder setting
                            // holds the default-folder text. Otherwise it sits in the configured
                            // folder. The same rule is repeated for every tax connection in this
                            // method.
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                connection.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                connection.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            // Each tax branch opens its own short-lived connection and closes it
                            // before updating noteData on the main connection.
                            connection.Open();
                            sql = " insert into taxAccountGetTable ";
                            sql = sql + "\t\t(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection);
                            this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                            if (this.textBoxClient.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                            }
                            if (num13 != 0)
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            }
                            this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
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
                            // ta_status records which receipt kind produced the tax record. The
                            // literals used here must match what the tax screens filter on.
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The new tax record's key is taken as max(ta_no). This relies on no
                            // other insert into the table between the two statements.
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection);
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            connection.Close();
                            // noteData.ta_no is the back-link to the tax record. The edit path
                            // reads it to find, update or delete the tax record, and 0 means no
                            // link.
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            // Both keys are integers, so they are concatenated directly into the
                            // SQL here rather than bound as parameters.
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // The flag makes the main window refresh its tax-received view once,
                            // after the connection is closed at the end.
                            this.ib_parentSetTax1 = true;
                        }
                        else if (((selectedIndex == 3) && (this.textBoxVat.Text != "0")) || ((selectedIndex == 4) && this.checkBoxCardVat.Checked && (this.textBoxVat.Text != "0")))
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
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
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                try
                                {
                                    // ExecuteScalar returns null when no client matches, so
                                    // ToString throws. The catch below then shows the
                                    // unknown-client message instead of creating the record.
                                    str16 = this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection connection2 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        connection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        connection2.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    connection2.Open();
                                    sql = " insert into taxAccountGetTable ";
                                    // For this receipt kind the supply amount goes to totalmoney
                                    // and the VAT to totaltax separately. The index 0 and 2
                                    // branches store only the gross total.
                                    sql = sql + "\t\t(get_date, cp_name, totaltax, memo0, buy_date, totalmoney, as_stock, gettype, businessCode, noteNo, ta_status) ";
                                    sql = sql + " values ";
                                    sql = sql + "\t\t(@get_date, @cp_name, @totaltax, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @businessCode, @noteNo, @ta_status) ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection2);
                                    this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                                    if (this.textBoxClient.Text.Trim() == "")
                                    {
                                        this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", Convert.ToInt32(this.textBoxVat.Text.Replace(",", "")));
                                    if (num13 != 0)
                                    {
                                        this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                                    }
                                    else
                                    {
                                        this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    }
                                    this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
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
                                    this.oleDbCommand1.Parameters.Add("@businessCode", str16);
                                    this.oleDbCommand1.Parameters.Add("@noteNo", num);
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
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection2);
                                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    connection2.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + num2.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + num.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    this.ib_parentSetTax1 = true;
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                // This runs after the try and the catch as well. On the success
                                // path the command was already disposed, and disposing it again is
                                // harmless.
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if (selectedIndex == 2)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            OleDbConnection connection3 = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                connection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                connection3.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            connection3.Open();
                            sql = " insert into taxAccountGetTable ";
                            sql = sql + "\t\t(get_date, cp_name, memo0, buy_date, totalmoney, as_stock, gettype, ta_status, noteNo) ";
                            sql = sql + " values ";
                            sql = sql + "\t\t(@get_date, @cp_name, @memo0, @buy_date, @totalmoney, @as_stock, @gettype, @ta_status, @noteNo) ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection3);
                            this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                            if (this.textBoxClient.Text.Trim() == "")
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                            }
                            if (num13 != 0)
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", "미결");
                            }
                            else
                            {
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            }
                            this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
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
                            this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection3);
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            connection3.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            this.ib_parentSetTax1 = true;
                        }
                    }
                    else if (this.is_codeType == "1")
                    {
                        if (selectedIndex == 0)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            // For index 0 on type "1", no client lookup runs. The cp_ fields other
                            // than cp_name therefore keep their initial empty values.
                            clientName = this.textBoxClient.Text.Trim();
                            OleDbConnection connection4 = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                connection4.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                connection4.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            connection4.Open();
                            // Here num12 is supply plus VAT. For example, 100000 + 10000 gives
                            // 110000.
                            num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                            num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                            num12 = num10 + num11;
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
                            this.oleDbCommand1 = new OleDbCommand(sql, connection4);
                            // is_date is assumed to be an 8-character yyyyMMdd string. "20120906"
                            // splits into year "2012", month "09" and day "06", and a shorter
                            // value throws here.
                            this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                            // ac_space is the number of unused positions in an 11-digit amount
                            // field. For example, 110000 has 6 digits, which gives 11 - 6 = 5.
                            this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num12.ToString().Length);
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
                            // Only the first of the four item lines is filled in from the form.
                            // Lines 2 to 4 get 0 or a space.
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
                            // In this branch ac_pay1 receives the gross total num12. The index 2
                            // and 3 branches put the supply amount num10 there instead.
                            this.oleDbCommand1.Parameters.Add("@ac_pay1", num12);
                            this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                            this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                            this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                            this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                            this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                            this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                            this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                            this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                            this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                            this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                            this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                            this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                            this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            this.oleDbCommand1.Parameters.Add("@memo1", " ");
                            this.oleDbCommand1.Parameters.Add("@memo2", " ");
                            this.oleDbCommand1.Parameters.Add("@memo3", " ");
                            this.oleDbCommand1.Parameters.Add("@memo4", " ");
                            this.oleDbCommand1.Parameters.Add("@totalmoney", num12);
                            this.oleDbCommand1.Parameters.Add("@total1", num12);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@total2", num3);
                            this.oleDbCommand1.Parameters.Add("@total3", num3);
                            this.oleDbCommand1.Parameters.Add("@total4", num3);
                            this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                            this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                            this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                            // The parameter name's casing differs from the column list, which is
                            // harmless because OleDb binds parameters by position.
                            this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                            // This builds the digits of the VAT separated by single spaces, so
                            // 12345 becomes "1 2 3 4 5". No space follows the last digit, and 0
                            // becomes "0".
                            str = "";
                            string str20 = num11.ToString();
                            for (int i = 1; i < (str20.Length + 1); i++)
                            {
                                str = str + str20.Substring(i - 1, 1);
                                if (i < str20.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totaltax", str);
                            str = "";
                            // The same spacing is applied to the supply amount. For example,
                            // 100000 becomes "1 0 0 0 0 0".
                            str20 = num10.ToString();
                            for (int j = 1; j < (str20.Length + 1); j++)
                            {
                                str = str + str20.Substring(j - 1, 1);
                                if (j < str20.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totalpay", str);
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
                            this.oleDbCommand1 = new OleDbCommand(sql, connection4);
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            connection4.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            // Type "1" records set the second flag, which refreshes the other tax
                            // view in the main window.
                            this.ib_parentSetTax2 = true;
                        }
                        else if (((selectedIndex == 3) && (this.textBoxVat.Text != "0")) || ((selectedIndex == 4) && (this.textBoxVat.Text != "0") && this.checkBoxCardVat.Checked))
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            if (this.textBoxClient.Text.Trim() != "")
                            {
                                // The client's registration number, business type, item and
                                // address are copied into the record. If the name matches no row,
                                // all four stay empty.
                                clientName = this.textBoxClient.Text.Trim();
                                sql = " select ";
                                sql = sql + "\t\tclientSn, type1, type2, cRepresent, address";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\tclientTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tclientName = @clientName";
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.Parameters.Add("@clientName", this.textBoxClient.Text.Trim());
                                OleDbDataReader reader3 = this.oleDbCommand1.ExecuteReader();
                                str13 = "";
                                str7 = "";
                                str14 = "";
                                str15 = "";
                                str16 = "";
                                // When several clients share the name, the last row read supplies
                                // the details.
                                while (reader3.Read())
                                {
                                    str13 = reader3.GetString(0);
                                    str7 = reader3.GetString(3);
                                    str14 = reader3.GetString(1);
                                    str15 = reader3.GetString(2);
                                    str16 = reader3.GetString(4);
                                }
                                reader3.Close();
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
                                    // The result is discarded, and the call only serves as an
                                    // existence check: a missing client makes ToString throw,
                                    // which skips the tax record.
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection connection5 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        connection5.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        connection5.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    connection5.Open();
                                    long num24 = 0L;
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_codeNo) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    sql = sql + "\twhere ";
                                    // The date parts are concatenated into the SQL text as quoted
                                    // literals. They come from is_date, not from free text.
                                    sql = sql + "\t\tac_year = '" + this.is_date.Substring(0, 4) + "' ";
                                    sql = sql + "\t\tand ac_month = '" + this.is_date.Substring(4, 2) + "' ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection5);
                                    try
                                    {
                                        str = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
                                        if (str == "")
                                        {
                                            // With no record yet this month, the numbering starts
                                            // from year*1000000 + month*10000. For 2012-09 that
                                            // gives 2012090000, and the increment below makes the
                                            // first number 2012090001. The calculation is done in
                                            // int, which stays in range only for years up to 2147.
                                            num24 = (Convert.ToInt32(this.is_date.Substring(0, 4)) * 0xf4240) + (Convert.ToInt32(this.is_date.Substring(4, 2)) * 0x2710);
                                        }
                                        else
                                        {
                                            // Otherwise numbering continues from the month's
                                            // highest ta_codeNo. The value is parsed as long
                                            // because it is wider than an int.
                                            num24 = Convert.ToInt64(str);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // The same seed applies when the lookup fails, including
                                        // when ExecuteScalar returns null.
                                        num24 = (Convert.ToInt32(this.is_date.Substring(0, 4)) * 0xf4240) + (Convert.ToInt32(this.is_date.Substring(4, 2)) * 0x2710);
                                    }
                                    this.oleDbCommand1.Dispose();
                                    num24 += 1L;
                                    // This is reached only if the base was 0. The number then
                                    // becomes yyyyMM followed by "01", so "201209" becomes
                                    // 20120901.
                                    if (num24 == 1L)
                                    {
                                        num24 = Convert.ToInt64((Convert.ToInt32(this.is_date.Substring(0, 6)).ToString() + "01"));
                                    }
                                    num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    num12 = num10 + num11;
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
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection5);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num12.ToString().Length);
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
                                    // Here ac_pay1 is the supply amount and totalmoney the gross
                                    // amount.
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", num10);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", num12);
                                    this.oleDbCommand1.Parameters.Add("@total1", num12);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    // Only this branch stores a real invoice number. The other
                                    // branches store 0.
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", num24);
                                    str = "";
                                    string str21 = num11.ToString();
                                    for (int k = 1; k < (str21.Length + 1); k++)
                                    {
                                        str = str + str21.Substring(k - 1, 1);
                                        if (k < str21.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    str21 = num10.ToString();
                                    for (int m = 1; m < (str21.Length + 1); m++)
                                    {
                                        str = str + str21.Substring(m - 1, 1);
                                        if (m < str21.Length)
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
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection5);
                                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    connection5.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + num2.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + num.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    this.ib_parentSetTax2 = true;
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("세금 계산서 자동 생성으로 설정되어있는데 입력하신 거래처에 대한 정보가 없어 세금 계산서는 자동 생성하지 않습니다.\r\n\r\n거래처 란의 우측에 있는 [새로 등록] 을 클릭하여 등록 또는 [업무] -> [거래업체관리] 에서 거래처를 관리할 수 있습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                this.oleDbCommand1.Dispose();
                            }
                        }
                        else if (selectedIndex == 2)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(noteNo) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tcashNoteOnly = 'N' ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            num = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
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
                                OleDbDataReader reader4 = this.oleDbCommand1.ExecuteReader();
                                str13 = "";
                                str7 = "";
                                str14 = "";
                                str15 = "";
                                str16 = "";
                                while (reader4.Read())
                                {
                                    str13 = reader4.GetString(0);
                                    str7 = reader4.GetString(3);
                                    str14 = reader4.GetString(1);
                                    str15 = reader4.GetString(2);
                                    str16 = reader4.GetString(4);
                                }
                                reader4.Close();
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
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection connection6 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        connection6.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        connection6.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    connection6.Open();
                                    num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    num12 = num10 + num11;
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
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection6);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num12.ToString().Length);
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
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", num10);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", num12);
                                    this.oleDbCommand1.Parameters.Add("@total1", num12);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                    str = "";
                                    string str22 = num11.ToString();
                                    for (int n = 1; n < (str22.Length + 1); n++)
                                    {
                                        str = str + str22.Substring(n - 1, 1);
                                        if (n < str22.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    str22 = num10.ToString();
                                    for (int num27 = 1; num27 < (str22.Length + 1); num27++)
                                    {
                                        str = str + str22.Substring(num27 - 1, 1);
                                        if (num27 < str22.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totalpay", str);
                                    this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                                    this.oleDbCommand1.Parameters.Add("@ta_type", "O");
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    sql = " select ";
                                    sql = sql + "\t\tmax(ta_no) ";
                                    sql = sql + "\tfrom ";
                                    sql = sql + "\t\ttaxAccountTable ";
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection6);
                                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    connection6.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + num2.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + num.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                    this.oleDbCommand1.ExecuteNonQuery();
                                    this.oleDbCommand1.Dispose();
                                    this.ib_parentSetTax2 = true;
                                }
                                catch (Exception)
                                {
                                    // The message here differs from the one used in the index 3
                                    // and 4 branch, even though the failure is the same.
                                    MessageBox.Show("거래처 정보가 없어 세금계산서를 자동으로 생성하지 않았습니다.\r\n\r\n세금계산서를 자동으로 생성하시려면 [업무] -> [거래업체관리] 에서 거래처를 우선 등록해주십시오.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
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
                sql = sql + "\t\tnoteno = @noteno ";
                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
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
                if (this.is_codeType == "1")
                {
                    num4 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num4 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_money", num4);
                if (this.is_codeType == "1")
                {
                    num5 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num5 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@a_tax", num5);
                if (this.is_codeType == "2")
                {
                    num6 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num6 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_money", num6);
                if (this.is_codeType == "2")
                {
                    num7 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num7 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@b_tax", num7);
                if (this.is_codeType == "3")
                {
                    num8 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                }
                else
                {
                    num8 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_money", num8);
                if (this.is_codeType == "3")
                {
                    num9 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                }
                else
                {
                    num9 = 0.0;
                }
                this.oleDbCommand1.Parameters.Add("@c_tax", num9);
                this.oleDbCommand1.Parameters.Add("@a_cashNoteMoney", num4 + num5);
                this.oleDbCommand1.Parameters.Add("@b_cashNoteMoney", num6 + num7);
                int num28 = this.comboBoxReceipt.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@noterecipt", num28);
                if (this.is_codeType == "1")
                {
                    if (num13 != 0)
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
                    if (num13 != 0)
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
                int num30 = num13;
                int num31 = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                int num32 = num31 - num30;
                this.oleDbCommand1.Parameters.Add("@paidMoney", num32);
                int num33 = this.comboBoxProject.SelectedIndex;
                this.oleDbCommand1.Parameters.Add("@p_no", Convert.ToInt32(this.comboBoxProjectNo.Items[num33].ToString()));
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
                    this.oleDbCommand1.ExecuteNonQuery();
                }
                catch (Exception exception2)
                {
                    // A failed update only shows a message. The stock and tax sync below still
                    // runs against the previous values in the database.
                    MessageBox.Show(exception2.Message, "체크8");
                }
                this.oleDbCommand1.Dispose();
                // These are re-parsed after the update so the tax sync below uses the edited
                // amounts.
                num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                int num34 = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
                // Switching the receipt kind to index 1 removes the linked tax record. The link in
                // noteData is cleared first, then the record is deleted from the table that
                // matches the code type.
                if (num28 == 1)
                {
                    num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                    sql = " select ";
                    sql = sql + "\t\tta_no ";
                    sql = sql + "\tfrom ";
                    sql = sql + "\t\tnoteData ";
                    sql = sql + "\twhere ";
                    sql = sql + "\t\tnoteNo = " + num.ToString();
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    // A NULL ta_no gives an empty string here and Convert throws. The check below
                    // expects 0 when no link exists.
                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    this.oleDbCommand1.Dispose();
                    if (num2 > 0)
                    {
                        sql = " update  ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tta_no = 0 ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + num.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        OleDbConnection connection7 = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            connection7.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        else
                        {
                            connection7.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        connection7.Open();
                        if (this.is_codeType == "2")
                        {
                            sql = " delete from ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, connection7);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                        else if (this.is_codeType == "1")
                        {
                            sql = " delete from ";
                            sql = sql + "\t\ttaxAccountTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, connection7);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax2(true);
                        }
                        connection7.Close();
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
                    sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                    double num35 = 0.0;
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    try
                    {
                        // A failed count is treated as 0, which leads to an insert.
                        num35 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception)
                    {
                        num35 = 0.0;
                    }
                    this.oleDbCommand1.Dispose();
                    if (num35 > 0.0)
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
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockOutAgain();
                    }
                    else
                    {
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
                        this.oleDbCommand1.Parameters.Add("@noteNo", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockOutAgain();
                    }
                }
                if (this.checkBoxCreateStockInput.Checked)
                {
                    sql = " select ";
                    sql = sql + "\t\tcount(*) ";
                    sql = sql + "\tfrom ";
                    sql = sql + "\t\tstockInTable ";
                    sql = sql + "\twhere ";
                    sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                    double num36 = 0.0;
                    this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                    try
                    {
                        num36 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                    }
                    catch (Exception)
                    {
                        num36 = 0.0;
                    }
                    this.oleDbCommand1.Dispose();
                    // The item code and warehouse are looked up again so that renaming the item on
                    // edit updates them too.
                    if (num36 > 0.0)
                    {
                        string str23 = " ";
                        int num37 = 0;
                        sql = " select ";
                        sql = sql + "\t\tst_code, wh_no ";
                        sql = sql + " from ";
                        sql = sql + "\t\tstockRegisterTable ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tst_name = @st_name ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        OleDbDataReader reader5 = this.oleDbCommand1.ExecuteReader();
                        while (reader5.Read())
                        {
                            str23 = reader5.GetString(0);
                            num37 = reader5.GetInt32(1);
                        }
                        reader5.Close();
                        this.oleDbCommand1.Dispose();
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
                        sql = sql + "\t\tst_money = @st_money";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno").ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_code", str23);
                        this.oleDbCommand1.Parameters.Add("@st_size", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each", " ");
                        this.oleDbCommand1.Parameters.Add("@wh_no", num37);
                        this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                        // The same 1.1 factor as on insert is applied, so the stored price matches
                        // on both paths.
                        this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                        this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockInAgain();
                    }
                    else
                    {
                        string str24 = " ";
                        int num38 = 0;
                        sql = " select ";
                        sql = sql + "\t\tst_code, wh_no ";
                        sql = sql + " from ";
                        sql = sql + "\t\tstockRegisterTable ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tst_name = @st_name ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        OleDbDataReader reader6 = this.oleDbCommand1.ExecuteReader();
                        while (reader6.Read())
                        {
                            str24 = reader6.GetString(0);
                            num38 = reader6.GetInt32(1);
                        }
                        reader6.Close();
                        this.oleDbCommand1.Dispose();
                        sql = " insert into stockInTable ";
                        sql = sql + "\t\t(st_name, st_code, st_size, st_each, wh_no, st_buy_from, st_price, st_input_amount,st_input_date, st_money, noteNo) ";
                        sql = sql + "\tvalues ";
                        sql = sql + "\t\t(@st_name, @st_code, @st_size, @st_each, @wh_no, @st_buy_from, @st_price, @st_input_amount, @st_input_date, @st_money, @noteNo) ";
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.Parameters.Add("@st_name", this.comboBoxStock.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_code", str24);
                        this.oleDbCommand1.Parameters.Add("@st_size", " ");
                        this.oleDbCommand1.Parameters.Add("@st_each", " ");
                        this.oleDbCommand1.Parameters.Add("@wh_no", num38);
                        this.oleDbCommand1.Parameters.Add("@st_buy_from", this.textBoxClient.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@st_price", Convert.ToInt32(this.textBoxNoteEach.Text.Replace(",", "").Trim()) * 1.1);
                        this.oleDbCommand1.Parameters.Add("@st_input_amount", Convert.ToInt32(this.textBoxNoteAmount.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@st_input_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@st_money", Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim()));
                        this.oleDbCommand1.Parameters.Add("@noteNo", this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).readStockInAgain();
                    }
                }
                if (this.is_codeType == "2")
                {
                    // For type "2" at index 0, the existing tax record is updated by its noteNo
                    // rather than re-created. Its key is then re-read as max(ta_no) and written
                    // back to noteData.
                    if (num28 == 0)
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            OleDbConnection connection8 = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                connection8.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                connection8.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            connection8.Open();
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
                            this.oleDbCommand1 = new OleDbCommand(sql, connection8);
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
                            this.oleDbCommand1.Parameters.Add("@totalmoney", num34);
                            this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                            this.oleDbCommand1.Parameters.Add("@gettype", " ");
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            try
                            {
                                this.oleDbCommand1.ExecuteNonQuery();
                            }
                            catch (Exception exception3)
                            {
                                MessageBox.Show(exception3.Message);
                            }
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection8);
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            try
                            {
                                // The key is read from the record linked to this noteNo. On
                                // failure the link becomes 0.
                                num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                num2 = 0;
                            }
                            this.oleDbCommand1.Dispose();
                            connection8.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                    }
                    else if ((num28 == 3) || (num28 == 4))
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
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
                                    businessCode = this.oleDbCommand1.ExecuteScalar().ToString();
                                }
                                catch (Exception)
                                {
                                    businessCode = "";
                                }
                                this.oleDbCommand1.Dispose();
                            }
                            // When no client is typed, businessCode stays a single space, so the
                            // record is still updated. Only a failed lookup leaves it empty and
                            // skips the update.
                            if (businessCode != "")
                            {
                                OleDbConnection connection9 = new OleDbConnection();
                                if (millionaireMain.is_dbFolder == "기본 폴더")
                                {
                                    connection9.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                else
                                {
                                    connection9.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                connection9.Open();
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
                                if (num28 == 3)
                                {
                                    sql = sql + "\t\tta_status = '세계', ";
                                }
                                else
                                {
                                    sql = sql + "\t\tta_status = '카드', ";
                                }
                                sql = sql + "\t\tbusinessCode = @businessCode ";
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = @noteNo ";
                                this.oleDbCommand1 = new OleDbCommand(sql, connection9);
                                this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                                if (this.textBoxClient.Text.Trim() == "")
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                                }
                                else
                                {
                                    this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                                }
                                this.oleDbCommand1.Parameters.Add("@totaltax", num11);
                                this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                                this.oleDbCommand1.Parameters.Add("@totalmoney", num10);
                                this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                                this.oleDbCommand1.Parameters.Add("@gettype", " ");
                                this.oleDbCommand1.Parameters.Add("@businessCode", businessCode);
                                this.oleDbCommand1.Parameters.Add("@noteNo", num);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                sql = " select ";
                                sql = sql + "\t\tmax(ta_no) ";
                                sql = sql + "\tfrom ";
                                sql = sql + "\t\ttaxAccountGetTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tnoteNo = ? ";
                                this.oleDbCommand1 = new OleDbCommand(sql, connection9);
                                this.oleDbCommand1.Parameters.Add("@noteNo", num);
                                try
                                {
                                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                }
                                catch (Exception)
                                {
                                    num2 = 0;
                                }
                                this.oleDbCommand1.Dispose();
                                connection9.Close();
                                sql = " update ";
                                sql = sql + "\t\tnoteData ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tta_no = " + num2.ToString();
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = " + num.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            ((millionaireMain)this.MdiParent).setTax1(true);
                        }
                    }
                    else if ((num28 == 2) && this.radioButtonCreateReceiptYes.Checked)
                    {
                        num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        OleDbConnection connection10 = new OleDbConnection();
                        if (millionaireMain.is_dbFolder == "기본 폴더")
                        {
                            connection10.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        else
                        {
                            connection10.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                        }
                        connection10.Open();
                        sql = " update ";
                        sql = sql + "\t\ttaxAccountGetTable ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tget_date = @get_date, ";
                        sql = sql + "\t\tcp_name = @cp_name, ";
                        sql = sql + "\t\tmemo0 = @memo0, ";
                        sql = sql + "\t\tbuy_date = @buy_date, ";
                        sql = sql + "\t\ttotalmoney = @totalmoney, ";
                        sql = sql + "\t\tas_stock = @as_stock, ";
                        sql = sql + "\t\tgettype = @gettype, ";
                        sql = sql + "\t\tta_status = @ta_status ";
                        sql = sql + " where ";
                        sql = sql + "\t\tnoteNo = @noteNo ";
                        this.oleDbCommand1 = new OleDbCommand(sql, connection10);
                        this.oleDbCommand1.Parameters.Add("@get_date", this.is_date);
                        if (this.textBoxClient.Text.Trim() == "")
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", " ");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@cp_name", this.textBoxClient.Text.Trim());
                        }
                        if (num13 != 0)
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", "미수");
                        }
                        else
                        {
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                        }
                        this.oleDbCommand1.Parameters.Add("@buy_date", this.is_date);
                        this.oleDbCommand1.Parameters.Add("@totalmoney", num34);
                        this.oleDbCommand1.Parameters.Add("@as_stock", this.textBoxNoteMemo.Text.Trim());
                        this.oleDbCommand1.Parameters.Add("@gettype", " ");
                        this.oleDbCommand1.Parameters.Add("@ta_status", "계");
                        this.oleDbCommand1.Parameters.Add("@noteNo", num);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        // The table's row count is checked first, so an empty table writes 0 as
                        // the link instead of failing on max.
                        sql = " select ";
                        sql = sql + "\t\tcount(*) ";
                        sql = sql + "\tfrom ";
                        sql = sql + "\t\ttaxAccountGetTable ";
                        this.oleDbCommand1 = new OleDbCommand(sql, connection10);
                        try
                        {
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        }
                        catch (Exception)
                        {
                            num2 = 0;
                        }
                        this.oleDbCommand1.Dispose();
                        if (num2 > 0)
                        {
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountGetTable ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection10);
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            try
                            {
                                num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                num2 = 0;
                            }
                            this.oleDbCommand1.Dispose();
                        }
                        connection10.Close();
                        sql = " update ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\tset ";
                        sql = sql + "\t\tta_no = " + num2.ToString();
                        sql = sql + " where ";
                        sql = sql + "\t\tnoteNo = " + num.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        this.oleDbCommand1.ExecuteNonQuery();
                        this.oleDbCommand1.Dispose();
                        ((millionaireMain)this.MdiParent).setTax1(true);
                    }
                }
                else if (this.is_codeType == "1")
                {
                    // For type "1" at index 0, any linked invoice is removed and a new one is
                    // inserted, and the new key is linked to the edited row.
                    if (num28 == 0)
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            sql = " select ";
                            sql = sql + "\t\tta_no ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tnoteNo = ? ";
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.Parameters.Add("@noteNo", num);
                            try
                            {
                                num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            }
                            catch (Exception)
                            {
                                num2 = 0;
                            }
                            this.oleDbCommand1.Dispose();
                            clientName = this.textBoxClient.Text.Trim();
                            OleDbConnection connection11 = new OleDbConnection();
                            if (millionaireMain.is_dbFolder == "기본 폴더")
                            {
                                connection11.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            else
                            {
                                connection11.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                            }
                            connection11.Open();
                            if (num2 > 0)
                            {
                                sql = " delete from ";
                                sql = sql + "\t\ttaxAccountTable ";
                                sql = sql + "\twhere ";
                                sql = sql + "\t\tta_no = ? ";
                                this.oleDbCommand1 = new OleDbCommand(sql, connection11);
                                this.oleDbCommand1.Parameters.Add("@ta_no", num2);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                            }
                            num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", "").Trim());
                            num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", "").Trim());
                            // Unlike the insert path, this branch uses textBoxMoney as the gross
                            // amount for ac_pay1, the totals and ac_space.
                            int num39 = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", "").Trim());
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
                            this.oleDbCommand1 = new OleDbCommand(sql, connection11);
                            this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                            this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num39.ToString().Length);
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
                            this.oleDbCommand1.Parameters.Add("@ac_pay1", num39);
                            this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                            this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                            this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                            this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                            this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                            this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                            this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                            this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                            this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                            this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                            this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                            this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                            this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                            this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                            this.oleDbCommand1.Parameters.Add("@memo0", " ");
                            this.oleDbCommand1.Parameters.Add("@memo1", " ");
                            this.oleDbCommand1.Parameters.Add("@memo2", " ");
                            this.oleDbCommand1.Parameters.Add("@memo3", " ");
                            this.oleDbCommand1.Parameters.Add("@memo4", " ");
                            this.oleDbCommand1.Parameters.Add("@totalmoney", num39);
                            this.oleDbCommand1.Parameters.Add("@total1", num39);
                            num3 = 0.0;
                            this.oleDbCommand1.Parameters.Add("@total2", num3);
                            this.oleDbCommand1.Parameters.Add("@total3", num3);
                            this.oleDbCommand1.Parameters.Add("@total4", num3);
                            this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                            this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                            this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                            this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                            this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                            str = "";
                            string str25 = num11.ToString();
                            for (int num40 = 1; num40 < (str25.Length + 1); num40++)
                            {
                                str = str + str25.Substring(num40 - 1, 1);
                                if (num40 < str25.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totaltax", str);
                            str = "";
                            str25 = num39.ToString();
                            for (int num41 = 1; num41 < (str25.Length + 1); num41++)
                            {
                                str = str + str25.Substring(num41 - 1, 1);
                                if (num41 < str25.Length)
                                {
                                    str = str + " ";
                                }
                            }
                            this.oleDbCommand1.Parameters.Add("@totalpay", str);
                            this.oleDbCommand1.Parameters.Add("@ta_status", "영");
                            this.oleDbCommand1.Parameters.Add("@ta_type", "O");
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                            sql = " select ";
                            sql = sql + "\t\tmax(ta_no) ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\ttaxAccountTable ";
                            this.oleDbCommand1 = new OleDbCommand(sql, connection11);
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            connection11.Close();
                            sql = " update ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\tset ";
                            sql = sql + "\t\tta_no = " + num2.ToString();
                            sql = sql + " where ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            this.oleDbCommand1.ExecuteNonQuery();
                            this.oleDbCommand1.Dispose();
                        }
                    }
                    else if (num28 == 3)
                    {
                        if (this.radioButtonCreateReceiptYes.Checked)
                        {
                            num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                            sql = " select ";
                            sql = sql + "\t\tta_no ";
                            sql = sql + "\tfrom ";
                            sql = sql + "\t\tnoteData ";
                            sql = sql + "\twhere ";
                            sql = sql + "\t\tnoteNo = " + num.ToString();
                            this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                            // Only an entry that already has a linked invoice (ta_no > 0) and a
                            // client name gets its invoice rewritten. Otherwise nothing is
                            // changed.
                            num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                            this.oleDbCommand1.Dispose();
                            if ((this.textBoxClient.Text.Trim() != "") && (num2 > 0))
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
                                OleDbDataReader reader7 = this.oleDbCommand1.ExecuteReader();
                                str13 = "";
                                str7 = "";
                                str14 = "";
                                str15 = "";
                                str16 = "";
                                while (reader7.Read())
                                {
                                    str13 = reader7.GetString(0);
                                    str7 = reader7.GetString(3);
                                    str14 = reader7.GetString(1);
                                    str15 = reader7.GetString(2);
                                    str16 = reader7.GetString(4);
                                }
                                reader7.Close();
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
                                    this.oleDbCommand1.ExecuteScalar().ToString();
                                    OleDbConnection connection12 = new OleDbConnection();
                                    if (millionaireMain.is_dbFolder == "기본 폴더")
                                    {
                                        connection12.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    else
                                    {
                                        connection12.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                    }
                                    connection12.Open();
                                    // Thousands separators are stripped before parsing, so
                                    // "1,000" becomes 1000.
                                    num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                    num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                    num12 = Convert.ToInt32(this.textBoxMoney.Text.Replace(",", ""));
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
                                    sql = sql + "\t\tta_no = " + num2.ToString();
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection12);
                                    this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                    this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num12.ToString().Length);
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
                                    this.oleDbCommand1.Parameters.Add("@ac_pay1", num10);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                    this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                    this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                    this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                    this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                                    this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                                    this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                                    this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                                    this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                                    this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                    this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                    this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                                    this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                                    this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                    this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                    this.oleDbCommand1.Parameters.Add("@totalmoney", num12);
                                    this.oleDbCommand1.Parameters.Add("@total1", num12);
                                    num3 = 0.0;
                                    this.oleDbCommand1.Parameters.Add("@total2", num3);
                                    this.oleDbCommand1.Parameters.Add("@total3", num3);
                                    this.oleDbCommand1.Parameters.Add("@total4", num3);
                                    this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                    this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                    this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                                    this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                    this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                    str = "";
                                    string str26 = num11.ToString();
                                    for (int num49 = 1; num49 < (str26.Length + 1); num49++)
                                    {
                                        str = str + str26.Substring(num49 - 1, 1);
                                        if (num49 < str26.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    // The VAT digits are spaced twice. Only the second result is
                                    // bound to @totaltax, and both passes produce the same string.
                                    str = "";
                                    str26 = num11.ToString();
                                    for (int num50 = 1; num50 < (str26.Length + 1); num50++)
                                    {
                                        str = str + str26.Substring(num50 - 1, 1);
                                        if (num50 < str26.Length)
                                        {
                                            str = str + " ";
                                        }
                                    }
                                    this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                    str = "";
                                    str26 = num10.ToString();
                                    for (int num51 = 1; num51 < (str26.Length + 1); num51++)
                                    {
                                        str = str + str26.Substring(num51 - 1, 1);
                                        if (num51 < str26.Length)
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
                                    this.oleDbCommand1 = new OleDbCommand(sql, connection12);
                                    this.oleDbCommand1.Parameters.Add("@ta_no", num2);
                                    // The key of the invoice just updated is read back for the
                                    // link.
                                    num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                    this.oleDbCommand1.Dispose();
                                    connection12.Close();
                                    sql = " update ";
                                    sql = sql + "\t\tnoteData ";
                                    sql = sql + "\tset ";
                                    sql = sql + "\t\tta_no = " + num2.ToString();
                                    sql = sql + " where ";
                                    sql = sql + "\t\tnoteNo = " + num.ToString();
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
                                catch (Exception exception4)
                                {
                                    MessageBox.Show(exception4.Message);
                                }
                                this.oleDbCommand1.Dispose();
                            }
                        }
                    }
                    else if ((num28 == 2) && this.radioButtonCreateReceiptYes.Checked)
                    {
                        // Index 2 on type "1" mirrors the index 3 branch, but num12 is recomputed
                        // as supply plus VAT instead of being read from textBoxMoney.
                        num = Convert.ToInt32(this.dw_list.GetItemDouble(this.dw_list.CurrentRow, "noteno"));
                        sql = " select ";
                        sql = sql + "\t\tta_no ";
                        sql = sql + "\tfrom ";
                        sql = sql + "\t\tnoteData ";
                        sql = sql + "\twhere ";
                        sql = sql + "\t\tnoteNo = " + num.ToString();
                        this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                        num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                        this.oleDbCommand1.Dispose();
                        if ((this.textBoxClient.Text.Trim() != "") && (num2 > 0))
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
                            OleDbDataReader reader8 = this.oleDbCommand1.ExecuteReader();
                            str13 = "";
                            str7 = "";
                            str14 = "";
                            str15 = "";
                            str16 = "";
                            while (reader8.Read())
                            {
                                str13 = reader8.GetString(0);
                                str7 = reader8.GetString(3);
                                str14 = reader8.GetString(1);
                                str15 = reader8.GetString(2);
                                str16 = reader8.GetString(4);
                            }
                            reader8.Close();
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
                                this.oleDbCommand1.ExecuteScalar().ToString();
                                OleDbConnection connection13 = new OleDbConnection();
                                if (millionaireMain.is_dbFolder == "기본 폴더")
                                {
                                    connection13.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + str5 + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                else
                                {
                                    connection13.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + millionaireMain.is_dbFolder + @"\taxAccount.dtz" + "\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD;";
                                }
                                connection13.Open();
                                num10 = Convert.ToInt32(this.textBoxPureMoney.Text.Replace(",", ""));
                                num11 = Convert.ToInt32(this.textBoxVat.Text.Replace(",", ""));
                                num12 = num10 + num11;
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
                                sql = sql + "\t\tta_no = " + num2.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, connection13);
                                this.oleDbCommand1.Parameters.Add("@ac_year", this.is_date.Substring(0, 4));
                                this.oleDbCommand1.Parameters.Add("@ac_month", this.is_date.Substring(4, 2));
                                this.oleDbCommand1.Parameters.Add("@ac_day", this.is_date.Substring(6, 2));
                                this.oleDbCommand1.Parameters.Add("@ac_space", 11 - num12.ToString().Length);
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
                                this.oleDbCommand1.Parameters.Add("@ac_pay1", num10);
                                this.oleDbCommand1.Parameters.Add("@ac_pay2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_pay3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_pay4", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat1", num11);
                                this.oleDbCommand1.Parameters.Add("@ac_vat2", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat3", num3);
                                this.oleDbCommand1.Parameters.Add("@ac_vat4", num3);
                                this.oleDbCommand1.Parameters.Add("@cm_owner", cm_owner);
                                this.oleDbCommand1.Parameters.Add("@cm_register", cm_register);
                                this.oleDbCommand1.Parameters.Add("@cm_name", str6);
                                this.oleDbCommand1.Parameters.Add("@cm_address", str12);
                                this.oleDbCommand1.Parameters.Add("@cm_uptae", str10);
                                this.oleDbCommand1.Parameters.Add("@cm_jongmok", str11);
                                this.oleDbCommand1.Parameters.Add("@cp_register", str13);
                                this.oleDbCommand1.Parameters.Add("@cp_name", clientName);
                                this.oleDbCommand1.Parameters.Add("@cp_address", str16);
                                this.oleDbCommand1.Parameters.Add("@cp_uptae", str14);
                                this.oleDbCommand1.Parameters.Add("@cp_jongmok", str15);
                                this.oleDbCommand1.Parameters.Add("@memo0", " ");
                                this.oleDbCommand1.Parameters.Add("@memo1", " ");
                                this.oleDbCommand1.Parameters.Add("@memo2", " ");
                                this.oleDbCommand1.Parameters.Add("@memo3", " ");
                                this.oleDbCommand1.Parameters.Add("@memo4", " ");
                                this.oleDbCommand1.Parameters.Add("@totalmoney", num12);
                                this.oleDbCommand1.Parameters.Add("@total1", num12);
                                num3 = 0.0;
                                this.oleDbCommand1.Parameters.Add("@total2", num3);
                                this.oleDbCommand1.Parameters.Add("@total3", num3);
                                this.oleDbCommand1.Parameters.Add("@total4", num3);
                                this.oleDbCommand1.Parameters.Add("@bookno", this.is_date.Substring(0, 4));
                                this.oleDbCommand1.Parameters.Add("@ac_check", "1");
                                this.oleDbCommand1.Parameters.Add("@cp_owner", str7);
                                this.oleDbCommand1.Parameters.Add("@bookho", this.is_date.Substring(4, 2));
                                this.oleDbCommand1.Parameters.Add("@ta_codeno", num3);
                                str = "";
                                string str27 = num11.ToString();
                                for (int num52 = 1; num52 < (str27.Length + 1); num52++)
                                {
                                    str = str + str27.Substring(num52 - 1, 1);
                                    if (num52 < str27.Length)
                                    {
                                        str = str + " ";
                                    }
                                }
                                str = "";
                                str27 = num11.ToString();
                                for (int num53 = 1; num53 < (str27.Length + 1); num53++)
                                {
                                    str = str + str27.Substring(num53 - 1, 1);
                                    if (num53 < str27.Length)
                                    {
                                        str = str + " ";
                                    }
                                }
                                this.oleDbCommand1.Parameters.Add("@totaltax", str);
                                str = "";
                                str27 = num10.ToString();
                                for (int num54 = 1; num54 < (str27.Length + 1); num54++)
                                {
                                    str = str + str27.Substring(num54 - 1, 1);
                                    if (num54 < str27.Length)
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
                                this.oleDbCommand1 = new OleDbCommand(sql, connection13);
                                this.oleDbCommand1.Parameters.Add("@ta_no", num2);
                                num2 = Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());
                                this.oleDbCommand1.Dispose();
                                connection13.Close();
                                sql = " update ";
                                sql = sql + "\t\tnoteData ";
                                sql = sql + "\tset ";
                                sql = sql + "\t\tta_no = " + num2.ToString();
                                sql = sql + " where ";
                                sql = sql + "\t\tnoteNo = " + num.ToString();
                                this.oleDbCommand1 = new OleDbCommand(sql, this.oleDbConnection1);
                                this.oleDbCommand1.ExecuteNonQuery();
                                this.oleDbCommand1.Dispose();
                                ((millionaireMain)this.MdiParent).setTax2(true);
                            }
                            catch (NullReferenceException)
                            {
                            }
                            catch (Exception exception5)
                            {
                                MessageBox.Show(exception5.Message);
                            }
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
            if (this.ib_parentSetTax2)
            {
                ((millionaireMain)this.MdiParent).setTax2(true);
            }
            return true;
        }
    }
}

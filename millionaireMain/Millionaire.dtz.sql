-- Millionaire.dtz: the accounting program's main database (the Jet file of the original, here SQLite; the build makes it
-- from this script). Tables and columns as the code's SQL uses them; dates are 'yyyyMMdd' text, compared as text.
-- NOT NULL DEFAULTs stand where some INSERT leaves a column out and a reader takes it with GetString/GetInt32.
CREATE TABLE attendanceTable (
	a_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	e_no	INTEGER,
	a_year	INTEGER,
	a_month	INTEGER,
	chk1	INTEGER,
	chk2	INTEGER,
	chk3	INTEGER,
	chk4	INTEGER,
	chk5	INTEGER,
	chk6	INTEGER,
	chk7	INTEGER,
	chk8	INTEGER,
	chk9	INTEGER,
	chk10	INTEGER,
	chk11	INTEGER,
	chk12	INTEGER,
	chk13	INTEGER,
	chk14	INTEGER,
	chk15	INTEGER,
	chk16	INTEGER,
	chk17	INTEGER,
	chk18	INTEGER,
	chk19	INTEGER,
	chk20	INTEGER,
	chk21	INTEGER,
	chk22	INTEGER,
	chk23	INTEGER,
	chk24	INTEGER,
	chk25	INTEGER,
	chk26	INTEGER,
	chk27	INTEGER,
	chk28	INTEGER,
	chk29	INTEGER,
	chk30	INTEGER,
	chk31	INTEGER,
	status1	INTEGER,
	status2	INTEGER,
	status3	INTEGER,
	status4	INTEGER,
	status5	INTEGER,
	status6	INTEGER,
	status7	INTEGER,
	status8	INTEGER
);
CREATE TABLE autoNoteHistory (
	ah_index	INTEGER PRIMARY KEY AUTOINCREMENT,
	a_typeName	TEXT,
	a_client	TEXT,
	a_codeid	TEXT,
	a_detail	TEXT,
	a_amount	INTEGER,
	a_money	INTEGER,
	a_recipt	INTEGER,
	a_no	TEXT,
	st_no	INTEGER,
	a_vat	INTEGER,
	a_stock	TEXT,
	is_checkstock	TEXT,
	a_getmoney	INTEGER,
	a_date	TEXT,
	a_eachprice	INTEGER,
	a_commissioncode	TEXT,
	a_check_commission	TEXT,
	a_note_money	TEXT,
	is_checknote	TEXT,
	is_checkvat	TEXT,
	p_no	INTEGER,
	addstock	TEXT
);
CREATE TABLE autoNoteTable (
	a_amount	TEXT,
	a_check_commission	TEXT,
	a_check_note	TEXT,
	a_check_stock	TEXT,
	a_check_vat	TEXT,
	a_client	TEXT,
	a_codeid	TEXT,
	a_commissionCode	TEXT,
	a_date	TEXT,
	a_detail	TEXT,
	a_eachprice	TEXT,
	a_expressCode	TEXT,
	a_expressMoney	TEXT,
	a_getmoney	TEXT,
	a_money	TEXT,
	a_money2	TEXT,
	a_money3	TEXT,
	a_money_calcul1	TEXT,
	a_money_calcul2	TEXT,
	a_no	TEXT,
	a_note_money	TEXT,
	a_recipt	TEXT,
	a_stock	TEXT,
	a_typeName	TEXT,
	p_no	INTEGER
);
CREATE TABLE bankHistory (
	bno	INTEGER PRIMARY KEY AUTOINCREMENT,
	bankDate	TEXT,
	bankMemo	TEXT,
	bankMoney	INTEGER,
	bankid	INTEGER,
	bankType	TEXT,
	bankRemain	INTEGER,
	noteNo	INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE bankTable (
	bankid	INTEGER PRIMARY KEY AUTOINCREMENT,
	banktype	TEXT,
	bankname	TEXT,
	bankaccount	TEXT,
	bankaccountpass	TEXT,
	banksn	TEXT,
	bankuserid	TEXT,
	bankuserpass	TEXT,
	bankAuto	TEXT,
	bankVisible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE budgetManager (
	b_money	INTEGER,
	b_year	INTEGER,
	b_month	INTEGER,
	codeid	TEXT,
	codetype	TEXT
);
CREATE TABLE clientTable (
	clientNo	INTEGER PRIMARY KEY AUTOINCREMENT,
	clientName	TEXT,
	clientSn	TEXT NOT NULL DEFAULT ' ',
	type1	TEXT NOT NULL DEFAULT ' ',
	type2	TEXT NOT NULL DEFAULT ' ',
	cRepresent	TEXT NOT NULL DEFAULT ' ',
	cCare	TEXT NOT NULL DEFAULT ' ',
	tel1	TEXT NOT NULL DEFAULT ' ',
	tel2	TEXT NOT NULL DEFAULT ' ',
	fax	TEXT NOT NULL DEFAULT ' ',
	address	TEXT NOT NULL DEFAULT ' ',
	clientmemo	TEXT NOT NULL DEFAULT ' ',
	clientType	TEXT NOT NULL DEFAULT ' ',
	email	TEXT NOT NULL DEFAULT ' '
);
-- The chart of accounts. Codes added from the bank/card screens get only codeid and codename, and every code list
-- reads codeType and ioChk with GetString: such codes default to expense ('2'), ioChk blank.
CREATE TABLE codeManager (
	codeno	INTEGER PRIMARY KEY AUTOINCREMENT,
	codeid	TEXT,
	codename	TEXT,
	codeType	TEXT NOT NULL DEFAULT '2',
	codeVisible	TEXT NOT NULL DEFAULT 'Y',
	ioChk	TEXT NOT NULL DEFAULT ' '
);
CREATE TABLE companyInformation (
	cm_address	TEXT,
	cm_bankaccount	TEXT,
	cm_bankbranchname	TEXT,
	cm_bankname	TEXT,
	cm_fax	TEXT,
	cm_jongmok	TEXT,
	cm_name	TEXT,
	cm_owner	TEXT,
	cm_password	TEXT,
	cm_register	TEXT,
	cm_tax_type	INTEGER,
	cm_tel	TEXT,
	cm_type	TEXT,
	cm_uptae	TEXT
);
CREATE TABLE customerTable (
	customerID	INTEGER PRIMARY KEY AUTOINCREMENT,
	customerdate	TEXT,
	customername	TEXT,
	ctel1	TEXT,
	ctel2	TEXT,
	cemail	TEXT,
	caddress	TEXT,
	customermemo	TEXT,
	hp	TEXT,
	c_zip	TEXT
);
CREATE TABLE dayPayTable (
	pno	INTEGER PRIMARY KEY AUTOINCREMENT,
	ename	TEXT,
	esn	TEXT,
	eYearMonth	TEXT,
	eDate	TEXT,
	edaystext	TEXT,
	edaypay	INTEGER,
	edays	INTEGER,
	epaytotal	INTEGER,
	esodk	INTEGER,
	ejumin	INTEGER,
	ememo	TEXT
);
CREATE TABLE departmentTable (
	d_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	d_code	TEXT,
	d_name	TEXT,
	d_memo	TEXT,
	d_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE detailReceiptInNoteTable (
	dtn_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	noteNo	INTEGER,
	ac_month	TEXT,
	ac_day	TEXT,
	ac_stock	TEXT,
	ac_size	TEXT,
	ac_amount	REAL,
	ac_each	REAL,
	ac_pay	REAL,
	ac_vat	REAL
);
CREATE TABLE employeeTable (
	e_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	e_name	TEXT,
	e_memo	TEXT,
	e_tel	TEXT,
	e_code	TEXT,
	d_no	INTEGER,
	p_no	INTEGER,
	e_mobile	TEXT,
	e_sn	TEXT,
	e_address	TEXT,
	e_in	TEXT,
	e_out	TEXT,
	e_salary	INTEGER,
	e_family	INTEGER,
	e_child	INTEGER,
	taxRate	INTEGER,
	e_visible	TEXT NOT NULL DEFAULT 'Y'
);
-- The ledger. c_cashNoteMoney is written only by the Excel import of '3' (asset) accounts (FormFromExcel).
CREATE TABLE noteData (
	noteNo	INTEGER PRIMARY KEY AUTOINCREMENT,
	notedate	TEXT,
	codeid	TEXT,
	notecompany	TEXT,
	notedetail	TEXT,
	a_money	INTEGER NOT NULL DEFAULT 0,
	a_tax	INTEGER NOT NULL DEFAULT 0,
	b_money	INTEGER NOT NULL DEFAULT 0,
	b_tax	INTEGER NOT NULL DEFAULT 0,
	c_money	INTEGER NOT NULL DEFAULT 0,
	c_tax	INTEGER NOT NULL DEFAULT 0,
	a_cashNoteMoney	INTEGER NOT NULL DEFAULT 0,
	b_cashNoteMoney	INTEGER NOT NULL DEFAULT 0,
	c_cashNoteMoney	INTEGER NOT NULL DEFAULT 0,
	noterecipt	INTEGER,
	noteMemo	TEXT,
	p_no	INTEGER,
	noteAmount	INTEGER NOT NULL DEFAULT 0,
	noteEach	INTEGER NOT NULL DEFAULT 0,
	paidMoney	INTEGER NOT NULL DEFAULT 0,
	clientmemo	TEXT NOT NULL DEFAULT ' ',
	cashNoteOnly	TEXT NOT NULL DEFAULT 'N',
	ta_no	INTEGER NOT NULL DEFAULT 0,
	codeno	INTEGER NOT NULL DEFAULT 0,
	protectNote	TEXT NOT NULL DEFAULT 'N',
	showPrevNote	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE notPaidDetailTable (
	linkNoteNo	INTEGER,
	notedate	TEXT,
	noteNo	INTEGER
);
CREATE TABLE payTable (
	pay_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	e_no	INTEGER,
	e_child	INTEGER,
	e_family	INTEGER,
	p_name	TEXT,
	d_name	TEXT,
	p_base	INTEGER,
	p_plus1	INTEGER,
	p_plus2	INTEGER,
	p_plus3	INTEGER,
	p_plus4	INTEGER,
	p_plus5	INTEGER,
	p_taxfree1	INTEGER,
	p_taxfree2	INTEGER,
	p_minus1	INTEGER,
	p_minus2	INTEGER,
	p_minus3	INTEGER,
	p_minus4	INTEGER,
	p_minus5	INTEGER,
	p_minus6	INTEGER,
	p_date	TEXT,
	p_paydate	TEXT,
	p_memo	TEXT,
	p_minus7	INTEGER,
	p_minus8	INTEGER,
	payTitle	TEXT,
	p_plus6	INTEGER NOT NULL DEFAULT 0,
	protectNote	TEXT NOT NULL DEFAULT 'N'
);
CREATE TABLE payTitleTable (
	pTitle	TEXT,
	m1	TEXT NOT NULL DEFAULT ' ',
	m2	TEXT NOT NULL DEFAULT ' ',
	m3	TEXT NOT NULL DEFAULT ' ',
	m4	TEXT NOT NULL DEFAULT ' ',
	m5	TEXT NOT NULL DEFAULT ' ',
	m6	TEXT NOT NULL DEFAULT ' ',
	m7	TEXT NOT NULL DEFAULT ' ',
	m8	TEXT NOT NULL DEFAULT ' ',
	p1	TEXT NOT NULL DEFAULT ' ',
	p2	TEXT NOT NULL DEFAULT ' ',
	p3	TEXT NOT NULL DEFAULT ' ',
	p4	TEXT NOT NULL DEFAULT ' ',
	p5	TEXT NOT NULL DEFAULT ' ',
	p6	TEXT NOT NULL DEFAULT ' ',
	t1	TEXT NOT NULL DEFAULT ' ',
	t2	TEXT NOT NULL DEFAULT ' '
);
CREATE TABLE positionTable (
	p_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	p_code	TEXT,
	p_name	TEXT,
	p_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE prmanager (
	prid	INTEGER PRIMARY KEY AUTOINCREMENT,
	prtype	TEXT,
	prname	TEXT,
	prproduction	TEXT,
	prdatetype	TEXT,
	prfrom	TEXT,
	prto	TEXT,
	preval	TEXT,
	prmoney	INTEGER,
	prmemo	TEXT,
	prstatus	TEXT
);
CREATE TABLE projectManager (
	p_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	p_person	TEXT,
	p_memo	TEXT,
	p_status	TEXT,
	p_name	TEXT,
	p_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE reportMonthMemoTable (
	r_year	INTEGER,
	r_month	INTEGER,
	r_memo	TEXT,
	codeid	TEXT
);
CREATE TABLE reportYearMemoTable (
	r_year	INTEGER,
	r_memo	TEXT,
	codeid	TEXT
);
-- The program's settings, one row; its DEFAULTs are the values a new install starts with (the row is inserted below).
CREATE TABLE setUpTable (
	autoAcCode	TEXT DEFAULT 'N',
	autoAcSize	TEXT DEFAULT 'N',
	autoBookNo	TEXT DEFAULT 'N',
	autoReceiptI	INTEGER DEFAULT 0,
	autoReceiptO	INTEGER DEFAULT 0,
	autoSaveCompany	TEXT DEFAULT 'N',
	autoTaxNote	TEXT DEFAULT 'N',
	autoTaxNoteIn	TEXT DEFAULT 'N',
	autoTaxNoteOut	TEXT DEFAULT 'N',
	autoTaxStock	TEXT DEFAULT 'N',
	backUpRange	INTEGER DEFAULT 0,
	calculTotal	TEXT DEFAULT '0',
	calculVAT	TEXT DEFAULT '0',
	calculVATauto	TEXT DEFAULT '0',
	checkNotice	TEXT DEFAULT 'Y',
	copy1	TEXT DEFAULT 'N',
	copy2	TEXT DEFAULT 'N',
	copy3	TEXT DEFAULT 'N',
	copy4	TEXT DEFAULT 'N',
	copy5	TEXT DEFAULT 'N',
	copy6	TEXT DEFAULT 'N',
	copy7	TEXT DEFAULT 'N',
	copy8	TEXT DEFAULT 'N',
	createReceipt	TEXT DEFAULT '0',
	createStockInput	TEXT DEFAULT '0',
	createStockOutput	TEXT DEFAULT '0',
	data1	REAL DEFAULT 0,
	dCodeID	TEXT DEFAULT '',
	dCompany	TEXT DEFAULT '',
	dMemo	TEXT DEFAULT '',
	dProject	INTEGER DEFAULT 0,
	dReceipt	INTEGER DEFAULT 0,
	easyInputSortType	TEXT DEFAULT 'a',
	i_title	TEXT DEFAULT '수입',
	i_title1	TEXT DEFAULT '금액',
	i_title2	TEXT DEFAULT '부가세',
	inputAutoI	INTEGER DEFAULT 0,
	inputAutoITax	INTEGER DEFAULT 0,
	monthStart0	TEXT DEFAULT 'N',
	noteListType	INTEGER DEFAULT 0,
	noteRemainType	INTEGER DEFAULT 0,
	notSyncro	TEXT DEFAULT 'N',
	o_title	TEXT DEFAULT '비용',
	o_title1	TEXT DEFAULT '금액',
	o_title2	TEXT DEFAULT '부가세',
	outputTax1	INTEGER DEFAULT 0,
	outputTax2	INTEGER DEFAULT 0,
	prCode	TEXT DEFAULT '광고비',
	prevMonthAuto	TEXT DEFAULT 'N',
	prevMonthChk	TEXT DEFAULT 'N',
	readyNewLine	INTEGER DEFAULT 0,
	remainedMoneyChk1	TEXT DEFAULT 'N',
	reportDayOption	TEXT DEFAULT '1',
	reportMonthOption	TEXT DEFAULT '0',
	reportYearOption	TEXT DEFAULT '0',
	s_title	TEXT DEFAULT '자산 증감',
	s_title1	TEXT DEFAULT '금액',
	s_title2	TEXT DEFAULT '부가세',
	sendCardToReceipt	TEXT DEFAULT '0',
	setNote_QuaterSum	TEXT DEFAULT 'N',
	setNote_ShowTotal	TEXT DEFAULT 'N',
	setNote_ShowVAT	TEXT DEFAULT 'Y',
	setNote_WithRMoney	TEXT DEFAULT 'N',
	setStartMoney	INTEGER DEFAULT 0,
	showClientByCode	TEXT DEFAULT '0',
	showDDDW	TEXT DEFAULT 'N',
	showMemoByClient	TEXT DEFAULT '0',
	stockAutoNoteIn	TEXT DEFAULT 'N',
	stockAutoNoteOut	TEXT DEFAULT 'N',
	stockCodeIn	TEXT DEFAULT '201',
	stockCodeOut	TEXT DEFAULT '101',
	stockNoteListTypeIn	INTEGER DEFAULT 0,
	stockNoteListTypeOut	INTEGER DEFAULT 0,
	stockNoteMemoIn	TEXT DEFAULT '미선택',
	stockNoteMemoOut	TEXT DEFAULT '미선택',
	stockProjectIn	TEXT DEFAULT 'N',
	stockProjectOut	TEXT DEFAULT 'N',
	stockVatIn	INTEGER DEFAULT 0,
	stockVatOut	INTEGER DEFAULT 0,
	taxAccountVAT	INTEGER DEFAULT 0,
	taxAutoPayNotIn	TEXT DEFAULT 'N',
	taxAutoPayNotOut	TEXT DEFAULT 'N',
	taxCodeIn	TEXT DEFAULT '201',
	taxCodeOut	TEXT DEFAULT '101',
	taxNoteMemoIn	TEXT DEFAULT '미선택',
	taxNoteMemoOut	TEXT DEFAULT '미선택',
	taxProjectIn	TEXT DEFAULT 'N',
	taxProjectOut	TEXT DEFAULT 'N',
	useCopy	TEXT DEFAULT 'N',
	useFloatInAmount	TEXT DEFAULT 'N',
	vatOne	TEXT DEFAULT 'N',
	vatRound	TEXT DEFAULT 'N'
);
CREATE TABLE statusTable (
	s_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	s_name	TEXT,
	s_memo	TEXT,
	s_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE stockASTable (
	sta_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	st_name	TEXT,
	st_as_amount	INTEGER,
	st_sell_to	TEXT,
	st_as_memo	TEXT,
	st_as_date	TEXT,
	st_as_reason	TEXT
);
CREATE TABLE stockInTable (
	sti_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	st_name	TEXT,
	st_code	TEXT,
	st_size	TEXT,
	st_each	TEXT,
	wh_no	INTEGER,
	st_buy_from	TEXT,
	st_price	INTEGER,
	st_input_amount	INTEGER,
	st_input_date	TEXT,
	st_money	INTEGER,
	noteNo	INTEGER,
	st_status	TEXT NOT NULL DEFAULT 'I'
);
CREATE TABLE stockOutTable (
	sto_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	st_name	TEXT,
	st_sell_amount	INTEGER,
	st_sell_to	TEXT,
	st_sell_memo	TEXT,
	st_each_price	INTEGER,
	st_output_date	TEXT,
	st_sell_money	INTEGER,
	noteNo	INTEGER
);
CREATE TABLE stockRegisterTable (
	st_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	st_name	TEXT,
	st_code	TEXT,
	st_size	TEXT,
	st_each	TEXT,
	wh_no	INTEGER,
	st_buy_from	TEXT,
	st_price	INTEGER,
	st_registerdate	TEXT,
	st_init_amount	INTEGER,
	st_safe_amount	INTEGER,
	sell_price	INTEGER,
	linkMemo	TEXT,
	st_now_amount	INTEGER NOT NULL DEFAULT 0,
	st_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE stockTypeCodeTable (
	st_code	TEXT,
	st_codename	TEXT,
	st_codeMemo	TEXT,
	st_visible	TEXT NOT NULL DEFAULT 'Y'
);
CREATE TABLE unitTable (
	unitno	INTEGER PRIMARY KEY AUTOINCREMENT,
	unitName	TEXT
);
CREATE TABLE wareHouseTable (
	wh_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	wh_name	TEXT,
	wh_location	TEXT,
	wh_memo	TEXT,
	wh_visible	TEXT NOT NULL DEFAULT 'Y'
);

-- Rows a new install starts with (no code here inserts them).
-- The one settings row: every column takes the value given as its DEFAULT above (the code only reads and updates it, with no WHERE).
INSERT INTO setUpTable DEFAULT VALUES;
-- The one company row. The name shows in the main window and on every printout; the other fields start blank.
-- cm_register stays NULL: the program counts a 10-character number as a registered copy, and a new install is not
-- registered. cm_tax_type 0 = VAT by half-years.
INSERT INTO companyInformation (cm_name, cm_register, cm_owner, cm_uptae, cm_jongmok, cm_address, cm_tel, cm_fax,
	cm_bankname, cm_bankbranchname, cm_bankaccount, cm_type, cm_tax_type, cm_password)
	VALUES ('회사명', NULL, ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', 0, '');
-- The chart of accounts: codeType '1' income (매출), '2' expense (매입), '3' business assets (매매); codeid numeric text
-- (new codes take the largest + 1). '광고비' is looked up by name by the advertising statistics.
INSERT INTO codeManager (codeid, codename, codeType) VALUES
	('101', '매출', '1'), ('102', '기타 수입', '1'),
	('201', '매입', '2'), ('202', '급여', '2'), ('203', '복리후생비', '2'), ('204', '여비교통비', '2'), ('205', '접대비', '2'),
	('206', '통신비', '2'), ('207', '수도광열비', '2'), ('208', '세금과공과', '2'), ('209', '임차료', '2'), ('210', '수선비', '2'),
	('211', '보험료', '2'), ('212', '차량유지비', '2'), ('213', '운반비', '2'), ('214', '도서인쇄비', '2'), ('215', '소모품비', '2'),
	('216', '지급수수료', '2'), ('217', '광고비', '2'), ('218', '이자비용', '2'), ('219', '기타 비용', '2'),
	('301', '비품', '3'), ('302', '차량운반구', '3'), ('303', '기계장치', '3');
-- Note states: '미수' (unpaid sale) and '미결' (unpaid purchase) must exist (FormStatusManager refuses to save without them).
INSERT INTO statusTable (s_name, s_memo) VALUES ('미수', ' '), ('미결', ' ');
-- One warehouse: 창고/위치별 재고 현황 opens on the warehouse list and selects its first entry.
INSERT INTO wareHouseTable (wh_name, wh_location, wh_memo) VALUES ('기본 창고', ' ', ' ');
-- Job positions (listed by p_code).
INSERT INTO positionTable (p_code, p_name) VALUES
	('01', '대표'), ('02', '이사'), ('03', '부장'), ('04', '차장'), ('05', '과장'), ('06', '대리'), ('07', '주임'), ('08', '사원');
-- The basic payroll register. Its locked columns are the ones FormPayManager computes: p1 base pay, m1 health insurance,
-- m2 national pension, m3 employment insurance, m4 income tax, m5 local income tax, m7 long-term care; t1 and t2 are the
-- tax-free meal and car allowances. The other captions are the user's (blank).
INSERT INTO payTitleTable (pTitle, p1, t1, t2, m1, m2, m3, m4, m5, m7)
	VALUES ('기본 급여 대장', '기본급', '식대', '차량지원비', '건강보험', '국민연금', '고용보험', '소득세', '지방소득세', '장기요양보험');
-- Excel import layout: each a_* column names the sheet's header for that field ('[자료없음]' = not in the sheet);
-- a_codeid and a_recipt are SQL values (the account code and receipt type given to every row).
INSERT INTO autoNoteTable (a_typeName, a_no, a_date, a_client, a_detail, a_stock, a_amount, a_eachprice, a_money,
	a_codeid, a_recipt, a_getmoney, a_money2, a_money3, a_expressMoney, a_money_calcul1, a_money_calcul2, a_expressCode,
	a_commissionCode, a_check_commission, a_check_note, a_check_stock, a_check_vat, a_note_money, p_no)
	VALUES ('기본 엑셀 양식', '주문번호', '날짜', '거래처', '적요', '품목', '수량', '단가', '금액',
	'''101''', '0', '[자료없음]', '[자료없음]', '[자료없음]', '[자료없음]', '+', '+', '0',
	'0', 'N', 'Y', 'N', 'Y', 'N', 0);

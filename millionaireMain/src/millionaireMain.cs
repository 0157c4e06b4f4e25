/*
 * Main MDI window of the bookkeeping program. The constructor reads the data folder from a
 * settings database beside the executable and points the shared connection at the main data file
 * there. It then reads the company name and register number into static fields, builds the menus,
 * and copies the first menu area into toolbar buttons. Most menu items open one reusable MDI child
 * per screen type; the rest open modal dialogs. Screens call back through the public reload
 * methods, which find open children by type. On closing, a backup prompt may cancel the close, or
 * send or copy the data files first.
 */
namespace millionaireMain
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// obsatec 간편장부 메인 화면 (MDI). 각 화면은 메뉴에서 MDI 자식으로 열리고,
	/// 화면들이 함께 쓰는 값 (자료 폴더, 회사명, 사업자 번호) 을 static 으로 가진다.
	/// </summary>
	public class millionaireMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// loadFolder overwrites this with the trimmed stored value, and both loadFolder and
		/// copyToUSB compare it to this exact text, so the sentinel must match what the settings
		/// table stores.
		/// </summary>
		public static string is_dbFolder = "기본 폴더";	// folderLocation.dll 의 자료 폴더, "기본 폴더" 는 프로그램 폴더
		/// <summary>
		/// Menu delegates read this static at click time, so a value refreshed by readCompanyAgain
		/// reaches screens opened afterwards; it stays empty if companyInformation has no row.
		/// </summary>
		public static string is_name = "";					// 회사명
		/// <summary>
		/// Read at click time by the VAT form and by the server send/receive dialogs, and also by
		/// the backup-to-server step in the Closing handler.
		/// </summary>
		public static string is_register = "";				// 사업자 등록 번호
		public static string is_demoStatus;				// 체험판 상태 (이 코드에서 구하는 곳 없음)
		public static bool ib_checkDwByMouse = false;		// DW 마우스 이동시 F9 전송 여부

		/// <summary>
		/// Only setBackUpExit changes this, and only to false, so once cleared the Closing handler
		/// never prompts again in this run.
		/// </summary>
		private bool ib_backUpExit = true;					// 종료시 백업 확인 여부
		private bool ib_tax1 = false;						// 매입 세금계산서 변경 여부
		private bool ib_tax2 = false;						// 매출 세금계산서 변경 여부

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemNote;
		private System.Windows.Forms.MenuItem menuItemAutoNote;
		private System.Windows.Forms.MenuItem menuItemProof;
		private System.Windows.Forms.MenuItem menuItemTax;
		private System.Windows.Forms.MenuItem menuItemWork;
		private System.Windows.Forms.MenuItem menuItemStock;
		private System.Windows.Forms.MenuItem menuItemPay;
		private System.Windows.Forms.MenuItem menuItemReport;
		private System.Windows.Forms.MenuItem menuItemStat;
		private System.Windows.Forms.MenuItem menuItemData;
		private System.Windows.Forms.MenuItem menuItemSetUp;
		private System.Windows.Forms.MenuItem menuItemWindow;
		private System.Windows.Forms.MenuItem menuItemStockRegister;
		private System.Windows.Forms.MenuItem menuItemCompanyInfo;
		private System.Windows.Forms.ToolBar toolBar1;
		/// <summary>
		/// One connection is shared by every query here: each method opens it and closes it again,
		/// and loadFolder leaves its connection string pointing at the data file.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Replaced by a new command for each query and disposed after use.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.ComponentModel.Container components = null;

		public millionaireMain()
		{
			InitializeComponent();

			// Order matters: loadCompany opens the connection with the data-file string that
			// loadFolder sets, and makeToolBar copies the items that makeMenu adds to the 장부 area.
			loadFolder();
			loadCompany();
			makeMenu();
			makeToolBar();

			this.Text = "obsatec 간편장부 - " + is_name;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemNote = new System.Windows.Forms.MenuItem();
			this.menuItemAutoNote = new System.Windows.Forms.MenuItem();
			this.menuItemProof = new System.Windows.Forms.MenuItem();
			this.menuItemTax = new System.Windows.Forms.MenuItem();
			this.menuItemWork = new System.Windows.Forms.MenuItem();
			this.menuItemStock = new System.Windows.Forms.MenuItem();
			this.menuItemPay = new System.Windows.Forms.MenuItem();
			this.menuItemReport = new System.Windows.Forms.MenuItem();
			this.menuItemStat = new System.Windows.Forms.MenuItem();
			this.menuItemData = new System.Windows.Forms.MenuItem();
			this.menuItemSetUp = new System.Windows.Forms.MenuItem();
			this.menuItemWindow = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemNote,
																					  this.menuItemAutoNote,
																					  this.menuItemProof,
																					  this.menuItemTax,
																					  this.menuItemWork,
																					  this.menuItemStock,
																					  this.menuItemPay,
																					  this.menuItemReport,
																					  this.menuItemStat,
																					  this.menuItemData,
																					  this.menuItemSetUp,
																					  this.menuItemWindow});
			this.menuItemNote.Text = "장부";
			this.menuItemAutoNote.Text = "자동장부";
			this.menuItemProof.Text = "증빙서";
			this.menuItemTax.Text = "부가세";
			this.menuItemWork.Text = "업무";
			this.menuItemStock.Text = "재고관리";
			this.menuItemPay.Text = "인사/급여";
			this.menuItemReport.Text = "결산/예산";
			this.menuItemStat.Text = "통계";
			this.menuItemData.Text = "자료관리";
			this.menuItemSetUp.Text = "설정";
			this.menuItemWindow.MdiList = true;
			this.menuItemWindow.Text = "창";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.ButtonSize = new System.Drawing.Size(90, 24);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// millionaireMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.toolBar1);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "millionaireMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "obsatec 간편장부";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.millionaireMain_Closing);
			this.Shown += new System.EventHandler(this.millionaireMain_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for COM-based dialogs such as the
		/// FolderBrowserDialog used in copyToUSB.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new millionaireMain());
		}

		/// <summary>
		/// 메뉴 : 영역별로 각 화면의 제목으로 항목을 만든다.
		/// </summary>
		private void makeMenu()
		{
			// Items appear in call order, and the 장부 items also become the toolbar buttons in this
			// order. Each delegate runs only when its item is clicked, so no screen is built at
			// startup.
			addScreen(menuItemNote, "간편 장부", delegate { return new FormMainNote(); });
			addScreen(menuItemNote, "장부 검색", delegate { return new FormMainNoteSearch(); });
			addScreen(menuItemNote, "현금 출납부", delegate { return new FormCashNote(); });
			addScreen(menuItemNote, "매입매출장", delegate { return new FormMainNoteIO(); });
			addScreen(menuItemNote, "전표 입력", delegate { return new FormInputNote(); });
			addScreen(menuItemNote, "통장 관리", delegate { return new FormBankManager(); });

			addScreen(menuItemAutoNote, "엑셀 파일로 장부 생성", delegate { return new FormFromExcel(); });
			addScreen(menuItemAutoNote, "가져온 엑셀 파일의 자료 현황", delegate { return new FormFromExcelStatus(); });
			addScreen(menuItemAutoNote, "온라인으로 은행 거래 가져오기", delegate { return new FormBankRefresh(); });
			addScreen(menuItemAutoNote, "은행 엑셀 파일로 가져오기", delegate { return new FormGetBankByExcel(); });
			addScreen(menuItemAutoNote, "신용/체크 카드 매입 거래 가져오기", delegate { return new FormCardToNote(); });

			addScreen(menuItemProof, "매입 세금계산서", delegate { return new FormTaxAccount2(); });
			addScreen(menuItemProof, "매입 계산서", delegate { return new FormCheckInput(); });
			addScreen(menuItemProof, "매입 간이영수증", delegate { return new FormReceiptInput(); });
			addScreen(menuItemProof, "발주서", delegate { return new FormOrderOutput(); });
			addScreen(menuItemProof, "입금표", delegate { return new FormPaymentOutput(); });
			addScreen(menuItemProof, "거래명세서", delegate { return new FormTradeSpecificationOutput(); });

			addScreen(menuItemTax, "부가세 계산", delegate { return new FormVat(); });
			addScreen(menuItemTax, "매입처별 세금계산서 합계표", delegate { return new FormInTaxList(); });
			addScreen(menuItemTax, "매출처별 세금계산서 합계표", delegate { return new FormOutTaxList(); });
			// The company name and register number are passed when the item is clicked, so they
			// come from the latest loadCompany.
			addScreen(menuItemTax, "부가가치세 신고서", delegate
			{
				FormVATForm lfrm_vat = new FormVATForm();
				lfrm_vat.SetCompanyName(is_name);
				lfrm_vat.SetCompanyRegister(is_register);
				return lfrm_vat;
			});
			addScreen(menuItemTax, "전자신고 파일생성", delegate { return new FormEVATSummaryTable(); });

			addScreen(menuItemWork, "거래처 관리", delegate { return new FormClient(); });
			addScreen(menuItemWork, "고객 관리", delegate { return new FormCustomer(); });
			addScreen(menuItemWork, "프로젝트 관리", delegate { return new FormProjectManager(); });
			addScreen(menuItemWork, "프로젝트별 상세 내역", delegate { return new FormProjectDetail(); });
			addScreen(menuItemWork, "프로젝트 현황", delegate { return new FormProjectStatus(); });
			addScreen(menuItemWork, "광고/홍보/판촉/이벤트 관리", delegate { return new FormPRManager(); });
			// Dialog items are not reused: each click builds a new form, shows it modally and
			// disposes it.
			addDialog(menuItemWork, "프로젝트 안내", delegate { return new FormAboutProject(); });
			addScreen(menuItemWork, "시장 조사", delegate { return new FormMarketResearch(); });
			addScreen(menuItemWork, "회의 일지", delegate { return new FormMeetingReport(); });
			addScreen(menuItemWork, "작업 지시서", delegate { return new FormWorkIndication(); });
			addScreen(menuItemWork, "상태 관리", delegate { return new FormStatusManager(); });
			addDialog(menuItemWork, "휴대 전화 목록", delegate { return new FormMobileList(); });

			// The returned item is kept so menuItemStockRegister_Click can open this screen from
			// elsewhere.
			menuItemStockRegister = addScreen(menuItemStock, "재고 등록", delegate { return new FormStockRegister(); });
			addScreen(menuItemStock, "재고 입고", delegate { return new FormStockInput(); });
			addScreen(menuItemStock, "재고 출고", delegate { return new FormStockSell(); });
			addScreen(menuItemStock, "반품 관리", delegate { return new FormStockAS(); });
			addScreen(menuItemStock, "전체 재고 현황", delegate { return new FormStock(); });
			addScreen(menuItemStock, "분류별 재고 현황", delegate { return new FormStockByType(); });
			addScreen(menuItemStock, "창고/위치별 재고 현황", delegate { return new FormStockByWareHouse(); });
			addScreen(menuItemStock, "재고 추가 입고 예상일", delegate { return new FormExpectStockAdd(); });
			addScreen(menuItemStock, "재고 분류 관리", delegate { return new FormStockTypeCode(); });
			addScreen(menuItemStock, "규격(단위) 관리", delegate { return new FormUnitManager(); });
			addScreen(menuItemStock, "창고/위치 관리", delegate { return new FormWareHouse(); });

			addScreen(menuItemPay, "사원 관리", delegate { return new FormEmployee(); });
			addScreen(menuItemPay, "부서 관리", delegate { return new FormDepartmentManager(); });
			addScreen(menuItemPay, "근태 관리", delegate { return new FormAttendance(); });
			addScreen(menuItemPay, "년간 근태 현황", delegate { return new FormAttendanceStatus(); });
			addScreen(menuItemPay, "급여 대장 양식 관리", delegate { return new FormPayForm(); });
			addScreen(menuItemPay, "급여 대장", delegate { return new FormPayManager(); });
			addScreen(menuItemPay, "일용직 급여 대장", delegate { return new FormDayPayManager(); });

			addScreen(menuItemReport, "일일 결산서", delegate { return new FormReportDay(); });
			addScreen(menuItemReport, "주간 결산서", delegate { return new FormReportWeek(); });
			addScreen(menuItemReport, "월간 결산서", delegate { return new FormReportMonth(); });
			addScreen(menuItemReport, "년간 결산서", delegate { return new FormReportYear(); });
			addScreen(menuItemReport, "월별 매출 예산 관리", delegate { return new FormBudgetIncome(); });
			addScreen(menuItemReport, "월별 매입 예산 관리", delegate { return new FormBudgetOutput(); });
			addScreen(menuItemReport, "매입 · 매출 예산 총괄", delegate { return new FormBudgetStatus(); });

			addScreen(menuItemStat, "거래처별 미수/미결금 통계", delegate { return new FormClientNotPaidStat(); });
			addScreen(menuItemStat, "거래처별 거래 현황", delegate { return new FormClientTradeDetail(); });
			addScreen(menuItemStat, "거래처별 매입/매출 통계", delegate { return new FormClientStat(); });
			addScreen(menuItemStat, "계정별 주요 매입/매출 통계", delegate { return new FormCodeReport(); });
			addScreen(menuItemStat, "계정별 상세 매입/매출 현황", delegate { return new FormCodeDetail(); });
			addScreen(menuItemStat, "월별 계정 비교 통계", delegate { return new FormCompareMonth(); });
			addScreen(menuItemStat, "년도별 매입/매출 통계", delegate { return new FormInoutStatics(); });
			addScreen(menuItemStat, "분기별 매입/매출 통계", delegate { return new FormInoutStatics2(); });
			addScreen(menuItemStat, "월별 매입/매출 통계", delegate { return new FormInoutStatics3(); });
			addScreen(menuItemStat, "년간 매입/매출/순이익 통계", delegate { return new FormYearStastics(); });
			addScreen(menuItemStat, "년간 매입/매출/예산 통계", delegate { return new FormSalesStat(); });
			addScreen(menuItemStat, "주요 거래별 매입 통계 그래프", delegate { return new FormGoodsInputStat(); });
			addScreen(menuItemStat, "주요 거래별 매출 통계 그래프", delegate { return new FormGoodsOutputStat(); });
			addScreen(menuItemStat, "오픈마켓별 매출 통계 그래프", delegate { return new FormOpenMarketStastics(); });
			addScreen(menuItemStat, "광고비 통계", delegate { return new FormPRStat(); });
			addScreen(menuItemStat, "매출 대비 광고비 통계 그래프", delegate { return new FormPROutputStat(); });
			addScreen(menuItemStat, "재고별 순이익 통계", delegate { return new FormStockIncome(); });
			addScreen(menuItemStat, "재고별 일일/월별 판매 통계", delegate { return new FormStockStasByDay(); });
			addScreen(menuItemStat, "재고별 입고 · 출고 통계", delegate { return new FormGoodsInOut(); });
			addScreen(menuItemStat, "재고별 매입 · 매출 통계", delegate { return new FormGoodsStat(); });

			addScreen(menuItemData, "네트웍 파일 공유 관리", delegate { return new FormSetUpNetWork(); });
			addDialog(menuItemData, "서버로 자료 전송", delegate { return new FormSendToServer(is_register); });
			// ShowDialog raises Closed before it returns, so once a download has succeeded the
			// program restarts before addDialog disposes this form.
			addDialog(menuItemData, "서버에서 자료받기", delegate { FormGetFromServer lfrm_get = new FormGetFromServer(is_register); lfrm_get.Closed += delegate { if(lfrm_get.downloadOK()) restart(lfrm_get, null); }; return lfrm_get; });

			// Kept for menuItemCompanyInfo_Click.
			menuItemCompanyInfo = addScreen(menuItemSetUp, "회사 정보", delegate { return new FormCompanyInfo(); });
			addScreen(menuItemSetUp, "거래내역관리 환경설정", delegate { return new FormTaxSetUp(); });
			addScreen(menuItemSetUp, "자료 파일 환경 설정", delegate { return new FormFileSetUp(); });
		}

		/// <summary>
		/// 화면을 MDI 자식으로 연다. 같은 화면이 이미 열려 있으면 그 화면을 앞으로 가져온다.
		/// </summary>
		private MenuItem addScreen(MenuItem amenu_area, string as_title, Func<Form> afn_new)
		{
			// Each call makes its own item and its own captured screen type, so every menu item
			// remembers only the screen it created.
			MenuItem lmenu_item = new MenuItem(as_title);
			// Stays null until the first click creates a form; GetType never returns null, so that
			// first click always falls through to creation.
			Type lt_screen = null;

			lmenu_item.Click += delegate
			{
				// For example, a second click on 간편 장부 finds the FormMainNote made by the first
				// click and activates it. Once that child is closed it is gone from MdiChildren,
				// and a new one is made.
				foreach(Form lfrm_child in this.MdiChildren)
				{
					if(lfrm_child.GetType() == lt_screen)
					{
						lfrm_child.Activate();
						return;
					}
				}

				Form lfrm_new = afn_new();
				// The type comes from the created instance, so the check above matches exactly
				// this class and not its subclasses.
				lt_screen = lfrm_new.GetType();
				// Only these two screen types get the restart handler, and only when opened
				// through this method.
				if(lfrm_new is FormSetUpNetWork) ((FormSetUpNetWork)lfrm_new).restartEvent += new EventHandler(this.restart);
				if(lfrm_new is FormFileSetUp) ((FormFileSetUp)lfrm_new).restartEvent += new EventHandler(this.restart);
				// Mono raises an MDI child's Activated before its Load unless the child has its
				// handle before it joins the parent; the screens expect Load first.
				// Then Mono raises no Activated for the first child at all, where Windows raises it after
				// Load; several screens read their lists in Activated, so it is raised here.
				IntPtr lp_handle = lfrm_new.Handle;
				// The flag is hooked before MdiParent and Show, so any Activated raised during
				// Show is recorded.
				bool lb_activated = false;
				lfrm_new.Activated += delegate { lb_activated = true; };
				lfrm_new.MdiParent = this;
				lfrm_new.Show();
				// OnActivated is protected, so reflection is used. It raises the form's Activated
				// handlers, but only when Show did not already do so, which keeps screens from
				// reading their lists twice.
				if(!lb_activated) typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(lfrm_new, new object[] { EventArgs.Empty });
			};
			// The item is returned so callers can keep it for PerformClick.
			amenu_area.MenuItems.Add(lmenu_item);
			return lmenu_item;
		}

		/// <summary>
		/// 테두리 없는 안내/전송 창 : 메인을 Owner 로 해서 모달로 연다.
		/// </summary>
		private MenuItem addDialog(MenuItem amenu_area, string as_title, Func<Form> afn_new)
		{
			MenuItem lmenu_item = new MenuItem(as_title);

			lmenu_item.Click += delegate
			{
				Form lfrm_new = afn_new();
				// ShowDialog blocks until the dialog closes, with the main window as owner.
				lfrm_new.ShowDialog(this);
				// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
				// disposed here.
				lfrm_new.Dispose();
			};
			amenu_area.MenuItems.Add(lmenu_item);
			return lmenu_item;
		}

		/// <summary>
		/// 열려 있는 자식 화면들 중 T 형식인 것
		/// </summary>
		private System.Collections.Generic.List<T> openScreens<T>() where T : Form
		{
			// Returns a new list, so callers may loop over it even if children close meanwhile; it
			// is empty when no such screen is open.
			System.Collections.Generic.List<T> llist_screens = new System.Collections.Generic.List<T>();

			foreach(Form lfrm_child in this.MdiChildren)
			{
				// The is test also matches subclasses of T.
				if(lfrm_child is T) llist_screens.Add((T)lfrm_child);
			}
			return llist_screens;
		}

		/// <summary>
		/// 자료 폴더 : folderLocation.dll 의 setUp_Ykt__Table.fileFolder
		/// </summary>
		private void loadFolder()
		{
			// StartupPath is the folder of the running executable, where the settings database and
			// the default data file live.
			string ls_path = Application.StartupPath;

			oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\folderLocation.dll\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(" select fileFolder from setUp_Ykt__Table ", oleDbConnection1);
			// ExecuteScalar returns the first column of the first row. Trimming keeps trailing
			// spaces from breaking the sentinel comparison below.
			is_dbFolder = oleDbCommand1.ExecuteScalar().ToString().Trim();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// 기본 폴더 사용시
			if(is_dbFolder == "기본 폴더")
			{
				// The connection is only configured here, not opened; loadCompany and later
				// queries open it.
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + ls_path + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
			else
			{
				// For example, a stored folder D:\data gives the data source
				// D:\data\Millionaire.dtz.
				oleDbConnection1.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + is_dbFolder + "\\Millionaire.dtz\";User ID=Admin;Jet OLEDB:DataBase Password=DB_PASSWORD_PLACEHOLDER;";
			}
		}

		/// <summary>
		/// 회사명, 사업자 번호 : companyInformation
		/// </summary>
		private void loadCompany()
		{
			// Relies on the data-file connection string left by loadFolder.
			oleDbConnection1.Open();

			oleDbCommand1 = new OleDbCommand(" select cm_name, cm_register from companyInformation ", oleDbConnection1);
			OleDbDataReader reader = oleDbCommand1.ExecuteReader();
			// Only the first row is used. With no row, both fields keep their previous values:
			// empty at startup, or the old values when called from readCompanyAgain.
			if(reader.Read())
			{
				is_name = reader[0].ToString().Trim();
				is_register = reader[1].ToString().Trim();
			}
			reader.Close();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		/// <summary>
		/// 공지사항 : setUpTable.checkNotice 가 'N' 이 아니면 띄운다.
		/// </summary>
		private void millionaireMain_Shown(object sender, System.EventArgs e)
		{
			string ls_notice;

			oleDbConnection1.Open();
			oleDbCommand1 = new OleDbCommand(" select checkNotice from setUpTable ", oleDbConnection1);
			ls_notice = oleDbCommand1.ExecuteScalar().ToString().Trim();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Any value other than exactly N after trimming, including an empty one, shows the
			// notice.
			if(ls_notice != "N")
			{
				FormNotice lfrm_notice = new FormNotice();
				lfrm_notice.Owner = this;
				// Shown modeless with the main window as owner, so it stays above the main window
				// without blocking it.
				lfrm_notice.Show();
			}
		}

		/// <summary>
		/// 종료시 백업 확인 : setBackUpExit() 가 불린 뒤에는 묻지 않는다.
		/// </summary>
		private void millionaireMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Skipping here lets the close go ahead with no prompt.
			if(!ib_backUpExit) return;

			FormBackUpConfirm lfrm_backUp = new FormBackUpConfirm();
			lfrm_backUp.ShowDialog(this);

			// 창 닫기 (X) 를 누르면 종료하지 않는다.
			if(!lfrm_backUp.checkOK())
			{
				// Cancelling keeps the main window and the application running.
				e.Cancel = true;
				return;
			}

			// Any type other than server or usb closes without a backup; the server dialog is
			// modal, so the close waits for it.
			if(lfrm_backUp.getType() == "server") new FormSendToServer(is_register).ShowDialog(this);
			if(lfrm_backUp.getType() == "usb")
			{
				copyToUSB();
			}
		}

		/// <summary>
		/// USB 메모리/외장 하드로 자료 파일 복사
		/// </summary>
		private void copyToUSB()
		{
			// Same folder rule as loadFolder: the sentinel means the executable's folder.
			string ls_from = is_dbFolder == "기본 폴더" ? Application.StartupPath : is_dbFolder;
			// Five data files are copied; File.Copy with overwrite true replaces same-named files
			// in the target. A missing source file throws, and the remaining files are then not
			// copied.
			string[] ls_files = { "Millionaire.dtz", "conduct.dtz", "orderOutput.dtz", "taxAccount.dtz", "tradeAndEstimate.dtz" };
			FolderBrowserDialog ldlg_folder = new FolderBrowserDialog();

			ldlg_folder.Description = "자료를 복사할 USB 메모리/외장 하드의 폴더를 선택해주십시오.";
			// Cancelling the folder choice copies nothing, and the close still goes ahead because
			// Cancel is not set.
			if(ldlg_folder.ShowDialog(this) != DialogResult.OK) return;

			foreach(string ls_file in ls_files)
			{
				System.IO.File.Copy(ls_from + "\\" + ls_file, ldlg_folder.SelectedPath + "\\" + ls_file, true);
			}
			MessageBox.Show("자료를 복사하였습니다.", "obsatec 간편장부", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 자료 초기화/폴더 변경 후 프로그램을 새로 실행한다.
		/// </summary>
		private void restart(object sender, System.EventArgs e)
		{
			// Application.Restart closes the open forms, so this window's Closing handler still
			// asks about backup unless setBackUpExit was called first.
			Application.Restart();
		}

		/// <summary>
		/// The Tag holds the menu item set in makeToolBar, so a button runs the same Click handler
		/// as the menu, including reuse of an open screen.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			((MenuItem)e.Button.Tag).PerformClick();
		}

		/// <summary>
		/// 도구 모음 : 장부 메뉴의 화면들
		/// </summary>
		public void makeToolBar()
		{
			// Clearing first lets this public method be called again without duplicating buttons.
			toolBar1.Buttons.Clear();
			// One button per 장부 menu item, with the same text.
			foreach(MenuItem lmenu_item in menuItemNote.MenuItems)
			{
				ToolBarButton lbtn = new ToolBarButton(lmenu_item.Text);
				lbtn.Tag = lmenu_item;
				toolBar1.Buttons.Add(lbtn);
			}
		}

		/// <summary>
		/// 종료시 백업 확인을 하지 않는다 (자료 교체, 새로 실행 전).
		/// </summary>
		public void setBackUpExit()
		{
			ib_backUpExit = false;
		}

		/// <summary>
		/// 세금계산서 변경 표시. 세금계산서 화면들 (매입 세금계산서, 매입 계산서, 합계표) 은
		/// 활성화될 때마다 새로 읽으므로 표시만 한다.
		/// </summary>
		public void setTax1(bool ab_tax)
		{
			ib_tax1 = ab_tax;
		}

		public void setTax2(bool ab_tax)
		{
			ib_tax2 = ab_tax;
		}

		/// <summary>
		/// 세금계산서 화면 다시 읽기 : 열린 세금계산서 화면들은 활성화될 때 새로 읽는다.
		/// </summary>
		public void readTaxAgain()
		{
		}

		/// <summary>
		/// 열린 현금 출납부 다시 읽기
		/// </summary>
		public void readCashManagerAgain()
		{
			// Every open instance is reloaded. With none open, the list is empty and nothing
			// happens; the stock and note reload methods below follow the same pattern.
			foreach(FormCashNote lfrm_cash in openScreens<FormCashNote>())
			{
				lfrm_cash.readAgain();
			}
		}

		/// <summary>
		/// 열린 재고 입고 다시 읽기
		/// </summary>
		public void readStockInAgain()
		{
			foreach(FormStockInput lfrm_in in openScreens<FormStockInput>())
			{
				lfrm_in.loadData();
			}
		}

		/// <summary>
		/// 열린 재고 출고 다시 읽기
		/// </summary>
		public void readStockOutAgain()
		{
			foreach(FormStockSell lfrm_out in openScreens<FormStockSell>())
			{
				lfrm_out.loadData();
			}
		}

		/// <summary>
		/// 열린 반품 관리 다시 읽기
		/// </summary>
		public void readStcoASAgain()
		{
			foreach(FormStockAS lfrm_as in openScreens<FormStockAS>())
			{
				lfrm_as.loadData();
			}
		}

		/// <summary>
		/// 열린 간편 장부 다시 읽기
		/// </summary>
		public void reloadMainNote()
		{
			foreach(FormMainNote lfrm_note in openScreens<FormMainNote>())
			{
				lfrm_note.readAgain();
			}
		}

		/// <summary>
		/// 열린 급여 대장의 급여 대장 목록 다시 읽기
		/// </summary>
		public void reloadPayTitle()
		{
			foreach(FormPayManager lfrm_pay in openScreens<FormPayManager>())
			{
				lfrm_pay.loadTypeNames();
			}
		}

		/// <summary>
		/// 회사 정보 저장 후 : 회사명, 사업자 번호와 제목을 다시 읽는다.
		/// </summary>
		public void readCompanyAgain()
		{
			// Reuses the shared connection, which still points at the data file set by loadFolder.
			loadCompany();
			this.Text = "obsatec 간편장부 - " + is_name;
		}

		/// <summary>
		/// 회사 정보 화면 열기 (입금표, 거래명세서의 사업자 정보/도장)
		/// </summary>
		public void menuItemCompanyInfo_Click(object sender, System.EventArgs e)
		{
			// PerformClick runs the addScreen handler, so an already open company info screen is
			// brought forward instead of opening a second one.
			menuItemCompanyInfo.PerformClick();
		}

		/// <summary>
		/// 재고 등록 화면 열기
		/// </summary>
		public void menuItemStockRegister_Click(object sender, System.EventArgs e)
		{
			// Same as above: an open stock register screen is activated rather than duplicated.
			menuItemStockRegister.PerformClick();
		}
	}
}

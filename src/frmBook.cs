/*
 * Runs a borderless two-page book reader whose main window lives on as a tray icon. Startup loads
 * a book, then every page turn is drawn by layering images: each page's background, text and page
 * number are painted onto the left and right page images, those onto the book image, and the book
 * onto the desktop picture that fills the form. Keys, menu items and right clicks all funnel into
 * frmBook_KeyDown, which either acts at once or sets Book.PageStep and starts a thread. That
 * thread calls back into ShowPage through Invoke, and Book.IsTurning blocks new keys until the
 * turn ends. Settings and bookmarks go to ini files through CFunction, and errors are written to
 * its log file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	public partial class frmBook : System.Windows.Forms.Form
	{
		private  System.Windows.Forms.PictureBox picRPage;
		private  System.Windows.Forms.PictureBox picLPage;
		/// <summary>
		/// Line break appended between exception message and stack trace in every log entry.
		/// </summary>
		private const string CRLF="\r\n";

		//成员定义
		public CBook Book;
		/// <summary>
		/// Shared helper for paths, ini access, sound and logging; created in frmBook_Load, so
		/// handlers that run before it exists cannot log.
		/// </summary>
		public CFunction Fun;
			
		/// <summary>
		/// Designer left edge of the left page, 6 as laid out, captured at load as the base for the
		/// offset that ShowPage adds.
		/// </summary>
		private int InitLL;
		/// <summary>
		/// Designer left edge of the right page, 360 as laid out, captured the same way.
		/// </summary>
		private int InitRL;
		/// <summary>
		/// Largest sideways shift in pixels that ShowPage gives both pages, reached on the last
		/// spread.
		/// </summary>
		private int InitBH;

		/// <summary>
		/// Holds the image sets of every page style; created once and reused, since ChangeStyle
		/// reads its picture boxes directly.
		/// </summary>
		private frmStyle frmStyle;
		private frmInformation frmInfo;
		private System.Windows.Forms.PictureBox picLPageBK;
		private System.Windows.Forms.PictureBox picRPageBK;
		private System.Windows.Forms.NotifyIcon nfiBook;
		private System.Windows.Forms.ContextMenu cmnBook;
		private System.Windows.Forms.MenuItem mnuNext;
		private System.Windows.Forms.MenuItem mnuPrev;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuHome;
		private System.Windows.Forms.MenuItem mnuEnd;
		private System.Windows.Forms.OpenFileDialog ofdOpenBook;
		private System.Windows.Forms.PictureBox picBook;
		private System.Windows.Forms.PictureBox picGraphic;
		private System.Windows.Forms.PictureBox picBookBK;
		private System.Windows.Forms.MenuItem mnuHide;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuStyle;
		private System.Windows.Forms.MenuItem mnuStyleDefault;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuStyleColor;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuStyleClassic;
		private System.Windows.Forms.MenuItem mnuStyleCartoon;
		private System.Windows.Forms.MenuItem mnuStyleOld;
		private System.Windows.Forms.MenuItem mnuInsertBM;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuFindText;
		private System.Windows.Forms.MenuItem mnuAutoPlay;
		private System.Windows.Forms.MenuItem mnuStyleNote;
		private System.Windows.Forms.PictureBox picBookmark;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDeleteBM;
		private System.Windows.Forms.MenuItem mnuBookcase;
		private System.Windows.Forms.MenuItem mnuOption;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem mnuCatalog;
		private System.Windows.Forms.MenuItem mnuPage;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem mnuOptionSet;
		private System.Windows.Forms.MenuItem mnuClearBookcase;
		private System.Windows.Forms.MenuItem mnuBookInfo;
		private System.Windows.Forms.MenuItem mnuBookSource;
		private System.Windows.Forms.MenuItem mnuEditLog;
		private System.Windows.Forms.MenuItem mnuClearLog;
		private System.Windows.Forms.MenuItem mnuClipBoard;
		private System.Windows.Forms.MenuItem mnuNotepad;
		private System.Windows.Forms.MenuItem mnuHXNet;
		private System.Windows.Forms.MenuItem mnuShutdown;
		private System.Windows.Forms.MenuItem mnuTest;
		private System.Windows.Forms.MenuItem mnuStyleOption;
		private System.Windows.Forms.MenuItem mnuStyleEdit;
		private System.Windows.Forms.MenuItem mnuEMail;
		private System.Windows.Forms.MenuItem mnuPrint;
		private System.Windows.Forms.MenuItem mnuAssistant;
		private System.Windows.Forms.MenuItem mnuAutoRead;
		private System.Windows.Forms.MenuItem mnuDownSkin;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.PictureBox picNext;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Book file from the command line; frmBook_Load replaces an empty value with the help
        /// file.
        /// </summary>
        private string startfile = "";
        /// <summary>
        /// Read by OnClosing: while false, closing only hides the window.
        /// </summary>
        private bool isExit = false;

        /// <summary>
        /// Used when no file argument is given; the help book opens instead.
        /// </summary>
        public frmBook()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
        public frmBook(string bookfile)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Stored only; the book is opened in frmBook_Load once the helper and paths exist.
            startfile = bookfile;
        }
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on explicit disposal; the finalizer path skips
			// them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBook));
            this.picBook = new System.Windows.Forms.PictureBox();
            this.picRPage = new System.Windows.Forms.PictureBox();
            this.picLPage = new System.Windows.Forms.PictureBox();
            this.picLPageBK = new System.Windows.Forms.PictureBox();
            this.picRPageBK = new System.Windows.Forms.PictureBox();
            this.nfiBook = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmnBook = new System.Windows.Forms.ContextMenu();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.mnuBookcase = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuCatalog = new System.Windows.Forms.MenuItem();
            this.mnuInsertBM = new System.Windows.Forms.MenuItem();
            this.mnuDeleteBM = new System.Windows.Forms.MenuItem();
            this.mnuPage = new System.Windows.Forms.MenuItem();
            this.mnuHome = new System.Windows.Forms.MenuItem();
            this.mnuEnd = new System.Windows.Forms.MenuItem();
            this.mnuPrev = new System.Windows.Forms.MenuItem();
            this.mnuNext = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.mnuStyle = new System.Windows.Forms.MenuItem();
            this.mnuStyleDefault = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuStyleClassic = new System.Windows.Forms.MenuItem();
            this.mnuStyleOld = new System.Windows.Forms.MenuItem();
            this.mnuStyleCartoon = new System.Windows.Forms.MenuItem();
            this.mnuStyleColor = new System.Windows.Forms.MenuItem();
            this.mnuStyleNote = new System.Windows.Forms.MenuItem();
            this.mnuStyleOption = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuStyleEdit = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuFindText = new System.Windows.Forms.MenuItem();
            this.mnuAutoPlay = new System.Windows.Forms.MenuItem();
            this.mnuAutoRead = new System.Windows.Forms.MenuItem();
            this.mnuOptionSet = new System.Windows.Forms.MenuItem();
            this.mnuOption = new System.Windows.Forms.MenuItem();
            this.mnuBookInfo = new System.Windows.Forms.MenuItem();
            this.mnuBookSource = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.mnuClearBookcase = new System.Windows.Forms.MenuItem();
            this.mnuEditLog = new System.Windows.Forms.MenuItem();
            this.mnuClearLog = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.mnuClipBoard = new System.Windows.Forms.MenuItem();
            this.mnuNotepad = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuPrint = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.mnuDownSkin = new System.Windows.Forms.MenuItem();
            this.mnuHXNet = new System.Windows.Forms.MenuItem();
            this.mnuEMail = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.mnuShutdown = new System.Windows.Forms.MenuItem();
            this.mnuTest = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuAssistant = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuHide = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.ofdOpenBook = new System.Windows.Forms.OpenFileDialog();
            this.picBookBK = new System.Windows.Forms.PictureBox();
            this.picGraphic = new System.Windows.Forms.PictureBox();
            this.picBookmark = new System.Windows.Forms.PictureBox();
            this.picNext = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picBook
            // 
            this.picBook.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook.Image")));
            this.picBook.Location = new System.Drawing.Point(0, 0);
            this.picBook.Name = "picBook";
            this.picBook.Size = new System.Drawing.Size(737, 531);
            this.picBook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBook.TabIndex = 0;
            this.picBook.TabStop = false;
            this.picBook.Visible = false;
            // 
            // picRPage
            // 
            this.picRPage.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage.Image")));
            this.picRPage.Location = new System.Drawing.Point(360, 4);
            this.picRPage.Name = "picRPage";
            this.picRPage.Size = new System.Drawing.Size(355, 523);
            this.picRPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRPage.TabIndex = 4;
            this.picRPage.TabStop = false;
            this.picRPage.Visible = false;
            // 
            // picLPage
            // 
            this.picLPage.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage.Image")));
            this.picLPage.Location = new System.Drawing.Point(6, 4);
            this.picLPage.Name = "picLPage";
            this.picLPage.Size = new System.Drawing.Size(356, 523);
            this.picLPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLPage.TabIndex = 5;
            this.picLPage.TabStop = false;
            this.picLPage.Visible = false;
            // 
            // picLPageBK
            // 
            this.picLPageBK.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPageBK.Image")));
            this.picLPageBK.Location = new System.Drawing.Point(120, 548);
            this.picLPageBK.Name = "picLPageBK";
            this.picLPageBK.Size = new System.Drawing.Size(50, 60);
            this.picLPageBK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLPageBK.TabIndex = 9;
            this.picLPageBK.TabStop = false;
            this.picLPageBK.Visible = false;
            // 
            // picRPageBK
            // 
            this.picRPageBK.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPageBK.Image")));
            this.picRPageBK.Location = new System.Drawing.Point(180, 548);
            this.picRPageBK.Name = "picRPageBK";
            this.picRPageBK.Size = new System.Drawing.Size(52, 62);
            this.picRPageBK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRPageBK.TabIndex = 10;
            this.picRPageBK.TabStop = false;
            this.picRPageBK.Visible = false;
            // 
            // nfiBook
            // 
            this.nfiBook.ContextMenu = this.cmnBook;
            this.nfiBook.Icon = ((System.Drawing.Icon)(resources.GetObject("nfiBook.Icon")));
            this.nfiBook.Text = "HX Book";
            this.nfiBook.Visible = true;
            this.nfiBook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nfiBook_MouseDown);
            this.nfiBook.Click += new System.EventHandler(this.nfiBook_Click);
            // 
            // cmnBook
            // 
            this.cmnBook.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOpen,
            this.mnuBookcase,
            this.menuItem1,
            this.mnuCatalog,
            this.mnuInsertBM,
            this.mnuDeleteBM,
            this.mnuPage,
            this.mnuStyle,
            this.menuItem6,
            this.mnuFindText,
            this.mnuAutoPlay,
            this.mnuAutoRead,
            this.mnuOptionSet,
            this.mnuOption,
            this.menuItem2,
            this.mnuAssistant,
            this.mnuAbout,
            this.menuItem3,
            this.mnuHide,
            this.mnuExit});
            this.cmnBook.Popup += new System.EventHandler(this.cmnBook_Popup);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Index = 0;
            this.mnuOpen.Text = "打开新书    [N]";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuBookcase
            // 
            this.mnuBookcase.Index = 1;
            this.mnuBookcase.Text = "我的书柜    [F2]";
            this.mnuBookcase.Click += new System.EventHandler(this.mnuBookcase_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // mnuCatalog
            // 
            this.mnuCatalog.Index = 3;
            this.mnuCatalog.Text = "目录编辑    [F6]";
            this.mnuCatalog.Click += new System.EventHandler(this.mnuCatalog_Click);
            // 
            // mnuInsertBM
            // 
            this.mnuInsertBM.Index = 4;
            this.mnuInsertBM.Text = "定义书签    [Ins]";
            this.mnuInsertBM.Click += new System.EventHandler(this.mnuInsertBM_Click);
            // 
            // mnuDeleteBM
            // 
            this.mnuDeleteBM.Index = 5;
            this.mnuDeleteBM.Text = "取消书签    [Del]";
            this.mnuDeleteBM.Click += new System.EventHandler(this.mnuDeleteBM_Click);
            // 
            // mnuPage
            // 
            this.mnuPage.Index = 6;
            this.mnuPage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHome,
            this.mnuEnd,
            this.mnuPrev,
            this.mnuNext,
            this.menuItem20,
            this.menuItem21});
            this.mnuPage.Text = "翻    页";
            // 
            // mnuHome
            // 
            this.mnuHome.Index = 0;
            this.mnuHome.Text = "首  页        [Home]";
            this.mnuHome.Click += new System.EventHandler(this.mnuHome_Click);
            // 
            // mnuEnd
            // 
            this.mnuEnd.Index = 1;
            this.mnuEnd.Text = "尾  页        [End]";
            this.mnuEnd.Click += new System.EventHandler(this.mnuEnd_Click);
            // 
            // mnuPrev
            // 
            this.mnuPrev.Index = 2;
            this.mnuPrev.Text = "上一页        [←↑]";
            this.mnuPrev.Click += new System.EventHandler(this.mnuPrev_Click);
            // 
            // mnuNext
            // 
            this.mnuNext.Index = 3;
            this.mnuNext.Text = "下一页        [→↓]";
            this.mnuNext.Click += new System.EventHandler(this.mnuNext_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Index = 4;
            this.menuItem20.Text = "前10页        [PgUp]";
            // 
            // menuItem21
            // 
            this.menuItem21.Index = 5;
            this.menuItem21.Text = "后10页        [PgDn]";
            // 
            // mnuStyle
            // 
            this.mnuStyle.Index = 7;
            this.mnuStyle.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuStyleDefault,
            this.menuItem4,
            this.mnuStyleClassic,
            this.mnuStyleOld,
            this.mnuStyleCartoon,
            this.mnuStyleColor,
            this.mnuStyleNote,
            this.menuItem5,
            this.mnuStyleOption,
            this.mnuStyleEdit});
            this.mnuStyle.Text = "书页样式";
            // 
            // mnuStyleDefault
            // 
            this.mnuStyleDefault.Checked = true;
            this.mnuStyleDefault.Index = 0;
            this.mnuStyleDefault.Text = "默认样式";
            this.mnuStyleDefault.Click += new System.EventHandler(this.mnuStyleDefault_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "-";
            // 
            // mnuStyleClassic
            // 
            this.mnuStyleClassic.Index = 2;
            this.mnuStyleClassic.Text = "古典式";
            this.mnuStyleClassic.Click += new System.EventHandler(this.mnuStyleClassic_Click);
            // 
            // mnuStyleOld
            // 
            this.mnuStyleOld.Index = 3;
            this.mnuStyleOld.Text = "旧书式";
            this.mnuStyleOld.Click += new System.EventHandler(this.mnuStyleOld_Click);
            // 
            // mnuStyleCartoon
            // 
            this.mnuStyleCartoon.Index = 4;
            this.mnuStyleCartoon.Text = "卡通式";
            this.mnuStyleCartoon.Click += new System.EventHandler(this.mnuStyleCartoon_Click);
            // 
            // mnuStyleColor
            // 
            this.mnuStyleColor.Index = 5;
            this.mnuStyleColor.Text = "彩页式";
            this.mnuStyleColor.Click += new System.EventHandler(this.mnuStyleColor_Click);
            // 
            // mnuStyleNote
            // 
            this.mnuStyleNote.Index = 6;
            this.mnuStyleNote.Text = "笔记本式";
            this.mnuStyleNote.Click += new System.EventHandler(this.mnuStyleNote_Click);
            // 
            // mnuStyleOption
            // 
            this.mnuStyleOption.Index = 8;
            this.mnuStyleOption.Text = "自定义式";
            this.mnuStyleOption.Click += new System.EventHandler(this.mnuStyleOption_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 7;
            this.menuItem5.Text = "-";
            // 
            // mnuStyleEdit
            // 
            this.mnuStyleEdit.Index = 9;
            this.mnuStyleEdit.Text = "编辑样式";
            this.mnuStyleEdit.Click += new System.EventHandler(this.mnuStyleEdit_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 8;
            this.menuItem6.Text = "-";
            // 
            // mnuFindText
            // 
            this.mnuFindText.Index = 9;
            this.mnuFindText.Text = "全文检索    [F3]";
            this.mnuFindText.Click += new System.EventHandler(this.mnuFindText_Click);
            // 
            // mnuAutoPlay
            // 
            this.mnuAutoPlay.Index = 10;
            this.mnuAutoPlay.Text = "自动翻页    [Enter]";
            this.mnuAutoPlay.Click += new System.EventHandler(this.mnuAutoPlay_Click);
            // 
            // mnuAutoRead
            // 
            this.mnuAutoRead.Index = 11;
            this.mnuAutoRead.Text = "自动朗读    [R]";
            this.mnuAutoRead.Click += new System.EventHandler(this.mnuAutoRead_Click);
            // 
            // mnuOptionSet
            // 
            this.mnuOptionSet.Index = 12;
            this.mnuOptionSet.Text = "系统参数    [O]";
            this.mnuOptionSet.Click += new System.EventHandler(this.mnuOptionSet_Click);
            // 
            // mnuOption
            // 
            this.mnuOption.Index = 13;
            this.mnuOption.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuBookInfo,
            this.mnuBookSource,
            this.menuItem14,
            this.mnuClearBookcase,
            this.mnuEditLog,
            this.mnuClearLog,
            this.menuItem17,
            this.mnuClipBoard,
            this.mnuNotepad,
            this.menuItem7,
            this.mnuPrint,
            this.menuItem13,
            this.mnuDownSkin,
            this.mnuHXNet,
            this.mnuEMail,
            this.menuItem23,
            this.mnuShutdown,
            this.mnuTest});
            this.mnuOption.Text = "操作选项";
            // 
            // mnuBookInfo
            // 
            this.mnuBookInfo.Index = 0;
            this.mnuBookInfo.Text = "编辑当前书籍信息";
            this.mnuBookInfo.Click += new System.EventHandler(this.mnuBookInfo_Click);
            // 
            // mnuBookSource
            // 
            this.mnuBookSource.Index = 1;
            this.mnuBookSource.Text = "打开当前书籍原稿";
            this.mnuBookSource.Click += new System.EventHandler(this.mnuBookSource_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 2;
            this.menuItem14.Text = "-";
            // 
            // mnuClearBookcase
            // 
            this.mnuClearBookcase.Index = 3;
            this.mnuClearBookcase.Text = "清理我的书柜";
            this.mnuClearBookcase.Click += new System.EventHandler(this.mnuClearBookcase_Click);
            // 
            // mnuEditLog
            // 
            this.mnuEditLog.Index = 4;
            this.mnuEditLog.Text = "查看错误日志";
            this.mnuEditLog.Click += new System.EventHandler(this.mnuEditLog_Click);
            // 
            // mnuClearLog
            // 
            this.mnuClearLog.Index = 5;
            this.mnuClearLog.Text = "清除错误日志";
            this.mnuClearLog.Click += new System.EventHandler(this.mnuClearLog_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 6;
            this.menuItem17.Text = "-";
            // 
            // mnuClipBoard
            // 
            this.mnuClipBoard.Index = 7;
            this.mnuClipBoard.Text = "查看剪贴板";
            this.mnuClipBoard.Click += new System.EventHandler(this.mnuClipBoard_Click);
            // 
            // mnuNotepad
            // 
            this.mnuNotepad.Index = 8;
            this.mnuNotepad.Text = "打开记事本";
            this.mnuNotepad.Click += new System.EventHandler(this.mnuNotepad_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 9;
            this.menuItem7.Text = "-";
            // 
            // mnuPrint
            // 
            this.mnuPrint.Index = 10;
            this.mnuPrint.Text = "打印";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 11;
            this.menuItem13.Text = "-";
            // 
            // mnuDownSkin
            // 
            this.mnuDownSkin.Index = 12;
            this.mnuDownSkin.Text = "下载书页皮肤";
            this.mnuDownSkin.Click += new System.EventHandler(this.mnuDownSkin_Click);
            // 
            // mnuHXNet
            // 
            this.mnuHXNet.Index = 13;
            this.mnuHXNet.Text = "访问HXBook网站";
            this.mnuHXNet.Click += new System.EventHandler(this.mnuHXNet_Click);
            // 
            // mnuEMail
            // 
            this.mnuEMail.Index = 14;
            this.mnuEMail.Text = "写信给我";
            this.mnuEMail.Click += new System.EventHandler(this.mnuEMail_Click);
            // 
            // menuItem23
            // 
            this.menuItem23.Index = 15;
            this.menuItem23.Text = "-";
            // 
            // mnuShutdown
            // 
            this.mnuShutdown.Index = 16;
            this.mnuShutdown.Text = "直接关机";
            this.mnuShutdown.Click += new System.EventHandler(this.mnuShutdown_Click);
            // 
            // mnuTest
            // 
            this.mnuTest.Index = 17;
            this.mnuTest.Text = "Test";
            this.mnuTest.Visible = false;
            this.mnuTest.Click += new System.EventHandler(this.mnuTest_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 14;
            this.menuItem2.Text = "-";
            // 
            // mnuAssistant
            // 
            this.mnuAssistant.Index = 15;
            this.mnuAssistant.Text = "显示助手    [A]";
            this.mnuAssistant.Click += new System.EventHandler(this.mnuAssistant_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 16;
            this.mnuAbout.Text = "使用说明    [F1]";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 17;
            this.menuItem3.Text = "-";
            // 
            // mnuHide
            // 
            this.mnuHide.Index = 18;
            this.mnuHide.Text = "隐    藏    [Esc]";
            this.mnuHide.Click += new System.EventHandler(this.mnuHide_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 19;
            this.mnuExit.Text = "退    出    [F4]";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // picBookBK
            // 
            this.picBookBK.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookBK.Image")));
            this.picBookBK.Location = new System.Drawing.Point(24, 546);
            this.picBookBK.Name = "picBookBK";
            this.picBookBK.Size = new System.Drawing.Size(84, 64);
            this.picBookBK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBookBK.TabIndex = 12;
            this.picBookBK.TabStop = false;
            this.picBookBK.Visible = false;
            // 
            // picGraphic
            // 
            this.picGraphic.Image = ((System.Drawing.Bitmap)(resources.GetObject("picGraphic.Image")));
            this.picGraphic.Location = new System.Drawing.Point(0, 6);
            this.picGraphic.Name = "picGraphic";
            this.picGraphic.Size = new System.Drawing.Size(737, 531);
            this.picGraphic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGraphic.TabIndex = 13;
            this.picGraphic.TabStop = false;
            this.picGraphic.Click += new System.EventHandler(this.picGraphic_Click);
            this.picGraphic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGraphic_MouseDown);
            // 
            // picBookmark
            // 
            this.picBookmark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBookmark.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark.Image")));
            this.picBookmark.Location = new System.Drawing.Point(368, 48);
            this.picBookmark.Name = "picBookmark";
            this.picBookmark.Size = new System.Drawing.Size(27, 84);
            this.picBookmark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBookmark.TabIndex = 14;
            this.picBookmark.TabStop = false;
            this.picBookmark.Visible = false;
            this.picBookmark.Click += new System.EventHandler(this.picBookmark_Click);
            // 
            // picNext
            // 
            this.picNext.Image = ((System.Drawing.Bitmap)(resources.GetObject("picNext.Image")));
            this.picNext.Location = new System.Drawing.Point(24, 16);
            this.picNext.Name = "picNext";
            this.picNext.Size = new System.Drawing.Size(90, 70);
            this.picNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picNext.TabIndex = 15;
            this.picNext.TabStop = false;
            this.picNext.Visible = false;
            // 
            // frmBook
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(732, 539);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.picNext,
            this.picBookmark,
            this.picGraphic,
            this.picBookBK,
            this.picRPageBK,
            this.picLPageBK,
            this.picLPage,
            this.picRPage,
            this.picBook});
            this.Name = "frmBook";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "天天读书";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBook_KeyDown);
            this.Load += new System.EventHandler(this.frmBook_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Any exception that escapes the message loop ends up here and is logged rather than
			// shown.
			try
			{
                // Only the first argument is used, as the path of the book to open.
                if (args.Length > 0)
                {
                    Application.Run(new frmBook(args[0]));
                }
                else
                {
                    Application.Run(new frmBook());
                }
			}
			catch(Exception ex)
			{
				// A fresh helper is built because the form's own Fun may never have been created.
				CFunction Fun=new CFunction();
				Fun.LogFile=Application.StartupPath + "\\mellenia.log";

				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// Sets up paths, helper forms, the window shape and the page origins, then opens the start
		/// book; any failure logs, sets isExit and closes, so OnClosing lets the window go.
		/// </summary>
		private void frmBook_Load(object sender, System.EventArgs e)
		{
			try
			{
				Fun=new CFunction();
				Fun.LogFile=Application.StartupPath + "\\mellenia.log";
				Fun.IniFileBase=Application.StartupPath + "\\mellenia.ini";
				Fun.HelpFile=Application.StartupPath + "\\readme.hxb";
				Fun.AppFile=Application.ExecutablePath ;
				Fun.BookshelfDir=Application.StartupPath + "\\Books";
				Fun.WavFile=Application.StartupPath + "\\Media\\page.wav";

				// frmStyle must exist before any ChangeStyle call, because each style reads its
				// images from it.
				if(this.frmStyle==null)
				{
					this.frmStyle=new frmStyle(this);
				}
				if(frmInfo==null)
				{
					frmInfo=new frmInformation();
				}

				// The form takes the size of the desktop picture and loses its border, so the book
				// image is the whole window.
				FormBorderStyle=FormBorderStyle.None;
				Width=picGraphic.Width;
				Height=picGraphic.Height;
				picGraphic.Left=0;
				picGraphic.Top=0;
				StartPosition = FormStartPosition.CenterScreen ;
				// Clips picNext to its non-background pixels.
				SetRegion(picNext);

				// Captured after layout and before any ShowPage, because ShowPage moves the pages
				// relative to these values.
				InitLL=picLPage.Left;
				InitRL=picRPage.Left;
				InitBH=18;

                // With no argument the help book is shown, the same file that F1 opens.
                if (startfile == "")
                {
                    startfile = Fun.HelpFile;
                }
                OpenBook(startfile);
			}
			catch(Exception ex)
			{
				Fun.WriteLog (ex.Message + CRLF + ex.StackTrace);
				isExit=true;
				nfiBook.Visible=false;
				Close();
			}
			
		}
		/// <summary>
		/// Maps a sound kind to a wave file and plays it when sound is on: 0 is the page turn file
		/// from Fun.WavFile, 1 option dialogs, 2 style change, 3 show or hide, 4 an unhandled key.
		/// </summary>
		private void PlaySound(int type)
		{
			try
			{
				// Fun.Sound comes from the base ini in ReadBookIni and is written back in
				// WriteBookIni.
				if(!Fun.Sound)
				{
					return;
				}

				string WAVFILE="";
				switch(type)
				{
					case 0:
						WAVFILE=Fun.WavFile;
						break;
					case 1:
						WAVFILE=Application.StartupPath + "\\Media\\option.wav";
						break;
					case 2:
						WAVFILE=Application.StartupPath + "\\Media\\style.wav";
						break;
					case 3:
						WAVFILE=Application.StartupPath + "\\Media\\showhide.wav";
						break;
					case 4:
						WAVFILE=Application.StartupPath + "\\Media\\type.wav";
						break;
				}

				Fun.PlaySound(WAVFILE);
			}

			catch(Exception ex)
			{
				Fun.WriteLog (ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// Public redraw of the current spread for other forms after they change the book.
		/// </summary>
		public void BookRefresh()
		{
			try
			{
				ShowPage(Book.CurrNum);
			}
			catch(Exception ex)
			{
				Fun.WriteLog (ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// The marker sits 50 pixels down and 2 pixels inside the right page's left edge, so it
		/// follows the page when ShowPage shifts it.
		/// </summary>
		public void ShowBookmark(bool show)
		{
			try
			{
				if(show)
				{
					picBookmark.Visible=true;
					picBookmark.Top=50;
					picBookmark.Left=picRPage.Left + 2;
				}
				else
				{
					picBookmark.Visible=false;
				}
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// Runs on the worker thread started by frmBook_KeyDown and dispatches on the sign of
		/// PageStep; a step of zero only redraws.
		/// </summary>
		private void ShowStepPage()
		{
			try
			{
                if (Book.PageStep > 0)
                {
                    ShowNextPage(Book.PageStep);
                }
                else if (Book.PageStep < 0)
                {
                    // ShowPrevPage takes a positive count, so the negative step is made positive.
                    ShowPrevPage(Math.Abs(Book.PageStep));
                }
                else
                {
                    ShowPage(Book.CurrNum);
                }
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
			finally
			{
				// In finally so a failed turn still releases the key lock set before the thread
				// started.
				Book.IsTurning=false;
			}
		}

		/// <summary>
		/// Draws the spread starting at page num (left) and num+1 (right), moves both pages by how
		/// far through the book they are, and updates the bookmark marker.
		/// </summary>
		private void ShowPage(int num)
		{
			// The turning and splitting threads hand the drawing to the form's own thread, while the
			// window is still there; after F4 nothing is drawn.
			if(InvokeRequired)
			{
				if(IsHandleCreated)
				{
					Invoke(new Action<int>(ShowPage),num);
				}
				return;
			}
			// Clears the step so a later redraw is not mistaken for a pending turn.
			Book.PageStep=0;
			//文件夹滚动条定位
			if(Book.CurrNum==0)
			{
				// The first spread keeps the pages at their designer positions.
				picLPage.Left=InitLL;
				picRPage.Left=InitRL;
			}
			else if((Book.CurrNum==Book.MaxNum)||(Book.CurrNum==Book.MaxNum+1))
			{
				// The last spread, and one past it, take the full InitBH shift.
				picLPage.Left=InitLL+InitBH;
				picRPage.Left=InitRL+InitBH;
			}
			else
			{
				// Multiplies before dividing, so integer division keeps the fraction: CurrNum 50
				// of MaxNum 200 gives 50*18/200 = 4 pixels.
				picLPage.Left=InitLL+Book.CurrNum*InitBH/Book.MaxNum;
				picRPage.Left=InitRL+Book.CurrNum*InitBH/Book.MaxNum;
			}

			try
			{
				//左页描图
				Graphics.FromImage(picLPage.Image).DrawImage(Book.LPageImage ,0,0,Book.LPageImage.Width,Book.LPageImage.Height);
				// Text is drawn from the PageBorder inset at both x and y, after the background so
				// it sits on top.
				Graphics.FromImage(picLPage.Image).DrawString(Book.GetPage(num),Book.PageFont,Book.PageBrush,Book.PageBorder,Book.PageBorder);
				Graphics.FromImage(picLPage.Image).DrawString(Book.GetPageNo(num),Book.PageFont,Book.PageBrush,Book.PageNoLoc.X,Book.PageNoLoc.Y);
					
				//右页描图
				Graphics.FromImage(picRPage.Image).DrawImage(Book.RPageImage ,0,0,Book.RPageImage.Width,Book.RPageImage.Height);
				Graphics.FromImage(picRPage.Image).DrawString(Book.GetPage(num+1),Book.PageFont,Book.PageBrush,Book.PageBorder,Book.PageBorder);
				// The right page number is mirrored: its x is measured back from the right edge,
				// twice PageNoLoc.X in.
				Graphics.FromImage(picRPage.Image).DrawString(Book.GetPageNo(num+1),Book.PageFont,Book.PageBrush,picRPage.Width - 2 * Book.PageNoLoc.X,Book.PageNoLoc.Y);

				//图书描图
				Graphics.FromImage(picBook.Image).DrawImage(Book.BookImage ,0,0,Book.BookImage.Width,Book.BookImage.Height);
				// Pages are pasted at their shifted Left and Top, which is how the offset computed
				// above becomes visible.
				Graphics.FromImage(picBook.Image).DrawImage(picLPage.Image ,picLPage.Left,picLPage.Top,picLPage.Image.Width,picLPage.Image.Height);
				Graphics.FromImage(picBook.Image).DrawImage(picRPage.Image ,picRPage.Left,picRPage.Top,picRPage.Image.Width,picRPage.Image.Height);
					
				//桌面描图
				Graphics.FromImage(picGraphic.Image).DrawImage(picBook.Image ,picBook.Left,picBook.Top,picBook.Image.Width,picBook.Image.Height);
				// Nothing shows until the desktop picture is refreshed, since all drawing went
				// into its image, not the screen.
				picGraphic.Refresh();

                // GetIndex gives -1 when page num has no bookmark.
                int index = Book.Bookmark.GetIndex(num);
                if (index == -1)
                {
                    ShowBookmark(false);
                }
                else
                {
                    ShowBookmark(true);
                }
                // Kept so the Delete key removes the bookmark of the page now on screen.
                Book.Bookmark.CurrIndex = index;

			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}
		
		private void mnuNext_Click(object sender, System.EventArgs e)
		{
			// Menu items feed keys into frmBook_KeyDown so menu and keyboard share one path,
			// including the IsTurning guard.
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Right));
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.F4));
		}

		private void picGraphic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right)
			{
				// A right click on the book opens the context menu through the M key branch.
				frmBook_KeyDown(sender,new KeyEventArgs(Keys.M));
			}
		}

		/// <summary>
		/// Closing the window only hides it, and the tray icon stays. Leaving the program goes
		/// through F4, which sets isExit before its Close and Application.Exit, or through a failed
		/// start, which sets it before its Close.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel=!isExit;
			Hide();
		}

		private void mnuHide_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Escape));
		}

		/// <summary>
		/// Gives a picture box a shaped outline: the colour at pixel (1,1) counts as background,
		/// and each pixel of that colour is cut out of a full rectangle by XOR with a 1 by 1
		/// region.
		/// </summary>
		public void SetRegion(System.Windows.Forms.PictureBox pic)
		{
			try
			{
				System.Drawing.Image imgBorder=pic.Image;
				System.Drawing.Bitmap bmp = new Bitmap(imgBorder); 
				int maxWidth = imgBorder.Width; 
				int maxHeight = imgBorder.Height;
				System.Drawing.Region r = new Region(new Rectangle(0, 0, maxWidth, maxHeight));
				System.Drawing.Region rn;
				// Taken from (1,1) rather than the corner, so the image must be at least 2 by 2
				// pixels.
				System.Drawing.Color bkClr=bmp.GetPixel(1,1);
				System.Drawing.Color mycolor;

				for (int x = 0; x < maxWidth; x++) 
					for (int y = 0; y < maxHeight; y++) 
					{
						mycolor=bmp.GetPixel(x,y);
						if(bkClr==mycolor)
						{
							rn= new Region(new Rectangle(x, y,1, 1)); 
							r.Xor(rn); 
						}
					}
				// Unlike the other methods, failures here are shown in a message box rather than
				// logged.
				pic.Region=r;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + CRLF + ex.StackTrace);
			}

		}

		/// <summary>
		/// Central command handler; keys that turn pages only set Book.PageStep, and a non-zero
		/// step after the switch starts the turn thread.
		/// </summary>
		public void frmBook_KeyDown(object sender,KeyEventArgs e)
		{
			try
			{
				// Keys arriving during a turn are dropped, not queued.
				if(Book.IsTurning)
				{
					return;
				}
				// Reset so non-turning commands leave the step at zero and return below without
				// starting a thread.
				Book.PageStep=0;
				switch(e.KeyCode)
				{
					//翻下页
					case Keys.Space:
					case Keys.Right :
					case Keys.Down :
						// No forward turn once CurrNum has reached MaxNum.
						if(Book.CurrNum>=Book.MaxNum)
						{return;}
						Book.PageStep=1;
						break;
						//翻上页
					case Keys.Left :
					case Keys.Up :
						if(Book.CurrNum<=0)
						{
							// Clamps a negative page number back to zero before ignoring the key.
							Book.CurrNum=0;
							return;
						}
						Book.PageStep=-1;
						break;
						//翻10页
					case Keys.PageDown :
						// Near the end the step is cut to half the remaining pages: CurrNum 96,
						// MaxNum 100 gives (100-96)/2 = 2.
						if(Book.CurrNum+8>=Book.MaxNum)
						{
							Book.PageStep=(Book.MaxNum-Book.CurrNum)/2;
						}
						else
						{
							// A step of 5, the value matching the menu text of ten pages.
							Book.PageStep=5;
						}
						break;
						//翻前10页
					case Keys.PageUp :
						if(Book.CurrNum-8<=0)
						{
							// Near the start the step is half the current page, negated: CurrNum 6
							// gives -3.
							Book.PageStep=-(Book.CurrNum/2);
						}
						else
						{
							Book.PageStep=-5;
						}
						break;
						//跳转首页
					case Keys.Home :
						if(Book.CurrNum<=0)
						{return;}
						// Halved like PageUp: from CurrNum 10 the step is -5.
						Book.PageStep=-(Book.CurrNum/2);
						break;
						//跳转末页
					case Keys.End :
						if(Book.CurrNum>=Book.MaxNum)
						{return;}
						// From CurrNum 10 of MaxNum 100 the step is (100-10)/2 = 45.
						Book.PageStep=(Book.MaxNum-Book.CurrNum)/2;
						break;
						//书签编辑
					case Keys.Insert:
						ShowFormBookmark();
						break;
						//删除书签
					case Keys.Delete:
						// Deletes by CurrIndex, the slot ShowPage last found for the page on
						// screen.
						Book.Bookmark.Delete(Book.Bookmark.CurrIndex);
						ShowBookmark(false);
						break;
						//书柜
					case Keys.F2:
						ShowFormBookshelf();
						break;
						//帮助
					case Keys.F1 :
						OpenBook(Fun.HelpFile);
						break;
						//打开
					case Keys.N:
						// The filter's second part lists the pattern *html, with no dot.
						ofdOpenBook.Filter="文本文件(*.txt)|*.txt|网页(*.htm,*.html)|*.htm;*html|所有文件(*.*)|*.*";
						if(ofdOpenBook.ShowDialog()==DialogResult.OK)
						{
							OpenBook(ofdOpenBook.FileName);
						}
						break;
						//查找
					case Keys.F3 :
						MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
						break;
						//退出
					case Keys.F4 :
						// Settings are written before closing. isExit keeps OnClosing from
						// cancelling Close and Application.Exit, which end the program.
						WriteBookIni();
						isExit=true;
						nfiBook.Visible=false;
						Close();
						Application.Exit();
						break;
						//自动翻页
					case Keys.Enter :
						MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
						break;
						//设置
					case Keys.O :
						ShowFormOption();
						break;
						//隐藏
					case Keys.Escape :
						PlaySound(3);
						Hide();
						break;
						//菜单
					case Keys.M :
						
						// Only one of insert or delete is shown, depending on whether the current
						// page has a bookmark.
						if(Book.Bookmark.GetIndex(Book.CurrNum)==-1)
						{
							mnuInsertBM.Visible=true;
							mnuDeleteBM.Visible=false;
						}
						else
						{
							mnuInsertBM.Visible=false;
							mnuDeleteBM.Visible=true;
						}
						// Cursor.Position is in screen coordinates, so it is converted to form
						// coordinates for the menu.
						cmnBook.Show(this, PointToClient(Cursor.Position));
						break;
					default:
						// Any other key only plays the key sound and leaves PageStep at zero.
						PlaySound(4);
						break;
				}

				if(Book.PageStep==0)
				{
					return;
				}
				// Set on this thread before the worker starts, so a second key cannot get in
				// between.
				Book.IsTurning=true;
				
				PlaySound(0);

				// The turn runs on a separate thread so this key handler returns at once; ShowPage
				// draws it on the form's thread. IsTurning stays true until ShowStepPage finishes.
				System.Threading.Thread thd=new System.Threading.Thread (new System.Threading.ThreadStart(ShowStepPage));
				thd.Start();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuPrev_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Left));
		}

		/// <summary>
		/// Re-splits the text into pages, then shows the spread at the current page number.
		/// </summary>
		private void DivPage()
		{
			Book.DivPage();
            ShowPage(Book.CurrNum );
		}

		/// <summary>
		/// Loads reading state for the current book: its ini path comes from
		/// Fun.GetIniFile(Book.BookFile), then page, styles, details and ten bookmark slots follow,
		/// and the sound switch comes from the base ini.
		/// </summary>
		private void ReadBookIni()
		{
			// Pending window messages are processed before the file work begins.
			Application.DoEvents();

			try
			{
				Fun.IniFile=Fun.GetIniFile(Book.BookFile);
				// One try covers every read, so the first value that fails to parse stops all
				// later reads and leaves them unchanged.
				Book.CurrNum=int.Parse(Fun.IniReadValue("Book","CurrNum"));
				Book.BookStyle=int.Parse(Fun.IniReadValue("Book","BookStyle"));
				Book.Bookmark.Style=int.Parse(Fun.IniReadValue("Book","BookmarkStyle"));
				Book.BookName=Fun.IniReadValue("Book","BookName");
				Book.EditBy=Fun.IniReadValue("Book","EditBy");
				Book.BookRemark=Fun.IniReadValue("Book","BookRemark");
				Book.FirstReadTime=Fun.IniReadValue("Book","FirstReadTime");
				Book.LastReadTime=Fun.IniReadValue("Book","LastReadTime");
				
				// Ten fixed bookmark slots, sections Bookmark0 to Bookmark9, the same count
				// WriteBookIni saves.
				for(int i=0;i<10;i++)
				{
					string sec="Bookmark" + i.ToString();
					Book.Bookmark.Item[i].Used=bool.Parse(Fun.IniReadValue(sec,"Used"));
					Book.Bookmark.Item[i].Page=int.Parse(Fun.IniReadValue(sec,"Page"));
					Book.Bookmark.Item[i].Detail=Fun.IniReadValue(sec,"Detail");
				}

				Fun.Sound=bool.Parse(Fun.IniReadValue(Fun.IniFileBase,"Options","Sound"));
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// Mirrors ReadBookIni key for key, and also stores BookFile and a LastReadTime of now in
		/// universal sortable format.
		/// </summary>
		private void WriteBookIni()
		{
			Application.DoEvents();

			try
			{
				Fun.IniWriteValue("Book","BookFile",Book.BookFile);
				Fun.IniWriteValue("Book","CurrNum",Book.CurrNum.ToString());
				Fun.IniWriteValue("Book","BookStyle",Book.BookStyle.ToString());
				Fun.IniWriteValue("Book","BookmarkStyle",Book.Bookmark.Style.ToString());
				Fun.IniWriteValue("Book","BookName",Book.BookName);
				Fun.IniWriteValue("Book","EditBy",Book.EditBy);
				Fun.IniWriteValue("Book","BookRemark",Book.BookRemark);
				Fun.IniWriteValue("Book","FirstReadTime",Book.FirstReadTime);
				Fun.IniWriteValue("Book","LastReadTime",DateTime.Now.ToString("u"));
				
				// Every slot is written, used or not, so ReadBookIni finds all ten sections.
				for(int i=0;i<10;i++)
				{
					string sec="Bookmark" + i.ToString();
					Fun.IniWriteValue(sec,"Used",Book.Bookmark.Item[i].Used.ToString());
					Fun.IniWriteValue(sec,"Page",Book.Bookmark.Item[i].Page.ToString());
					Fun.IniWriteValue(sec,"Detail",Book.Bookmark.Item[i].Detail);
				}

				Fun.IniWriteValue(Fun.IniFileBase,"Options","Sound",Convert.ToString(Fun.Sound));
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.N));
		}

		private void nfiBook_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Brings the window back from the tray; toggling TopMost raises it above other windows
		/// without leaving it always on top.
		/// </summary>
		private void nfiBook_Click(object sender, System.EventArgs e)
		{
			try
			{
				PlaySound(3);
				Hide();
				Show();
				this.TopMost=true;
				this.TopMost=false;
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuHome_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Home));
		}

		private void cmnBook_Popup(object sender, System.EventArgs e)
		{
		}

		private void mnuEnd_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.End));
		}

		/// <summary>
		/// Menu position and style number differ: Classic 1, Old 2, Cartoon 3, Color 4, Note 5.
		/// </summary>
		private void mnuStyleDefault_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(0);
		}

		private void mnuStyleClassic_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(1);
		}

		private void mnuStyleColor_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(4);
		}

		private void mnuStyleCartoon_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(3);
		}

		private void mnuStyleOld_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(2);
		}

		private void mnuStyleNote_Click(object sender, System.EventArgs e)
		{
			ChangeStyle(5);
		}

		private void mnuStyleOption_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Applies style i: unchecks every style item, takes the page, book and bookmark images for
		/// i from frmStyle, copies them into Book and redraws the spread.
		/// </summary>
		public void ChangeStyle(int i)
		{
			try
			{
				PlaySound(2);

				mnuStyleDefault.Checked=false;
				mnuStyleClassic.Checked=false;
				mnuStyleOld.Checked=false;
				mnuStyleCartoon.Checked=false;
				mnuStyleColor.Checked=false;
				mnuStyleNote.Checked=false;
				mnuStyleOption.Checked=false;


				switch(i)
				{
					case 0: 
						//默认样式
						picLPageBK.Image=this.frmStyle.picLPage0.Image;
						picRPageBK.Image=this.frmStyle.picRPage0.Image;
						picBookBK.Image=this.frmStyle.picBook0.Image;
						mnuStyleDefault.Checked=true;
						Book.BookStyleDetail="默认风格";
						picBookmark.Image=this.frmStyle.picBookmark0.Image;
						Book.Bookmark.StyleDetail="默认风格";
						Book.PageBrush = Brushes.Black;
						Book.PageFont=Book.PageFontDef;
						break;
					case 1 : 
						//古典样式
						picLPageBK.Image=this.frmStyle.picLPage1.Image;
						picRPageBK.Image=this.frmStyle.picRPage1.Image;
						picBookBK.Image=this.frmStyle.picBook1.Image;
						mnuStyleClassic.Checked=true;
						Book.BookStyleDetail="古典风格";
						picBookmark.Image=this.frmStyle.picBookmark1.Image;
						Book.Bookmark.StyleDetail="古典风格";
						Book.PageBrush = Brushes.Black;
						Book.PageFont=Book.PageFontDef;
						break;
					case 2 : 
						//旧书样式
						picLPageBK.Image=this.frmStyle.picLPage2.Image;
						picRPageBK.Image=this.frmStyle.picRPage2.Image;
						picBookBK.Image=this.frmStyle.picBook2.Image;
						mnuStyleOld.Checked=true;
						Book.BookStyleDetail="旧书风格";
						picBookmark.Image=this.frmStyle.picBookmark2.Image;
						Book.Bookmark.StyleDetail="旧书风格";
						Book.PageBrush = Brushes.Brown;
						Book.PageFont=Book.PageFontDef;
						break;
					case 3 : 
						//卡通样式
						picLPageBK.Image=this.frmStyle.picLPage3.Image;
						picRPageBK.Image=this.frmStyle.picRPage3.Image;
						picBookBK.Image=this.frmStyle.picBook3.Image;
						mnuStyleCartoon.Checked=true;
						Book.BookStyleDetail="卡通风格";
						picBookmark.Image=this.frmStyle.picBookmark3.Image;
						Book.Bookmark.StyleDetail="卡通风格";
						Book.PageBrush = Brushes.Black;
						Book.PageFont=Book.PageFontDef;
						break;
					case 4 : 
						//彩页样式
						picLPageBK.Image=this.frmStyle.picLPage4.Image;
						picRPageBK.Image=this.frmStyle.picRPage4.Image;
						picBookBK.Image=this.frmStyle.picBook4.Image;
						mnuStyleColor.Checked=true;
						Book.BookStyleDetail="彩页风格";
						picBookmark.Image=this.frmStyle.picBookmark4.Image;
						Book.Bookmark.StyleDetail="彩页风格";
						Book.PageBrush = Brushes.Black;
						Book.PageFont=Book.PageFontDef;
						break;
					case 5 : 
						//笔记样式
						picLPageBK.Image=this.frmStyle.picLPage5.Image;
						picRPageBK.Image=this.frmStyle.picRPage5.Image;
						picBookBK.Image=this.frmStyle.picBook5.Image;
						mnuStyleNote.Checked=true;
						Book.BookStyleDetail="笔记本风格";
						picBookmark.Image=this.frmStyle.picBookmark5.Image;
						Book.Bookmark.StyleDetail="笔记本风格";
						Book.PageBrush = Brushes.Black;
						Book.PageFont=Book.PageFontDef;
						break;
					case 6 : 
						//自定样式
						picLPageBK.Image=this.frmStyle.picLPage6.Image;
						picRPageBK.Image=this.frmStyle.picRPage6.Image;
						picBookBK.Image=this.frmStyle.picBook6.Image;
						mnuStyleOption.Checked=true;
						Book.BookStyleDetail="自定义风格";
						picBookmark.Image=this.frmStyle.picBookmark6.Image;
						Book.Bookmark.StyleDetail="自定义风格";
						Book.PageBrush = Brushes.Blue;
						break;
				}

			// Runs for any i, so a value outside 0 to 6 keeps the previous images but still stores
			// i as the style.
			Book.LPageImage=picLPageBK.Image;
			Book.RPageImage=picRPageBK.Image;
			Book.BookImage=picBookBK.Image;
			Book.BookStyle=i;

			Book.Bookmark.Image=picBookmark.Image;
			Book.Bookmark.Style=i;

			// Redraw needed because ShowPage paints from the Book images, not the picture boxes.
			ShowPage(Book.CurrNum);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}

		}
		
		private void mnuInsertBM_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Insert));
		}

		/// <summary>
		/// Shows the style editor modally; unlike the other dialogs it is reused and not disposed,
		/// since ChangeStyle needs it.
		/// </summary>
		private void ShowFormStyle()
		{
			try
			{
				if(this.frmStyle==null)
				{
					frmStyle=new frmStyle(this);
				}
				PlaySound(1);
				frmStyle.ShowDialog(this);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void ShowFormInformation(string message)
		{


			try
			{
				if(frmInfo==null)
				{
					frmInfo=new frmInformation();
				}
 
				// DoEvents lets the window paint before the caller continues with its work.
				frmInfo.SetInformation(message);
				frmInfo.Show();
				frmInfo.TopMost=true;
				Application.DoEvents();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void ShowFormOption()
		{
			try
			{
				// Option, book edit, bookmark and bookshelf dialogs are made fresh for each
				// opening and disposed after closing.
				frmOption frmopt=new frmOption(this);
				PlaySound(1);
				frmopt.ShowDialog(this);
				frmopt.Dispose();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void ShowFormBookEdit()
		{
			try
			{
				frmBookEdit frmbe=new frmBookEdit(this);
				PlaySound(1);
				frmbe.ShowDialog(this);
				frmbe.Dispose();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void ShowFormBookmark()
		{
			try
			{
				frmBookmark frmbm=new frmBookmark(this);
				PlaySound(1);
				frmbm.ShowDialog(this);
				frmbm.Dispose();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void ShowFormBookshelf()
		{
			try
			{
				frmBookshelf frmbs=new frmBookshelf(this);
				PlaySound(1);
				frmbs.ShowDialog(this);
				frmbs.Dispose();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuEditBM_Click(object sender, System.EventArgs e)
		{
			ShowFormBookmark();
		}

		private void mnuDeleteBM_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Delete));
		}

		private void picBookmark_Click(object sender, System.EventArgs e)
		{
			ShowFormBookmark();
		}

		private void picGraphic_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFindText_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.F3));
		}

		private void mnuAutoPlay_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.Enter));
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.F1));
		}

		private void mnuBookcase_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.F2));
		}

		private void mnuOptionSet_Click(object sender, System.EventArgs e)
		{
			frmBook_KeyDown(sender,new KeyEventArgs(Keys.O));
		}

		private void mnuEditLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the log with whatever program the system associates with its file type.
				System.Diagnostics.Process.Start(Fun.LogFile);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}

		}

		private void mnuNotepad_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo processInfo = 
					new System.Diagnostics.ProcessStartInfo("notepad.exe");
				System.Diagnostics.Process.Start(processInfo);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuHXNet_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo processInfo = 
					new System.Diagnostics.ProcessStartInfo("IExplore.exe","http://bookreader.example");
				System.Diagnostics.Process.Start(processInfo);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuBookSource_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the book source file in its associated program.
				System.Diagnostics.Process.Start(Book.BookFile);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuTest_Click(object sender, System.EventArgs e)
		{
		}
		private void mnuBookInfo_Click(object sender, System.EventArgs e)
		{
			ShowFormBookEdit();
		}

		private void mnuStyleEdit_Click(object sender, System.EventArgs e)
		{
			ShowFormStyle();
		}

		private void mnuEMail_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo processInfo = 
					new System.Diagnostics.ProcessStartInfo("mailto:reader@bookreader.example");
				System.Diagnostics.Process.Start(processInfo);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuClearLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The confirmation is shown whether or not a log file existed.
				if(System.IO.File.Exists(Fun.LogFile))
				{
					System.IO.File.Delete(Fun.LogFile);
				}
				MessageBox.Show("日志信息清除成功。","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		private void mnuClearBookcase_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuClipBoard_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuDownSkin_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuShutdown_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuAssistant_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuAutoRead_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void mnuCatalog_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("测试版本暂无此功能","海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

	}
}

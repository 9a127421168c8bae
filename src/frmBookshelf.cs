/*
 * Lists the books recorded in the bookshelf directory and opens the chosen one in the owning
 * frmBook. On load, each ini that names a BookFile adds its BookName to lstBook and its file to
 * BookFiles, so an item's list index is also its BookFiles index. OK or a double click opens the
 * file at the selected index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 我的书柜窗体：列出书柜中的书，打开选中的书
	/// </summary>
	public class frmBookshelf : frmBase
	{
        /// <summary>
        /// 书名列表
        /// </summary>
		private System.Windows.Forms.ListBox lstBook;
        /// <summary>
        /// 与书名列表一一对应的书本文件
        /// </summary>
		private ArrayList BookFiles = new ArrayList();
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmBookshelf(frmBook frm) : base(frm)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lstBook = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lstBook
			// 
			this.lstBook.ItemHeight = 12;
			this.lstBook.Location = new System.Drawing.Point(24, 48);
			this.lstBook.Name = "lstBook";
			this.lstBook.Size = new System.Drawing.Size(388, 208);
			this.lstBook.TabIndex = 0;
			this.lstBook.DoubleClick += new System.EventHandler(this.lstBook_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmBookshelf
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lstBook});
			this.Name = "frmBookshelf";
			this.Text = "frmBookshelf";
			this.Load += new System.EventHandler(this.frmBookshelf_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBookshelf_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Every book has one ini in the bookshelf; one that has not been saved yet holds no
				// BookFile and is left out.
				foreach(string iniFile in Directory.GetFiles(frmBook.Fun.BookshelfDir,"*.ini"))
				{
					string bookFile = frmBook.Fun.IniReadValue(iniFile,"Book","BookFile");
					if(bookFile != "")
					{
						lstBook.Items.Add(frmBook.Fun.IniReadValue(iniFile,"Book","BookName"));
						// Added right after the name so both lists keep the same indexes.
						BookFiles.Add(bookFile);
					}
				}
			}
			catch(Exception ex)
			{
				// Books read before the failure stay listed.
				CFunction.ShowError(ex.Message);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, the index is -1 and the click does nothing.
			if(lstBook.SelectedIndex != -1)
			{
				frmBook.OpenBook((string)BookFiles[lstBook.SelectedIndex]);
			}
		}

		private void lstBook_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click opens the book through the OK button's handler.
			btnOK.PerformClick();
		}
	}
}

/*
 * Attaches a note to the current spread as a bookmark, or jumps to the next bookmark. Load looks
 * up the slot whose page is Book.CurrNum and shows its note. OK reuses that slot or takes a free
 * one from GetNewIndex, shows an error when neither exists, then fills the slot, makes it
 * CurrIndex and shows the ribbon through frmBook.ShowBookmark. Next asks GetNextIndex for a slot,
 * moves CurrNum to its page and refreshes, and closes the dialog whether or not one was found.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 书签窗体：定义当前页的书签，或翻到下一书签
	/// </summary>
	public class frmBookmark : frmBase
	{
        /// <summary>
        /// 书签注释label
        /// </summary>
		private System.Windows.Forms.Label lblDetail;
        /// <summary>
        /// 书签注释
        /// </summary>
		private System.Windows.Forms.TextBox txtDetail;
        /// <summary>
        /// 下一书签按钮
        /// </summary>
		private System.Windows.Forms.Button btnNext;
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmBookmark(frmBook frm) : base(frm)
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
			this.lblDetail = new System.Windows.Forms.Label();
			this.txtDetail = new System.Windows.Forms.TextBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDetail
			// 
			this.lblDetail.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblDetail.Location = new System.Drawing.Point(24, 56);
			this.lblDetail.Name = "lblDetail";
			this.lblDetail.Size = new System.Drawing.Size(120, 20);
			this.lblDetail.TabIndex = 0;
			this.lblDetail.Text = "书签注释：";
			// 
			// txtDetail
			// 
			this.txtDetail.Location = new System.Drawing.Point(24, 80);
			this.txtDetail.Multiline = true;
			this.txtDetail.Name = "txtDetail";
			this.txtDetail.Size = new System.Drawing.Size(388, 170);
			this.txtDetail.TabIndex = 1;
			this.txtDetail.Text = "";
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnNext.Location = new System.Drawing.Point(24, 274);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(88, 26);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "下一书签(&N)";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmBookmark
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblDetail,
																		  this.txtDetail,
																		  this.btnNext});
			this.Name = "frmBookmark";
			this.Text = "frmBookmark";
			this.Load += new System.EventHandler(this.frmBookmark_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBookmark_Load(object sender, System.EventArgs e)
		{
			// A spread that has a bookmark shows its note; a new bookmark starts empty.
			int index = Book.Bookmark.GetIndex(Book.CurrNum);
			if(index != -1)
			{
				txtDetail.Text = Book.Bookmark.Item[index].Detail;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int index = Book.Bookmark.GetIndex(Book.CurrNum);
			// A spread that already has a bookmark keeps its slot, so saving again edits its note
			// rather than taking a second slot.
			if(index == -1)
			{
				index = Book.Bookmark.GetNewIndex();
			}
			if(index == -1)
			{
				CFunction.ShowError("十个书签都已使用，请先取消一个书签。");
				return;
			}
			Book.Bookmark.Item[index].Used = true;
			Book.Bookmark.Item[index].Page = Book.CurrNum;
			Book.Bookmark.Item[index].Detail = txtDetail.Text;
			// The Delete key removes the bookmark at CurrIndex, so it points at the new one.
			Book.Bookmark.CurrIndex = index;
			frmBook.ShowBookmark(true);
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// With no used slot this is -1, and the page stays where it is.
			int index = Book.Bookmark.GetNextIndex();
			if(index != -1)
			{
				Book.CurrNum = Book.Bookmark.Item[index].Page;
				frmBook.BookRefresh();
			}
			Close();
		}
	}
}

/*
 * Fills three text boxes with the current Book's name, editor and remark when the form loads, and
 * copies the edited text back into the Book when OK is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 书籍信息窗体：编辑书名、作者和注释
	/// </summary>
	public class frmBookEdit : frmBase
	{
		private System.Windows.Forms.Label lblBookName;
		private System.Windows.Forms.Label lblEditBy;
		private System.Windows.Forms.Label lblBookRemark;
		private System.Windows.Forms.TextBox txtBookName;
		private System.Windows.Forms.TextBox txtEditBy;
		private System.Windows.Forms.TextBox txtBookRemark;
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmBookEdit(frmBook frm) : base(frm)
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
			this.lblBookName = new System.Windows.Forms.Label();
			this.lblEditBy = new System.Windows.Forms.Label();
			this.lblBookRemark = new System.Windows.Forms.Label();
			this.txtBookName = new System.Windows.Forms.TextBox();
			this.txtEditBy = new System.Windows.Forms.TextBox();
			this.txtBookRemark = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblBookName
			// 
			this.lblBookName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblBookName.Location = new System.Drawing.Point(24, 56);
			this.lblBookName.Name = "lblBookName";
			this.lblBookName.Size = new System.Drawing.Size(60, 20);
			this.lblBookName.TabIndex = 0;
			this.lblBookName.Text = "书名：";
			// 
			// lblEditBy
			// 
			this.lblEditBy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblEditBy.Location = new System.Drawing.Point(24, 92);
			this.lblEditBy.Name = "lblEditBy";
			this.lblEditBy.Size = new System.Drawing.Size(60, 20);
			this.lblEditBy.TabIndex = 2;
			this.lblEditBy.Text = "作者：";
			// 
			// lblBookRemark
			// 
			this.lblBookRemark.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblBookRemark.Location = new System.Drawing.Point(24, 128);
			this.lblBookRemark.Name = "lblBookRemark";
			this.lblBookRemark.Size = new System.Drawing.Size(60, 20);
			this.lblBookRemark.TabIndex = 4;
			this.lblBookRemark.Text = "注释：";
			// 
			// txtBookName
			// 
			this.txtBookName.Location = new System.Drawing.Point(88, 52);
			this.txtBookName.Name = "txtBookName";
			this.txtBookName.Size = new System.Drawing.Size(324, 21);
			this.txtBookName.TabIndex = 1;
			this.txtBookName.Text = "";
			// 
			// txtEditBy
			// 
			this.txtEditBy.Location = new System.Drawing.Point(88, 88);
			this.txtEditBy.Name = "txtEditBy";
			this.txtEditBy.Size = new System.Drawing.Size(324, 21);
			this.txtEditBy.TabIndex = 3;
			this.txtEditBy.Text = "";
			// 
			// txtBookRemark
			// 
			this.txtBookRemark.Location = new System.Drawing.Point(88, 124);
			this.txtBookRemark.Multiline = true;
			this.txtBookRemark.Name = "txtBookRemark";
			this.txtBookRemark.Size = new System.Drawing.Size(324, 130);
			this.txtBookRemark.TabIndex = 5;
			this.txtBookRemark.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmBookEdit
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblBookName,
																		  this.lblEditBy,
																		  this.lblBookRemark,
																		  this.txtBookName,
																		  this.txtEditBy,
																		  this.txtBookRemark});
			this.Name = "frmBookEdit";
			this.Text = "frmBookEdit";
			this.Load += new System.EventHandler(this.frmBookEdit_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs on each Load, so the boxes start from what the Book holds now; only btnOK_Click
		/// writes to the Book, so leaving any other way changes nothing.
		/// </summary>
		private void frmBookEdit_Load(object sender, System.EventArgs e)
		{
			txtBookName.Text = Book.BookName;
			txtEditBy.Text = Book.EditBy;
			txtBookRemark.Text = Book.BookRemark;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// WriteBookIni saves them in the book's ini.
			Book.BookName = txtBookName.Text;
			Book.EditBy = txtEditBy.Text;
			Book.BookRemark = txtBookRemark.Text;
		}
	}
}

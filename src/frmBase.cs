/*
 * Borderless base dialog with a docked caption label and OK and Cancel buttons. The buttons'
 * DialogResult values close the form when it is shown modally. The frmBook constructor keeps the
 * owning window and its Book so derived dialogs can work on the shared book.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 对话框基础窗体
	/// </summary>
	public class frmBase : System.Windows.Forms.Form
	{
        /// <summary>
        /// 换行符
        /// </summary>
		protected const string CRLF = "\r\n";
        /// <summary>
        /// frmBook窗口引用
        /// </summary>
        protected frmBook frmBook;
        /// <summary>
        /// 文本信息对象
        /// </summary>
        protected CBook Book;
        /// <summary>
        /// 取消按钮
        /// </summary>
		private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// 确定按钮：派生窗体在自己的InitializeComponent中挂接Click
        /// </summary>
		protected System.Windows.Forms.Button btnOK;
        /// <summary>
        /// 标题label
        /// </summary>
		private System.Windows.Forms.Label lblCaption;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmBase()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmBase(frmBook frm)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            this.frmBook = frm;
            // frm must not be null. The Book reference is read once here, so a later change to
            // frmBook.Book is not seen by this dialog.
            this.Book = this.frmBook.Book;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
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
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(354, 274);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 26);
			this.btnCancel.TabIndex = 38;
			this.btnCancel.Text = "取消(&C)";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnOK.Location = new System.Drawing.Point(266, 274);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(68, 26);
			this.btnOK.TabIndex = 37;
			this.btnOK.Text = "确定(&O)";
			// 
			// lblCaption
			// 
			this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.lblCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaption.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCaption.ForeColor = System.Drawing.Color.Black;
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(436, 32);
			this.lblCaption.TabIndex = 39;
			this.lblCaption.Text = "青岚书友";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.ClientSize = new System.Drawing.Size(436, 310);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblCaption,
																		  this.btnCancel,
																		  this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmBase";
			this.Text = "frmBase";
			this.Load += new System.EventHandler(this.frmBase_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBase_Load(object sender, System.EventArgs e)
		{
	
		}
	}
}

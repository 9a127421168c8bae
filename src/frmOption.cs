/*
 * Shows and sets two options held by frmBook.Fun: the sound switch and the "open with" entry in
 * the file context menu. OK always stores the sound flag, but calls RegMenu only when the box
 * differs from IsRegMenu, so an unchanged box leaves the registry alone; an exception from either
 * step is shown in a message box instead of escaping.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 系统参数窗体：声音开关，右键菜单的注册与撤消
	/// </summary>
	public class frmOption : frmBase
	{
		private System.Windows.Forms.CheckBox chkSound;
		private System.Windows.Forms.CheckBox chkRegMenu;
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmOption(frmBook frm) : base(frm)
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
			this.chkSound = new System.Windows.Forms.CheckBox();
			this.chkRegMenu = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// chkSound
			// 
			this.chkSound.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.chkSound.Location = new System.Drawing.Point(48, 72);
			this.chkSound.Name = "chkSound";
			this.chkSound.Size = new System.Drawing.Size(340, 24);
			this.chkSound.TabIndex = 0;
			this.chkSound.Text = "打开声音";
			// 
			// chkRegMenu
			// 
			this.chkRegMenu.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.chkRegMenu.Location = new System.Drawing.Point(48, 120);
			this.chkRegMenu.Name = "chkRegMenu";
			this.chkRegMenu.Size = new System.Drawing.Size(340, 24);
			this.chkRegMenu.TabIndex = 1;
			this.chkRegMenu.Text = "在文件的右键菜单中加入“用青岚书友打开”";
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmOption
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.chkSound,
																		  this.chkRegMenu});
			this.Name = "frmOption";
			this.Text = "frmOption";
			this.Load += new System.EventHandler(this.frmOption_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmOption_Load(object sender, System.EventArgs e)
		{
			chkSound.Checked = frmBook.Fun.Sound;
			chkRegMenu.Checked = frmBook.Fun.IsRegMenu();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// WriteBookIni saves Sound in the base settings.
				frmBook.Fun.Sound = chkSound.Checked;
				if(chkRegMenu.Checked != frmBook.Fun.IsRegMenu())
				{
					frmBook.Fun.RegMenu(chkRegMenu.Checked);
				}
			}
			catch(Exception ex)
			{
				CFunction.ShowError(ex.Message);
			}
		}
	}
}

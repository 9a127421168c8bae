/*
 * A borderless 240×60 form, centred on screen and kept out of the taskbar, that shows one message
 * in a bold, bordered label filling the whole form; SetInformation replaces the message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelleNia
{
	/// <summary>
	/// 提示信息窗体
	/// </summary>
	public class frmInformation : System.Windows.Forms.Form
	{
        /// <summary>
        /// 信息label
        /// </summary>
		private System.Windows.Forms.Label lblInformation;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		public frmInformation()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblInformation = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblInformation
			// 
			this.lblInformation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.lblInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInformation.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblInformation.ForeColor = System.Drawing.Color.Black;
			this.lblInformation.Name = "lblInformation";
			this.lblInformation.TabIndex = 0;
			this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmInformation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(240, 60);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblInformation});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmInformation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmInformation";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 设置提示信息
		/// </summary>
		/// <param name="information"></param>
		public void SetInformation(string information)
		{
			// The form keeps its fixed size whatever the length, and the label centres the text in
			// it.
			lblInformation.Text = information;
		}
	}
}

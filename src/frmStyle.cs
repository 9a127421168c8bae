/*
 * A borderless dialog that edits the style of the frmBook passed to its constructor. On load it
 * fits itself to the background picture. The font button changes the book's page font. Apply calls
 * ChangeStyle(6) on the book form. OK and Cancel only hide the form. Preview pictures 0 to 5 sit
 * hidden in a hidden group box, while set 6 is placed on the form itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MelleNia
{
	/// <summary>
	/// Summary description for frmStyle.
	/// </summary>
	public class frmStyle : Form
	{
		/// <summary>
		/// The owning book form. It is set only in the constructor and read by the font and Apply
		/// handlers, so it must be non-null before either button is clicked.
		/// </summary>
		private frmBook frmBook;
		private GroupBox grpStyle;
		internal System.Windows.Forms.PictureBox picBookmark4;
		internal System.Windows.Forms.PictureBox picBookmark1;
		internal System.Windows.Forms.PictureBox picBookmark3;
		internal System.Windows.Forms.PictureBox picBookmark2;
		internal System.Windows.Forms.PictureBox picBookmark5;
		internal System.Windows.Forms.PictureBox picBookmark0;
		internal System.Windows.Forms.PictureBox picBook5;
		internal System.Windows.Forms.PictureBox picRPage5;
		internal System.Windows.Forms.PictureBox picLPage5;
		internal System.Windows.Forms.PictureBox picBook4;
		internal System.Windows.Forms.PictureBox picRPage4;
		internal System.Windows.Forms.PictureBox picLPage4;
		internal System.Windows.Forms.PictureBox picBook3;
		internal System.Windows.Forms.PictureBox picRPage3;
		internal System.Windows.Forms.PictureBox picLPage3;
		internal System.Windows.Forms.PictureBox picBook2;
		internal System.Windows.Forms.PictureBox picRPage2;
		internal System.Windows.Forms.PictureBox picLPage2;
		internal System.Windows.Forms.PictureBox picBook1;
		internal System.Windows.Forms.PictureBox picRPage1;
		internal System.Windows.Forms.PictureBox picLPage1;
		internal System.Windows.Forms.PictureBox picBook0;
		internal System.Windows.Forms.PictureBox picRPage0;
		internal System.Windows.Forms.PictureBox picLPage0;
		private PictureBox picBack;
		/// <summary>
		/// Unlike sets 0 to 5, this bookmark and book6 are added straight to the form and left
		/// visible, while the two page pictures of set 6 start hidden.
		/// </summary>
		internal System.Windows.Forms.PictureBox picBookmark6;
		internal System.Windows.Forms.PictureBox picBook6;
		internal System.Windows.Forms.PictureBox picRPage6;
		internal System.Windows.Forms.PictureBox picLPage6;
		private Button btnCancel;
		private Button btnOK;
		private Button cmdFont;
		private Button cmdBookmark;
		private Button cmdPage;
		private FontDialog cdgFont;
		private Button btnApply;
		private Button btnColor;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmStyle( frmBook frm )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			frmBook = frm;
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStyle));
			this.grpStyle = new System.Windows.Forms.GroupBox();
			this.picBookmark4 = new System.Windows.Forms.PictureBox();
			this.picBookmark1 = new System.Windows.Forms.PictureBox();
			this.picBookmark3 = new System.Windows.Forms.PictureBox();
			this.picBookmark2 = new System.Windows.Forms.PictureBox();
			this.picBookmark5 = new System.Windows.Forms.PictureBox();
			this.picBookmark0 = new System.Windows.Forms.PictureBox();
			this.picBook5 = new System.Windows.Forms.PictureBox();
			this.picRPage5 = new System.Windows.Forms.PictureBox();
			this.picLPage5 = new System.Windows.Forms.PictureBox();
			this.picBook4 = new System.Windows.Forms.PictureBox();
			this.picRPage4 = new System.Windows.Forms.PictureBox();
			this.picLPage4 = new System.Windows.Forms.PictureBox();
			this.picBook3 = new System.Windows.Forms.PictureBox();
			this.picRPage3 = new System.Windows.Forms.PictureBox();
			this.picLPage3 = new System.Windows.Forms.PictureBox();
			this.picBook2 = new System.Windows.Forms.PictureBox();
			this.picRPage2 = new System.Windows.Forms.PictureBox();
			this.picLPage2 = new System.Windows.Forms.PictureBox();
			this.picBook1 = new System.Windows.Forms.PictureBox();
			this.picRPage1 = new System.Windows.Forms.PictureBox();
			this.picLPage1 = new System.Windows.Forms.PictureBox();
			this.picBook0 = new System.Windows.Forms.PictureBox();
			this.picRPage0 = new System.Windows.Forms.PictureBox();
			this.picLPage0 = new System.Windows.Forms.PictureBox();
			this.picBack = new System.Windows.Forms.PictureBox();
			this.picBookmark6 = new System.Windows.Forms.PictureBox();
			this.picBook6 = new System.Windows.Forms.PictureBox();
			this.picRPage6 = new System.Windows.Forms.PictureBox();
			this.picLPage6 = new System.Windows.Forms.PictureBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.cmdFont = new System.Windows.Forms.Button();
			this.cmdBookmark = new System.Windows.Forms.Button();
			this.cmdPage = new System.Windows.Forms.Button();
			this.cdgFont = new System.Windows.Forms.FontDialog();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnColor = new System.Windows.Forms.Button();
			this.grpStyle.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpStyle
			// 
			this.grpStyle.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.picBookmark4,
																				   this.picBookmark1,
																				   this.picBookmark3,
																				   this.picBookmark2,
																				   this.picBookmark5,
																				   this.picBookmark0,
																				   this.picBook5,
																				   this.picRPage5,
																				   this.picLPage5,
																				   this.picBook4,
																				   this.picRPage4,
																				   this.picLPage4,
																				   this.picBook3,
																				   this.picRPage3,
																				   this.picLPage3,
																				   this.picBook2,
																				   this.picRPage2,
																				   this.picLPage2,
																				   this.picBook1,
																				   this.picRPage1,
																				   this.picLPage1,
																				   this.picBook0,
																				   this.picRPage0,
																				   this.picLPage0});
			this.grpStyle.Location = new System.Drawing.Point(488, 8);
			this.grpStyle.Name = "grpStyle";
			this.grpStyle.Size = new System.Drawing.Size(256, 456);
			this.grpStyle.TabIndex = 37;
			this.grpStyle.TabStop = false;
			this.grpStyle.Text = "风格";
			this.grpStyle.Visible = false;
			// 
			// picBookmark4
			// 
			this.picBookmark4.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark4.Image")));
			this.picBookmark4.Location = new System.Drawing.Point(8, 320);
			this.picBookmark4.Name = "picBookmark4";
			this.picBookmark4.Size = new System.Drawing.Size(24, 55);
			this.picBookmark4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark4.TabIndex = 60;
			this.picBookmark4.TabStop = false;
			this.picBookmark4.Visible = false;
			// 
			// picBookmark1
			// 
			this.picBookmark1.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark1.Image")));
			this.picBookmark1.Location = new System.Drawing.Point(8, 104);
			this.picBookmark1.Name = "picBookmark1";
			this.picBookmark1.Size = new System.Drawing.Size(24, 55);
			this.picBookmark1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark1.TabIndex = 59;
			this.picBookmark1.TabStop = false;
			this.picBookmark1.Visible = false;
			// 
			// picBookmark3
			// 
			this.picBookmark3.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark3.Image")));
			this.picBookmark3.Location = new System.Drawing.Point(8, 248);
			this.picBookmark3.Name = "picBookmark3";
			this.picBookmark3.Size = new System.Drawing.Size(24, 55);
			this.picBookmark3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark3.TabIndex = 58;
			this.picBookmark3.TabStop = false;
			this.picBookmark3.Visible = false;
			// 
			// picBookmark2
			// 
			this.picBookmark2.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark2.Image")));
			this.picBookmark2.Location = new System.Drawing.Point(8, 176);
			this.picBookmark2.Name = "picBookmark2";
			this.picBookmark2.Size = new System.Drawing.Size(24, 55);
			this.picBookmark2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark2.TabIndex = 57;
			this.picBookmark2.TabStop = false;
			this.picBookmark2.Visible = false;
			// 
			// picBookmark5
			// 
			this.picBookmark5.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark5.Image")));
			this.picBookmark5.Location = new System.Drawing.Point(8, 392);
			this.picBookmark5.Name = "picBookmark5";
			this.picBookmark5.Size = new System.Drawing.Size(24, 55);
			this.picBookmark5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark5.TabIndex = 56;
			this.picBookmark5.TabStop = false;
			this.picBookmark5.Visible = false;
			// 
			// picBookmark0
			// 
			this.picBookmark0.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark0.Image")));
			this.picBookmark0.Location = new System.Drawing.Point(8, 32);
			this.picBookmark0.Name = "picBookmark0";
			this.picBookmark0.Size = new System.Drawing.Size(24, 56);
			this.picBookmark0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark0.TabIndex = 55;
			this.picBookmark0.TabStop = false;
			this.picBookmark0.Visible = false;
			// 
			// picBook5
			// 
			this.picBook5.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook5.Image")));
			this.picBook5.Location = new System.Drawing.Point(16, 384);
			this.picBook5.Name = "picBook5";
			this.picBook5.Size = new System.Drawing.Size(84, 64);
			this.picBook5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook5.TabIndex = 54;
			this.picBook5.TabStop = false;
			this.picBook5.Visible = false;
			// 
			// picRPage5
			// 
			this.picRPage5.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage5.Image")));
			this.picRPage5.Location = new System.Drawing.Point(176, 384);
			this.picRPage5.Name = "picRPage5";
			this.picRPage5.Size = new System.Drawing.Size(52, 62);
			this.picRPage5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage5.TabIndex = 53;
			this.picRPage5.TabStop = false;
			this.picRPage5.Visible = false;
			// 
			// picLPage5
			// 
			this.picLPage5.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage5.Image")));
			this.picLPage5.Location = new System.Drawing.Point(112, 384);
			this.picLPage5.Name = "picLPage5";
			this.picLPage5.Size = new System.Drawing.Size(50, 60);
			this.picLPage5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage5.TabIndex = 52;
			this.picLPage5.TabStop = false;
			this.picLPage5.Visible = false;
			// 
			// picBook4
			// 
			this.picBook4.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook4.Image")));
			this.picBook4.Location = new System.Drawing.Point(16, 312);
			this.picBook4.Name = "picBook4";
			this.picBook4.Size = new System.Drawing.Size(84, 64);
			this.picBook4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook4.TabIndex = 51;
			this.picBook4.TabStop = false;
			this.picBook4.Visible = false;
			// 
			// picRPage4
			// 
			this.picRPage4.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage4.Image")));
			this.picRPage4.Location = new System.Drawing.Point(176, 312);
			this.picRPage4.Name = "picRPage4";
			this.picRPage4.Size = new System.Drawing.Size(52, 62);
			this.picRPage4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage4.TabIndex = 50;
			this.picRPage4.TabStop = false;
			this.picRPage4.Visible = false;
			// 
			// picLPage4
			// 
			this.picLPage4.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage4.Image")));
			this.picLPage4.Location = new System.Drawing.Point(112, 312);
			this.picLPage4.Name = "picLPage4";
			this.picLPage4.Size = new System.Drawing.Size(50, 60);
			this.picLPage4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage4.TabIndex = 49;
			this.picLPage4.TabStop = false;
			this.picLPage4.Visible = false;
			// 
			// picBook3
			// 
			this.picBook3.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook3.Image")));
			this.picBook3.Location = new System.Drawing.Point(16, 240);
			this.picBook3.Name = "picBook3";
			this.picBook3.Size = new System.Drawing.Size(84, 64);
			this.picBook3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook3.TabIndex = 48;
			this.picBook3.TabStop = false;
			this.picBook3.Visible = false;
			// 
			// picRPage3
			// 
			this.picRPage3.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage3.Image")));
			this.picRPage3.Location = new System.Drawing.Point(176, 240);
			this.picRPage3.Name = "picRPage3";
			this.picRPage3.Size = new System.Drawing.Size(52, 62);
			this.picRPage3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage3.TabIndex = 47;
			this.picRPage3.TabStop = false;
			this.picRPage3.Visible = false;
			// 
			// picLPage3
			// 
			this.picLPage3.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage3.Image")));
			this.picLPage3.Location = new System.Drawing.Point(112, 240);
			this.picLPage3.Name = "picLPage3";
			this.picLPage3.Size = new System.Drawing.Size(50, 60);
			this.picLPage3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage3.TabIndex = 46;
			this.picLPage3.TabStop = false;
			this.picLPage3.Visible = false;
			// 
			// picBook2
			// 
			this.picBook2.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook2.Image")));
			this.picBook2.Location = new System.Drawing.Point(16, 168);
			this.picBook2.Name = "picBook2";
			this.picBook2.Size = new System.Drawing.Size(84, 64);
			this.picBook2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook2.TabIndex = 45;
			this.picBook2.TabStop = false;
			this.picBook2.Visible = false;
			// 
			// picRPage2
			// 
			this.picRPage2.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage2.Image")));
			this.picRPage2.Location = new System.Drawing.Point(176, 168);
			this.picRPage2.Name = "picRPage2";
			this.picRPage2.Size = new System.Drawing.Size(52, 62);
			this.picRPage2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage2.TabIndex = 44;
			this.picRPage2.TabStop = false;
			this.picRPage2.Visible = false;
			// 
			// picLPage2
			// 
			this.picLPage2.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage2.Image")));
			this.picLPage2.Location = new System.Drawing.Point(112, 168);
			this.picLPage2.Name = "picLPage2";
			this.picLPage2.Size = new System.Drawing.Size(50, 60);
			this.picLPage2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage2.TabIndex = 43;
			this.picLPage2.TabStop = false;
			this.picLPage2.Visible = false;
			// 
			// picBook1
			// 
			this.picBook1.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook1.Image")));
			this.picBook1.Location = new System.Drawing.Point(16, 104);
			this.picBook1.Name = "picBook1";
			this.picBook1.Size = new System.Drawing.Size(84, 64);
			this.picBook1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook1.TabIndex = 42;
			this.picBook1.TabStop = false;
			this.picBook1.Visible = false;
			// 
			// picRPage1
			// 
			this.picRPage1.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage1.Image")));
			this.picRPage1.Location = new System.Drawing.Point(176, 104);
			this.picRPage1.Name = "picRPage1";
			this.picRPage1.Size = new System.Drawing.Size(52, 62);
			this.picRPage1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage1.TabIndex = 41;
			this.picRPage1.TabStop = false;
			this.picRPage1.Visible = false;
			// 
			// picLPage1
			// 
			this.picLPage1.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage1.Image")));
			this.picLPage1.Location = new System.Drawing.Point(112, 104);
			this.picLPage1.Name = "picLPage1";
			this.picLPage1.Size = new System.Drawing.Size(50, 60);
			this.picLPage1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage1.TabIndex = 40;
			this.picLPage1.TabStop = false;
			this.picLPage1.Visible = false;
			// 
			// picBook0
			// 
			this.picBook0.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook0.Image")));
			this.picBook0.Location = new System.Drawing.Point(16, 32);
			this.picBook0.Name = "picBook0";
			this.picBook0.Size = new System.Drawing.Size(84, 64);
			this.picBook0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook0.TabIndex = 39;
			this.picBook0.TabStop = false;
			this.picBook0.Visible = false;
			// 
			// picRPage0
			// 
			this.picRPage0.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage0.Image")));
			this.picRPage0.Location = new System.Drawing.Point(176, 32);
			this.picRPage0.Name = "picRPage0";
			this.picRPage0.Size = new System.Drawing.Size(52, 62);
			this.picRPage0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage0.TabIndex = 38;
			this.picRPage0.TabStop = false;
			this.picRPage0.Visible = false;
			// 
			// picLPage0
			// 
			this.picLPage0.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage0.Image")));
			this.picLPage0.Location = new System.Drawing.Point(112, 32);
			this.picLPage0.Name = "picLPage0";
			this.picLPage0.Size = new System.Drawing.Size(50, 60);
			this.picLPage0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage0.TabIndex = 37;
			this.picLPage0.TabStop = false;
			this.picLPage0.Visible = false;
			// 
			// picBack
			// 
			this.picBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBack.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBack.Image")));
			this.picBack.Location = new System.Drawing.Point(8, 8);
			this.picBack.Name = "picBack";
			this.picBack.Size = new System.Drawing.Size(464, 352);
			this.picBack.TabIndex = 41;
			this.picBack.TabStop = false;
			// 
			// picBookmark6
			// 
			this.picBookmark6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBookmark6.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBookmark6.Image")));
			this.picBookmark6.Location = new System.Drawing.Point(288, 80);
			this.picBookmark6.Name = "picBookmark6";
			this.picBookmark6.Size = new System.Drawing.Size(27, 84);
			this.picBookmark6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBookmark6.TabIndex = 59;
			this.picBookmark6.TabStop = false;
			// 
			// picBook6
			// 
			this.picBook6.Image = ((System.Drawing.Bitmap)(resources.GetObject("picBook6.Image")));
			this.picBook6.Location = new System.Drawing.Point(130, 69);
			this.picBook6.Name = "picBook6";
			this.picBook6.Size = new System.Drawing.Size(312, 200);
			this.picBook6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBook6.TabIndex = 58;
			this.picBook6.TabStop = false;
			// 
			// picRPage6
			// 
			this.picRPage6.Image = ((System.Drawing.Bitmap)(resources.GetObject("picRPage6.Image")));
			this.picRPage6.Location = new System.Drawing.Point(80, 376);
			this.picRPage6.Name = "picRPage6";
			this.picRPage6.Size = new System.Drawing.Size(52, 62);
			this.picRPage6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRPage6.TabIndex = 57;
			this.picRPage6.TabStop = false;
			this.picRPage6.Visible = false;
			// 
			// picLPage6
			// 
			this.picLPage6.Image = ((System.Drawing.Bitmap)(resources.GetObject("picLPage6.Image")));
			this.picLPage6.Location = new System.Drawing.Point(16, 376);
			this.picLPage6.Name = "picLPage6";
			this.picLPage6.Size = new System.Drawing.Size(52, 62);
			this.picLPage6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLPage6.TabIndex = 56;
			this.picLPage6.TabStop = false;
			this.picLPage6.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(360, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 26);
			this.btnCancel.TabIndex = 61;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnOK.Location = new System.Drawing.Point(280, 296);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 26);
			this.btnOK.TabIndex = 60;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// cmdFont
			// 
			this.cmdFont.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.cmdFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdFont.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.cmdFont.Location = new System.Drawing.Point(40, 200);
			this.cmdFont.Name = "cmdFont";
			this.cmdFont.Size = new System.Drawing.Size(64, 26);
			this.cmdFont.TabIndex = 62;
			this.cmdFont.Text = "字体";
			this.cmdFont.Click += new System.EventHandler(this.cmdFont_Click);
			// 
			// cmdBookmark
			// 
			this.cmdBookmark.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.cmdBookmark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdBookmark.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.cmdBookmark.Location = new System.Drawing.Point(40, 160);
			this.cmdBookmark.Name = "cmdBookmark";
			this.cmdBookmark.Size = new System.Drawing.Size(64, 26);
			this.cmdBookmark.TabIndex = 63;
			this.cmdBookmark.Text = "书签";
			// 
			// cmdPage
			// 
			this.cmdPage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.cmdPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdPage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.cmdPage.Location = new System.Drawing.Point(40, 120);
			this.cmdPage.Name = "cmdPage";
			this.cmdPage.Size = new System.Drawing.Size(64, 26);
			this.cmdPage.TabIndex = 64;
			this.cmdPage.Text = "书页";
			// 
			// btnApply
			// 
			this.btnApply.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnApply.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnApply.Location = new System.Drawing.Point(144, 296);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(64, 26);
			this.btnApply.TabIndex = 65;
			this.btnApply.Text = "应用(&A)";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnColor
			// 
			this.btnColor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(169)), ((System.Byte)(218)));
			this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnColor.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.btnColor.Location = new System.Drawing.Point(40, 240);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(64, 26);
			this.btnColor.TabIndex = 66;
			this.btnColor.Text = "颜色";
			// 
			// frmStyle
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 472);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnColor,
																		  this.btnApply,
																		  this.cmdPage,
																		  this.cmdBookmark,
																		  this.cmdFont,
																		  this.grpStyle,
																		  this.btnCancel,
																		  this.btnOK,
																		  this.picBookmark6,
																		  this.picBook6,
																		  this.picRPage6,
																		  this.picLPage6,
																		  this.picBack});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmStyle";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmStyle";
			this.Load += new System.EventHandler(this.frmStyle_Load);
			this.grpStyle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Hides instead of closing, so the instance and any font already applied to the book
			// are kept.
			Hide();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Hide();
		}

		private void frmStyle_Load(object sender, System.EventArgs e)
		{
			// The designer places picBack at (8, 8) in a 584 by 472 client area. Moving it to the
			// origin and copying its 464 by 352 size makes the form show exactly the background
			// image.
			picBack.Location = new Point( 0, 0 );
			this.Size = picBack.Size;
		}

		private void cmdFont_Click(object sender, System.EventArgs e)
		{
			// The dialog starts at the book's font, and only OK changes the page font.
			cdgFont.Font = this.frmBook.Book.PageFont;
			if(cdgFont.ShowDialog(this) == DialogResult.OK)
			{
				this.frmBook.Book.PageFont = this.cdgFont.Font;
			}
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Unlike OK, this leaves the dialog open.
			this.frmBook.ChangeStyle( 6 );
		}
	}
}

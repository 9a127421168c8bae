/*
 * Checks that each style from the book window's menu sets the matching page, book and bookmark
 * images, text colour, checked item and summary names, that a book's style comes back when it is
 * reopened, and that the style editor applies style 6 with the font chosen. AssertStyle compares
 * images by reference with the hidden frmStyle's per-style picture boxes, so a style must reuse
 * those Image objects rather than copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MelleNia.Tests
{
	public class StyleTests : Reader
	{
		/// <summary>
		/// Items and Names share indexes with BookStyle: item i selects style i, and Names[i] is
		/// its name in the summary.
		/// </summary>
		static readonly string[] Items = { "mnuStyleDefault", "mnuStyleClassic", "mnuStyleOld", "mnuStyleCartoon", "mnuStyleColor", "mnuStyleNote", "mnuStyleOption" };
		static readonly string[] Names = { "默认风格", "古典风格", "旧书风格", "卡通风格", "彩页风格", "笔记本风格", "自定义风格" };

		void AssertStyle(int i, Color text)
		{
			var editor = Get<frmStyle>(Frm, "frmStyle");
			Assert.Equal(i, Frm.Book.BookStyle);
			Assert.Same(Get<PictureBox>(editor, "picLPage" + i).Image, Frm.Book.LPageImage);
			Assert.Same(Get<PictureBox>(editor, "picRPage" + i).Image, Frm.Book.RPageImage);
			Assert.Same(Get<PictureBox>(editor, "picBook" + i).Image, Frm.Book.BookImage);
			Assert.Same(Get<PictureBox>(editor, "picBookmark" + i).Image, Get<PictureBox>(Frm, "picBookmark").Image);
			Assert.Equal(text, ((SolidBrush)Frm.Book.PageBrush).Color);
			// Exactly one style item is checked, the one for i.
			for (int j = 0; j < Items.Length; j++)
				Assert.Equal(i == j, Get<MenuItem>(Frm, Items[j]).Checked);
			string summary = Frm.Book.GetPageSummarize();
			Assert.Contains("书页样式：" + Names[i], summary);
			Assert.Contains("书签样式：" + Names[i], summary);
		}

		[Fact]
		public void EachStyleOfTheMenuIsShownAndComesBackOnReopen()
		{
			string file = WriteBook("style.txt", "样式");
			Start(file);
			// Only the first six items are clicked here; index 6 is reached through the editor in
			// the next test.
			for (int i = 0; i < 6; i++)
			{
				Menu(Items[i]);
				// Style 2 draws text in brown and the others in black, and each keeps the default
				// font.
				AssertStyle(i, i == 2 ? Color.Brown : Color.Black);
				Assert.Same(Frm.Book.PageFontDef, Frm.Book.PageFont);
			}
			Frm.ChangeStyle(4);
			Key(Keys.F1);
			WaitSplit();
			// F1 saves style 4 to style.txt's ini and opens the help book, which shows style 0.
			Assert.Equal(0, Frm.Book.BookStyle);
			Frm.OpenBook(file);
			WaitSplit();
			AssertStyle(4, Color.Black);
			Assert.Contains("书页样式：彩页风格", Frm.Book.GetPage(0));
		}

		[Fact]
		public void EditorOpensFromItsMenuAndApplyGivesStyleSixWithTheFontChosen()
		{
			Start(WriteBook("editor.txt", "编辑"));
			// A separate font object, so Assert.Same proves the editor's choice reached the Book.
			var font = new Font(FontFamily.GenericSerif, 18);
			WithDialog<frmStyle>(() => Menu("mnuStyleEdit"), d =>
			{
				Frm.Book.PageFont = font;
				Click(d, "btnApply");
				Click(d, "btnOK");
			});
			// Apply gives style 6, drawn in blue.
			AssertStyle(6, Color.Blue);
			Assert.Same(font, Frm.Book.PageFont);
			// 确定 only hides the editor, and gives the book window back its keys and clicks.
			Assert.True(Frm.Enabled);
			Assert.False(Get<frmStyle>(Frm, "frmStyle").Visible);
			// Opening the editor again after OK must show the hidden form once more.
			WithDialog<frmStyle>(() => Menu("mnuStyleEdit"), d => Click(d, "btnCancel"));
		}

		[Fact]
		public void CancelledFontDialogLeavesTheFont()
		{
			Start(WriteBook("font.txt", "字体"));
			var font = new Font(FontFamily.GenericSerif, 18);
			Frm.Book.PageFont = font;
			WithDialog<frmStyle>(() => Menu("mnuStyleEdit"), d =>
			{
				// The font dialog is found by excluding the known forms, and closing it cancels
				// the choice.
				WithDialog(f => !(f is frmBook || f is frmStyle || f is frmInformation), () => Click(d, "cmdFont"), f => f.Close());
				Click(d, "btnCancel");
			});
			Assert.Same(font, Frm.Book.PageFont);
		}
	}
}

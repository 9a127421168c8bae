using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MelleNia.Tests
{
	public class BookTests : Reader
	{
		[Fact]
		public void StartOpensTheBookGivenAndPageOneHoldsItsText()
		{
			string file = WriteBook("start.txt", "开篇", "　　第一段的文字。");
			Start(file);
			Assert.Equal(file, Frm.Book.BookFile);
			Assert.Equal("开篇\r\n　　第一段的文字。\r\n", Frm.Book.GetPage(1));
			Assert.Equal(0, Frm.Book.CurrNum);
			// The ini is named after the file name past the last '/'.
			Assert.True(File.Exists(Path.Combine(Shelf, "start.txt.ini")));
		}

		[Fact]
		public void HelpBookOpensAtAStartWithoutABookAndOnF1()
		{
			Start(null);
			Assert.Equal(Frm.Fun.HelpFile, Frm.Book.BookFile);
			Assert.StartsWith("天天读书使用说明\r\n", Frm.Book.GetPage(1));
			Frm.OpenBook(WriteBook("help.txt", "正文"));
			WaitSplit();
			Key(Keys.F1);
			WaitSplit();
			Assert.Equal(Frm.Fun.HelpFile, Frm.Book.BookFile);
		}

		[Fact]
		public void KeysTurnASpreadAtATimeAndStopAtTheEnds()
		{
			Start(LongBook("turn.txt"));
			var book = Frm.Book;
			Assert.True(book.MaxNum > 20, "MaxNum " + book.MaxNum);
			// A turn touches the controls on the form's own thread only.
			Control.CheckForIllegalCrossThreadCalls = true;
			Key(Keys.Right);
			Assert.Equal(2, book.CurrNum);
			Assert.Equal(Get<int>(Frm, "InitLL") + 2 * 18 / book.MaxNum, Get<PictureBox>(Frm, "picLPage").Left);
			Key(Keys.Left);
			Key(Keys.Up);
			Assert.Equal(0, book.CurrNum);
			Key(Keys.PageDown);
			Assert.Equal(10, book.CurrNum);
			Key(Keys.Home);
			Assert.Equal(0, book.CurrNum);
			Key(Keys.End);
			Assert.Equal(book.MaxNum / 2 * 2, book.CurrNum);
			// Right on the last spread shows the end page when the text ends on a left page.
			Key(Keys.Right);
			Assert.Equal(book.MaxNum % 2 == 1 ? book.MaxNum + 1 : book.MaxNum, book.CurrNum);
			// PgDn near the end turns half of what is left, and never past the last page.
			Key(Keys.Home);
			for (int i = 0; i < 6; i++)
				Key(Keys.PageDown);
			Assert.Equal(book.MaxNum / 2 * 2, book.CurrNum);
		}

		[Fact]
		public void PlaceStyleAndBookmarksComeBackWhenTheBookIsOpenedAgain()
		{
			string file = LongBook("place.txt");
			Start(file);
			Key(Keys.Right);
			Key(Keys.Right);
			Frm.ChangeStyle(3);
			Frm.Book.Bookmark.Item[7].Used = true;
			Frm.Book.Bookmark.Item[7].Page = 4;
			Frm.Book.Bookmark.Item[7].Detail = "读到这里";
			Frm.OpenBook(WriteBook("other.txt", "另一本书"));
			WaitSplit();
			Assert.Equal(0, Frm.Book.CurrNum);
			Assert.Equal(-1, Frm.Book.Bookmark.GetIndex(4));

			Frm.OpenBook(file);
			WaitSplit();
			Assert.Equal(4, Frm.Book.CurrNum);
			Assert.Equal(3, Frm.Book.BookStyle);
			Assert.Equal(7, Frm.Book.Bookmark.GetIndex(4));
			Assert.Equal("读到这里", Frm.Book.Bookmark.Item[7].Detail);
			Assert.True(Get<PictureBox>(Frm, "picBookmark").Visible);
			Assert.Contains("上次阅读页码：4", Frm.Book.GetPage(0));
		}

		[Fact]
		public void DivPageSplitsParagraphsLinesAndPages()
		{
			var book = new CBook();
			book.BookFile = WriteBook("rules.txt", "甲乙丙", "　　丁戊己庚辛", "壬a", "", "    子丑");
			book.BookName = "规则";
			book.PageCol = 4;
			book.PageRow = 3;
			book.GetAllText();
			book.DivPage();
			// A deeper indent starts a paragraph, a flush line joins the one before, a blank line
			// goes, lines wrap at PageCol, PageRow lines make a page, half-width turns full-width.
			// A paragraph of exactly PageCol characters takes one line.
			Assert.Equal(2, book.MaxNum);
			Assert.Equal("甲乙丙\r\n　　丁戊\r\n己庚辛壬\r\n", book.GetPage(1));
			Assert.Equal("ａ\r\n　　子丑\r\n", book.GetPage(2));
			Assert.Contains("书名：规则", book.GetPage(0));
			Assert.Contains("总页码：2", book.GetPage(0));
			Assert.Equal("---------全文完---------", book.GetPage(3));
			Assert.Equal("后记", book.GetPage(4));
			Assert.Equal("．2．", book.GetPageNo(2));
			Assert.Equal("", book.GetPageNo(3));
		}

		[Fact]
		public void CloseAndEscHideTheWindowAndTheTrayIconShowsIt()
		{
			Start(WriteBook("hide.txt", "隐藏"));
			Key(Keys.Escape);
			Assert.False(Frm.Visible);
			typeof(frmBook).GetMethod("nfiBook_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(Frm, new object[] { null, EventArgs.Empty });
			Assert.True(Frm.Visible);
			Frm.Close();
			Assert.False(Frm.Visible);
			Assert.False(Frm.IsDisposed);
		}

		[Fact]
		public void F4SavesTheBookAndEndsTheProgram()
		{
			string file = LongBook("exit.txt");
			Start(file);
			Key(Keys.PageDown);
			Key(Keys.F4);
			Assert.Equal(file, Ini("exit.txt", "Book", "BookFile"));
			Assert.Equal("10", Ini("exit.txt", "Book", "CurrNum"));
			Assert.True(Frm.IsDisposed);
		}
	}
}

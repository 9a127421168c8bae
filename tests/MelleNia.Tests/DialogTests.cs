/*
 * Drives the dialogs the way a user would: keys and menu items open modal forms, WithDialog works
 * them from a timer, and Get reaches private controls by reflection. The tests cover the bookmark
 * slots, the ribbon and the context menu, clearing the error log, the bookshelf list, the sound
 * and registry options, and book details saved to the ini.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MelleNia.Tests
{
	public class DialogTests : Reader
	{
		[Fact]
		public void BookmarkDialogDefinesOneJumpsToTheNextAndDelRemovesIt()
		{
			Start(LongBook("mark.txt"));
			var marks = Frm.Book.Bookmark;
			var ribbon = Get<PictureBox>(Frm, "picBookmark");
			Key(Keys.Right);
			// Spread 2 has no slot yet, so the note starts empty and OK takes the first free slot,
			// 0.
			WithDialog<frmBookmark>(() => Key(Keys.Insert), d =>
			{
				Assert.Equal("", Get<TextBox>(d, "txtDetail").Text);
				Get<TextBox>(d, "txtDetail").Text = "第二页";
				Click(d, "btnOK");
			});
			Assert.Equal(0, marks.GetIndex(2));
			Assert.Equal("第二页", marks.Item[0].Detail);
			Assert.True(ribbon.Visible);

			Key(Keys.Right);
			Key(Keys.Right);
			// The ribbon follows the shown spread: no slot holds page 6.
			Assert.False(ribbon.Visible);
			WithDialog<frmBookmark>(() => Menu("mnuInsertBM"), d => Click(d, "btnOK"));
			// Slot 0 is used, so the second bookmark takes slot 1.
			Assert.Equal(1, marks.GetIndex(6));

			// 下一书签 goes round from the slot of spread 6 to that of spread 2.
			WithDialog<frmBookmark>(() => Key(Keys.Insert), d => Click(d, "btnNext"));
			Assert.Equal(2, Frm.Book.CurrNum);
			WithDialog<frmBookmark>(() => Key(Keys.Insert), d =>
			{
				Assert.Equal("第二页", Get<TextBox>(d, "txtDetail").Text);
				Click(d, "btnCancel");
			});

			// Delete must remove only spread 2's bookmark and hide the ribbon, leaving slot 1 on
			// spread 6.
			Key(Keys.Delete);
			Assert.Equal(-1, marks.GetIndex(2));
			Assert.False(ribbon.Visible);
			Assert.Equal(1, marks.GetIndex(6));
		}

		[Fact]
		public void MenuOffersInsertOnASpreadWithoutABookmarkAndDeleteOnOneWithIt()
		{
			Start(LongBook("menu.txt"));
			Frm.Book.Bookmark.Item[0].Used = true;
			Frm.Book.Bookmark.Item[0].Page = 2;
			var menu = Get<ContextMenu>(Frm, "cmnBook");
			var shown = new List<bool>();
			// Each time the menu opens, the Insert and Delete items' visibility is recorded in
			// that order.
			menu.Popup += (s, e) =>
			{
				shown.Add(Get<MenuItem>(Frm, "mnuInsertBM").Visible);
				shown.Add(Get<MenuItem>(Frm, "mnuDeleteBM").Visible);
				// Show tracks the menu until its window (Mono's Menu.Wnd) is hidden.
				Frm.BeginInvoke(new Action(() => Get<Control>(menu, "Wnd").Hide()));
			};
			Key(Keys.M);
			Key(Keys.Right);
			Key(Keys.M);
			// On spread 0 no slot holds page 0, so Insert shows and Delete hides; after Right,
			// slot 0 is on page 2 and the pair flips.
			Assert.Equal(new[] { true, false, false, true }, shown);
		}

		[Fact]
		public void ClearLogDeletesTheErrorLog()
		{
			Start(WriteBook("log.txt", "日志"));
			Frm.Fun.WriteLog("一条错误");
			Assert.True(File.Exists(Frm.Fun.LogFile));
			// The filter takes any visible form other than the book and information windows, and
			// closing it must leave the log file gone.
			WithDialog(f => !(f is frmBook || f is frmInformation), () => Menu("mnuClearLog"), f => f.Close());
			Assert.False(File.Exists(Frm.Fun.LogFile));
		}

		[Fact]
		public void BookmarkSlotRules()
		{
			var marks = new CBookmark();
			// An empty set gives -1 both for a page no slot holds and for the next bookmark.
			Assert.Equal(-1, marks.GetIndex(-1));
			Assert.Equal(-1, marks.GetNextIndex());
			// GetIndex finds the first used slot of a page; a free slot on that page is skipped.
			marks.Item[2].Page = 4;
			marks.Item[3].Used = true;
			marks.Item[3].Page = 4;
			marks.Item[5].Used = true;
			marks.Item[5].Page = 4;
			Assert.Equal(3, marks.GetIndex(4));
			// GetNextIndex goes round, and a lone bookmark gives its own slot.
			marks.CurrIndex = 5;
			Assert.Equal(3, marks.GetNextIndex());
			marks.Delete(5);
			marks.CurrIndex = 3;
			Assert.Equal(3, marks.GetNextIndex());
			// Delete(-1) changes nothing.
			var before = (CBookmark.SBookmark[])marks.Item.Clone();
			marks.Delete(-1);
			Assert.Equal(before, marks.Item);
			// GetNewIndex gives the first free slot, and -1 when all ten are used.
			Assert.Equal(0, marks.GetNewIndex());
			for (int i = 0; i < 10; i++)
				marks.Item[i].Used = true;
			Assert.Equal(-1, marks.GetNewIndex());
		}

		[Fact]
		public void BookshelfListsTheSavedBooksAndOpensTheChosenOne()
		{
			string a = WriteBook("shelf-a.txt", "甲书"), b = WriteBook("shelf-b.txt", "乙书");
			Start(a);
			// Opening b saves a's ini with its BookFile; b's ini holds none yet.
			Frm.OpenBook(b);
			WaitSplit();
			WithDialog<frmBookshelf>(() => Key(Keys.F2), d =>
			{
				var list = Get<ListBox>(d, "lstBook");
				// Only a's ini holds a BookFile, and the entry is its name without ".txt"; OK
				// reopens a, so WaitSplit comes before the check.
				Assert.Equal(new[] { "shelf-a" }, list.Items.Cast<string>());
				list.SelectedIndex = 0;
				Click(d, "btnOK");
			});
			WaitSplit();
			Assert.Equal(a, Frm.Book.BookFile);
		}

		[Fact]
		public void OptionsSetTheSoundAndTheOpenWithEntry()
		{
			Start(WriteBook("option.txt", "选项"));
			// Remembers whether HKCR\* existed so the finally block removes only a tree the test
			// itself made.
			bool star = Registry.ClassesRoot.OpenSubKey("*") != null;
			// The original settings are kept so finally restores them even when an assertion
			// fails.
			bool sound = Frm.Fun.Sound, reg = Frm.Fun.IsRegMenu();
			try
			{
				WithDialog<frmOption>(() => Key(Keys.O), d =>
				{
					Assert.Equal(sound, Get<CheckBox>(d, "chkSound").Checked);
					Assert.Equal(reg, Get<CheckBox>(d, "chkRegMenu").Checked);
					Get<CheckBox>(d, "chkSound").Checked = !sound;
					Get<CheckBox>(d, "chkRegMenu").Checked = !reg;
					Click(d, "btnOK");
				});
				Assert.Equal(!sound, Frm.Fun.Sound);
				Assert.Equal(!reg, Frm.Fun.IsRegMenu());
				// The program path and %1 are each quoted so paths with spaces stay one argument.
				Assert.Equal("\"" + Frm.Fun.AppFile + "\" \"%1\"", Registry.ClassesRoot.OpenSubKey("*\\shell\\MelleNia\\command").GetValue(""));
				// WriteBookIni keeps the sound in the base settings.
				Key(Keys.F1);
				WaitSplit();
				Assert.Equal((!sound).ToString(), Frm.Fun.IniReadValue(Frm.Fun.IniFileBase, "Options", "Sound"));

				WithDialog<frmOption>(() => Menu("mnuOptionSet"), d =>
				{
					Get<CheckBox>(d, "chkRegMenu").Checked = reg;
					Click(d, "btnCancel");
				});
				// Cancel must not apply the box, so the registration stays as OK left it.
				Assert.Equal(!reg, Frm.Fun.IsRegMenu());
			}
			finally
			{
				Frm.Fun.RegMenu(reg);
				Frm.Fun.IniWriteValue(Frm.Fun.IniFileBase, "Options", "Sound", sound.ToString());
				if (!star)
					Registry.ClassesRoot.DeleteSubKeyTree("*", false);
			}
		}

		[Fact]
		public void BookDetailsAreEditedAndSaved()
		{
			Start(WriteBook("detail.txt", "信息"));
			WithDialog<frmBookEdit>(() => Menu("mnuBookInfo"), d =>
			{
				// With no ini yet, the name defaults to the file name without its extension.
				Assert.Equal("detail", Get<TextBox>(d, "txtBookName").Text);
				Get<TextBox>(d, "txtBookName").Text = "新书名";
				Get<TextBox>(d, "txtEditBy").Text = "作者甲";
				Get<TextBox>(d, "txtBookRemark").Text = "一条注释";
				Click(d, "btnOK");
			});
			Assert.Equal("新书名", Frm.Book.BookName);
			Assert.Equal("作者甲", Frm.Book.EditBy);
			Assert.Equal("一条注释", Frm.Book.BookRemark);
			// Opening the help book writes the edited details to detail.txt's ini.
			Key(Keys.F1);
			WaitSplit();
			Assert.Equal("新书名", Ini("detail.txt", "Book", "BookName"));
			Assert.Equal("作者甲", Ini("detail.txt", "Book", "EditBy"));
		}
	}
}

using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MelleNia.Tests
{
	/// <summary>
	/// Starts frmBook as the program does, on books written in code page 936, and reaches the
	/// private parts of the forms. Every test starts with an empty bookshelf.
	/// </summary>
	public abstract class Reader : IDisposable
	{
		protected static readonly string Shelf = Path.Combine(Application.StartupPath, "Books");
		protected static readonly string Dir = Path.Combine(Path.GetTempPath(), "mellenia-tests");
		protected frmBook Frm;

		protected Reader()
		{
			foreach (string ini in Directory.GetFiles(Shelf))
				File.Delete(ini);
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			if (Frm != null && !Frm.IsDisposed)
				Frm.Dispose();
		}

		protected static string WriteBook(string name, params string[] lines)
		{
			string path = Path.Combine(Dir, name);
			File.WriteAllBytes(path, Encoding.GetEncoding(936).GetBytes(string.Join("\r\n", lines) + "\r\n"));
			return path;
		}

		/// <summary>About 24 pages: 200 paragraphs of three lines each.</summary>
		protected static string LongBook(string name)
		{
			var lines = new string[400];
			for (int i = 0; i < 200; i++)
			{
				lines[2 * i] = "　　第" + i + "段：这是一段用来试验翻页的文字，";
				lines[2 * i + 1] = "它接着上一行，一共折成三行，这里再多写几个字。";
			}
			return WriteBook(name, lines);
		}

		protected void Start(string file)
		{
			Frm = file == null ? new frmBook() : new frmBook(file);
			Frm.Show();
			WaitSplit();
		}

		/// <summary>Waits until OpenBook's thread has split the whole book and redrawn it.</summary>
		protected void WaitSplit()
		{
			Until(() => Frm.Book.Page[Frm.Book.MaxNum + 1] == "---------全文完---------");
			Thread.Sleep(300);
			Application.DoEvents();
		}

		protected void Key(Keys key)
		{
			Frm.frmBook_KeyDown(Frm, new KeyEventArgs(key));
			Until(() => !Frm.Book.IsTurning);
		}

		protected static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Runs open, which shows a modal dialog; when a visible form that fits appears, act works
		/// it and must close it. A failure inside act closes the dialog and is thrown here.
		/// </summary>
		protected static void WithDialog(Func<Form, bool> fits, Action open, Action<Form> act)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			Exception error = null;
			bool seen = false;
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Visible && fits(form))
					{
						timer.Stop();
						seen = true;
						try { act(form); }
						catch (Exception ex) { error = ex; form.Close(); }
						return;
					}
				}
			};
			timer.Start();
			open();
			timer.Stop();
			if (error != null)
				throw error;
			Assert.True(seen, "no dialog was shown");
		}

		protected static void WithDialog<T>(Action open, Action<T> act) where T : Form
		{
			WithDialog(f => f is T, open, f => act((T)f));
		}

		protected static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		protected static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		protected void Menu(string item)
		{
			Get<MenuItem>(Frm, item).PerformClick();
		}

		protected string Ini(string book, string section, string key)
		{
			return Frm.Fun.IniReadValue(Path.Combine(Shelf, book + ".ini"), section, key);
		}
	}
}

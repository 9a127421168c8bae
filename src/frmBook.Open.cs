using System;
using System.Windows.Forms;

namespace MelleNia
{
	public partial class frmBook
	{
		/// <summary>
		/// 打开书本：保存当前书本的设置，读入新书并分页
		/// </summary>
		/// <param name="file"></param>
		public void OpenBook(string file)
		{
			try
			{
				// The book being replaced keeps its place and bookmarks in its own ini.
				if(Book!=null)
				{
					WriteBookIni();
				}
				ShowFormInformation("正在打开...");

				Book=new CBook();
				Book.BookFile=file;
				ReadBookIni();
				Book.GetAllText();
				// The first pages are split and shown at once; the whole book is split on a
				// separate thread, and DivPage redraws the current page when it is done.
				Book.DivPageHead();
				ChangeStyle(Book.BookStyle);
				// Hiding frmInfo leaves no window active under Mono, so the book takes the keys back.
				frmInfo.Hide();
				Activate();

				System.Threading.Thread thd=new System.Threading.Thread(new System.Threading.ThreadStart(DivPage));
				thd.Start();
			}
			catch(Exception ex)
			{
				Fun.WriteLog(ex.Message + CRLF + ex.StackTrace);
			}
		}

		/// <summary>
		/// 向后翻页：每一步是两页（左页CurrNum，右页CurrNum+1）
		/// </summary>
		/// <param name="step"></param>
		private void ShowNextPage(int step)
		{
			Book.CurrNum=Book.CurrNum + 2 * step;
			ShowPage(Book.CurrNum);
		}

		/// <summary>
		/// 向前翻页：每一步是两页
		/// </summary>
		/// <param name="step"></param>
		private void ShowPrevPage(int step)
		{
			Book.CurrNum=Book.CurrNum - 2 * step;
			ShowPage(Book.CurrNum);
		}
	}
}

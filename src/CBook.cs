/*
 * Loads a text file decoded as code page 936 (GBK), converts it to full-width characters and cuts
 * it into pages of PageRow lines by PageCol characters. GetAllText must run first to fill AllText.
 * DivPage or DivPageHead then fills Page and MaxNum, and the Get methods read pages by index. Page
 * 0 is a summary built from the public book fields and the file's details, pages 1 to MaxNum hold
 * text, and two end entries follow. Marker characters carry line, paragraph and page boundaries
 * from one pass to the next.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;

namespace MelleNia
{
	/// <summary>
	/// 书本类
	/// </summary>
	public  class CBook
	{
		//常量表
		private const string CRLF = "\r\n";
		/// <summary>
		/// § marks a paragraph start, ● a page break and 〓 a source line break inside the working
		/// string; any of these characters already in the book text are split on too.
		/// </summary>
		private const string BANKFLAG = "§";
		private const string PAGEFLAG = "●";
		private const string LINEFLAG = "〓";
		/// <summary>
		/// Two ideographic spaces used as the indent for every detected paragraph start except the
		/// first line.
		/// </summary>
		private const string BANKSTART = "　　";
		private const string BLANKSPACE = "□";

		//属性表
		//资料文件路径
		public  string BookFile;
		//分页后的数组
		public  string[] Page;
		//原文字符串
		public  string AllText;		
		//当前页码
		public  int CurrNum;
		//最大页数
		public  int MaxNum;		
		
		//页面的列数
		public  int PageCol; 
		//页面的行数
		public  int PageRow; 
		//页面的边框
		public  int PageBorder; 
		//页面的移动步长
		public  int PageStep;
		//页面字体
		public  Font PageFont; 
		public  Font PageFontDef;
		//页面颜色
		public  Brush PageBrush;
		public  Color PageColor;
		//页码位置
		public  Point PageNoLoc;
		//书页图片
		public  Image BookImage; 
		public  Image LPageImage;
		public  Image RPageImage;	
		//书本的样式
		public  int BookStyle;
		public  string BookStyleDetail;
		public  CBookmark Bookmark;
		public  bool IsTurning;

		//BOOKINI文件
		public string BookName;
		public string EditBy;
		public string FirstReadTime;
		public string LastReadTime;
		public string BookRemark;

		/// <summary>
		/// 书本类：
		///		属性：
		///		行列：PageRow、PageCol
		///		页边：PageBorder
		///		页面字体：PageFont
		///		页面字体颜色：PageBrush
		///		图片：BookImage、LPageImage、RPageImage
		///		方法：
		///		取得当前页：GetCurrPage
		///		取得指定页的内容：GetPage
		///		取得指定页数：GetPageNo
		///		取得书本的所有文本：GetAllText
		///		采用第一部分进的方法将书本文本分页：DivPageHead
		///		将文本分页：DivPage
		/// </summary>
		public CBook() 
		{
			// A text page holds PageRow lines of PageCol characters, 26 × 19 by default, and
			// DivPageMethod reads both when cutting.
			PageRow         = 26;
			PageCol         = 19; 
			PageBorder      = 35; 
			// The left page number sits at PageNoLoc; ShowPage mirrors the right one to the page
			// width less twice PageNoLoc.X, so both fall inside their pages.
			PageNoLoc       = new Point(40,490);
			PageFontDef     = new Font("宋体",15); 
			PageFont        = PageFontDef; 
			PageBrush       = Brushes.Black;
			BookStyle       = 0;  
			Bookmark        = new CBookmark();
			PageStep        = 0;
		    IsTurning       = false;
		}
		/// <summary>
		///取得当前页内容
		/// </summary>
		/// <returns></returns>
		public string GetCurrPage()
		{
			// CurrNum indexes Page directly: index 0 is the summary and text starts at 1. An index
			// outside Page throws.
			return (Page[CurrNum]);
		}
		/// <summary>
		///取得指定页内容
		/// </summary>
		/// <returns></returns>
		public string GetPage(int num)
		{
			return (Page[num]);
		}
		/// <summary>
		///取得指定页码
		/// </summary>
		/// <returns></returns>
		public string GetPageNo(int num)
		{
			// Only text pages 1 to MaxNum get a number, so the summary and the end pages show
			// none.
			if (num < 1 || num > MaxNum)
			{
				return (""); 
			}
			else
			{
				return ("．" + num.ToString() + "．"); 
			}
		}
		/// <summary>
		/// 总览页
		/// </summary>
		/// <returns></returns>
		public string GetPageSummarize()
		{
			string Page;
			Page = "               总  览\r\n\r\n"; 
			try
			{
				// A null or invalid BookFile throws here, and the catch then returns the exception
				// message as the page text.
				FileInfo fi = new FileInfo(BookFile);
                
			Page = Page + "书名：" + BookName + CRLF;
			Page = Page + "作者：" + EditBy + CRLF;
			Page = Page + "注释：" + BookRemark + CRLF;
            Page = Page + "总页码："+ MaxNum + "\r\n\r\n";
            Page = Page + "上次阅读页码：" + CurrNum + CRLF;
            Page = Page + "首次阅读时间：" + FirstReadTime + CRLF;
            Page = Page + "上次阅读时间：" + LastReadTime + "\r\n\r\n";
			
			Page = Page + "文件名：" + fi.Name + CRLF;
			// A path of 15 characters or more is cut to its first 15 and gets an ellipsis.
			if(fi.FullName.Length >= 15)
			{
				Page = Page + "原稿路径：" + fi.FullName.Substring(0,15) + "...\r\n";
			}
			else
			{
				Page = Page + "原稿路径：" + fi.FullName + CRLF;
			}
			// Integer division by 1000, so 2,500 bytes shows as 2KB and a file under 1000 bytes as
			// 0KB.
			Page = Page + "原稿大小：" + (fi.Length / 1000) + "KB\r\n";
			Page = Page + "访问时间：" + fi.LastAccessTime.ToLongDateString()+  CRLF;
			Page = Page + "原稿属性：" + fi.Attributes + "\r\n\r\n";
            
			Page = Page + "书页样式：" + BookStyleDetail + CRLF;
			Page = Page + "书签样式：" + Bookmark.StyleDetail + CRLF; 			
			}
			catch(Exception ex)
			{
				Page = ex.Message;
			}
			return(Page);
		}
		/// <summary>
		/// 前言页
		/// </summary>
		/// <returns></returns>
		public string GetPagePrologue()
		{
			string Page;
			Page = "";

			try
			{
				Page = Page + "操作说明：\r\n\r\n";
				Page = Page + "【翻页操作】：\r\n";
				Page = Page + "←↑键：翻到上一页\r\n";
				Page = Page + "→↓键：翻到下一页\r\n";
				Page = Page + "PgUp键：向前翻十页\r\n";
				Page = Page + "PgDn键：向后翻十页\r\n";
				Page = Page + "End键 ：翻到最后一页\r\n";
				Page = Page + "Home键：翻到第一页\r\n";
				Page = Page + "空格键：向后翻一页\r\n\r\n";
				
				Page = Page + "【其它操作】：\r\n";
				Page = Page + "F1：查看HXBook说明文档\r\n";
				Page = Page + "F2：打开我的书柜\r\n";
				Page = Page + "F3：全文检索\r\n";
				Page = Page + "F4：退出系统\r\n";
			}
			catch(Exception ex)
			{
				Page = ex.Message;
			}
			return(Page);
		}
		/// <summary>
		/// 目录页
		/// </summary>
		/// <returns></returns>
		public string GetPageCatalog()
		{
			string Page;

			Page = "";
			try
			{
				Page += "　　　　　　　【目录】\r\n\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";   
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "1.................................首页\r\n"; 
				Page += "1.................................首页\r\n";  
				Page += "10................................首页\r\n";
				Page += MaxNum + "...............................尾页\r\n";
			}
			catch(Exception ex)
			{
				Page = ex.Message;
			}
			return(Page);
		}
		/// <summary>
		/// 把文本中的半角字符改为全角
		/// </summary>
		/// <param name="strPage"></param>
		private void ConvertChar(ref string strPage)
		{
			// Offset from ASCII to full-width forms, 0xFF10 − 0x30 = 0xFEE0. Adding it to any
			// character from '!' to '~' gives its full-width form, e.g. 'A' 0x41 becomes 'Ａ'
			// 0xFF21.
			int num = Convert.ToInt32('０') - Convert.ToInt32('0');
			int i;
			for(i = Convert.ToInt32('!'); i <= Convert.ToInt32('~'); i++)
			{
				strPage = strPage.Replace(Convert.ToChar(i),Convert.ToChar(i + num));
			}
			// Space and tab become the ideographic space, which TrimStart still counts as white
			// space, so DivPageMethod can measure indentation from it.
			strPage = strPage.Replace(' ','　');
			strPage = strPage.Replace('\t','　');
            // Bare line feeds and carriage returns left after the CRLF pass are dropped, so only 〓
            // marks lines.
            strPage = strPage.Replace("\n", "");
            strPage = strPage.Replace("\r", "");
		}
		/// <summary>
		/// 取得文件中的所有文本，用AllText属性保存
		/// </summary>
		public void GetAllText()
		{
			string strSum;
			strSum = "";
			try
			{
				using(FileStream fs =  File.Open(this.BookFile,FileMode.Open,FileAccess.Read,FileShare.Read))
				{
					int intSize =  Convert.ToInt32(fs.Length);
					byte[] b = new byte[intSize];
					fs.Read(b,0,intSize);
					strSum = System.Text.Encoding.GetEncoding(936).GetString(b); 
				}
				// CRLF must become the line marker before ConvertChar, which deletes every
				// remaining \r and \n.
				strSum = strSum.Replace(CRLF,LINEFLAG);
				ConvertChar(ref strSum);
			}
			catch(Exception e)
			{
				// On failure AllText holds this message, so a later DivPage lays out the error as
				// the book text.
				strSum = "读入文件" + this.BookFile + "时产生错误，有任何问题请与作者联系。错误描述为：" + e.Message;
			}
			AllText = strSum;
		}
		/// <summary>
		/// 直接分出几页
		/// </summary>
		public void DivPageHead()
		{

			// Only the first PageRow × PageCol × 20 characters are laid out (9,880 with the
			// defaults), or the whole text when it is shorter.
			int intSum = PageRow * PageCol * 20;
			if(intSum > AllText.Length)
			{
				intSum = AllText.Length;
			}
			string strSum = AllText.Substring(0,intSum) + "(未完．．．)";
			DivPageMethod(strSum);
			Page[MaxNum] = " 剩余部分正在处理中．．．";
			// Page[MaxNum] is the last text page and Page[MaxNum+1] the end marker; both are
			// replaced with a notice that the rest is still being processed.
			Page[MaxNum+1] = " 剩余部分正在处理中．．．";
		}
		/// <summary>
		///分页
		/// </summary>
		public void DivPage()
		{
			DivPageMethod(AllText);
		}
		/// <summary>
		///分页方式一
		/// </summary>
		/// <param name="strSum"></param>
		private void DivPageMethod(string strSum)
		{
			// Exceptions are swallowed with no signal to the caller, and Page keeps its earlier
			// contents if the failure comes before it is reassigned.
			try
			{
				string[] strTemps;
				// First pass drops blank and white-space-only lines. Each kept line gets a
				// trailing marker, which leaves an empty last element after the next split.
				strTemps = strSum.Split(LINEFLAG.ToCharArray());
				strSum = "";
				int i;
				for(i = 0; i < strTemps.Length; i++)
				{
					if(strTemps[i].Trim() != "")
					{
						strSum = strSum + strTemps[i] + LINEFLAG;
					}
				}
				strTemps = strSum.Split(LINEFLAG.ToCharArray());
				strSum = "";
				for(i = strTemps.Length - 1; i > 0; i--)
				{
					if(strTemps[i].Length - strTemps[i].TrimStart().Length > strTemps[i - 1].Length - strTemps[i - 1].TrimStart().Length)
					{
						strTemps[i] = BANKFLAG + BANKSTART + strTemps[i].Trim();
					}
					else
					{
						strTemps[i] = strTemps[i].Trim();
					}
					strSum = strTemps[i] + strSum;
				}
				strSum = strTemps[0].Trim() + strSum;
				strTemps = strSum.Split(BANKFLAG.ToCharArray());
				strSum = "";
				//行计数
				int LineNum = 1;
				for(int j = 0; j < strTemps.Length; j++)
				{
					string strBank = strTemps[j];
					strTemps[j] = "";
					// Each paragraph is cut into lines of PageCol characters, so with 19 columns a
					// 40-character paragraph gives lines of 19, 19 and 2. An empty paragraph still
					// runs once, since (0 − 1) / 19 is 0, and yields a blank line.
					for(i = 0; i <= (strBank.Length - 1) / PageCol; i++)
					{
						int length = strBank.Substring(i * PageCol).Length;
						if(length > PageCol)
						{
							length = PageCol;
						}
						strTemps[j] = strTemps[j] + strBank.Substring(i * PageCol,length) + CRLF;
						LineNum = LineNum + 1;
						// LineNum starts at 1 and rises after each line, so a page flag follows
						// every PageRow-th line. Pages run on across paragraph boundaries.
						if(LineNum > PageRow)
						{
							strTemps[j] = strTemps[j] + PAGEFLAG;
							LineNum = 1;
						}
					}
					strSum = strSum + strTemps[j];
				}

				strTemps = strSum.Split(PAGEFLAG.ToCharArray());
				// Text that ends exactly on a page boundary leaves a trailing flag and so an empty
				// last text page.
				MaxNum = strTemps.Length;
				Page = new string[MaxNum+3];
				strTemps.CopyTo(Page,1);
				// MaxNum is set above, before this call, because the summary prints it.
				Page[0] = GetPageSummarize();
				Page[MaxNum+1] = "---------全文完---------";
				Page[MaxNum+2] = "后记";

			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		///分页方式二
		/// </summary>
		/// <param name="strSum"></param>
		private void DivPageMethod2(string strSum)
		{
			try
			{
				string strSum1;
				strSum1 = "";
				for(int i = 0; i <= (strSum.Length - 1) / PageCol; i++)
				{
					try
					{
						// Substring throws when fewer than PageCol characters remain, and the
						// catch then takes the rest of the text as the last line.
						strSum1 = strSum1 + strSum.Substring(i * PageCol,PageCol) + CRLF;
					}
					catch
					{
						strSum1 = strSum1 + strSum.Substring(i * PageCol) + CRLF;
					}
					if((i+1) >= PageRow)
					{
						if (((i+1) % PageRow) == 0 )
						{
							strSum1 += PAGEFLAG;
						}
					}
				}

				string[] strTemps;
				strTemps = strSum1.Split(PAGEFLAG.ToCharArray());
				MaxNum = strTemps.Length + 3;
				Page = new string[MaxNum+3];
				Page[0] = "总览";
				Page[1] = "前言";
				Page[2] = "目录";
				strTemps.CopyTo(Page,3);
				Page[MaxNum+1] = "* *";
				Page[MaxNum+2] = "* *";
			}
			catch(Exception)
			{
			}
		}
	}
}

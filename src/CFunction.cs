using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices; 
using Microsoft.Win32;

namespace MelleNia
{
    /// <summary>
    /// 功能类，用于系统的初始化，声音，日志记录，取目录，菜单等
    /// </summary>
	public class CFunction   
	{
        //常量表
		private const string CRLF = "\r\n";
        //变量表
		public string MyName          = "青岚"; 
        //文件
		public string LogFile;  
		public string HelpFile;
		public string IniFile;
		public string IniFileBase;
		public string AppFile;
		public string WavFile;
		public string BookshelfDir;
		//开关
		public bool Sound;
        /// <summary>
        /// 声音播放（引入系统dll文件）
        /// </summary>
        /// <param name="lpszSoundName"></param>
        /// <param name="uFlags"></param>
        /// <returns></returns>
        [DllImport("winmm.dll")]private static extern long sndPlaySound(string lpszSoundName,int uFlags);
        /// <summary>
        /// ini文件：写值（引入系统dll文件）
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
		[DllImport("kernel32")]private static extern long WritePrivateProfileString(string section,string key,string val,string filePath);
        /// <summary>
        /// ini文件：读值（引入系统dll文件）
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
		[DllImport("kernel32")]private static extern int GetPrivateProfileString(string section,string key, string def,System.Text.StringBuilder retVal, int size,string filePath);

        /// <summary>
        /// 声音播放方式
        /// </summary>
        /// <param name="filename"></param>
		public void PlaySound(string filename)
		{
			// 1 and 2 are SND_ASYNC and SND_NODEFAULT: the call returns at once and plays nothing
			// if the file cannot be found.
			sndPlaySound(filename,1 | 2);  
		}
		//File Ini
        /// <summary>
        /// ini文件：写值
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
		public void IniWriteValue(string Section,string Key,string Value)
		{
			WritePrivateProfileString(Section, Key, Value, IniFile );
		}
        /// <summary>
        /// ini文件：读值
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
		public string IniReadValue(string Section,string Key)
		{
			StringBuilder temp = new StringBuilder(255);
			// Values longer than 254 characters are cut to fit the 255-character buffer; a missing
			// key gives "".
			GetPrivateProfileString(Section, Key, "", temp, 255, IniFile); 
			return temp.ToString();
		}
        /// <summary>
        /// ini文件：按指定文件写值
        /// </summary>
        /// <param name="IniFile"></param>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
		public void IniWriteValue(string IniFile,string Section,string Key,string Value)
		{
			WritePrivateProfileString(Section, Key, Value, IniFile );
		}
        /// <summary>
        /// ini文件：读指定文件中的值
        /// </summary>
        /// <param name="IniFile"></param>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
		public string IniReadValue(string IniFile,string Section,string Key)
		{
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, "", temp, 255, IniFile); 
			return temp.ToString();
		}
        /// <summary>
        /// 取书本对应的ini文件路径
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
		public  string GetIniFile(string file)
		{
			string dir = "";
			// The ini is named after the file name alone, so a\b.txt and a/b.txt map to
			// BookshelfDir\b.txt.ini. Books of the same name in different folders map to the same
			// ini.
			int i = file.LastIndexOfAny(new char[] {'\\', '/'});
			string s1 = file.Substring(i + 1);
			dir = BookshelfDir + "\\" + s1 + ".ini";
			// Sets IniFile, so later IniReadValue/IniWriteValue calls without a file argument use
			// this book's ini.
			IniFile = dir;
			if(File.Exists(dir))
			{
				// The stored BookFile must equal the full path. Otherwise the ini belongs to
				// another book and is rebuilt from the template.
				if(IniReadValue("Book","BookFile") == file)
				{
					return(dir);
				}
				else
				{
					File.Delete(dir);
				}
			}
			// Throws if IniFileBase is missing; dir never exists at this point.
			File.Copy(IniFileBase,dir);
			int dot = s1.LastIndexOf(".");
			// Strips only the last extension, so "x.y.txt" gives "x.y".
			if(dot >= 0)
			{
				s1 = s1.Substring(0,dot);
			}
			IniWriteValue("Book","BookName",s1);
			// Format "u" writes local time in the sortable pattern; it is not converted to UTC.
			IniWriteValue("Book","FirstReadTime",DateTime.Now.ToString("u"));
			IniWriteValue("Book","LastReadTime",DateTime.Now.ToString("u"));
			return(dir);
		}
        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="log"></param>
		public void WriteLog(string log)
		{
			// Append creates LogFile if it is missing. Each entry is a blank line, a timestamp and
			// the message.
			FileStream fs = File.Open(LogFile,FileMode.Append,FileAccess.Write);
			StreamWriter sw = new StreamWriter(fs);

			sw.WriteLine("");
			sw.WriteLine(DateTime.Now.ToString("u"));
			sw.WriteLine(log);

			sw.Close();
			fs.Close();
		}

        // 菜单项功能设定
        // 注册/撤消菜单
        /// <summary>
        /// 注册/撤销右键增加的菜单
        /// </summary>
        /// <param name="add"></param>
		public void RegMenu(bool add)
		{
			// Entries under *\shell appear for every file type; CreateSubKey makes the key where it is missing.
			RegistryKey regkey = Registry.ClassesRoot.CreateSubKey("*\\shell");
			if(add == true)
			{
				regkey = regkey.CreateSubKey("MelleNia");
				regkey.SetValue("","用青岚书友打开");
				regkey = regkey.CreateSubKey("command");
                // The shell replaces %1 with the path of the chosen file.
                regkey.SetValue("", "\"" + AppFile + "\" \"%1\"");
			}
			else
			{
				if(regkey.OpenSubKey("MelleNia\\command") != null)
				{
					// The command subkey goes first, because DeleteSubKey refuses a key that still
					// has subkeys.
					regkey.DeleteSubKey("MelleNia\\command");
					regkey.DeleteSubKey("MelleNia");
				}
			}
		}
		/// <summary>
		/// 查询是否进行注册
		/// </summary>
		/// <returns></returns>
		public bool IsRegMenu()
		{
			try
			{
				RegistryKey regkey = Registry.ClassesRoot.OpenSubKey("*\\shell\\MelleNia\\command");
				string val = regkey.GetValue("").ToString();
                // True only if the stored command matches the current AppFile exactly. A missing
                // key ends in the catch, which logs and returns false.
                if (val == "\"" + AppFile + "\" \"%1\"")
				{
					return(true);
				}
				else
				{
					return(false);
				}
			}
			catch(Exception ex)
			{
				WriteLog(ex.Message + CRLF + ex.StackTrace);
                return (false);
			}
		}
        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="error"></param>
        public static void ShowError(string error)
        {
            MessageBox.Show(error,"海啸书友",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
	}
}

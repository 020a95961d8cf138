/*
 * Writes error and message text to files. Callers either go through one shared instance that knows
 * a default log directory, or call static helpers that take the path directly. The shared instance
 * reads its directory lazily from the ErrLogPath app setting. Log names are built as directory +
 * name + DateTime.Now.ToFileTime() + ".txt", so the directory must end with a separator. Most
 * writers refuse to replace an existing file and catch their own exceptions, so failures show up
 * at most as a false return. GetFileNO hands out rolling sequence numbers under a lock.
 */
using System; 
using System.IO; 
using System.Text; 
using System.Configuration;

namespace SHARE.ERRORLOG
{
	/// <summary>
	///** 功能描述：	提供各種錯誤訊息檔輸出
	///** 檔案代碼：	ErrorLogAgent
	/// </summary>
	public class ErrorLogAgent
	{
		/// <summary>
		/// Next sequence offset for GetFileNO. It is static, so the whole process shares it.
		/// </summary>
		private static int FileCount =1;
		/// <summary>
		/// The only instance. The constructor is private, and the static entry points delegate to
		/// it.
		/// </summary>
		private static ErrorLogAgent mErrorLogAgent = new ErrorLogAgent();
		private string errLogPath =string.Empty ;

		private ErrorLogAgent()
		{
		}
	
		/// <summary>
		/// 取得寫錯誤檔的檔案流水號
		/// </summary>
		/// <returns></returns>
		public static string GetFileNO()
		{
			// Locking the shared instance serialises the read, increment and reset in SetFileNo,
			// so two callers cannot get the same number.
			lock (mErrorLogAgent )
			{
				return mErrorLogAgent.SetFileNo();
			}
		}

		/// <summary>
		/// 依據Exception來寫錯誤檔
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="ClassName"></param>
		public static void WriteFileByException(Exception ex,string ClassName)
		{
			mErrorLogAgent.WriteLogFileByException(ex,ClassName);
		}

		/// <summary>
		/// 設定或取得錯誤訊息檔的檔案路徑
		/// </summary>
		public string ErrLogPath
		{
			get
			{
				// Reads the setting only while the field is empty. A missing key yields null,
				// which is stored and returned on later calls without rereading. The writers treat
				// null like empty and write nothing.
				if (errLogPath == string.Empty )
				{
					string temp=string.Empty ;
					try
					{
						temp= System.Configuration.ConfigurationSettings.AppSettings["ErrLogPath"];
					}
					catch
					{
                        //在App.Config裡設定此參數，抓XML檔的內容
						temp=string.Empty ;
					}
					errLogPath =temp ;
				}
				return errLogPath ;
			}
			set
			{
				errLogPath = value;
			}
		}
				
		/// <summary>
		/// 依據msg來寫錯誤檔
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="ClassName"></param>
		public static void WriteLogFileByErroMessage(string msg,string ClassName)
		{
			mErrorLogAgent.WriteLogFileByErrorString (msg,ClassName );
		}
		
		private string SetFileNo()
		{
			// Numbers run 1001, 1002 and so on. When FileCount is 8991 the result is 9991, which
			// is above 9990 and resets FileCount to 1, so the next call returns 1001 again.
			int temp = 1000 + FileCount;
			FileCount = FileCount + 1;
			if (temp >9990)  FileCount = 1 ;
			return temp.ToString();
		}

		private void WriteLogFileByException(System.Exception ex,string FILE_NAME)
		{
			if (ErrLogPath == null || ErrLogPath ==string.Empty ) return ;
			if(!Directory.Exists(ErrLogPath )) Directory.CreateDirectory(ErrLogPath); 
			// ToFileTime appends the current time as a 100-nanosecond tick count, so directory
			// "D:/log/" and name "Order" give "D:/log/Order" plus those digits and ".txt". Only
			// the exception's Message is written.
			string fn = ErrLogPath + FILE_NAME + DateTime.Now.ToFileTime ()+".txt"; //將AUTOLOG FILE另存附檔名
			WriteFileFunction(fn,ex.Message);
		}
		
		/// <summary>
		/// 依據msg來寫錯誤檔
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="errLogPath"></param>
		/// <param name="FILE_NAME"></param>
		public static void WriteLogFileByException(string msg,string errLogPath,string FILE_NAME)
		{
			// Same naming as the instance version, but with the directory passed in instead of
			// read from ErrLogPath.
			if (errLogPath == null || errLogPath ==string.Empty ) return ;
			if(!Directory.Exists(errLogPath )) Directory.CreateDirectory(errLogPath); 
			string fn = errLogPath + FILE_NAME + DateTime.Now.ToFileTime ()+".txt"; //將AUTOLOG FILE另存附檔名
			WriteFileFunction(fn,msg);
		}

		/// <summary>
		/// 依據msg來寫錯誤檔
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="errLogPath"></param>
		/// <param name="FILE_NAME"></param>
		public static void WriteFile(string msg,string errLogPath,string FILE_NAME)
		{
			if (errLogPath == null || errLogPath ==string.Empty ) return ;
			if(!Directory.Exists(errLogPath )) Directory.CreateDirectory(errLogPath); 
			// No timestamp or extension is added here. FILE_NAME is used exactly as given.
			string fn = errLogPath + FILE_NAME; //將AUTOLOG FILE另存附檔名
			WriteFileFunction(fn,msg);
		}



 
		/// <summary>
		/// Same as the two-argument overload below, but with an explicit directory.
		/// </summary>
		private void WriteLogFileByErrorString(string msg,string FILE_NAME,string path)
		{
			if (path == null || path ==string.Empty ) return ;
			if(!Directory.Exists(path )) Directory.CreateDirectory(path); 
			
			string fn = path + FILE_NAME + DateTime.Now.ToFileTime ()+".txt"; //將AUTOLOG FILE另存附檔名
			WriteFileFunction(fn,msg);
		}

		private void WriteLogFileByErrorString(string msg,string FILE_NAME)
		{
			if (ErrLogPath == null || ErrLogPath ==string.Empty ) return ;
			if(!Directory.Exists(ErrLogPath )) Directory.CreateDirectory(ErrLogPath ); 
			string fn = ErrLogPath + FILE_NAME + DateTime.Now.ToFileTime () +".txt";  //将AUTOLOG FILE另存附档名
			WriteFileFunction(fn,msg);
		}
		
		/// <summary>
		/// 依據傳入編碼方式寫檔
		/// </summary>
		public static bool WriteFileFunctionByTextEncoding(string Path,string FILE_NAME,string MSG,Encoding Encoding)
		{			
			try
			{
				if (Path == null || Path ==string.Empty ) return false;
				if(!Directory.Exists(Path )) Directory.CreateDirectory(Path); 
				string fn = Path + FILE_NAME;   //将AUTOLOG FILE另存附档名
				// An existing file is left untouched and reported as false, as are an empty path
				// and any exception.
				if(File.Exists(fn)==true)
				{
					return false;
				}
				// Opened in append mode, but the existence check above means a new file is
				// normally created here.
				StreamWriter w = new StreamWriter(fn,true,Encoding);
				w.Write (MSG);
				w.Flush();				
				w.Close();					
				return true;
			}
			catch (Exception)
			{ 
				return false; 
			}
		}

		/// <summary>
		/// 依據傳入編碼方式寫檔
		/// </summary>
		public static bool WriteFileFunctionOverWriteByTextEncoding(string Path,string FILE_NAME,string MSG,Encoding Encoding)
		{			
			try
			{
				if (Path == null || Path ==string.Empty ) return false;
				if(!Directory.Exists(Path )) Directory.CreateDirectory(Path); 
				string fn = Path + FILE_NAME;   //将AUTOLOG FILE另存附档名
				if(File.Exists(fn)==true)
				{
					// Deleting first makes the append-mode writer below start from an empty file.
					File.Delete(fn);
				}
				StreamWriter w = new StreamWriter(fn,true,Encoding);
				w.Write (MSG);
				w.Flush();				
				w.Close();					
				return true;
			}
			catch (Exception)
			{ 
				return false; 
			}
		}

		/// <summary>
		/// 寫檔(不複寫)
		/// 將檔名與內容寫入檔案
		/// </summary>
		public static void WriteFileFunction(string FILE_PATH_NAME,string MSG)
		{
			try
			{
				// An existing file is kept as it is, and MSG is dropped without notice.
				if(File.Exists(FILE_PATH_NAME)==true)
				{
					return;					
				}

				StreamWriter w = File.CreateText(FILE_PATH_NAME);
				w.Write (MSG);
				w.Close();
			}
			catch (Exception ex)
			{
				// The message is captured only, and no error reaches the caller.
				string Temp=ex.Message;
			}
		}

		/// <summary>
		/// 複寫檔
		/// 將檔名與內容寫入檔案
		/// </summary>
		public static void OverWriteFileWithTimeFunction(string FILE_PATH_NAME,string MSG)
		{
			try
			{
				// CreateText truncates an existing file, so this replaces its contents. No
				// timestamp line is written here.
				StreamWriter w = File.CreateText(FILE_PATH_NAME);
				w.Write (MSG);
				w.Close();
			}
			catch (Exception ex)
			{
				string Temp=ex.Message;
			}
			
		}

		/// <summary>
		/// 寫檔(不複寫)
		/// 將檔名與內容寫入檔案
		/// </summary>
		public static void WriteFileWithTimeFunction(string FILE_PATH_NAME,string MSG)
		{
			try
			{
				if(File.Exists(FILE_PATH_NAME )==true)
				{
					return;					
				}
				StreamWriter w = File.CreateText(FILE_PATH_NAME);
				// The first line is the local time in the current culture's default format, then
				// MSG follows.
				w.WriteLine (DateTime.Now.ToString ());
				w.Write (MSG);
				w.Close();
			}
			catch (Exception ex)
			{
				string Temp=ex.Message;
			}
			

		}

		/// <summary>
		///**	功能描述：	將檔名與內容寫入檔案
		///*/
		public static void WriteFileFunction(string FILEPATH, string FileName,string MSG)
		{
			try
			{
				// Creates the directory, then treats FILEPATH + FileName as the target, so
				// FILEPATH needs a trailing separator.
				if(!Directory.Exists(FILEPATH)) Directory.CreateDirectory(FILEPATH); 

				if(File.Exists(FILEPATH+FileName )==true)
				{
					return;					
				}

				StreamWriter w = File.CreateText(FILEPATH+FileName);
				w.Write (MSG);
				w.Close();
			}
			catch (Exception ex)
			{
				string Temp=ex.Message;
			}
		}

		/// <summary>
		/// 將檔名與時間寫入檔案
		/// </summary>
		public static void WriteFileWithTimeFunction(string FILEPATH, string FileName,string MSG)
		{
			try
			{
				if(!Directory.Exists(FILEPATH)) Directory.CreateDirectory(FILEPATH); 

				if(File.Exists(FILEPATH+FileName )==true)
				{
					return;					
				}
				StreamWriter w = File.CreateText(FILEPATH+FileName);
				w.WriteLine (DateTime.Now.ToString ());
				w.Write (MSG);
				w.Close();
			}
			catch (Exception ex)
			{
				string Temp=ex.Message;
			}
		}

	}
}

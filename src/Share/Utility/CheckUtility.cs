/*
 * Static string validators that return true or false, mostly through regular expressions or
 * int.Parse, with exceptions caught and turned into false. Empty strings pass some checks and fail
 * others, as noted on each method.
 */
using System;
using System.Text.RegularExpressions;

namespace SHARE.Utility
{
	/// <summary>
	///** 功能描述：    檢查資料格式物件
	/// </summary>
	public class CheckUtility  
	{

		public CheckUtility()
		{
			
		}
		#region //*** 檢查是否空白
		/// <summary>
		/// 檢查是否空白
		/// </summary>
		/// <param name="dataStr"></param>
		/// <returns></returns>
		public static bool CheckStringIsEmpty(string dataStr)
		{
			// Whitespace-only input counts as empty. A null argument throws, because Trim is
			// called without a guard.
			dataStr = dataStr.Trim ();
			if(dataStr == String.Empty ) return true;
			else return false;
		}
		#endregion

		#region //*** 檢查是否數字
		/// <summary>
		/// 檢查是否數字
		/// </summary>
		public static bool CheckStringIsDigit(string dataStr)
		{
			try
			{
				// An optional leading minus and one or more digits: "-42" passes, while "4.2", ""
				// and "+4" fail. A null input makes IsMatch throw, which becomes false.
				Regex regex = new Regex(@"^-?\d+$");
				return regex.IsMatch(dataStr); 
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion

		#region //*** 檢查是否數字x+y
		/// <summary>
		/// 檢查是否數字
		/// </summary>
		public static bool CheckStringIsDigitPDF(string dataStr1)
		{
			try
			{
				// Adds an optional fractional part: "3.14" passes, while ".5" and "3." fail.
				Regex regex = new Regex(@"^(-?\d+)(\.\d+)?$");
				return regex.IsMatch(dataStr1); 
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion

		#region //*** 檢查是否英文字
		/// <summary>
		/// 檢查是否英文字
		/// </summary>
		public static bool CheckStringIsEN(string dataStr)
		{
			try
			{
				// Looks for any character that is not an ASCII letter, so the empty string also
				// returns true.
				Regex regex = new Regex(@"[^A-Za-z]");
				return (!regex.IsMatch(dataStr));
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region //*** 檢查是否英文字 + 數字
		/// <summary>
		/// 檢查是否英文字 + 數字
		/// </summary>
		public static bool CheckStringIsENAndMIX(string dataStr)
		{
			try
			{
				bool INEOFLAG = false;  //有英文字？
				bool ISNOOFLAG = false; //有數字
					
				// Empty or whitespace-only input is rejected before the scan.
				if (dataStr.Trim() == String.Empty) return false;
				dataStr = dataStr.Trim();

				char[] ch = dataStr.ToCharArray();    
					
				for (int i=0 ; i<ch.Length ;i++ )
				{
					string data = ch[i].ToString();
					
					//有數字？
					if (!ISNOOFLAG)  
					{
						// Each character is tested alone, so any 0–9 digit sets the flag.
						// Characters that are neither digit nor letter are ignored, so "a-1"
						// passes and "abc" fails.
						if (CheckStringIsPositive(data))  
						{
							ISNOOFLAG = true;
						}									
					}

					//有英文字？
					if (!INEOFLAG)  
					{
						if (CheckStringIsEN(data))  INEOFLAG = true;
					}
					
				}

				
				//有英文字，且有數字
				if (INEOFLAG && ISNOOFLAG) return true;
				else return false;
			}
			catch (Exception)
			{ 
				return false;  
			}
		}
		#endregion

		#region //*** 檢查是否正整數
		/// <summary>
		/// 檢查是否正整數
		/// </summary>
		public static bool CheckStringIsPositive(string dataStr)
		{
			try
			{
				int intdata = 0;
				try
				{
					// Zero passes here. Overflow, non-numbers and null all end in the catch and
					// return false.
					intdata = int.Parse(dataStr);
					if (intdata < 0) return false; 
				}
				catch
				{
					return false; 
				}
				return true;
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion
		#region //*** 檢查是否正整數and不為empty and非0
		/// <summary>
		/// 檢查是否正整數
		/// </summary>
		public static bool CheckStringIsPositiveandNotZero(string dataStr)
		{
			try
			{
				int intdata = 0;
				try
				{
					// Same as CheckStringIsPositive, except that "0" also fails.
					intdata = int.Parse(dataStr);
					//為0也傳回fasle
					if (intdata <= 0) return false; 
				}
				catch
				{
					return false; 
				}
				return true;
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion
		#region //*** 檢查是否是E-MAIL
		/// <summary>
		/// 檢查是否是E-MAIL
		/// </summary>
		public static bool CheckStringIsEmail(string dataStr)
		{
			try
			{
				string pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
				Regex rx = new Regex(pattern);
				if (rx.IsMatch(dataStr)) return true;
				return false; 
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion

		#region  //***檢查是否英文字及數字
		/// <summary>
		/// 檢查是否英文字及數字
		/// </summary>
		public static bool CheckStringIslkENGandNum(string dataStr)
		{
			try
			{
				// True when no character outside ASCII letters and digits is found, so the empty
				// string passes.
				string match=@"[^0-9A-Za-z]";
				Regex rx2 = new Regex(match);
				if(rx2.IsMatch(dataStr)) return false;
				return true;
			}
			catch (Exception)
			{ 
				return false; 
			}
		}
		#endregion
	}
}

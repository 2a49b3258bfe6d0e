/*
 * Checks whether strings hold numbers, either by attempting a .NET parse and catching the failure
 * or by scanning characters one by one. isInteger and isLong first strip a trailing all-zero
 * fraction through isLastAllZeroAfterDot, so integral values written with '.0' pass.
 */
using System;

namespace com.drarono.util {


public class NumberUtil
	{
		public NumberUtil()
		{
		}

		#region 私有方法
		/// <summary>
		/// 方法特性 : 判断字符串后面是否以.0格式结尾
		/// 方法结果 : 若字符串后面是以.0结尾，则返回true,不引发错误.
		/// </summary>
		private static bool isLastAllZeroAfterDot(string num)
		{
			int pos = -1;
			string suffixStr = "";
			// Only the text after the last dot is tested. '12.000' gives '000', which parses to 0
			// and returns true; '12.' leaves an empty suffix, Parse throws, and the result is
			// false.
			pos = num.LastIndexOf(".");
			if(pos == -1) return false;
			else
			{
				suffixStr = num.Substring(pos + 1);
				try
				{
					if(long.Parse(suffixStr) == 0) return true;
					else return false;
				}
				catch
				{
					return false;
				}
			}
		}

		#endregion
		/// <summary>
		/// 方法特性 : 判断字符串是否是整型，若是返回true
		/// 方法结果 : 允许string类型字符串中后面出现多个.0结尾，返回短布尔值.
		/// </summary>
		public static bool isInteger(string num)
		{
			if(StringUtil.IsNullOrZeroLengthString(num)) return false;
			try
			{
				// '12.00' is cut to '12' and passes. '12.5' is kept as it is, and int.Parse
				// rejects it, just as it rejects values outside the int range.
				if(isLastAllZeroAfterDot(num)) num = num.Substring(0,num.LastIndexOf("."));
				int.Parse(num);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 方法特性 : 判断字符串是否是长整型，若是返回true
		/// 方法结果 : 允许string类型字符串中后面出现多个.0结尾，返回短布尔值.
		/// </summary>
		public static bool isLong(string num)
		{
			if(StringUtil.IsNullOrZeroLengthString(num)) return false;
			try
			{
				if(isLastAllZeroAfterDot(num)) num = num.Substring(0,num.LastIndexOf("."));
				long.Parse(num);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 方法特性 : 判断字符串是否是FLOAT整型，若是返回true
		/// 方法结果 : 其它.
		/// </summary>
		public static bool isFloat(string num)
		{
			if(StringUtil.IsNullOrZeroLengthString(num)) return false;
			try
			{
				// Parses with the current culture's number format, so which separators are
				// accepted depends on the thread culture.
				float.Parse(num);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 方法特性 : 判断字符串是否是Double整型，若是返回true
		/// 方法结果 : 其它.
		/// </summary>
		public static bool isDouble(string num)
		{
			if(StringUtil.IsNullOrZeroLengthString(num)) return false;
			try
			{
				double.Parse(num);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 方法特性 : 判断字符是否全为数字
		/// 方法结果 : 其它.
		/// </summary>
		public static bool isNumber(string number)
		{
			if(number == null || number.Trim().Length == 0) return false;
			// Only ASCII '0' to '9' are accepted, so signs, spaces and dots fail. Length is
			// unbounded, so digit strings too large for any numeric type still pass.
			for (int i =0;i<number.Length;i ++)
			{
				if(number[i] < '0' || number[i] > '9')
				{
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// 方法结果 : 判断出自字母外其它字母都数字，只有一个.
		/// </summary>
		public static bool isNumberAllowOneDot(string number)
		{
			int countdot = 0;
			if (number == null || number.Trim().Length == 0) return false;
			for (int i =0;i<number.Length;i ++)
			{
				if(number[i] < '0' || number[i] > '9')
				{
					if(number[i]!='.')
					{
						return false;
					}
					else
					{
						countdot ++;
					}
				}
			}
			// Digits with at most one dot pass, and that includes '.' alone and '1.'.
			if(countdot>1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}
}

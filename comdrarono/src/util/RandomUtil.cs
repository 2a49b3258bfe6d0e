/*
 * Produces random numbers, strings and dates from one shared System.Random. Every public call goes
 * through GetRandom, which sleeps first, then creates the generator on first use and returns the
 * same one afterwards. DateTimeValue builds each date part from a separate NumberValue call,
 * parsing the returned text back to int.
 */
using System;
namespace com.drarono.util {
public class RandomUtil
	{
		/// <summary>
		/// Created once in GetRandom and then reused by every caller.
		/// </summary>
		private static System.Random mobjRandom = null;
		/// <summary>
		/// Passed to Thread.Sleep, which takes milliseconds, so each GetRandom call pauses 15 ms.
		/// </summary>
		private const int SLEEP_SECONDS=15;
		public RandomUtil()
		{
		}

		private static void SleepNow()
		{
			System.Threading.Thread.Sleep(SLEEP_SECONDS);
		}

		/// <summary>
		/// 获取一个随机的整数
		/// </summary>
		/// <returns>System.Random</returns>
		private static System.Random GetRandom()
		{
			SleepNow();
			if (mobjRandom==null)
			{
				// Seeded from the low 32 bits of the current tick count.
				mobjRandom = new Random((int)DateTime.Now.Ticks);
				return mobjRandom;
			}
			else
			{
				return mobjRandom;
			}
		}


		/// <summary>
		/// 返回位于startnumber和endnumber之间的整数作为一个随机数值
		/// </summary>
		/// <param name="startnumber">开始的数字边界</param>
		/// <param name="endnumber">结束的数字边界</param>
		/// <returns>string</returns>
		public static string NumberValue(int startnumber,int endnumber)
		{
			System.Random objRdm = GetRandom();
			string strReturn = "";
			// The upper bound of Random.Next is exclusive, so (1, 12) yields 1 to 11. Equal bounds
			// return startnumber, and an endnumber below startnumber throws
			// ArgumentOutOfRangeException.
			strReturn = strReturn + objRdm.Next(startnumber,endnumber).ToString();
			return strReturn;
		}


		/// <summary>
		/// 返回位于0到9之间的整数作为一个随机数值，返回整数的位数由参数决定
		/// </summary>
		/// <param name="randomvaluelength">返回值随机数的长度</param>
		/// <returns>string</returns>
		public static string NumberValue(int numbercount)
		{
			System.Random objRdm = GetRandom();
			string strReturn = "";
			// A zero or negative numbercount gives an empty string, and leading zeros are kept, as
			// in '0427'.
			for (int i = 0;i<numbercount;i++)
			{
				strReturn = strReturn + objRdm.Next(0,10).ToString();
			}
			return strReturn;
		}

		/// <summary>
		/// 返回a-z,A-Z之间的字符串值，生成的字符串的长度有参数numbercount决定.
		/// </summary>
		/// <param name="randomvaluelength">返回值随机数的长度</param>
		/// <returns>string</returns>
		public static string StringValue(int numbercount)
		{
			string temp = "abcdefghijklmnopqrstuvwxyzABCDEFGHIZKLMNOPQRSTUVWXYZ";
			string strReturn = "";
			System.Random objRdm = GetRandom();
			for (int i = 0;i<numbercount;i++)
			{
				// Indexes run up to temp.Length - 1, so every character of temp can be chosen.
				strReturn = strReturn + temp[objRdm.Next(0,temp.Length)];
			}
			return strReturn;
		}


		/// <summary>
		/// 返回数字和字母组合型的随机数，长度依整数参数而定
		/// </summary>
		/// <param name="randomvaluelength">返回值随机数的长度</param>
		/// <returns>string</returns>
		public static string StringNumberValue(int numbercount)
		{
			string temp = "abcdefghijklmnopqrstuvwxyzABCDEFGHIZKLMNOPQRSTUVWXYZ0123456789";
			string strReturn = "";
			System.Random objRdm = GetRandom();
			for (int i = 0;i<numbercount;i++)
			{
				strReturn = strReturn + temp[objRdm.Next(0,temp.Length)];
			}
			return strReturn;
		}

		/// <summary>
		/// 返回随机的DateTime ，date的年数介于两个整数之间
		/// </summary>
		/// <param name="startyear">开始的年份</param>
		/// <param name="endyear">结束的年份</param>
		/// <returns>System.DateTime</returns>
		public static DateTime DateTimeValue(int startyear,int endyear)
		{
			// Because the upper bounds are exclusive, the year runs from startyear to endyear - 1,
			// the month from 1 to 11, the day from 1 to 27, the hour from 0 to 22, and the minute
			// and second from 0 to 58. The six calls sleep about 90 ms in total.
			DateTime objDate =new DateTime(int.Parse(NumberValue(startyear,endyear)),int.Parse(NumberValue(1,12)),int.Parse(NumberValue(1,28)),int.Parse(NumberValue(0,23)),int.Parse(NumberValue(0,59)),int.Parse(NumberValue(0,59)));
			return objDate;
		}
		/// <summary>
		/// 返回从1977年到现在，这一未来区间范围的日期和时间
		/// </summary>
		/// <returns>System.DateTime</returns>
		public static DateTime DateTimeValue()
		{
			// The year ranges from 1977 up to last year, since the current year is the exclusive
			// bound.
			DateTime objDate =new DateTime(int.Parse(NumberValue(1977,DateTime.Now.Year)),int.Parse(NumberValue(1,12)),int.Parse(NumberValue(1,28)),int.Parse(NumberValue(0,23)),int.Parse(NumberValue(0,59)),int.Parse(NumberValue(0,59)));
			return objDate;
		}
	}
}

/*
 * Works on an object's public properties through reflection. It fills them with generated test
 * values, lists them as name = value text, and copies values between objects of possibly different
 * classes by matching names. SetVOValue picks each value by the simple name of the property's
 * type. VOToVO finds a target for each source property through GetMatchingIndex, which uses
 * StringCompare to accept either the same name or the source name without its first three
 * characters.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;
namespace com.drarono.util
{
	public class VOUtil
	{
        /// <summary>
        ///         VOのString型・Char型のプロパティすべてに指定した文字列を設定する
        /// </summary>
		public static Object SetVOValueByString(Object zobj,string stringfieldcontent)
		{
			// Dates and numbers still get random values; only String and Char properties take
			// stringfieldcontent.
			return SetVOValue(zobj,stringfieldcontent);
		}
        /// <summary>
        ///         VOのすべてのプロパティにランダムな値を設定する
        /// </summary>
		public static Object SetVOValue(Object zobj)
		{
			return SetVOValue(zobj,RandomUtil.StringValue(1));
		}
        /// <summary>
        ///         VOの日付型にはランダムな日付、数値型にはランダムな数値、文字列型には指定した文字列を設定する
        /// </summary>
		protected static Object SetVOValue(Object zobj,string stringfieldcontent)
		{
			Hashtable htType = new Hashtable(32, 0.5f);
			htType.Add("DateTime", 0);
			htType.Add("TimeSpan", 1);
			htType.Add("Char", 2);
            htType.Add("String", 3);
			htType.Add("Byte", 4);
			htType.Add("Decimal",5);
			htType.Add("Double", 6);
			htType.Add("Int16", 7);
			htType.Add("Int32", 8);
			htType.Add("Int64", 9);
			htType.Add("SByte",10);
			htType.Add("Single",11);
			htType.Add("UInt16",12);
			htType.Add("UInt32",13);
			htType.Add("UInt64",14);
			Type t = zobj.GetType();
			PropertyInfo[] zprop = t.GetProperties();
			foreach (PropertyInfo Info in zprop)
			{
				string zstr = Info.PropertyType.Name;
				// The lookup keys on Type.Name, so a property whose type name isn't listed, such
				// as a nullable int named "Nullable`1", is skipped.
				object typeIndex = htType[zstr];
				if (typeIndex == null)
				{
					continue;
				}

				// A listed-type property without a public setter makes SetValue throw, and nothing
				// here catches it.
				switch ((int)typeIndex)
				{
					case 0:
						Info.SetValue(zobj,RandomUtil.DateTimeValue(),null);
						break;
                    case 1:
						// A TimeSpan gets the time-of-day part of a random date.
						Info.SetValue(zobj,RandomUtil.DateTimeValue().TimeOfDay,null);
						break;
                    case 2:
						// A Char gets the first character of the text, or '\0' when the text is
						// null or empty.
						Info.SetValue(zobj,string.IsNullOrEmpty(stringfieldcontent) ? '\0' : stringfieldcontent[0],null);
						break;
					case 3:
						Info.SetValue(zobj,stringfieldcontent,null);
						break;
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
						// Every numeric type gets int.Parse of RandomUtil.NumberValue(1),
						// converted with Convert.ChangeType. That throws OverflowException when
						// the number doesn't fit the target, such as a negative value for an
						// unsigned type.
						Info.SetValue(zobj,Convert.ChangeType(int.Parse(RandomUtil.NumberValue(1)),Info.PropertyType),null);
						break;
				}
			}
			return zobj;
		}

        /// <summary>
        ///     メソッドはVOオブジェクト内のすべてのフィールド名、属性値を文字列に連結して出力できます
        /// </summary>
		public static string ListVOFields(Object zobj)
		{
			StringBuilder sbBuf = new StringBuilder();
			Type t = zobj.GetType();
			PropertyInfo[] zprop = t.GetProperties();
			foreach(PropertyInfo pro in zprop)
			{
				// A null value prints as nothing after " = ", since string concatenation treats
				// null as empty.
				sbBuf.Append(pro.Name +" = "+ pro.GetValue(zobj,null) +"\r\n");
			}
			return sbBuf.ToString();
		}

        /// <summary>
        ///    コピー元VOのプロパティ値を、同じ名前のコピー先VOのプロパティに設定する。異なるクラスのVO同士でもコピーできる
        /// </summary>
		public static void VOToVO(Object objFrom, Object objTo)
		{
			int i = 0;
            Type toType = objTo.GetType();
			PropertyInfo[] toProperties = toType.GetProperties();
			Type fromType = objFrom.GetType();
			PropertyInfo[] fromProperties = fromType.GetProperties();
			foreach (PropertyInfo fromProInfo in fromProperties)
			{
                try
                {
                    //前の属性に対応している属性が存在する行位置を探す
                    i = GetMatchingIndex(fromProInfo.Name, toProperties, 0);
                    //対応する属性がない場合はスキップ
                    if (i == -1)
                    {
                        continue;
                    }
                    // Any failure, such as a type mismatch or a read-only target, is swallowed by
                    // the empty catch, so the remaining properties are still copied.
                    toProperties[i].SetValue(objTo, fromProInfo.GetValue(objFrom, null), null);
                }
                catch
                {
                }
			}
		}
		/// <summary>
		/// パラメーター１の属性名に対応する属性を、パラメーター二の属性配列のstartPos行から探す
		/// 見つからない場合は-１を返す
		/// </summary>
		/// <param name="ItemName">
		/// 属性名
		/// </param>
		/// <param name="paramProperties">
		/// 属性配列
		/// </param>
		/// <param name="startPos">
		/// 開始行の位置
		/// </param>
		/// <returns>
		/// ０ベースの位置（マッチ失敗すれば-１）
		/// </returns>
		private static int GetMatchingIndex(string ItemName, PropertyInfo[] paramProperties, int startPos)
		{
            int j = 0;
			// j stops at the first match at or after startPos; it reaches Length only when the
			// loop ends without a break.
			foreach (PropertyInfo fromProInfo in paramProperties)
			{
				//startPosまでループする
				if (j < startPos)
				{
					j++;
					continue;
				}
				if (StringCompare(ItemName,fromProInfo.Name))
				{
					break;
				}
				j++;
			}
            //最後までマッチしなかった
			if (j == paramProperties.Length)
			{
				return -1;
			}
			return j;
		}

        /// <summary>
		/// 二つの名前を比較する
		/// s1がs2と一致するか、s1の先頭３文字を除いた部分がs2と一致すれば真を返す
		/// パラメータ：s1：比較するテキスト
		/// s2：比較時に別のテキスト
		/// 戻り値：マッチすれば真、そうでなければ偽
		/// </summary>
		private static bool StringCompare(string s1,string s2)
		{
			if(s1.CompareTo(s2)==0)
			{
				return true;
			}
			// Uses culture-sensitive CompareTo. A source named "txtAge" matches a target named
			// "Age"; any three leading characters are dropped, not a fixed prefix.
			if(s1.Length >= 3 && s1.Substring(3).CompareTo(s2)==0)
            { 
                return true;
            }
            return false;
		}
	}
}

/*
 * Builds SELECT, INSERT, UPDATE and DELETE text for an object by reflection. The table name is the
 * object's runtime type name, and the columns are its public properties in the order GetProperties
 * returns them, with the first property taken as the key. Every value goes through ToLiteral,
 * which leaves the date format to the SQLServer and Oracle subclasses through DateLiteral. A
 * builder is picked per database, and each call stands alone with no shared state.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;

using com.drarono.util;

namespace com.drarono.setting
{
	/// <summary>
	/// VO（値オブジェクト）からSQL文を作成するクラスの基底クラスである。
	/// テーブル名はVOのクラス名、列はVOの公開プロパティ（VOUtil と同じ並び）、
	/// 先頭のプロパティをキー列とする。
	/// </summary>
	public abstract class SQLBuilder
	{
		/// <summary>
		/// SELECT文を作成する（キー列で絞る）。
		/// </summary>
		/// <param name="zobj">VO</param>
		/// <returns>SELECT文</returns>
		public string Select(object zobj)
		{
			// For a type User with properties Id = 5 and Name, this gives SELECT Id, Name FROM
			// User WHERE Id = 5; a type with no public properties gives an empty column list and
			// no WHERE clause.
			PropertyInfo[] props = zobj.GetType().GetProperties();
			StringBuilder sb = new StringBuilder("SELECT ");
			for (int i = 0; i < props.Length; i++)
			{
				sb.Append(i == 0 ? "" : ", ").Append(props[i].Name);
			}
			sb.Append(" FROM ").Append(zobj.GetType().Name).Append(Where(zobj, props));
			return sb.ToString();
		}

		/// <summary>
		/// INSERT文を作成する。
		/// </summary>
		/// <param name="zobj">VO</param>
		/// <returns>INSERT文</returns>
		public string Insert(object zobj)
		{
			PropertyInfo[] props = zobj.GetType().GetProperties();
			StringBuilder names = new StringBuilder();
			StringBuilder values = new StringBuilder();
			for (int i = 0; i < props.Length; i++)
			{
				names.Append(i == 0 ? "" : ", ").Append(props[i].Name);
				// Names and values are appended in the same loop, so the nth value always lines up
				// with the nth column.
				values.Append(i == 0 ? "" : ", ").Append(ToLiteral(props[i].GetValue(zobj, null)));
			}
			return "INSERT INTO " + zobj.GetType().Name + " (" + names + ") VALUES (" + values + ")";
		}

		/// <summary>
		/// DELETE文を作成する（キー列で絞る）。
		/// </summary>
		/// <param name="zobj">VO</param>
		/// <returns>DELETE文</returns>
		public string Delete(object zobj)
		{
			return "DELETE FROM " + zobj.GetType().Name + Where(zobj, zobj.GetType().GetProperties());
		}

		/// <summary>
		/// UPDATE文を作成する（キー列以外を更新し、キー列で絞る）。
		/// </summary>
		/// <param name="zobj">VO</param>
		/// <returns>UPDATE文</returns>
		public string Update(object zobj)
		{
			PropertyInfo[] props = zobj.GetType().GetProperties();
			StringBuilder sb = new StringBuilder("UPDATE " + zobj.GetType().Name + " SET ");
			// Starting at 1 keeps the key column out of the SET list; it appears only in the WHERE
			// clause.
			for (int i = 1; i < props.Length; i++)
			{
				sb.Append(i == 1 ? "" : ", ").Append(props[i].Name).Append(" = ").Append(ToLiteral(props[i].GetValue(zobj, null)));
			}
			return sb.Append(Where(zobj, props)).ToString();
		}

		/// <summary>
		/// キー列（先頭のプロパティ）の WHERE 句を作成する。
		/// </summary>
		private string Where(object zobj, PropertyInfo[] props)
		{
			// Without properties there is no key column, so the statement gets no WHERE clause at
			// all.
			if (props.Length == 0)
			{
				return "";
			}
			return " WHERE " + props[0].Name + " = " + ToLiteral(props[0].GetValue(zobj, null));
		}

		/// <summary>
		/// 値をSQLのリテラルに変換する。
		/// </summary>
		protected string ToLiteral(object value)
		{
			if (value == null)
			{
				return "NULL";
			}
			if (value is string || value is char)
			{
				return DBUtil.FixupQuote(value.ToString());
			}
			if (value is DateTime)
			{
				return DateLiteral((DateTime)value);
			}
			if (value is bool)
			{
				return (bool)value ? "1" : "0";
			}
			// Numbers and other values are formatted with the invariant culture, so 1.5 stays 1.5
			// and never becomes 1,5 under a culture that uses a decimal comma.
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// 日付をデータベース毎のリテラルに変換する。
		/// </summary>
		protected abstract string DateLiteral(DateTime value);
	}

	/// <summary>
	/// SQLServer のSQL文作成クラスである。
	/// </summary>
	public class SQLServer : SQLBuilder
	{
		protected override string DateLiteral(DateTime value)
		{
			return "'" + value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
		}
	}

	/// <summary>
	/// Oracle のSQL文作成クラスである。
	/// </summary>
	public class Oracle : SQLBuilder
	{
		protected override string DateLiteral(DateTime value)
		{
			// Oracle needs TO_DATE with a mask that matches the same text, where hh24 reads the
			// 24-hour HH part.
			return "TO_DATE('" + value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "', 'yyyy/mm/dd hh24:mi:ss')";
		}
	}
}

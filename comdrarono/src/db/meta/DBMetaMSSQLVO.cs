using System;

namespace com.drarono.db.meta
{
	/// <summary>
	///	DBメタ情報VO
	/// </summary>
	public class DBMetaMSSQLVO
	{
		#region --STRING--
		/// <summary>
		///	TABLE_CATALOG情報
		/// </summary>
		public String	TABLE_CATALOG		=	"";
		/// <summary>
		///	TABLE_SCHEMA情報
		/// </summary>
		public String	TABLE_SCHEMA		=	"";
		/// <summary>
		///	TABLE_NAME情報
		/// </summary>
		public String	TABLE_NAME		=	"";
		/// <summary>
		///	TABLE_TYPE情報
		/// </summary>
		public String	TABLE_TYPE		=	"";
		/// <summary>
		///	COLUMN_NAME情報
		/// </summary>
		public String	COLUMN_NAME		=	"";
		/// <summary>
		///	ORDINAL_POSITION情報
		/// </summary>
		public int	ORDINAL_POSITION		=	0;
		/// <summary>
		///	COLUMN_DEFAULT情報
		/// </summary>
		public String	COLUMN_DEFAULT		=	"";
		/// <summary>
		///	IS_NULLABLE情報
		/// </summary>
		public String	IS_NULLABLE		=	"";
		/// <summary>
		///	DATA_TYPE情報
		/// </summary>
		public String	DATA_TYPE		=	"";
		/// <summary>
		///	CHARACTER_MAXIMUM_LENGTH情報
		/// </summary>
		public int	CHARACTER_MAXIMUM_LENGTH		=	0;
		/// <summary>
		///	CHARACTER_OCTET_LENGTH情報
		/// </summary>
		public int	CHARACTER_OCTET_LENGTH		=	0;
		/// <summary>
		///	NUMERIC_PRECISION情報
		/// </summary>
		public int	NUMERIC_PRECISION		=	0;
		/// <summary>
		///	NUMERIC_PRECISION_RADIX情報
		/// </summary>
		public int	NUMERIC_PRECISION_RADIX		=	0;
		/// <summary>
		///	NUMERIC_SCALE情報
		/// </summary>
		public int	NUMERIC_SCALE		=	0;
		/// <summary>
		///	DATETIME_PRECISION情報
		/// </summary>
		public int	DATETIME_PRECISION		=	0;
		/// <summary>
		///	CHARACTER_SET_CATALOG情報
		/// </summary>
		public String	CHARACTER_SET_CATALOG		=	"";
		/// <summary>
		///	CHARACTER_SET_SCHEMA情報
		/// </summary>
		public String	CHARACTER_SET_SCHEMA		=	"";
		/// <summary>
		///	CHARACTER_SET_NAME情報
		/// </summary>
		public String	CHARACTER_SET_NAME		=	"";
		/// <summary>
		///	COLLATION_CATALOG情報
		/// </summary>
		public String	COLLATION_CATALOG		=	"";
		/// <summary>
		///	COLLATION_SCHEMA情報
		/// </summary>
		public String	COLLATION_SCHEMA		=	"";
		/// <summary>
		///	COLLATION_NAME情報
		/// </summary>
		public String	COLLATION_NAME		=	"";
		/// <summary>
		///	DOMAIN_CATALOG情報
		/// </summary>
		public String	DOMAIN_CATALOG		=	"";
		/// <summary>
		///	DOMAIN_SCHEMA情報
		/// </summary>
		public String	DOMAIN_SCHEMA		=	"";
		/// <summary>
		///	DOMAIN_NAME情報
		/// </summary>
		public String	DOMAIN_NAME		=	"";
		/// <summary>
		///	COMMENTS情報
		/// </summary>
		public String	COMMENTS		=	"";
		/// <summary>
		///	TABLECOMMENT情報
		/// </summary>
		public String	TABLECOMMENT		=	"";
		/// <summary>
		///	VALUE情報
		/// </summary>
		public Object	VALUE		=	null;
		#endregion
	}
}

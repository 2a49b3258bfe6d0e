using System.Data;

namespace component.dbrun
{
	/// <summary>
	/// DBRun Interface
	/// </summary>
	internal interface DBRun
	{
		/// <summary>
		/// Unlike DBMeta, which only builds SQL text, this runs a query and returns its data.
		/// </summary>
		DataSet GetDataSet(string sql,string tablename);

		void Update(DataSet pobjDataSet);
	}
}

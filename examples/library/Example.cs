// Example.cs: a caller of comdrarono.dll (the README's "Library example")
using System;
using System.Data;
using com.drarono.db;
using com.drarono.server;
using com.drarono.util;
using MySql.Data.MySqlClient;

class Example
{
	static void Main()
	{
		Application.startInit("setup/drarono.xml");    // setup/server.xml: <Log> and the pool "main"
		DBExe db = DBExeFactory.getDBExe("main");
		db.openConnection();                            // a connection taken from the pool
		try
		{
			db.addParameter(new MySqlParameter("@schema", "drarono"));
			DataSet ds = db.getDataSet("SELECT COUNT(*) AS n FROM information_schema.tables WHERE table_schema = @schema");
			string line = "tables in drarono: " + ds.Tables[0].Rows[0]["n"];
			Console.WriteLine(line);
			SystemUtil.WriteLogger("example_", line);   // appends to log/example_yyyyMMdd.log
		}
		finally
		{
			db.closeConnection();                       // back to the pool
		}
		Application.destroy();
	}
}

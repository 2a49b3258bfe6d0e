/*
 * Declares a pooled connection: an in-use flag, the underlying component and state, open, close,
 * empty and transaction start.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace com.drarono.db.sql {
	/// <summary>
	/// DBコネクションのインタフェース
	/// </summary>
    interface Connection
    {
		bool InUse {
			get ;
			set ;
		}

		Component getConnection();

		ConnectionState getConnectionState();

		void openConnection();

		void closeConnection();

		void emptyConnection();

		MarshalByRefObject BeginTransaction();
	}
}

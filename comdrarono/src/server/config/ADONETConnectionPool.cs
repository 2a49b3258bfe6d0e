/*
 * Holds the settings of one named ADO.NET connection pool: connection string, database type,
 * transaction isolation level, command timeout, and the initial, maximum and increment capacities.
 * It only stores values; no property checks ranges or whether the capacities agree with one
 * another.
 */
using com.drarono.db;

namespace com.drarono.server.config {
    public class ADONETConnectionPool {
		private int siCapacityIncrement;
		private int siInitialCapacity;
		private int siMaxCapacity;
		private string stConnectionString;
		private string stConnectionPoolName;
		private DBType soDataBaseType;
		private TransactionIsolationLevel mobjTransactionIsolationLevel;
        /// <summary>
        /// The only setting with a built-in default: it stays 180 unless CommandTimeOut is
        /// assigned, while the capacities start at 0 and the strings at null.
        /// </summary>
        private int mintCommandTimeOut = 180;
        public int CommandTimeOut {
            get {
                return mintCommandTimeOut;
            }
            set {
                mintCommandTimeOut = value;
            }
        }

        public int CapacityIncrement {
            get {
                return siCapacityIncrement;
            }
            set {
                this.siCapacityIncrement = value;
            }
        }

		public int InitialCapacity {
			get {
				return siInitialCapacity;
			}
			set {
				this.siInitialCapacity = value;
			}
		}

		public int MaxCapacity {
			get {
				return siMaxCapacity;
			}
			set {
				this.siMaxCapacity = value;
			}
		}

		public string ConnectionString {
			get {
				return stConnectionString;
			}
			set {
				this.stConnectionString = value;
			}
		}

		public string ConnectionPoolName {
			get {
				return stConnectionPoolName;
			}
			set {
				this.stConnectionPoolName = value;
			}
		}

		public DBType DataBaseType {
			get {
				return soDataBaseType;
			}
			set {
                soDataBaseType = value;
			}
		}

        public TransactionIsolationLevel DataBaseTransactionIsolationLevel {
            get {
                return mobjTransactionIsolationLevel;
            }
            set {
                mobjTransactionIsolationLevel = value;
            }
        }
	}
}

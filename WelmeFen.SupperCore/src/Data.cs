/*
 * Runs stored procedures over one SqlConnection, kept in Conn and built from DbConnectionString,
 * which must be set before the first OpenConn. Each ExecuteProcedure overload opens the
 * connection, builds a StoredProcedure command, adds the caller's parameters through BuildCommand,
 * runs it, and closes in a finally block. The three overloads differ in what they hand back: the
 * procedure's return code, a filled DataSet, or the value of the last parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace WelmeFen.SupperCore {
	/// Data 
	/// An database operation sample of all classes<br>
	/// <br> Class Hierarchy</br>
	public class Data : IData {

        /// Connection string
        public string dbConnectionString;
        /// SqlConnection
        public SqlConnection conn;

        /// COnstructor
        public Data () {
        }

        /// Open SqlConnection
        public void OpenConn () {
            // A failure to create or open the connection releases it and reaches the caller.
            try {
                // A connection is created only when none exists, so a DbConnectionString changed
                // later takes effect only after CloseConn has cleared Conn.
                if ( Conn == null ) {
                    Conn = new SqlConnection ( DbConnectionString );
                }
                // An already open connection is left alone, so calling OpenConn twice does no
                // harm.
                if ( Conn.State == System.Data.ConnectionState.Closed ) {
                    Conn.Open ();
                }
            } catch {
                // Disposes and clears Conn before rethrowing, so the next OpenConn starts from a
                // new connection.
                this.CloseConn ();
                throw;
            }
        }

        public void CloseConn () {
            // Every exception here is swallowed, so CloseConn never throws and a caller's finally
            // block keeps the original error.
            try {
                if ( Conn.State == System.Data.ConnectionState.Open ) {
                    Conn.Close ();
                }
                // Clearing Conn makes the next OpenConn build a fresh SqlConnection.
                if ( Conn != null ) {
                    Conn.Dispose ();
                    Conn = null;
                }
            } catch {
            }
        }

        public SqlCommand BuildCommand ( System.Data.SqlClient.SqlParameter[] param , SqlCommand comm ) {
            // A null array leaves the command unchanged; null entries inside the array are skipped
            // one by one.
            if ( param == null ) return comm;

            foreach ( System.Data.SqlClient.SqlParameter sqlparam in param ) {
                if ( sqlparam != null ) {
                    comm.Parameters.Add ( sqlparam );
                }
            }
            return comm;
        }

        public SqlCommand BuildReturnCommand ( SqlCommand comm ) {
            // Adds an Int parameter with direction ReturnValue, which receives the procedure's
            // RETURN code; the out overload reads it back by this same name.
            comm.Parameters.Add ( new SqlParameter ( "ConfigSqlReturnValueName" , SqlDbType.Int , 4 , ParameterDirection.ReturnValue , false , ( ( System.Byte )( 0 ) ) , ( ( System.Byte )( 0 ) ) , string.Empty , DataRowVersion.Default , 0 ) );
            return comm;
        }

        /// <summary>
        /// Opens, runs and closes its own connection each call, so Conn is null again afterwards;
        /// an error of the procedure reaches the caller after the connection is closed.
        /// </summary>
        public void ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param , out int returnValue ) {
            this.OpenConn ();
            try {
                SqlCommand comm;
                comm = Conn.CreateCommand ();
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                comm.CommandText = procName;

                this.BuildCommand ( param , comm );
                this.BuildReturnCommand ( comm );
                comm.ExecuteNonQuery ();

                // Read after ExecuteNonQuery, which has filled the return parameter.
                returnValue = Convert.ToInt32 ( comm.Parameters["ConfigSqlReturnValueName"].Value );
            } finally {
                this.CloseConn ();
            }
        }

        public void ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param , ref DataSet ds ) {
            this.OpenConn ();
            try {
                SqlCommand comm;
                comm = Conn.CreateCommand ();
                comm.CommandText = procName;
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                this.BuildCommand ( param , comm );
                // The adapter runs on the connection already opened above; the finally block
                // closes it afterwards.
                System.Data.SqlClient.SqlDataAdapter dap = new System.Data.SqlClient.SqlDataAdapter ( comm );
                // A Fill error reaches the caller.
                dap.Fill ( ds );
            } finally {
                this.CloseConn ();
            }
        }

        /// <summary>
        /// The caller must put its output parameter last, because that parameter's value is what
        /// this overload returns.
        /// </summary>
        public object ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param ) {
            this.OpenConn ();
            try {
                SqlCommand comm;
                comm = Conn.CreateCommand ();
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                comm.CommandText = procName;
                this.BuildCommand ( param , comm );
                comm.ExecuteNonQuery ();
            } finally {
                this.CloseConn ();
            }
            // Read after the connection is closed; param must be non-null and non-empty here,
            // although BuildCommand accepts null. With three parameters, index 2 is returned.
            return param[param.Length - 1].Value;
        }

        public string DbConnectionString {
            get {
                return dbConnectionString;
            }
            set {
                dbConnectionString = value;
            }
        }
        public SqlConnection Conn {
            get {
                return conn;
            }
            set {
                conn = value;
            }
        }
    }
}

using System.Data;
using System.Data.SqlClient;

namespace WelmeFen.SupperCore {
	/// IData 
	/// An standard data_operation interface.<br>
	/// <br> Class Hierarchy</br>
    public interface IData {

        /// Open SqlConnection
        void OpenConn ();
        /// Close SqlConnection
        void CloseConn ();
        /// Add parameters to command
        /// <param name="param">The parameters</param>
        /// <param name="comm">The command</param>
        SqlCommand BuildCommand ( System.Data.SqlClient.SqlParameter[] param , SqlCommand comm );
        /// Add return value to command
        /// <param name="comm">The command</param>
        SqlCommand BuildReturnCommand ( SqlCommand comm );

        /// Execute stored procedure 
        /// <param name="procName">Procedure name</param>
        /// <param name="param">Parameters</param>
        object ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param );

        /// Execute stored procedure 
        /// <param name="procName">Procedure name</param>
        /// <param name="param">Parameters</param>
        /// <param name="returnValue">The return value of procedure</param>
        void ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param , out int returnValue );

        /// Execute stored procedure 
        /// <param name="procName">Procedure name</param>
        /// <param name="param">Parameters</param>
        /// <param name="ds">The dataset to be filled</param>
        void ExecuteProcedure ( string procName , System.Data.SqlClient.SqlParameter[] param , ref DataSet ds );
    }
}

/*
 * Describes paging through a stored procedure: build its parameters with paging values appended,
 * fetch the total record count, then fetch one page as a DataView.
 */
using System.Data.SqlClient;

namespace WelmeFen.NS.BaseClass
{
	public interface  IPager
	{
		System.Data.SqlClient.SqlParameter[] MakePagerParams(System.Data.SqlClient.SqlParameter[] Prams,bool DoCount);
		void GetCount(string ProcName,System.Data.SqlClient.SqlParameter[] Prams);
		System.Data.DataView GetPageData(string ProcName,System.Data.SqlClient.SqlParameter[] Prams);
	}
}

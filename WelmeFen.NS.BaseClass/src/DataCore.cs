/*
 * Supplies the connection string for the inherited data layer, taken from ConfigCore or from the
 * caller.
 */
namespace WelmeFen.NS.BaseClass
{
	/// <summary>
	/// WinLin的基础数据处理类
	/// </summary>
	public class DataCore:WelmeFen.SupperCore.Data,IDataCore
	{
		public DataCore()
		{
			DbConnectionString=ConfigCore.ConnectionString;
		}

		public DataCore(string connString)
		{
			DbConnectionString=connString;
		}
	}
}

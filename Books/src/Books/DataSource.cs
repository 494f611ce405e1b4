using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Books
{
	/// <summary>
	/// DataSource 的摘要说明。
	/// </summary>
	public class DataSource
	{
		private string sqlConnStr;

		public string SqlConnStr
		{
			get{ return sqlConnStr; }
			set{
				if( value == null )
					sqlConnStr = null;
				else 
					sqlConnStr = value.ToString();
			}
		}
	
		public DataSource()
		{
			// 连接字符串在 Web.config 的 PubsConnString 里
			this.sqlConnStr = ConfigurationSettings.AppSettings["PubsConnString"];
		}
		public DataSource(string connStr)
		{
			this.SqlConnStr = connStr;
		}
		/// <summary>
		/// The SqlConnection is built before the null check, and with a null string the method
		/// returns null without opening it. The connection is closed even when Fill throws.
		/// </summary>
		public DataTable GetData()
		{
			SqlConnection sqlConn = new SqlConnection( this.SqlConnStr );
			if( this.SqlConnStr == null )
				return null;
			sqlConn.Open();
			SqlCommand sqlComm = new SqlCommand( "Select * From authors",sqlConn );
			SqlDataAdapter sda = new SqlDataAdapter( sqlComm );
			DataSet ds = new DataSet();
			try
			{
				sda.Fill(ds);
			}
			finally
			{
				sqlConn.Close();
			}
			// Select * returns one result set, so Fill creates Tables[0].
			return ds.Tables[0];
		}
		/// <summary>
		/// Returns true only when exactly one row was removed. Zero rows or a SQL error give false;
		/// a last name shared by several authors deletes nothing and gives false.
		/// </summary>
		public bool DeleteByAu_lname( string au_lname )
		{
			SqlConnection sqlConn = new SqlConnection( this.SqlConnStr );
			if( this.SqlConnStr == null )
				return false;
			sqlConn.Open();
			SqlCommand sqlComm = new SqlCommand( "Delete authors where au_lname=@au_lname And (Select Count(*) From authors Where au_lname=@au_lname)=1",sqlConn );
			// The key is trimmed, so grid text with padding still matches.
			sqlComm.Parameters.Add( new SqlParameter( "@au_lname",au_lname.Trim() ) );
			int ret = 0;
			try 
			{
				if( sqlComm.ExecuteNonQuery() == 1 ) 
					ret = 1;
			}
			catch
			{
				ret = 0;
			}
			sqlConn.Close();
			return ( ret == 1 ? true : false );
		}
		public bool UpdateByAu_lname( string au_lname,string new_au_lname)
		{
			SqlConnection sqlConn = new SqlConnection( this.SqlConnStr );
			if( this.SqlConnStr == null )
				return false;
			sqlConn.Open();
			SqlCommand sqlComm = new SqlCommand( "Update authors Set au_lname=@new_au_lname Where au_lname=@au_lname And (Select Count(*) From authors Where au_lname=@au_lname)=1",sqlConn );
			// Null arguments become empty strings, so the parameter always carries a value.
			sqlComm.Parameters.Add( new SqlParameter( "@new_au_lname",new_au_lname == null ? string.Empty : new_au_lname ) );
			sqlComm.Parameters.Add( new SqlParameter( "@au_lname",au_lname == null ? string.Empty : au_lname ) );
			int ret = 0;
			try 
			{
				// Success means exactly one row changed. A last name shared by several authors
				// changes none of them and reports false.
				if( sqlComm.ExecuteNonQuery() == 1 ) 
					ret = 1;
			}
			catch
			{
				ret = 0;
			}
			sqlConn.Close();
			return ( ret == 1 ? true : false );
		}
		/// <summary>
		/// Same contract as the two-argument overload, and it also sets au_fname.
		/// </summary>
		public bool UpdateByAu_lname( string au_lname,string new_au_lname,string new_au_fname )
		{
			SqlConnection sqlConn = new SqlConnection( this.SqlConnStr );
			if( this.SqlConnStr == null )
				return false;
			sqlConn.Open();
			SqlCommand sqlComm = new SqlCommand( "Update authors Set au_lname=@new_au_lname,au_fname=@new_au_fname Where au_lname=@au_lname And (Select Count(*) From authors Where au_lname=@au_lname)=1",sqlConn );
			sqlComm.Parameters.Add( new SqlParameter( "@new_au_lname",new_au_lname == null ? string.Empty : new_au_lname ) );
			sqlComm.Parameters.Add( new SqlParameter( "@new_au_fname",new_au_fname == null ? string.Empty : new_au_fname ) );
			sqlComm.Parameters.Add( new SqlParameter( "@au_lname",au_lname == null ? string.Empty : au_lname ) );
			int ret = 0;
			try 
			{
				if( sqlComm.ExecuteNonQuery() == 1 ) 
					ret = 1;
			}
			catch
			{
				ret = 0;
			}
			sqlConn.Close();
			return ( ret == 1 ? true : false );
		}
	}
}

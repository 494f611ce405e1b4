using System;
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
			this.sqlConnStr = "Data Source=localhost;Initial Catalog=pubs;User=sa;Password=;";
		}
		public DataSource(string connStr)
		{
			this.SqlConnStr = connStr;
		}
		/// <summary>
		/// The SqlConnection is built before the null check, and with a null string the method
		/// returns null without opening it.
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
			sda.Fill(ds);
			sqlConn.Close();
			// Select * returns one result set, so Fill creates Tables[0].
			return ds.Tables[0];
		}
		/// <summary>
		/// Returns true only when exactly one row was removed. Zero rows, several matching rows or
		/// a SQL error all give false.
		/// </summary>
		public bool DeleteByAu_lname( string au_lname )
		{
			SqlConnection sqlConn = new SqlConnection( this.SqlConnStr );
			if( this.SqlConnStr == null )
				return false;
			sqlConn.Open();
			SqlCommand sqlComm = new SqlCommand( "Delete authors where au_lname=@au_lname",sqlConn );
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
			SqlCommand sqlComm = new SqlCommand( "Update authors Set au_lname=@new_au_lname Where au_lname=@au_lname",sqlConn );
			// Null arguments become empty strings, so the parameter always carries a value.
			sqlComm.Parameters.Add( new SqlParameter( "@new_au_lname",new_au_lname == null ? string.Empty : new_au_lname ) );
			sqlComm.Parameters.Add( new SqlParameter( "@au_lname",au_lname == null ? string.Empty : au_lname ) );
			int ret = 0;
			try 
			{
				// Success means exactly one row changed. A last name shared by several authors
				// updates all of them but reports false.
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
			SqlCommand sqlComm = new SqlCommand( "Update authors Set au_lname=@new_au_lname,au_fname=@new_au_fname Where au_lname=@au_lname",sqlConn );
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

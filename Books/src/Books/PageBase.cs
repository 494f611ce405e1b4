/*
 * Runs SQL Server stored procedures through a private connection that is opened and torn down
 * around every call. Each ExecuteProcedure overload opens the connection and builds a
 * StoredProcedure command. BuildParameters adds the caller's parameters plus a ReturnValue
 * parameter, then the command executes and a finally block closes, disposes and nulls the
 * connection. The overloads differ in what they hand back: nothing, the procedure's return code,
 * or rows filled into the caller's DataSet. Helpers emit an alert script, strip angle brackets and
 * convert newlines, and check a session key for admin status.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Books
{
	public class PageBase : System.Web.UI.Page
	{
		private string sqlConnStr;
		private SqlConnection conn;
		public string SqlConnStr
		{
			get{ return sqlConnStr; }
			set{ sqlConnStr = value;}
		}

		public PageBase()
		{
			// The default connection string (Web.config SQLConnString) points to a Books catalog,
			// unlike DataSource, which uses pubs.
			this.sqlConnStr = ConfigurationSettings.AppSettings["SQLConnString"];
		}
		public PageBase(string connStr)
		{
			this.SqlConnStr = connStr;
		}
		private void Open()
		{
			// Created lazily with the current string, so a change made through SqlConnStr takes
			// effect at the next Open after Close has nulled conn.
			if( conn == null )
				conn = new SqlConnection( this.SqlConnStr );
			if( conn.State == ConnectionState.Closed )
				conn.Open();
		}
		private void Close()
		{
			if( conn.State == ConnectionState.Open )
				conn.Close();
			if( conn != null )
			{
				conn.Dispose();
				conn = null;
			}
		}
		public void BuildParameters( SqlParameter[] param,ref SqlCommand comm )
		{
			if( param != null )
			{
				foreach( SqlParameter p in param )
					comm.Parameters.Add( p );
			}
			// Added after the caller's parameters under the name ReturnValue, which the int
			// overload reads back once the procedure has run.
			comm.Parameters.Add( new SqlParameter("ReturnValue",System.Data.SqlDbType.Int,4,System.Data.ParameterDirection.ReturnValue
												,true,0,0,string.Empty,System.Data.DataRowVersion.Default,0));
		}
		/// <summary>
		/// Each call opens the connection and closes and disposes it afterwards, also when the
		/// command throws.
		/// </summary>
		public void ExecuteProcedure( string procName,SqlParameter[] param)
		{
			this.Open();
			try
			{
				SqlCommand sqlComm = this.conn.CreateCommand();
				sqlComm.CommandText = procName;
				sqlComm.CommandType = CommandType.StoredProcedure;
				this.BuildParameters(param, ref sqlComm);
				sqlComm.ExecuteNonQuery();
			}
			finally
			{
				this.Close();
			}
		}
		public void ExecuteProcedure( string procName,SqlParameter[] param,ref int ReturnValue)
		{
			this.Open();
			try
			{
				SqlCommand sqlComm = this.conn.CreateCommand();
				sqlComm.CommandText = procName;
				sqlComm.CommandType = CommandType.StoredProcedure;
				this.BuildParameters(param, ref sqlComm);
				sqlComm.ExecuteNonQuery();
				// ReturnValue is passed by ref and only assigned here, so it keeps its old value
				// if execution throws.
				ReturnValue= Convert.ToInt32( sqlComm.Parameters["ReturnValue"].Value );
			}
			finally
			{
				this.Close();
			}
		}
		public void ExecuteProcedure( string procName,SqlParameter[] param,ref DataSet ds)
		{
			this.Open();
			try
			{
				SqlCommand sqlComm = this.conn.CreateCommand();
				sqlComm.CommandText = procName;
				sqlComm.CommandType = CommandType.StoredProcedure;
				this.BuildParameters(param, ref sqlComm);
				SqlDataAdapter sda = new SqlDataAdapter( sqlComm );	//用以填充生成的DataSet
				// Fill adds tables to the DataSet the caller passed in, so ds must not be null.
				sda.Fill(ds);
			}
			finally
			{
				this.Close();
			}
		}
		public void PopMsg(string msg)
		{
			// The message is JavaScript-string encoded so quotes or newlines in it cannot end the
			// alert's string literal.
			this.Response.Write( "<script>alert('"+HttpUtility.JavaScriptStringEncode(msg)+"');</script>" );
		}
		/// <summary>
		/// 简单的过滤用户输入的脚本,过滤了<及>并将回车替换为换行符<BR>
		/// </summary>
		public void FilterScript( ref string Source)
		{
			// Example: "a<b>\nc" becomes "ab<br>c".
			Source = Source.Replace("<","");
			Source = Source.Replace(">","");
			Source = Source.Replace("\n","<br>");
		}
		public bool IsAdmin()
		{
            // Only the presence of the session key counts; its value is not checked.
            if (Session["Books.Admin"] == null)
                return false;
            else
                return true;
		}
	}
}

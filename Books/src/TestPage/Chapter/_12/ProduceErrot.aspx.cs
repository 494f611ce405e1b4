/*
 * Fills DataGrid1 from the testProcedure database twice in one Page_Load: first with an inline
 * join of Users and Works, then with the stored procedure dbo.proc_SupperSelect. Each pass opens
 * its own connection, fills a new DataSet through a SqlDataAdapter, binds the grid and closes the
 * connection. Only the second binding is left in the grid when the page renders.
 */
namespace TestPage.Chapter._12
{
	using System;
	using System.Data; 
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	///		Summary description for WebForm4.
	/// </summary>
	public class ProduceErrot : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	  

		private void Page_Load(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(
				  "Data Source=localhost;Initial Catalog=testProcedure;User=TestProcedure.User;Password=YOUR_PASSWORD;");
			// The connection is opened explicitly, so the adapter leaves it open after Fill and
			// the Close below is needed.
			myConnection.Open();
			System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(
				"SELECT U.userID,U.userName,W.workID,W.workName " +
				"FROM Users AS U JOIN Works AS W ON(U.userID=W.userID)",myConnection);
			System.Data.SqlClient.SqlDataAdapter myAdapter = new System.Data.SqlClient.SqlDataAdapter(myCommand);
			DataSet myDataSet = new DataSet();
			myAdapter.Fill(myDataSet);
			DataGrid1.DataSource = myDataSet;
			DataGrid1.DataBind();
			myConnection.Close();

			//--------------------------------------------------
			//下面使用存储过程来实现相同的功能
			System.Data.SqlClient.SqlConnection myConnection2 = new System.Data.SqlClient.SqlConnection(
				"Data Source=localhost;Initial Catalog=testProcedure;User=TestProcedure.User;Password=YOUR_PASSWORD;");
			myConnection2.Open();
			System.Data.SqlClient.SqlCommand myCommand2; 
			myCommand2= myConnection2.CreateCommand();
			// StoredProcedure makes CommandText be sent as a procedure name rather than SQL text;
			// CreateCommand has already tied the command to myConnection2.
			myCommand2.CommandType=System.Data.CommandType.StoredProcedure;
			myCommand2.CommandText="dbo.proc_SupperSelect";//存储过程的名称

			System.Data.SqlClient.SqlDataAdapter myAdapter2 = new System.Data.SqlClient.SqlDataAdapter(myCommand2);
			DataSet myDataSet2 = new DataSet();
			myAdapter2.Fill(myDataSet2);
			// Rebinding replaces the rows bound from the join query above.
			DataGrid1.DataSource = myDataSet2;
			DataGrid1.DataBind();
			myConnection2.Close();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

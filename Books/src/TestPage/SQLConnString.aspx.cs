namespace TestPage 
{
	using System;

  /// <summary>
  /// 第一个小程序。验证web.config中数据库连接字符串的可用性
  /// </summary>
	public class SQLConnString : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string SQLConn = System.Configuration.ConfigurationSettings.AppSettings["SQLConnString"].ToString();
			//从web.config中取出SQLConnString并设置为string类型

			//显示时去掉其中的用户名与密码
			System.Data.SqlClient.SqlConnectionStringBuilder shown = new System.Data.SqlClient.SqlConnectionStringBuilder(SQLConn);
			shown.Remove("User ID");
			shown.Remove("Password");
			Response.Write ("the sqlConnString in the web.config is:"+shown.ConnectionString);

            //进行SQL数据连接
            System.Data.SqlClient.SqlConnection sqlconn = new System.Data.SqlClient.SqlConnection(SQLConn); 
            sqlconn.Open();

            //测试SQL是否已经打开
            if(sqlconn.State==System.Data.ConnectionState.Open)
                Response.Write("<br>The db has been opened!");
            sqlconn.Close();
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

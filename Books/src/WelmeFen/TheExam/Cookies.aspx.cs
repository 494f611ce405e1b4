namespace WelmeFen.TheExam 
{
	using System; 

	/// <summary>
	/// Cookies 的摘要说明。
	/// </summary>
	public class Cookies : System.Web.UI.Page
	{
		/// <summary>
		/// The reads below use Response.Cookies, so they return the values just set in this
		/// response, not what the browser sent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//写Cookies信息
			//创建名称为UserInfo的Cookies集合，
			//并分别按名称和值的方式赋给每个Cookies子键的值
			Response.Cookies["UserInfo"]["UserName"] = "John";
			Response.Cookies["UserInfo"]["UserSex"] = "Male";
			// Without Expires the cookie would last only for the browser session. Here it expires
			// two hours after the server's current local time.
			Response.Cookies["UserInfo"].Expires=DateTime.Now.AddHours (2);
			
			//读出Cookies信息
			//读出后先要将读出的数据转到string类型中，才可使用
			string sUserName=Response.Cookies["UserInfo"]["UserName"].ToString();
			string sUserSex=Response.Cookies["UserInfo"]["UserSex"].ToString();
			
			//在Web页面上输出Cookies数据
			Response.Write (sUserName + "  " + sUserSex);
			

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

namespace WelmeFen.TheExam 
{
	using System; 

	/// <summary>
	/// UserHostAddress 的摘要说明。
	/// </summary>
	public class UserHostAddress : System.Web.UI.Page
	{
		/// <summary>
		/// UserHostAddress is the address of the direct connection, so behind a proxy it reports
		/// the proxy rather than the user's machine.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//从request中得到用户端的IP地址信息
			//Request.UserHostName ：属性得到的是用户端计算机的名称
			
			string ipAddress = Request.UserHostAddress.ToString().Trim ();
			//Request.UserHostAddress:属性得到的是用户端计算机的IPAddress

			Response.Write ("Your IP:" + ipAddress);
			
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

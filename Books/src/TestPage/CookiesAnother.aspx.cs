namespace TestPage 
{
	using System;  

	public class CookiesAnother : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//读出Cookies信息
			//读出后先要将读出的数据转到string类型中，才可使用
			string theValue = Request.Cookies["UserInfo"].Value;
			Response.Write (theValue);
			
			//Cookies信息写在客户端机器上的文件中
			//可在C:\Documents and Settings\Administrator\Cookies 目录中的文本件中查看到

			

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

namespace TestPage 
{
	using System;   

	public class OnlineCounter : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//得到在线人数
			if (Application["OnlineUserCounter"]!=null)
			{
				// The counter is stored elsewhere in application state. The null check avoids
				// calling ToString on a missing entry, which would throw.
				Response.Write ("the online people:" +Application["OnlineUserCounter"].ToString());
			}
			else
				Response.Write ("the counter hasn't been inited!");
			
			
			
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

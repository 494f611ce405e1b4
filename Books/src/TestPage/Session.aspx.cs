using System;

namespace TestPage
{
	/// <summary>
	/// Session 的摘要说明。
	/// </summary>
	public class Session : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
            //存储对象步骤如下：
            Session["UserName"] = "WelmeFen";		//存储Session
			if (Session["UserName"] == null)	//检测是否已经有"UserName"的Key
				return;
      
			//存储成功后，获取对象步骤如下;
			string userName=Session["UserName"].ToString();	//取得Session对象
			
			//检测是否已经有"UserPwd"的Key
			if (Session["UserPwd"] == null) 
                Response.Write("<script>alert(\"this.Session[UserPwd] is not exit\");</script>");
           
            //清空Session对象信息
            Session.Clear();
            
			//清空后查看"UserName"信息
			if (Session["UserName"] == null)
				Response.Write ("the session has been cleared!");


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

/*
 * Provides a logout button and a configurable login-page address. Clicking the button clears the
 * user id from the session and shows a message through PopMsgNew, passing it LoginPageUrl.
 */
namespace WelmeFen.NS.Web.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WelmeFen.NS.News;
	
	/// <summary>
	///		UserLogout 的摘要说明。
	/// </summary>
	public class UserLogout : WelmeFen.NS.BaseClass.UserControlCore
	{
		protected System.Web.UI.WebControls.Button btn_Logout;

		string loginPageUrl=null;

		public string LoginPageUrl
		{
			get
			{
				// Falls back to this relative path until a caller sets a URL; setting null
				// restores the fallback.
				if(loginPageUrl==null)
					return "../Passport/UserLogin.aspx";
				return loginPageUrl;
			}
			set{loginPageUrl=value;}
		}
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btn_Logout.Click += new System.EventHandler(this.btn_Logout_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btn_Logout_Click(object sender, System.EventArgs e)
		{		
			// Clearing this session entry is what makes the Security controls treat the visitor as
			// logged out.
			Session[Config.SessionUserId]=null;
			PopMsgNew("您已经安全退出了系统。",LoginPageUrl);
		}
	}
}

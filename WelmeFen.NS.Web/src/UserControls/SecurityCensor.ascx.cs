/*
 * Guards the hosting page on load. With no session user, it redirects to login with the current
 * URL in PreViewPage. A user whose UserAccess is neither 0 nor 1 gets a message, is sent back by
 * script, and the response ends.
 */
namespace WelmeFen.NS.Web.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WelmeFen.NS.News;
	using WelmeFen.NS.News.Import;
	
	/// <summary>
	///		SecurityCensor 的摘要说明。
	/// </summary>
	public class SecurityCensor : WelmeFen.NS.BaseClass.UserControlCore
	{
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			object obj=Session[Config.SessionUserId];
						
			if(obj==null)
			{
				string parm=UrlBase+"/Passport/UserLogin.aspx?PreViewPage=";
				parm=parm+Server.UrlEncode(Request.Url.ToString());
				// Passing true ends the response, so the access check is never reached without a
				// user.
				Response.Redirect(parm,true);
			}
			else
			{
				UserObject user=(UserObject)obj;
				// The non-short-circuit & still evaluates both comparisons; access levels 0 and 1
				// pass and every other level is refused.
				if(user.UserAccess!=0 & user.UserAccess!=1)
				{
					PopMsgControlBase(null,"权限不够！要求是管理员或者新闻审查员.",null,0,null,null,null,null,true);
					// history.go(-1) returns the browser to the previous page, and Response.End
					// keeps the guarded page from rendering.
					Response.Write("<script>history.go(-1);</script>");
					Response.End();
				}

			}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
	}
}

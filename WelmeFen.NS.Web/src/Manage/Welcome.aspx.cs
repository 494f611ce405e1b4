/*
 * Greets the logged-in user with the name and role kept in the session; with no session user, the
 * label is left unchanged.
 */
using System;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News;
using WelmeFen.NS.News.Import;

namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// Welcome 的摘要说明。
	/// </summary>
	public class Welcome : PageCore
	{
		protected System.Web.UI.WebControls.Label lbl;

		private void Page_Load(object sender, System.EventArgs e)
		{
			object sessionUser=this.Session[Config.SessionUserId];
			if (sessionUser==null)
				return;
			UserObject user=(UserObject)sessionUser;
			
			this.lbl.Text=new StringBuilder("您好,"+user.UserName+"!<br>您的身份是:"+GetIdentity(user.UserAccess)).ToString();
		}

		private string GetIdentity(int access)
		{
			// Access 0 and 1 map to the two administrator roles; every other value, such as 2 or
			// -1, maps to the reporter label.
			return ((access==0)?"系统管理员":((access==1)?"新闻管理员":"新闻记者"));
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

/*
 * Page that hosts the Login1 control and answers its Clear and _Login events by writing a result
 * message into the response; on login it echoes back the user name and password read from the
 * control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books.Chapter15
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class _Login : System.Web.UI.Page
	{
		protected WelmeFen.MyControls.Login.Login Login1;
	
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
			this.Login1.Clear += new System.EventHandler(this.Login1_Clear);
			this.Login1._Login += new System.EventHandler(this.Login1__Login);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Login1_Clear(object sender, System.EventArgs e)
		{
			// 取消时所做动作
			this.Response.Write("<font style=font-size:12px>清除成功</font>");
		}

		private void Login1__Login(object sender, System.EventArgs e)
		{
			// 成功时所做动作
			this.Response.Write("<font style=font-size:12px>");
			this.Response.Write("登陆成功<br>登陆信息为:<br>");
			// HtmlEncode turns characters such as < and & into entities, so the entered text shows
			// as text instead of becoming markup.
			this.Response.Write("用户名:"+HttpUtility.HtmlEncode(this.Login1.UserName)+"<br>");
			this.Response.Write("密  码:"+HttpUtility.HtmlEncode(this.Login1.UserPwd)+"<br>");
			this.Response.Write("</font>");
		}
	}
}

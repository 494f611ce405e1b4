/*
 * Logs a user in through a name check, an MD5 hash of the password and a database lookup. On
 * success it stores a UserObject in the session under Config.SessionUserId and redirects. The
 * redirect target comes from the PreViewPage query value, which AimUrl reduces to a page on this
 * site. Page_Load sets that value on every request, before the login event is handled.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News;
using WelmeFen.NS.News.Import;
using WelmeFen.NS.Assistance;
using WelmeFen.MyControls.Login;
using Config = WelmeFen.NS.News.Config;

namespace WelmeFen.NS.Web.Passport
{
	/// <summary>
	/// UserLogin 的摘要说明。
	/// </summary>
	public class UserLogin : PageCore
	{
		protected WelmeFen.MyControls.Login.Login Login1;
		private string aimUrl;
		private string AimUrl
		{
			get
			{
				return this.aimUrl;
			}
			set
			{
				// 只转到本站的页：别的站点的地址也转到管理首页
				Uri aim;
				// The value is resolved against the current URL; a missing or unparsable address,
				// or one on another host, falls back to the manage home page. For example,
				// "Censor.aspx" resolves to this host and is kept as given, while an absolute
				// address on another host is replaced.
				if (value==null || !Uri.TryCreate(Request.Url,value,out aim) || aim.Authority!=Request.Url.Authority)
					this.aimUrl="../Manage/Default.aspx";
				else
					this.aimUrl=value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here

			AimUrl=Request.QueryString["PreViewPage"];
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
			// Clear all inputing
			this.Login1.UserName="";
			this.Login1.UserPwd="";
		}

		private void Login1__Login(object sender, System.EventArgs e)
		{
			// Get username and password
			string UserName = this.Login1.UserName;
			string Password = this.Login1.UserPwd;

			//validate userName Value
			//Only allow 0 ~ 9 , a ~z , A ~ Z , _
			string result=Regex.Replace(UserName,@"[a-zA-Z0-9_]","");
			// Same allowed-character check as in AddUser: anything left after stripping letters,
			// digits and underscores rejects the name.
			if (result!="")
				this.PopMsgNew("用户名含有非法信息！","UserLogin.aspx");
			else
			{
				//调用 FormsAuthentication对象的 "HashPasswordForStoringInConfigFile" 方法
				// 加密密码信息, 用 MD5 加密方式加密!
				Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Password, "md5");

				// Business use database
				Assistance.Data WelmeFenData=new Assistance.Data();

				int intAccess= WelmeFenData.UserLogin(UserName,Password);

				string Msg="";
				// Codes -3, -2 and -1 have their own messages, and any other negative code gets
				// the general failure message. Zero or more is the user's access level.
				switch(intAccess)
				{
					case -3:
						Msg="对不起,您不允许登陆！";
						break;
					case -2:
						Msg = "密码错误。";
						break;
					case -1:
						Msg = "用户不存在。";      
						break;
					default:
						Msg = "登陆失败。";
						break;
				}

				if (intAccess<0)
					this.PopMsgNew( Msg ,"UserLogin.aspx");
				else
				{
					//建立session，用来判断用户是否登陆
					UserObject u=new UserObject(UserName,Password,intAccess);
					
					// The session object carries the hashed password and the access level; Welcome
					// reads the access level and name, and Censor reads the name.
					Session[Config.SessionUserId]=u;
					//Response Page
					Response.Redirect(AimUrl);
				}
			}
		}
	}
}

/*
 * Creates a user account from the form. The name is checked against an allowed character set, the
 * password is hashed, and the account is registered only when the name is not already taken.
 * Results are reported with popups, most of which reload AddUser.aspx.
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
using WelmeFen.NS.Assistance;

namespace WelmeFen.NS.Web.Passport
{
	/// <summary>
	/// AddUser 的摘要说明。
	/// </summary>
	public class AddUser : PageCore
	{
		protected System.Web.UI.WebControls.TextBox txt_Name;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.TextBox Textbox7;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.TextBox txt_conPwd;
		protected System.Web.UI.WebControls.TextBox txt_nick;
		protected System.Web.UI.WebControls.TextBox txt_email;
		protected System.Web.UI.WebControls.RequiredFieldValidator ref0;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv1;
		protected System.Web.UI.WebControls.TextBox txt_Pwd;
		protected System.Web.UI.WebControls.RadioButtonList rbl_access;
		protected System.Web.UI.WebControls.CompareValidator cv0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			string userName=this.txt_Name.Text.Trim();

			//validate userName Value
			//Only allow 0 ~ 9 , a ~z , A ~ Z , _
			string result=Regex.Replace(userName,@"[a-zA-Z0-9_]","");
			// Removing every allowed character leaves only the disallowed ones, so any leftover
			// rejects the name; for example, "ab-c" leaves "-". An empty name leaves nothing and
			// passes this check.
			if (result!="")
				this.PopMsgNew("用户名含有非法信息！","AddUser.aspx");
			else
			{
				//调用 FormsAuthentication对象的 "HashPasswordForStoringInConfigFile" 方法
				// 加密密码信息, 用 MD5 加密方式加密!
				string userPwd = this.txt_Pwd.Text.Trim();
				// The result is an uppercase hexadecimal MD5 string, and that is what gets stored.
				// The input was trimmed first, so leading and trailing spaces are not part of the
				// password.
				userPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(userPwd, "md5");

				Data WelmeFenData=new Data();

				//判断用户是否存在
				if (WelmeFenData.IsExistsUser(userName)>0)
				{
					// PopMsg, unlike PopMsgNew elsewhere in this method, is called without a
					// target page.
					this.PopMsg("用户已经存在！");
					return;
				}

				// Access is sent as the position of the chosen radio button, as a string, not as
				// its value. A result of -1 means the database call failed; any other result is
				// treated as success.
				int successFlag = WelmeFenData.RegisterNewUser(userName,this.txt_nick.Text.Trim(),userPwd,this.txt_email.Text.Trim(),this.rbl_access.SelectedIndex.ToString() );
				if (successFlag==-1)
				{
					this.PopMsgNew("数据库处理错误!","AddUser.aspx");
				}
				else
					this.PopMsgNew("用户添加成功！"+this.rbl_access.SelectedValue+":"+userName,"AddUser.aspx");
			}
		}
	}
}

/*
 * Page for writing a new message or, for an administrator, replying to the message named by the
 * MsgID query string. CheckPage picks the mode from the query string and IsAdmin, sets panel
 * visibility and stores the mode in ViewState["state"] (1 for a new message, 2 for a reply).
 * Btn_new_Click reads that mode back on postback to choose the stored procedure. Button1_Click
 * checks the admin login and then re-runs CheckPage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Books
{
	/// <summary>
	/// Reply 的摘要说明。
	/// </summary>
	public class Reply : PageBase
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Panel login;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button Btn_new;
		protected System.Web.UI.WebControls.Label lbl_reply;
		protected System.Web.UI.WebControls.Label lbl_msg;
		protected System.Web.UI.WebControls.TextBox txt_name;
		protected System.Web.UI.WebControls.TextBox txt_content;
		protected System.Web.UI.WebControls.Panel msgs;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
				CheckPage();
		}
		/// <summary>
		/// 检测页面状态：
		///1,判断是否为留言主题；判断是否为回复留言
		///2,判断用户是否已经登陆
		///3,如果身份是管理员，列出留言主题，控制留言面板输入；
		/// </summary>
		public void CheckPage()
		{
			// When MsgID is present and the user is not an admin, only the login panel is shown
			// and no state value is stored.
			if(this.Request.QueryString["MsgID"]!=null && this.IsAdmin()==false)
			{
				this.PopMsg("请先登录！");
				login.Visible=true;
				msgs.Visible =false;
			}
			else if(this.Request.QueryString["MsgID"]!=null && this.IsAdmin()==true)
			{
				login.Visible =false;
				lbl_reply.Visible=false;
				txt_name.Visible=false;
				lbl_msg.Visible=false;
				msgs.Visible=true;
				// Example: Reply.aspx?MsgID=5 for an admin gives state 2 with the name box hidden;
				// without MsgID the page is in state 1 whoever the user is.
				ViewState["state"]=2;
			}
			else
			{
				login.Visible=false;
				lbl_reply.Visible=false;
				txt_name.Visible=true;
				lbl_msg.Visible=true;
				msgs.Visible=true;
				ViewState["state"]=1;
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Btn_new.Click += new System.EventHandler(this.Btn_new_Click);
			this.ID = "replys";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// 管理员的用户名与密码在 Web.config 的 Books.AdminName 与 Books.AdminPwd 里
			if(this.TextBox1.Text.Trim().ToLower()==System.Configuration.ConfigurationSettings.AppSettings["Books.AdminName"] && this.TextBox2.Text.Trim().ToLower()==System.Configuration.ConfigurationSettings.AppSettings["Books.AdminPwd"] )
			{
				Session["Books.Admin"]="admin";
				PopMsg("登陆成功!");
			}
			else
				PopMsg("登陆失败!");
			CheckPage();
		}

		private void Btn_new_Click(object sender, System.EventArgs e)
		{
			if(this.ViewState["state"].ToString()=="1")
			{
				string name=txt_name.Text.Trim();
				// FilterScript receives each string by ref, so it may change the value before it
				// reaches the procedure.
				this.FilterScript(ref name);
				string content=txt_content.Text.Trim();
				this.FilterScript(ref content);
				int returnValue=-1;
				SqlParameter[] param   ={new SqlParameter("@Msg_Name",name),new SqlParameter("@Msg_Content",content)};
				this.ExecuteProcedure("proc_Books_Msg_CreateNewMsg",param,ref returnValue);
				if(returnValue<=0)
				{
					PopMsg("留言失败");
					// Response.Redirect(string) ends the response, so on either outcome the method
					// stops here and the final CheckPage call is not reached.
					Response.Redirect("Msg.aspx");
				}
				else
				{
					PopMsg("留言成功");
					Response.Redirect("Msg.aspx");
				}
			}
			if(this.ViewState["state"].ToString()=="2")
			{
				string content=txt_content.Text.Trim();
				this.FilterScript(ref content);
				if(this.Request.QueryString["MsgID"]!=null)
				{					
					string MsgID=this.Request.QueryString["MsgID"].ToString().Trim();
					this.FilterScript(ref MsgID);
					try
					{
						// The parse only checks that MsgID is an integer; on failure CheckPage
						// re-applies the mode and no reply is stored.
						int.Parse(MsgID);
					}
					catch
					{
						this.CheckPage();
						return;
					}
					SqlParameter[] param  ={new SqlParameter("@Msg_ID",MsgID),new SqlParameter("@Reply_Content",content)};
					int returnValue=-1;	
					this.ExecuteProcedure("proc_Books_Reply_CreateNewReply",param,ref returnValue);
					if(returnValue<=0)
					{
						PopMsg("回复失败");
						Response.Redirect("Msg.aspx");
					}
					else
					{
						PopMsg("回复成功");
						Response.Redirect("Msg.aspx");
					}
				}
			}
			// Reached only when no redirect happened, such as in state 2 with no MsgID in the
			// query string.
			CheckPage();
		}
	}
}

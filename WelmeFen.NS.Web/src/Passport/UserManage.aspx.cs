/*
 * Lists users in a grid and handles two row commands. "Forbidden" disables an account, and
 * "ActiveUser" sets its access level from a radio list in the row. The grid is rebound after
 * either command, or after any other command name. IsActive is a public helper that tells whether
 * a value is an access level from 0 to 2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WelmeFen.NS.BaseClass;
 
using WelmeFen.NS.News;
using WelmeFen.NS.News.Import;

namespace WelmeFen.NS.Web.Passport
{
	/// <summary>
	/// UserManage 的摘要说明。
	/// </summary>
	public class UserManage : PageCore
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		private UserObject user;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
				BindData(); 
		}

		private void BindData()
		{
			object s=this.Session[Config.SessionUserId];
			if (s==null)
				return;
			user = (UserObject)s;

			// Without a session user, the grid is not bound and stays empty on first load. The
			// list is requested with "-1" and the current user's name.
			DataTable dt=new User().GetUserList("-1",user.UserName);
			if (dt==null)
				return;
			DataGrid1.DataSource=dt;
			DataGrid1.DataBind();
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
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//若用户执行的操作是 禁用 某用户, 那么......
			if (e.CommandName=="Forbidden")
			{
				// The first cell holds the user ID; a negative result from ForbiddenUser counts as
				// failure.
				string userId=e.Item.Cells[0].Text;
				User u=new User();
				if (u.ForbiddenUser( userId  ) <0 )
				{
					this.PopMsgNew("禁用帐户出错。","UserManage.aspx");
					return;
				}
			}

			//若用户执行的操作是 激活 某用户, 那么......
			if (e.CommandName=="ActiveUser")	
			{
				RadioButtonList ra=(RadioButtonList)e.Item.Cells[2].FindControl("rbl_a");
				// The access level is the selected radio position, so the third option gives "2".
				// The user ID is read from the text of the btn_userID button in the same cell.
				string _access = ra.SelectedIndex.ToString();
				string _userId=((Button)e.Item.Cells[2].FindControl("btn_userID")).Text.Trim();

				//把权限值小于3的赋给他相应的权限值
				if (new Assistance.Data().SetUserAccess( _userId , _access )<=0)
				{
					this.PopMsgNew("激活帐户出错。","UserManage.aspx");
					return;
				}
			}

			BindData();
		}
	
		/// <summary>
		/// 得到用户权限是0，1还是2
		/// </summary>
		/// <param name="Access"></param>
		/// <returns></returns>
		public bool IsActive(object Access)
		{
			int intAccess;
			try
			{
				// A null argument converts to 0 and counts as active, while DBNull or non-numeric
				// text throws and gives false.
				intAccess = Convert.ToInt32(Access);
			}
			catch
			{
				return false;
			}
			if (intAccess < 0 || intAccess >= 3)
				return false;
			return true;
		}

	}
}

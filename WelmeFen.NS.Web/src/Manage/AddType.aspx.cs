/*
 * Adds a new column (type) from the entered name and reports the outcome through PopMsgNew, which
 * also receives this page's address.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News;
using WelmeFen.NS.Assistance;
using WelmeFen.NS.News.Import;
using Data = WelmeFen.NS.Assistance.Data;

namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// AddType 的摘要说明。
	/// </summary>
	public class AddType : PageCore
	{
		protected System.Web.UI.WebControls.TextBox tbox_TypName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btn_Submit;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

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
			this.btn_Submit.Click+=new EventHandler(this.btn_Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btn_Submit_Click(object sender, System.EventArgs e)
		{
			// The name is trimmed, so leading and trailing spaces are not stored.
			string typeName	=	tbox_TypName.Text.Trim();
			Data data	=	new Data();
			// AddType reports failure as -1; any other value counts as success.
			if(data.AddType(typeName)==-1)
				this.PopMsgNew("类型注册失败.","AddType.aspx");
			else
				this.PopMsgNew("添加成功.","AddType.aspx");
		}
	}
}

/*
 * Page that hosts the WUC_01 list and reads txt_pro when btn_submit is clicked. Both Click
 * handlers run in the order they were added: the first shows an alert when the text is not "hide",
 * and the second hides the list through myVisible when it is.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books
{
	/// <summary>
	/// _Default 的摘要说明。
	/// </summary>
	public class _Default : System.Web.UI.Page
	{
		protected WUC_01 WUC_011;
		protected System.Web.UI.WebControls.TextBox txt_pro;
		protected System.Web.UI.WebControls.Button btn_submit;
	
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
			this.btn_submit.Click += new System.EventHandler(this.btn_submit_PopMsg);
			this.btn_submit.Click += new System.EventHandler(this.btn_submit_myOnClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btn_submit_myOnClick(object sender, System.EventArgs e)
		{
			// The text is compared after Trim and case-sensitively, so " hide " hides the list
			// while "Hide" gets the alert instead.
			if(txt_pro.Text.Trim()=="hide")
				WUC_011.myVisible=false;
		}

		private void btn_submit_PopMsg(object sender, System.EventArgs e)
		{
			if(txt_pro.Text.Trim()!="hide")
				RegisterClientScriptBlock("out","<script>alert('输入不正确!');</script>");
		}
	}
}

/*
 * Posts a reader comment for the news item named by the request's Id value, storing the name,
 * client IP address and text. It then redirects to the comment list for that item. Without an Id
 * in the request, the button does nothing.
 */
namespace WelmeFen.NS.Web.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using WelmeFen.NS.News;
	using WelmeFen.NS.BaseClass;
	
	/// <summary>
	///		Comment 的摘要说明。
	/// </summary>
	public class Comment : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtComment;
		protected System.Web.UI.WebControls.Button btnSubmit;

		private string newsId;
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			if (Request["Id"]!=null)
			{
				newsId=Request["Id"];
				string name = txtName.Text.Trim();
				string ip = Context.Request.UserHostAddress;
				string content = txtComment.Text.Trim();
				Assistance.Data news = new Assistance.Data();
				news.AddComment(newsId,name,ip,content);

				// Passing true ends the request here, so nothing after the redirect runs.
				Response.Redirect("CommentList.aspx?id="+newsId,true);
			}
		}

		public string NewsId
		{
			set
			{
				// The stored value is overwritten from the request when the button is clicked.
				this.newsId = value ;
			}
		}
	}
}

/*
 * Shows all comments for the news item named by the request's Id value, binding once on the first
 * load.
 */
namespace WelmeFen.NS.Web.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using WelmeFen.NS.News;
	using WelmeFen.NS.BaseClass;


	/// <summary>
	///		CommentList 的摘要说明。
	/// </summary>
	public class CommentList : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack && Request["Id"]!=null)
			{	
				newsId=Request["Id"];
				BindData(); 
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

		public void BindData()
		{
			Assistance.Data news = new Assistance.Data();
			
			// newsId is set only in Page_Load, so an outside call made before that queries with
			// null. A null table leaves the list unbound.
			DataTable dt = news.GetAllComments( newsId );
			if (dt!=null)
			{
				DataList1.DataSource = dt.DefaultView;
				DataList1.DataBind();
			}
		}

		private string newsId=null;
		
	}
}

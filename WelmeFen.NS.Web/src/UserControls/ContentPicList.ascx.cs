/*
 * Lists the pictures of one news item, using a news ID that the host page stores in ViewState, and
 * binds on the first load when that ID is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WelmeFen.NS.News;
using WelmeFen.NS.News.Import;
using WelmeFen.NS.BaseClass;

namespace WelmeFen.NS.Web.UserControls
{
	/// <summary>
	///		ContentPicList 的摘要说明。
	/// </summary>
	public class ContentPicList : UserControlCore
	{
		protected System.Web.UI.WebControls.DataList dlContentPics;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack && this.NewsID!=null)
					BindData();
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
			DataTable dt=new Assistance.Data().GetContentPics(NewsID);
			// The query runs before the checks. When the ID or the table is null, the list keeps
			// its earlier content, unlike AttachList, which clears it.
			if (NewsID!=null && dt!=null)
				this.BindData(dt.DefaultView);
		}
		
		public void BindData(DataView dv)
		{
			dlContentPics.DataSource=dv;
			dlContentPics.DataBind();
		}

		//该新闻属性作为属性存在ViewState里面
		public String NewsID
		{
			get
			{
				// The UniqueID prefix keeps the key separate for each control instance on a page.
				if (this.ViewState[this.UniqueID+"NewsId"]!=null)
					return (this.ViewState[this.UniqueID+"NewsId"]).ToString();
				else
					return null;
			}
			set
			{
				this.ViewState[this.UniqueID+"NewsId"]=value;
			}
		}
	}
}

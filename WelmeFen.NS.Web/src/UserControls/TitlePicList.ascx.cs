/*
 * Lists the title pictures of one news item in a DataList. The item's id is stored in view state
 * through NewsID, and the control fetches and binds the pictures on every load, postbacks
 * included.
 */
namespace WelmeFen.NS.Web.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WelmeFen.NS.Assistance;
	
	/// <summary>
	///		TitlePicList 的摘要说明。
	/// </summary>
	public class TitlePicList : WelmeFen.NS.BaseClass.UserControlCore
	{
		protected System.Web.UI.WebControls.DataList dlTitlePics;

		
		/// <summary>
		/// Runs on every request, so NewsID must be set before Load to take effect.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
			WelmeFen.NS.Assistance.Data data=new Data();
			
			// The query runs even when NewsID is null; only the binding is skipped when the id or
			// the table is null, leaving the list empty.
			DataTable table=data.GetTitlePics(this.NewsID);
			if(NewsID!=null && table!=null)
				BindData(table.DefaultView);
		}
		/// <summary>
		/// Accepts any view, so a caller can bind a filtered or sorted set directly.
		/// </summary>
		public void BindData(DataView dv)
		{
			dlTitlePics.DataSource=dv;
			dlTitlePics.DataBind();
		}
		public string NewsID
		{
			get
			{
				// The key is prefixed with UniqueID so several instances on one page keep separate
				// ids.
				if(ViewState[this.UniqueID+"NewsId"]!=null)
					return ViewState[this.UniqueID+"NewsId"].ToString();
				else return null;
			}
			set{ViewState[this.UniqueID+"NewsId"]=value;}
		}
	}
}

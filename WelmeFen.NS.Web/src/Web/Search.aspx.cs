/*
 * Searches news outside the recycle bin by keyword and type and shows one page of results in a
 * DataList under an AspNetPager. The first load fills the type list, reads typeName and keywords
 * from the request with fallbacks, and stores both in ViewState. Pager changes reuse those stored
 * values, while the search button replaces them and restarts at page 1. BindData hands the pager's
 * page index and size to News.Data before searching, then reads RecordCount back so the pager can
 * work out its page count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WelmeFen.NS.News;
using WelmeFen.NS.Assistance;
using Wuqi.Webdiyer;

namespace WelmeFen.NS.Web.Web
{
	/// <summary>
	/// Search 的摘要说明。
	/// </summary>
	public class Search : System.Web.UI.Page
	{
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.ImageButton btnSearch;
		protected System.Web.UI.HtmlControls.HtmlInputText txtKeywords;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.DropDownList ddl_Type;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				
				BindTypeDDL();
				// Request looks in the query string, form, cookies and server variables.
				object type=Request["typeName"];
				object key=Request["keywords"];
				
				string keywords=key==null?"":   key.ToString();
				// A missing type falls back to a fixed type name, and missing keywords become an
				// empty string.
				string typeName=type==null?"国际新闻":type.ToString();

				ViewState["typeName"]=typeName;
				ViewState["keywords"]=keywords;

				BindData(ViewState["typeName"].ToString(),ViewState["keywords"].ToString());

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
			this.btnSearch.Click += new System.Web.UI.ImageClickEventHandler(this.btnSearch_Click);
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void BindTypeDDL()
		{
			WelmeFen.NS.Assistance.Data types=new WelmeFen.NS.Assistance.Data();
			DataTable typeTable=types.GetTypeListAll();

			ddl_Type.DataSource=typeTable;
			ddl_Type.DataValueField="TypeName";
			ddl_Type.DataBind();
		}

		private void BindData(string typeName,string keywords)
		{
			WelmeFen.NS.News.Data data=new WelmeFen.NS.News.Data();
			
			// Page index and size must be set before the search so that it returns only the
			// requested page.
			data.CurrentPageIndex=AspNetPager1.CurrentPageIndex;
			data.PageSize=AspNetPager1.PageSize;
			
			DataTable table=data.SearchNotInRecycleByKeywords(keywords,typeName,true);

			// Read after the search; the pager's PageCount used below depends on it.
			AspNetPager1.RecordCount=data.RecordCount;

			DataList1.DataSource=table;
			DataList1.DataBind();

			AspNetPager1.CustomInfoText="记录总数：<font color=\"blue\"><b>"+AspNetPager1.RecordCount.ToString()+"</b></font>";
			AspNetPager1.CustomInfoText+=" 总页数：<font color=\"blue\"><b>"+AspNetPager1.PageCount.ToString()+"</b></font>";
			AspNetPager1.CustomInfoText+=" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
		}

		private void AspNetPager1_PageChanged(object src,Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// 捕获CurrentPageIndex的值
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;  
			// 重新绑定数据
			BindData(ViewState["typeName"].ToString(),ViewState["keywords"].ToString());
		}

		private void btnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string typeName=ddl_Type.SelectedValue;
			// A blank selection falls back to "首页".
			if(typeName.Trim()=="") typeName="首页";
			
			ViewState["typeName"]=typeName;
			ViewState["keywords"]=txtKeywords.Value.Trim();
			// The pager here is one-based, so 1 is the first page.
			AspNetPager1.CurrentPageIndex=1;//新的搜索，从第一页列起
			BindData(ViewState["typeName"].ToString(),ViewState["keywords"].ToString());
		}

	
			
		/// <summary>
		/// Same as Trim in NewsList but with the cut length passed in: Length 5 turns
		/// "&lt;b&gt;Headline&lt;/b&gt;" into "&lt;b&gt;Headl..&lt;/b&gt;".
		/// </summary>
		public string Trim(string txt,int Length)
		{
			string ltxt=null,rtxt=null;
			txt=Respace(txt,ref ltxt,ref rtxt);
			if(txt.Length>Length) txt=txt.Substring(0,Length)+"..";
			return ltxt+txt+rtxt;
		}
		public string Respace(string txt)
		{
			if(txt.IndexOf('<')>=0)
			{
				int idx=txt.IndexOf(">");
				txt=txt.Substring(idx+1,txt.Length-idx-1);
				idx=txt.IndexOf("<");
				// If no '<' follows, or one follows right at the start, everything after the first
				// '>' is returned unchanged: "<b>Title" gives "Title".
				if(idx<=0)return txt;
				txt=txt.Substring(0,idx);
			}
			return txt;
		}
		
		protected string Respace(string txt,ref string ltxt,ref string rtxt)
		{
			
			if(txt.IndexOf('<')>=0)
			{
				int idx=txt.IndexOf(">");
				// Without a '>', or with '>' as the first character, the text comes back whole and
				// ltxt stays null.
				if(idx<=0)return txt;
				ltxt=txt.Substring(0,idx+1);
				txt=txt.Substring(idx+1,txt.Length-idx-1);
				idx=txt.IndexOf("<");
				// When no closing tag follows, ltxt is already set but rtxt stays null, so Trim
				// rebuilds only the opening tag and the shortened text.
				if(idx<=0) return txt;
				rtxt=txt.Substring(idx,txt.Length-idx);
				txt=txt.Substring(0,idx);
			}
			return txt;
		}
	}
}

/*
 * Binds a DataGrid to the newest rows of one news type, fetched through
 * News.Data.GetListTopXByTypeName, and can page through them with its own previous and next link
 * buttons instead of the grid's pager. On first load it sets the pager panel's visibility from
 * allowPaging and calls BindData. Each click handler moves CurrentPageIndex and then rebinds. Trim
 * and TrimTime are public helpers that shorten a title and turn a date string into a short label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WelmeFen.SupperCore;
using WelmeFen.NS.News;
using Data = WelmeFen.NS.News.Data;

namespace WelmeFen.NS.Web.UserControls
{
	/// <summary>
	/// NewsList 的摘要说明。
	/// </summary>
	public class NewsList : WelmeFen.NS.BaseClass.UserControlCore
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		public bool allowPaging=false;
		public string cssClass="";
		public int length=10;
		public int count=10;
		public string typeName="国际新闻";
		public string timeFormat="none";
		public string Header="·";
		/// <summary>
		/// 是否显示新闻的类型名
		/// </summary>
		public bool ShowTypeName=false;
		protected System.Web.UI.WebControls.Label lblTotal;
		protected System.Web.UI.WebControls.Label lblCurrentPageIndex;
		protected System.Web.UI.WebControls.LinkButton lbLastPage;
		protected System.Web.UI.WebControls.LinkButton lbNextPage;
		protected System.Web.UI.WebControls.Panel pnlPager;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Set only on the first request; on a postback the panel keeps the visibility
				// stored in its view state.
				pnlPager.Visible=allowPaging;
				BindData();
			}
		}

		public void BindData()
		{
			// Without paging, count rows are fetched and all are shown; with paging, up to 2000
			// rows are fetched and the grid splits them into pages of count rows each, so count 10
			// and 35 rows gives a PageCount of 4.
			int pagesize=count;
			if(allowPaging==true)
			{
				DataGrid1.AllowPaging=true;
				// The grid's own pager is hidden because lbLastPage and lbNextPage do the paging.
				DataGrid1.PagerStyle.Visible=false;
				DataGrid1.PageSize=count;
				pagesize=2000;
			}
			News.Data news=new Data();
			DataTable table=news.GetListTopXByTypeName(pagesize.ToString(),typeName);
			DataGrid1.DataSource=table;
			DataGrid1.DataBind();
			if(allowPaging==true)
			{
				// CurrentPageIndex is zero-based, so the first page shows as 1.
				lblCurrentPageIndex.Text=(DataGrid1.CurrentPageIndex+1).ToString();
				lblTotal.Text=DataGrid1.PageCount.ToString();
			}
			
		}
		public bool AllowPaging
		{
			get{return allowPaging;}
			set{allowPaging=value;}
		}
		public string CssClass
		{
			get{return cssClass;}
			set{cssClass=value;}
		}

		private void lbNextPage_Click(object sender, System.EventArgs e)
		{
			// Advances only when the grid is not on its last page: with a PageCount of 4, index 3
			// stays put.
			if(DataGrid1.CurrentPageIndex<DataGrid1.PageCount-1)
			{
				DataGrid1.CurrentPageIndex+=1;				
				BindData();
			}
		}

		private void lbLastPage_Click(object sender, System.EventArgs e)
		{
			if(DataGrid1.CurrentPageIndex>0)
			{
				DataGrid1.CurrentPageIndex-=1;				
				BindData();
			}
		}
		public string Trim(string txt)
		{
			string ltxt=null,rtxt=null;
			txt=Respace(txt,ref ltxt,ref rtxt);
			// With length 10, a title of 14 characters keeps its first 10 and gets ".." appended;
			// the tag text around it is not counted.
			if(txt.Length>length) txt=txt.Substring(0,length)+"..";
			// ltxt and rtxt stay null when the text has no '<', and a null concatenates as
			// nothing.
			return ltxt+txt+rtxt;
		}
		/// <summary>
		/// Returns the text between the first '&gt;' and the next '&lt;' (or the end of the text).
		/// </summary>
		public string Respace(string txt)
		{
			if(txt.IndexOf('<')>=0)
			{
				int idx=txt.IndexOf(">");
				txt=txt.Substring(idx+1,txt.Length-idx-1);
                idx = txt.IndexOf("<");
				if(idx<0)	//没有结束标记
					idx=txt.Length;
				txt=txt.Substring(0,idx);
			}
			return txt;
		}
		
		/// <summary>
		/// Splits "&lt;a href=x&gt;Title&lt;/a&gt;" into ltxt "&lt;a href=x&gt;", the returned
		/// "Title" and rtxt "&lt;/a&gt;"; if there is no closing tag, rtxt is empty and all the
		/// text after '&gt;' is returned.
		/// </summary>
		protected string Respace(string txt,ref string ltxt,ref string rtxt)
		{
			
			if(txt.IndexOf('<')>=0)
			{
				int idx=txt.IndexOf(">");
				ltxt=txt.Substring(0,idx+1);
				txt=txt.Substring(idx+1,txt.Length-idx-1);
                idx = txt.IndexOf("<");
				if(idx<0)	//没有结束标记
					idx=txt.Length;
				rtxt=txt.Substring(idx,txt.Length-idx);
				txt=txt.Substring(0,idx);
			}
			return txt;
		}
		public string TrimTime(string txt)
		{
			// Convert.ToDateTime throws on text it cannot parse.
			DateTime dt=Convert.ToDateTime(txt);
			string date=dt.Date.ToShortDateString();
			string time=dt.TimeOfDay.ToString();
			// "short" drops the first five characters of the culture-dependent short date; "long"
			// also appends TimeOfDay without its last three characters, turning hh:mm:ss into
			// hh:mm; any other value, compared case-insensitively, gives null.
			if(timeFormat.ToLower()=="short")
				return "("+date.Substring(5,date.Length-5)+")";
			else if(timeFormat.ToLower()=="long")
				return "("+date.Substring(5,date.Length-5)+"&nbsp;&nbsp;"+time.Substring(0,time.Length-3)+")";
			else if(timeFormat.ToLower()=="none")
				return null;
			else return null;
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the Load and Click handlers before base.OnInit runs.
		/// </summary>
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
			this.lbLastPage.Click += new System.EventHandler(this.lbLastPage_Click);
			this.lbNextPage.Click += new System.EventHandler(this.lbNextPage_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

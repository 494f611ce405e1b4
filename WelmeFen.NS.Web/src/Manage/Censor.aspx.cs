/*
 * Lists news items for review in a grid paged by AspNetPager, filtered by type, review state,
 * recycle-bin state and keywords, and applies bulk actions to the rows whose "select" checkbox is
 * ticked. Every list change goes through BindData, which picks one of four News.Data queries and
 * hands the table and the query object to BindGrid for the pager totals. Each action handler reads
 * the record ID from the first grid cell, stops at the first failed row with a popup, and
 * otherwise shows a success message. Page_Load resolves the reviewer's user ID from the session on
 * every request, before any click handler runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WelmeFen.NS.News;
using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News.Import;
using WelmeFen.NS.Assistance;
using Business = WelmeFen.NS.News.Business;
using Config = WelmeFen.NS.News.Config;

namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// Censor 的摘要说明。
	/// </summary>
	public class Censor: PageCore
	{
		protected System.Web.UI.WebControls.DropDownList drplst_Pass;
		protected System.Web.UI.WebControls.TextBox tbox_KeyWords;
		protected System.Web.UI.WebControls.Button btn_Search;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button btn_PutInRecycle;
		protected System.Web.UI.WebControls.Button btn_Pass;
		protected System.Web.UI.WebControls.Label lblGrade;
		protected System.Web.UI.WebControls.DropDownList ddlGrade;
		protected System.Web.UI.WebControls.Button btn_Delete;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DropDownList drplst_Type;
		protected System.Web.UI.WebControls.DropDownList drplst_del;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button btn_restore;
		protected System.Web.UI.WebControls.Button btnRefresh;
		/// <summary>
		/// The page object is new on each request, so this starts out null and Page_Load fills it
		/// from the session; it stays null when no user is logged in.
		/// </summary>
		private string userID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				BindType();
				BindData();
			}

			// Page_Load runs before postback click handlers, so the ID is ready when
			// btn_Pass_Click and btn_PutInRecycle_Click pass it on. The session holds a user name,
			// which is mapped to the stored user ID here.
			if (userID == null)
			{
				object s = this.Session[Config.SessionUserId];
				if (s == null)
					return;
				userID = ((UserObject)s).UserName;
				userID = new Assistance.Data().GetUserIDByUserName(userID);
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
			this.drplst_Pass.SelectedIndexChanged += new System.EventHandler(this.drplst_Pass_SelectedIndexChanged);
			this.drplst_Type.SelectedIndexChanged += new System.EventHandler(this.drplst_Type_SelectedIndexChanged);
			this.drplst_del.SelectedIndexChanged += new System.EventHandler(this.drplst_del_SelectedIndexChanged);
			this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
			this.btn_PutInRecycle.Click += new System.EventHandler(this.btn_PutInRecycle_Click);
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			this.btn_Pass.Click += new System.EventHandler(this.btn_Pass_Click);
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		private void BindType()
		{
			drplst_Type.DataSource=new Assistance.Data().GetTypeListAll();
			drplst_Type.DataValueField="TypeName";
			drplst_Type.DataBind();
		}

		private void BindData()
		{
			News.Data news=new News.Data();

			news.CurrentPageIndex=AspNetPager1.CurrentPageIndex;
			news.PageSize=AspNetPager1.PageSize;
			// The first entry of drplst_Pass selects the reviewed list (true); any other entry
			// selects the unreviewed one.
			bool Grade=((drplst_Pass.SelectedIndex==0)?true:false);

			DataTable dt=null;
			String typename=drplst_Type.SelectedValue;
			String keywords=tbox_KeyWords.Text.Trim();
			String setDel=drplst_del.SelectedValue;

			// With no type selected, the list falls back to this default type name.
			if (typename=="")
				typename="国际新闻";

			// Only the exact value "未删除" lists items outside the recycle bin; any other value of
			// drplst_del lists items inside it. Within each branch, an empty keyword box lists the
			// whole type and any keyword uses the search query.
			if (setDel=="未删除")
			{
				if (keywords=="")
					dt=news.GetListNotInRecycleByTypeName(typename,Grade);
				else if (keywords!="")
					dt=news.SearchNotInRecycleByKeywords(keywords,typename,Grade);
			}
			else
			{
				if (keywords=="")
					dt=news.GetListInRecycleByTypeName(typename,Grade);
				else 
					dt=news.SearchInRecycleByKeywords(keywords,typename,Grade);
			}

			// The same News.Data instance that ran the query is passed on, since BindGrid reads
			// its RecordCount for the pager.
			BindGrid(dt,news);
		}

		private void BindGrid(DataTable dt,News.Data news)
		{
			this.DataGrid1.DataSource=dt;
			this.DataGrid1.DataBind();
			// RecordCount is set before PageCount is read, so the info text uses the new total;
			// for example, 45 records at a page size of 20 give 3 pages.
			AspNetPager1.RecordCount=news.RecordCount;

			AspNetPager1.CustomInfoText="记录总数：<font color=\"blue\"><b>"+AspNetPager1.RecordCount.ToString()+"</b></font>";
			AspNetPager1.CustomInfoText+=" 总页数：<font color=\"blue\"><b>"+AspNetPager1.PageCount.ToString()+"</b></font>";
			AspNetPager1.CustomInfoText+=" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
		}

		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// The new index has to be stored on the pager before BindData reads it for the query.
			AspNetPager1.CurrentPageIndex =e.NewPageIndex;
			this.BindData();
		}

		private void btn_PutInRecycle_Click(object sender, System.EventArgs e)//回收
		{
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				// Each row template must contain a CheckBox with ID "select", and the first cell
				// must hold the numeric record ID, or int.Parse throws.
				CheckBox chb=(CheckBox)dgi.FindControl("select");
				if (chb.Checked)
				{
					int id=int.Parse(dgi.Cells[0].Text.Trim());
					// Rows are handled one at a time, so when a row fails, the rows before it are
					// already in the recycle bin and the rest are left untouched.
					if (new News.Data().PutInRecycle( id , this.userID )<=0)
					{
						this.PopMsgNew("逻辑删除记录"+id.ToString()+"时失败.","Censor.aspx");
						return;
					}
				}
			}

			this.PopMsgNew("记录放入回收站成功.","Censor.aspx");

			this.BindData();
		}

		private void btn_Delete_Click(object sender, System.EventArgs e)//删除
		{
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				CheckBox chb=(CheckBox)dgi.FindControl("select");
				if (chb.Checked)
				{
					int id=int.Parse(dgi.Cells[0].Text.Trim());
					if (new News.Data().Delete( id )<=0)
					{
						this.PopMsgNew("删除记录"+id.ToString()+"时失败.","Censor.aspx");
						return;
					}
				}
			}

			this.PopMsgNew("删除成功.","Censor.aspx");

			this.BindData();
		}

		private void btn_Pass_Click(object sender, System.EventArgs e)
		{
			// The chosen grade applies to every ticked row.
			int grade=int.Parse(ddlGrade.SelectedValue);
			Business newsManage=new Business();
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				CheckBox chb=(CheckBox)dgi.FindControl("select");
				if (chb.Checked)
				{
					string id = dgi.Cells[0].Text;
					newsManage.NewsID = id;
					newsManage.UserID = userID;
					newsManage.Grade = grade.ToString();
					// BuildPage generates the static page and returns its name, or null on
					// failure. Pass then stores that name as the record's Url, so the two calls
					// must stay in this order.
					string templateName = newsManage.BuildPage();
					if (templateName == null)
					{
						this.PopMsgNew("编译静态页时出错.","Censor.aspx");
						return;
					}
					newsManage.NewsID = id;
					newsManage.UserID = userID;
					newsManage.Grade = grade.ToString();
					newsManage.Url = templateName;
					if (!newsManage.Pass())
					{
						this.PopMsgNew("审查记录"+id+"时出错.","Censor.aspx");
						return;
					}
				}
			}

			this.PopMsgNew("审查记录成功.","Censor.aspx");

			this.BindData();
		}

		private void drplst_Pass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 已审核或在回收站里：不能通过；只有不在回收站里的才能刷新
			bool inRecycle=(drplst_del.SelectedValue=="已删除");
			// Passing is offered only for unreviewed items outside the recycle bin, and refresh
			// only for reviewed items outside it. For example, the second entry of drplst_Pass
			// together with "已删除" hides all four controls.
			if (drplst_Pass.SelectedIndex==0 || inRecycle)
			{
				this.lblGrade.Visible=false;
				this.ddlGrade.Visible=false;
				this.btn_Pass.Visible=false;
				this.btnRefresh.Visible=!inRecycle;
			}
			else
			{
				this.lblGrade.Visible=true;
				this.ddlGrade.Visible=true;
				this.btn_Pass.Visible=true;
				this.btnRefresh.Visible=false;
			}

			AspNetPager1.CurrentPageIndex=1;//列表换了，从第一页列起
			BindData();
		}

		private void drplst_Type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AspNetPager1.CurrentPageIndex=1;//列表换了，从第一页列起
			BindData();
		}

		private void drplst_del_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string setDel=drplst_del.SelectedValue;

			// The recycle-bin view offers only restore. The normal view shows every other action,
			// whatever the review state, until drplst_Pass is changed again.
			if (setDel=="已删除")
			{
				this.btnRefresh.Visible=false;
				this.btn_Pass.Visible=false;
				this.btn_PutInRecycle.Visible=false;
				this.ddlGrade.Visible=false;
				this.lblGrade.Visible=false;
				this.btn_restore.Visible=true;
			}
			else
			{
				this.btnRefresh.Visible=true;
				this.btn_Pass.Visible=true;
				this.btn_PutInRecycle.Visible=true;
				this.ddlGrade.Visible=true;
				this.lblGrade.Visible=true;
				this.btn_restore.Visible=false;
			}

			AspNetPager1.CurrentPageIndex=1;//列表换了，从第一页列起
			BindData();
		}

		private void btn_Search_Click(object sender, System.EventArgs e)
		{
			AspNetPager1.CurrentPageIndex=1;//列表换了，从第一页列起
			BindData();
		}


		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			Business newsManage=new Business();
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				CheckBox chb=(CheckBox)dgi.FindControl("select");
				if (chb.Checked)
				{
					string id = dgi.Cells[0].Text;
					newsManage.NewsID = id;
					// The static page is rebuilt and its new name is stored through Refresh
					// without touching the grade. Unlike the other actions, this handler does not
					// rebind the grid afterwards.
					string templateName = newsManage.BuildPage();
					if (templateName == null)
					{
						this.PopMsgNew("刷新记录"+id+"时出错.","Censor.aspx");
						return;
					}
					newsManage.NewsID = id;
					newsManage.Url = templateName;
					if (!newsManage.Refresh())
					{
						this.PopMsgNew("刷新记录"+id+"的Url时出错.","Censor.aspx");
						return;
					}
				}
			}

			this.PopMsgNew("刷新成功！","Censor.aspx");
		}

		private void btn_restore_Click(object sender, System.EventArgs e)
		{
			foreach (DataGridItem dgi in DataGrid1.Items)
			{
				CheckBox chb=(CheckBox)dgi.FindControl("select");
				if (chb.Checked)
				{
					int id=int.Parse(dgi.Cells[0].Text.Trim());
					// Restore returns a count; zero or less is treated as failure and ends the
					// loop.
					if (new News.Data().Restore( id )<=0)
					{
						this.PopMsgNew("还原记录"+id.ToString()+"时失败.","Censor.aspx");
						return;
					}
				}
			}
			
			this.PopMsgNew("还原成功.","Censor.aspx");

			this.BindData();
		}
	}
}

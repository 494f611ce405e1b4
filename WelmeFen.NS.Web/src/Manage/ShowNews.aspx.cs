/*
 * Shows one news record read-only: the ID comes from the request, Business loads the record, and
 * its fields fill the labels. The same ID is handed to the title-picture, content-picture and
 * attachment list controls. Their own Load runs after this page's Load, so they bind themselves
 * once the ID is set. A missing ID or a failed load shows a message and sends the user back to the
 * referring page, or to the login page when there is none.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
 
using WelmeFen.NS.News;
using WelmeFen.NS.BaseClass;

namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// ShowNews 的摘要说明。
	/// </summary>
	public class ShowNews : PageCore
	{
		protected System.Web.UI.WebControls.Label lbl_Type;
		protected System.Web.UI.WebControls.Label lbl_TemplateName;
		protected System.Web.UI.WebControls.Label lbl_Title;
		protected System.Web.UI.WebControls.Label lbl_From;
		protected System.Web.UI.WebControls.Label lbl_Author;
		protected System.Web.UI.WebControls.Label lbl_Grade;
		protected System.Web.UI.WebControls.Label lbl_KeyWords;
		protected System.Web.UI.WebControls.Label lbl_Content;
		protected WelmeFen.NS.Web.UserControls.TitlePicList ucTitlePicList;
		protected WelmeFen.NS.Web.UserControls.ContentPicList ucContentPicList;
		protected WelmeFen.NS.Web.UserControls.AttachList ucAttachList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				BindData();
		}

		private void BindData()
		{
			// Request[...] searches the query string, form, cookies and server variables in turn.
			object id=Request["ID"];
			if (id==null)
			{
				this.PopMsgNew("非法访问.",this.GetPreUrl());
			}
			else
			{
				Business news=new Business(id.ToString());
				if (!news.Init())
					this.PopMsgNew("数据库查询错误",this.GetPreUrl());
				else
				{
					lbl_Author.Text=news.Author;
					lbl_Content.Text=news.Content;
					lbl_From.Text=news.From;
					lbl_KeyWords.Text=news.KeyWords;
					lbl_Title.Text=news.Title;
					lbl_Type.Text=news.TypeName;
					lbl_TemplateName.Text=news.TemplateName;
					// Grade "0" is shown as the unreviewed label; any other grade appears as
					// stored.
					lbl_Grade.Text=((news.Grade=="0")?"未审核":news.Grade);
					ucTitlePicList.NewsID=Request["ID"];
					ucContentPicList.NewsID=Request["ID"];
					ucAttachList.NewsID=Request["ID"];
				}
			}
		}

		private string GetPreUrl()
		{
			object preUrl=Request.UrlReferrer;

			return ((preUrl==null)?"../Passport/UserLogin.aspx":Request.UrlReferrer.ToString());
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
	}
}

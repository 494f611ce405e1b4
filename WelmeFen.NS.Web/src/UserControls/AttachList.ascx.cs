/*
 * Lists a news item's attachments in a DataList and, when editing is allowed, lets each one be
 * deleted from both the database and the attachment folder. The news ID is kept in ViewState so it
 * survives postbacks. The host page sets it, and the control binds itself on the first load.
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
	///		AttachList 的摘要说明。
	/// </summary>
	public class AttachList : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList dlAttaches;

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
			this.dlAttaches.ItemCreated += new DataListItemEventHandler(dlAttaches_ItemCreated);
			this.dlAttaches.DeleteCommand += new DataListCommandEventHandler(dlAttaches_DeleteCommand);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (this.NewsID!=null)
					BindData();
			}
		}

		public void BindData()
		{
			DataTable dt=new Assistance.Data().GetAttaches(this.NewsID);
			this.BindData(dt==null?null:dt.DefaultView);//删去最后一个附件后列表也要清空
		}
		
		public void BindData(DataView dv)
		{
			dlAttaches.DataSource=dv;
			dlAttaches.DataBind();
		}

		//该新闻属性作为属性存在ViewState里面
		public String NewsID
		{
			get
			{
				// The key includes UniqueID, so several instances on one page keep separate IDs.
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

		private void dlAttaches_DeleteCommand(object source, DataListCommandEventArgs e) 
		{
			Label lbl=(Label)e.Item.FindControl("lblID");
			// The record is removed before the file. The file path is the lblPath text appended to
			// Config.AttachForder and mapped to disk.
			new Assistance.Data().DeleteAttach(lbl.Text);
			
			lbl=(Label)e.Item.FindControl("lblPath");
			System.IO.File.Delete(Server.MapPath( Config.AttachForder+lbl.Text.Trim() ));

			this.BindData();
		}

		/// <summary>
		/// This is a plain field, not kept in ViewState, so it reverts to false on each request
		/// unless it is set again before items are created.
		/// </summary>
		private bool m_AllowEdit = false;
		public bool AllowEdit
		{
			set{m_AllowEdit=value;}
		}
		//控制删除图片显示函数
		private void dlAttaches_ItemCreated(Object sender, DataListItemEventArgs e)
		{
			LinkButton lbDelete=(LinkButton)e.Item.FindControl("lbDelete");
			lbDelete.Visible=m_AllowEdit;
			if (lbDelete.Visible)
				lbDelete.Attributes.Add("onclick","return confirm('真的要删除吗？');");
		}
	}
}

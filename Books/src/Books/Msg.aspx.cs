/*
 * Message board page built on PageBase. BindData loads all messages through a stored procedure
 * into dg_Main and fills the Dg_Sub grid inside each row with that message's replies. BindStateImg
 * then marks each row as replied or not. ItemProcessor handles the grid's row commands for reply,
 * edit, cancel, update and delete. Every command that stays on the page re-runs BindData and then
 * BindStateImg, because the status images live in items that DataBind recreates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Books
{
	/// <summary>
	/// Msg 的摘要说明。
	/// </summary>
	public class Msg : PageBase
	{
		protected System.Web.UI.WebControls.DataGrid dg_Main;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				BindData();
				BindStateImg();
			}
		}
	
		private void BindData()
		{
			DataSet ds=new DataSet();
			base.ExecuteProcedure("proc_Books_Msg_GetAllMsgList",null,ref ds);
			// An empty result leaves the grid unbound rather than binding an empty source.
			if(ds==null || ds.Tables.Count==0)
				return;
			dg_Main.DataSource=ds;
			dg_Main.DataBind();
			// Runs after DataBind because the nested grids are found inside the items that binding
			// creates.
			BindSubDg(ref this.dg_Main,ref ds);
		}

		private void BindSubDg(ref DataGrid dg_main,ref DataSet ds)
		{
			if(ds==null ||ds.Tables.Count==0||ds.Tables[0].Rows.Count==0)
				return;
			for(int i=0;i<dg_main.Items.Count;i++)
			{
				// Pairs the i-th grid item with the i-th row of the first table, so each item's
				// Msg_ID selects the replies for that row.
				string msg_id=ds.Tables[0].Rows[i]["Msg_ID"].ToString().Trim();
				DataSet sub_ds=new DataSet();
				GetMsgReply(msg_id,ref sub_ds);
				if(sub_ds ==null ||sub_ds.Tables.Count==0||ds.Tables[0].Rows.Count==0)
					return;
				DataGrid sub_dg=(DataGrid)dg_main.Items[i].Cells[0].FindControl("Dg_Sub");
				BindSubData(ref sub_dg,ref sub_ds);
			}
		}

		private void GetMsgReply(string msgID,ref DataSet sub_ds)
		{
			SqlParameter[] param={new SqlParameter("@Msg_ID",msgID)};
			ExecuteProcedure("proc_Books_Msg_SelectAllReply",param,ref sub_ds);
		}

		private void BindSubData(ref DataGrid sub_dg,ref DataSet sub_ds)
		{
			if(sub_ds==null ||sub_ds.Tables.Count==0||sub_ds.Tables[0].Rows.Count==0)
				return;

			sub_dg.DataSource=sub_ds;
			sub_dg.DataBind();
			// Copies Reply_Content and Reply_Date into the labels of each nested item, again
			// pairing item i with row i.
			for(int i=0;i<sub_dg.Items.Count;i++)
			{
				string content=sub_ds.Tables[0].Rows[i]["Reply_Content"].ToString().Trim();
				string date=sub_ds.Tables[0].Rows[i]["Reply_Date"].ToString().Trim();
				Label sub_content=(Label)sub_dg.Items[i].Cells[0].FindControl("sub_Dg_Content");
				Label sub_date=(Label)sub_dg.Items[i].Cells[0].FindControl("sub_Dg_Date");
				sub_content.Text=content;
				sub_date.Text=date;
			}
		}

		
		private void BindStateImg()
		{
			for(int i=0;i<this.dg_Main.Items.Count;i++)
			{
				System.Web.UI.WebControls.Image img=(System.Web.UI.WebControls.Image)dg_Main.Items[i].Cells[0].FindControl("state");
				if(img==null)	//编辑中的行没有状态图片
					continue;
				// The text of Btn_MsgID holds the message ID; a row with replies shows
				// IsReplyed.GIF and any other row shows NotReplyed.GIF.
				if(GetMsgState(((Button)dg_Main.Items[i].Cells[0].FindControl("Btn_MsgID")).Text.Trim()))
				{
					img.Visible=true;
					img.ImageUrl="Images/IsReplyed.GIF";
				}
				else
				{
					img.Visible=true;
					img.ImageUrl="Images/NotReplyed.GIF";
				}
			}
		}

		private bool GetMsgState(string msgID)
		{
			// Starting at -1 means the method answers false unless the procedure reports a
			// positive value.
			int returnValue=-1;
			SqlParameter[] param ={new SqlParameter("@Msg_ID",msgID)};
			base.ExecuteProcedure("proc_Books_Msg_ExistsReply",param,ref returnValue);
			if(returnValue <=0)
				return false;
			return true;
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
			this.dg_Main.ItemCommand+=new DataGridCommandEventHandler(ItemProcessor);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 执行类似Cancel,delete,update等等命令
		/// </summary>
		/// <param name="source">DataGrid 列表</param>
		/// <param name="e">事件参数</param>
		private void ItemProcessor(object source, DataGridCommandEventArgs e)
		{
			if(e.CommandName=="Reply_Cmd")
			{
				string msgID=((System.Web.UI.WebControls.Button)e.Item.Cells[0].FindControl("Btn_MsgID")).Text.Trim();
				Response.Redirect("Reply.aspx?MsgID="+msgID);
			}
			else if(e.CommandName=="Edit_Cmd")
			{
				// Setting EditItemIndex and rebinding makes that row render its edit template;
				// Cancel_Cmd resets it to -1 to leave edit mode.
				this.dg_Main.EditItemIndex=e.Item.ItemIndex;
				BindData();
				BindStateImg();
			}
			else
			{
				if(e.CommandName=="Cancel_Cmd")
				{
					this.dg_Main.EditItemIndex=-1;
					BindData();
					BindStateImg();
				}
			
				if(e.CommandName=="Cancel_Update")
				{
					// In the edit template the ID sits in Btn_MsgIDs, not in Btn_MsgID as in the
					// normal row.
					string msgID=((System.Web.UI.WebControls.Button)e.Item.Cells[0].FindControl("Btn_MsgIDs")).Text.Trim();
					string name=((System.Web.UI.WebControls.TextBox)e.Item.Cells[0].FindControl("txt_name")).Text.Trim();
					string content=((System.Web.UI.WebControls.TextBox)e.Item.Cells[0].FindControl("txt_content")).Text.Trim();
					if(this.UpdateMsg(msgID,name,content))
						this.PopMsg("更新成功.");
					else
						this.PopMsg("更新失败");
					// Leaving edit mode before rebinding shows the row in normal view whatever the
					// outcome.
					this.dg_Main.EditItemIndex=-1;
					this.BindData();
					BindStateImg();
				}
				else if(e.CommandName=="Cancel_Delete")
				{
					string msgID=((System.Web.UI.WebControls.Button)e.Item.Cells[0].FindControl("Btn_MsgIDs")).Text.Trim();
					if(this.DeleteMsg(msgID))
						this.PopMsg("删除成功");
					else
						this.PopMsg("删除失败");
					this.dg_Main.EditItemIndex=-1;
					this.BindData();
					BindStateImg();
				}
			}
		}
		private bool UpdateMsg(string MsgID,string MsgName,string MsgContent)
		{
			int returnValue=-1;
			SqlParameter[] param ={
									  new SqlParameter("@Msg_ID",MsgID),
									  new SqlParameter("@Msg_Name",MsgName),
									  new SqlParameter("@Msg_Content",MsgContent)
								  };
			base.ExecuteProcedure("proc_Books_Msg_UpdateMsg",param,ref returnValue);
			// Any value of zero or below counts as failure; DeleteMsg uses the same rule.
			if(returnValue <=0)
				return false;
			return true;
		}

		private bool DeleteMsg(string MsgID)
		{
			int returnValue=-1;
			SqlParameter[] param ={new SqlParameter("@Msg_ID",MsgID)};
			base.ExecuteProcedure("proc_Books_Msg_DeleteMsg",param,ref returnValue);
			if(returnValue <=0)
				return false;
			return true;
		}
		
	}
}

/*
 * Lets a user page through, edit, update and delete rows shown in the dg_main DataGrid. Each grid
 * event handler changes the grid's page or edit state, calls DataSource for deletes and updates,
 * writes a script alert with the outcome, and rebinds the grid. EditProcess saves the row's
 * first-cell text in ViewState before switching the row into edit mode. UpdateProcess reads that
 * entry back as the key of the row to change, so an update needs an earlier edit in the same view
 * state.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Books
{
	/// <summary>
	/// DataGrids 的摘要说明。
	/// </summary>
	public class DataGrids : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg_main;
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Binds only on the first request; on postbacks each handler rebinds after it changes
            // the grid state.
            if (!this.Page.IsPostBack) 
			    this.dg_main.DataBind();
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
			this.dg_main.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.PICProcess);
			this.dg_main.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.CancelProcess);
			this.dg_main.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.EditProcess);
			this.dg_main.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.UpdateProcess);
			this.dg_main.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DelProcess);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Moves to the page the pager asks for (上一页 or 下一页).
		/// </summary>
		private void PICProcess(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.dg_main.CurrentPageIndex = e.NewPageIndex;
			this.dg_main.DataBind();
		}

		private void DelProcess(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The first cell's text is the last name that DeleteByAu_lname uses as its key.
			string key = e.Item.Cells[0].Text;
			DataSource ds = new DataSource();
			if( ds.DeleteByAu_lname(key) )
				this.Response.Write( "<script>alert('删除成功');</script>" );
			else
				this.Response.Write( "<script>alert('删除失败');</script>" );
			this.dg_main.DataBind();
		}

		private void CancelProcess(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			this.dg_main.EditItemIndex = -1;
			this.dg_main.SelectedIndex = -1;
			this.dg_main.DataBind();
		}

		private void EditProcess(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//保存已有的Key到ViewState"DataGrid.Old_Au_lname"中,这是必须的!
			ViewState["DataGrid.Old_Au_lname"] = e.Item.Cells[0].Text;
			this.dg_main.EditItemIndex = e.Item.ItemIndex;
			this.dg_main.DataBind();
		}

		private void UpdateProcess(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Read from ViewState because cell 0 now holds a TextBox with the edited value, not
			// the old name; if no edit stored the key, the lookup is null and ToString throws.
			string au_lname = ViewState["DataGrid.Old_Au_lname"].ToString().Trim();	//以原有的Old_Au_lname为Key来更新
			string new_au_lname = ((TextBox)e.Item.Cells[0].Controls[0]).Text;
			string new_au_fname = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
			DataSource ds = new DataSource();
			if( ds.UpdateByAu_lname(au_lname,new_au_lname,new_au_fname) )
				this.Response.Write( "<script>alert('更新成功');</script>" );
			else
				this.Response.Write( "<script>alert('更新失败');</script>" );
			// Leaving edit mode before rebinding shows the row as plain text again.
			this.dg_main.EditItemIndex = -1;
			this.dg_main.SelectedIndex = -1;
			this.dg_main.DataBind();
		}
	}
}

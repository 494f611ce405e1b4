/*
 * Fills the Ddl_main drop-down with twelve month labels on the first request and copies the chosen
 * value into Lbl_result when the selection changes.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books
{
	/// <summary>
	/// _DropDownList 的摘要说明。
	/// </summary>
	public class _DropDownList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Lbl_result;
		protected System.Web.UI.WebControls.DropDownList Ddl_main;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Filling only on the first request avoids adding another twelve items on each
			// postback, because view state keeps the first set.
			if( !IsPostBack )
			for( int i = 1;i <= 12;i++ )
				this.Ddl_main.Items.Add( new System.Text.StringBuilder( "第"+i.ToString()+"月" ).ToString() );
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
			this.Ddl_main.SelectedIndexChanged += new System.EventHandler(this.Ddl_main_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Ddl_main_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.Ddl_main.SelectedIndex == -1 )
				return;
			// An item added from a string uses it as both text and value, so the label shows text
			// such as 第3月.
			this.Lbl_result.Text = this.Ddl_main.SelectedValue;
		}
	}
}

/*
 * Shows the current choice of the Rbl_main radio list in Lbl_result each time the selection
 * changes.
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
	/// _RadioButtonList 的摘要说明。
	/// </summary>
	public class _RadioButtonList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList Rbl_main;
		protected System.Web.UI.WebControls.Label Lbl_result;

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.Rbl_main.SelectedIndexChanged += new System.EventHandler(this.Rbl_main_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// In the else branch the StringBuilder only wraps the concatenation; the label gets 您选择的是:
		/// followed by the selected value.
		/// </summary>
		private void Rbl_main_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex -1 means no item is checked, which gets its own message instead of an
			// empty value.
			if( this.Rbl_main.SelectedIndex == -1 )
				this.Lbl_result.Text = "您没有选中任何项.";
			else
				this.Lbl_result.Text = new System.Text.StringBuilder("您选择的是:"+this.Rbl_main.SelectedValue).ToString();
		}
	}
}

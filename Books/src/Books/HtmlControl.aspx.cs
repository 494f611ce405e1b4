/*
 * Sets the caption of the btn_submit HTML input button from server code, showing that code-behind
 * can drive an HTML control.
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
	/// HtmlControl 的摘要说明。
	/// </summary>
	public class HtmlControl : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.HtmlControls.HtmlInputButton  btn_submit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Assigned on every request, postbacks included, so this text always replaces what the
			// button held; it contains newline characters.
			this.btn_submit.Value = 
				"Page_Load函数控制的代码.\n说明了后台代码控制Html控件.\n也说明了.net对HtmlControl的支持.";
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

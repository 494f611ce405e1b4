/*
 * Declares three text boxes for an integer, a date and a string, three RangeValidators and a
 * validate button. The only wired handler is an empty Page_Load, so all checking comes from the
 * validators' own settings.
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
	/// _RangeValidator 的摘要说明。
	/// </summary>
	public class _RangeValidator : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Txt_int;
		protected System.Web.UI.WebControls.RangeValidator Rv_int;
		protected System.Web.UI.WebControls.TextBox Txt_date;
		protected System.Web.UI.WebControls.RangeValidator Rv_date;
		protected System.Web.UI.WebControls.TextBox Txt_string;
		protected System.Web.UI.WebControls.RangeValidator Rv_string;
		protected System.Web.UI.WebControls.Button Btn_validate;
	
		/// <summary>
		/// Empty, because range checking needs no server code in this class.
		/// </summary>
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

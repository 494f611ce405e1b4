/*
 * Hooks a server-side handler to CustomValidator1 that hides the whole page when the validated
 * value is exactly WelmeFen.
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
	/// CustomValidator 的摘要说明。
	/// </summary>
	public class CustomValidator : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;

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
			this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void CustomValidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// The comparison is exact and case-sensitive. args.IsValid is left as the validator
			// set it, and setting Visible to false on the page stops it from rendering its
			// controls.
			if(args.Value=="WelmeFen") this.Visible=false;
		}
	}
}

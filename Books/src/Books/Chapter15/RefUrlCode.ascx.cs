/*
 * User control that sends the browser elsewhere as soon as it loads, taking the target from its
 * RefUrl property.
 */
namespace Books.Chapter15
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		RefUrlCode 的摘要说明。
	/// </summary>
	public class RefUrlCode : System.Web.UI.UserControl
	{
		public string RefUrl
		{
			get
			{
				object savedUrl=this.ViewState["RefUrl"];
				// Falls back to WebForm1.aspx when nothing has been stored, so the redirect always
				// has a target.
				return (savedUrl==null)?"WebForm1.aspx":savedUrl.ToString();
			}
			set
			{
				this.ViewState["RefUrl"]=value;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every load, postbacks included; Response.Redirect(string) ends the current
			// response, so later page output is not sent.
			this.Response.Redirect(this.RefUrl);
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

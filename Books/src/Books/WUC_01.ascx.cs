/*
 * User control that wraps the ddl_sites drop-down list, filling it with 50 numbered items on the
 * first request and letting the host page show or hide it through myVisible.
 */
namespace Books
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		WUC_01 的摘要说明。
	/// </summary>
	public class WUC_01 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList ddl_sites;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Items are numbered 0 to 49 and added only on the first request; view state keeps
			// them, and adding them on postbacks would pile up copies.
			if(!IsPostBack)
			for(int i = 0; i < 50; i++)
				ddl_sites.Items.Add("程序添加的第" + i + "个列表项目");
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

		public bool myVisible
		{
			set
			{
				ddl_sites.Visible=value;
			}
			get
			{
				return ddl_sites.Visible;
			}
		}
	}
}

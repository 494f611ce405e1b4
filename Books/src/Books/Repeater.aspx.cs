/*
 * Builds ten RepeaterSrc records in the public ArraySrc list on every request and then data-binds
 * the Rep_data repeater.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books
{
	/// <summary>
	/// Repeater 的摘要说明。
	/// </summary>
	public class Repeater : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Rep_data;
		public ArrayList ArraySrc;

		private void Page_Load(object sender, System.EventArgs e)
		{
			ArraySrc = new ArrayList();
			// For i from 0 to 9, each item gets ID i and a name of WelmeFen followed by i, such as
			// WelmeFen3 for i = 3, and all ten share one email.
			for(int i = 0;i < 10;i++)
				ArraySrc.Add( new RepeaterSrc(i.ToString(),"WelmeFen"+i.ToString(),"server@school.example")); 
			this.Rep_data.DataBind();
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

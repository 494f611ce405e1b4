/*
 * Builds twelve month labels in the public MothArray field on every load and then data-binds the
 * Lb_main list box.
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
	/// ListBoxBindArray 的摘要说明。
	/// </summary>
	public class ListBoxBindArray : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ListBox Lb_main;
		public string[] MothArray;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			MothArray = new string[12];
			// i runs from 1 to 12 and fills index i-1, so MothArray[0] holds the label for month 1
			// and MothArray[11] the one for month 12.
			for(int i = 1;i <= 12;i++)
				MothArray[i-1] = "第"+i.ToString()+"月";
			// Also runs on postbacks, so the array is rebuilt and rebound on every request.
			this.Lb_main.DataBind();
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

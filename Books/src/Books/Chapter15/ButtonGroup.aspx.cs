/*
 * Code-behind page that reacts to the two events of the ButtonGroup1 control. InitializeComponent
 * runs from OnInit before the base call and wires MySubmitClick and MyCancelClick to handlers that
 * each write one short fixed message into the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books.Chapter15
{
	/// <summary>
	/// ButtonGroup 的摘要说明。
	/// </summary>
	public class ButtonGroup : System.Web.UI.Page
	{
		/// <summary>
		/// Declared protected so ASP.NET can bind it to the control with the same ID in the markup;
		/// InitializeComponent dereferences it.
		/// </summary>
		protected WelmeFen.Books.ButtonGroup.ButtonGroup ButtonGroup1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
			this.ButtonGroup1.MyCancelClick += new System.EventHandler(this.ButtonGroup1_MyCancelClick);
			this.ButtonGroup1.MySubmitClick += new System.EventHandler(this.ButtonGroup1_MySubmitClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ButtonGroup1_MySubmitClick(object sender, System.EventArgs e)
		{
			// 成功时所做动作
			this.Response.Write("<font style=font-size:12px>提交信息成功</font>");
		}

		private void ButtonGroup1_MyCancelClick(object sender, System.EventArgs e)
		{
			// 取消时所做动作
			this.Response.Write("<font style=font-size:12px>取消成功</font>");
		}
	}
}

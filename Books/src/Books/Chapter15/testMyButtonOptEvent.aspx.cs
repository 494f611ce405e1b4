/*
 * Test page for the MyButtonOptEvent1 control: InitializeComponent subscribes to MyClick during
 * OnInit, and the handler writes one fixed line into the response, while Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books.Chapter15
{
	/// <summary>
	/// testMyButtonOptEvent 的摘要说明。
	/// </summary>
	public class testMyButtonOptEvent : System.Web.UI.Page
	{
		protected WelmeFen.MyButtonOptEvent.MyButtonOptEvent MyButtonOptEvent1;
	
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
			this.MyButtonOptEvent1.MyClick += new System.EventHandler(this.MyButtonOptEvent1_MyClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Writes straight to the response during event handling, so the text goes out ahead of the
		/// rendered page markup.
		/// </summary>
		private void MyButtonOptEvent1_MyClick(object sender, System.EventArgs e)
		{
			//只要不出现验证错误时，执行的客户方法
			this.Response.Write("优化的事件模型处理完毕！");
		}
	}
}

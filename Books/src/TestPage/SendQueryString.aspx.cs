namespace TestPage 
{
	using System;   

	/// <summary>
	/// SendQueryString 的摘要说明。
	/// </summary>
	public class SendQueryString : System.Web.UI.Page
	{
		
		/// <summary>
		/// The redirect runs on every load, so this page never renders. The values carry literal
		/// double quotes, and "&amp;&amp;" leaves an empty pair between keys.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//传递文本消息
			//把要传递的数据放在一个字符串变量中
			//通过Response.Redirect()方法发送到另外一个页面
			//在页面发送时，用?key=value的方式构造了一个简单的QueryString
			//通过在网址后面跟随新构造的QueryString传递数据
			//如果要传递多个数据,QueryString间用"&"进行分隔
			
			//在页面输出的链接中加入上边是生成的字符串
			Response.Redirect ("QueryString.aspx?Country=\"China\"&&Province=\"HuNan\"&&City=\"ChangSha\"");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

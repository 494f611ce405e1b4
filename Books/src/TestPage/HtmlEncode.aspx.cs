namespace TestPage 
{
	using System; 
	using System.Web.UI.WebControls; 

	public class HtmlEncode : System.Web.UI.Page
	{
	  
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Label1.Text="";

			//因为Server.HtmlEncode，导致脚本错误，弹出对话框的信息，被编码报错时输出的信息所替代

			Label1.Text +=Server.HtmlEncode("<script>alert(\"the msg box\");</script>");

			//Server.HtmlEncode方法对“<*”把它替代成"&lt;"编码以后，
			//任何也在浏览器里面运行的脚本不能被解释并运行。

			//Server.HtmlDecode(String) 方法是执行的相反的操作。 
			//Encode 编码方法，用于阻止恶意脚本传送到用户浏览器里面运行或者粘贴到URL里面。
			Label1.Text += Server.HtmlDecode("<br>this is the script after Server.HtmlEncode");

			// HtmlDecode leaves text without entities unchanged, so these tags reach the page as
			// real line breaks.
			Label1.Text +=Server.HtmlDecode("<br><br><br>");

			Label1.Text +=Server.HtmlEncode("the \"some msg\" is hidden,beacause of the error of <script>");

			// Appended unencoded, so the browser opens a script block here and "some msg" is not
			// displayed.
			Label1.Text +="<script>some msg";//the error viewer. 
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

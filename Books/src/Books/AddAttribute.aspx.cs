namespace Books
{
	using System;

	/// <summary>
	/// AddAttribute 的摘要说明。
	/// </summary>
	public class AddAttribute : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Btn;

		private void Page_Load(object sender, System.EventArgs e)
		{
		   string strMessage="删除操作不可恢复，你确定吗？";
		   // confirm returns false when the user cancels, which stops the postback, so Btn_Click
		   // runs only after confirmation. The message must not contain a single quote.
		   Btn.Attributes.Add("onClick","return confirm('"+ strMessage +"')");
		}

		private void Btn_Click(object sender, System.EventArgs e)
		{
			Response.Write ("删除成功");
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
			this.Btn.Click += new System.EventHandler(this.Btn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

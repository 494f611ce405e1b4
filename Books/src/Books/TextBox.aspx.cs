namespace Books
{
	using System;

	/// <summary>
	/// TextBox 的摘要说明。
	/// </summary>
	public class _TextBox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lbl_txt;
		protected System.Web.UI.WebControls.TextBox txt_txt;
		protected System.Web.UI.WebControls.Label lbl_pwd;
		protected System.Web.UI.WebControls.TextBox tx_pwd;
		protected System.Web.UI.WebControls.TextBox txt_multi;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label lbl_multi;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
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
			this.txt_txt.TextChanged += new System.EventHandler(this.txt_txt_TextChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Raised on postback only when the posted text differs from the previous value, so an
		/// unchanged entry leaves txt_multi untouched. The whole text is copied, replacing any
		/// multiline content.
		/// </summary>
		private void txt_txt_TextChanged(object sender, System.EventArgs e)
		{
			txt_multi.Text =txt_txt.Text;
		}
	}
}

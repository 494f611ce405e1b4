namespace Books
{
	using System;

	/// <summary>
	/// Web_Control 的摘要说明。
	/// </summary>
	public class WebControl : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lbl_text;
		protected System.Web.UI.WebControls.TextBox txt_input;
		protected System.Web.UI.WebControls.Button btn_submit;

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
			this.btn_submit.Click += new System.EventHandler(this.btn_submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btn_submit_Click(object sender, System.EventArgs e)
		{
			// Trim applies only to this test, so whitespace-only input counts as empty. Other
			// input is shown untrimmed, leading and trailing spaces included.
			if (txt_input.Text.Trim() =="")
				lbl_text.Text ="您还没有输入那.";
			else
				lbl_text.Text =txt_input.Text ;
		}
	}
}

namespace Books
{
	using System;

	/// <summary>
	/// MouseEvent 的摘要说明。
	/// </summary>
	public class MouseEvent : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Btn_1;
		protected System.Web.UI.WebControls.Button Btn_2;
		protected System.Web.UI.WebControls.Button Btn_3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and Click handlers are attached
		/// before the page raises those events.
		/// </summary>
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
			this.Btn_1.Click += new System.EventHandler(this.Btn_1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Output is written through Response before rendering, so the message sits above the form.
		/// </summary>
		private void Btn_1_Click(object sender, System.EventArgs e)
		{
			Response.Write ("您单击了第一个按钮.");
		}
	}
}

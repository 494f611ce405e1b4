namespace Books 
{
	using System;

	/// <summary>
	/// _Button 的摘要说明。
	/// </summary>
	public class _Button : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btn_submit;
		protected System.Web.UI.WebControls.Button btn_cmd;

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
			this.btn_cmd.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btn_cmd_Command);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btn_submit_Click(object sender, System.EventArgs e)
		{
			Response.Write ("<script>alert('您单击了一个Submit按钮!');</script>");
		}

		private void btn_cmd_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			// CommandName comes from the button's markup, and any other name writes nothing. The
			// script block is written ahead of the page, so the alert shows before the form
			// appears.
			if (e.CommandName=="btn_cmd")
				Response.Write ("<script>alert('您单击了一个Command按钮!');</script>");
		}
	}
}

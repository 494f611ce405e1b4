namespace Books 
{
	using System;
	
	/// <summary>
	/// LinkButton 的摘要说明。
	/// </summary>
	public class _LinkButton : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton lb_Sample;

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
			this.lb_Sample.Click += new System.EventHandler(this.lb_Sample_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// A link button posts back through client script, so this handler runs only with script
		/// enabled in the browser. The text comes before the rendered page.
		/// </summary>
		private void lb_Sample_Click(object sender, System.EventArgs e)
		{
			Response.Write ("您单击了一个链接按钮.");
		}
	}
}

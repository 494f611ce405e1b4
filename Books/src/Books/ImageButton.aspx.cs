namespace Books
{
	using System;
	using System.Web.UI.WebControls;
	

	/// <summary>
	/// ImageButton 的摘要说明。
	/// </summary>
	public class _ImageButton : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton Ib_click;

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
			this.Ib_click.Click += new System.Web.UI.ImageClickEventHandler(this.Ib_click_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// X and Y are pixel offsets of the click from the image's top-left corner, posted back
		/// with the form. The text lands before the page markup.
		/// </summary>
		private void Ib_click_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Write ("您单击的x坐标是:" + e.X + " y坐标是:" + e.Y);
		}
	}
}

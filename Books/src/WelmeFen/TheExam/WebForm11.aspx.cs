namespace WelmeFen.TheExam 
{
	using System; 

	public class WebForm11 : System.Web.UI.Page
	{ 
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
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new EventHandler(this.MyUnloadFunction);
		}
		#endregion

		private void MyUnloadFunction(object sender,EventArgs e)
		{
            //当WerForm11.aspx被卸载后，打开ViewUnload.aspx，
		    Session["UnLoad"] ="BeenUnload";
			//本页的输出已写出：先清掉，再执行 ViewUnload.aspx（Transfer 在卸载时会中止线程）
			Response.Clear ();
			Server.Execute ("ViewUnload.aspx");		//服务器跳转

		}

	}
}

namespace WelmeFen.TheExam 
{
	using System; 
	using System.Web.UI.WebControls; 

	public class PostBack : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btn_test;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the initial request shows the message. Clicking btn_test posts back, IsPostBack
			// is then true, and nothing is written.
			if (!this.Page.IsPostBack ) //用IsPostBack属性来判断，当前页面是否被提交回服务器
			{
				Response.Write ("This is the first time to load page.");
			}
		}

		private void btn_test_Click(object sender, System.EventArgs e)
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
			this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

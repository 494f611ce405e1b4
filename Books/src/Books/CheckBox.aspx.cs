namespace Books 
{
	using System;

	/// <summary>
	/// CheckBox 的摘要说明。
	/// </summary>
	public class CheckBox : System.Web.UI.Page
	{ 
		
		protected System.Web.UI.WebControls.CheckBox Cb_2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CheckBox Cb_1;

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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The two checks are independent, so both lines appear when both boxes are ticked. Checked
		/// reflects the posted form, and the output comes before the rendered page markup.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (Cb_1.Checked==true) 
				Response.Write ("您选中了第一个按钮.<br>");
			if (Cb_2.Checked==true)
				Response.Write ("您选中了第二个按钮.<br>");
			
		}
	}
}

namespace Books
{
	using System;
	using System.Drawing;

	/// <summary>
	/// RadioButton 的摘要说明。
	/// </summary>
	public class _RadioButton : System.Web.UI.Page
	{
		/// <summary>
		/// Llb_color shows the chosen color as its background. No handler sets its text.
		/// </summary>
		protected System.Web.UI.WebControls.Label Llb_color;
		protected System.Web.UI.WebControls.RadioButton Rb1;
		protected System.Web.UI.WebControls.RadioButton Rb2;
		protected System.Web.UI.WebControls.RadioButton Rb3;
		protected System.Web.UI.WebControls.Label Label2;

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
			this.Rb1.CheckedChanged += new System.EventHandler(this.Rb1_CheckedChanged);
			this.Rb2.CheckedChanged += new System.EventHandler(this.Rb2_CheckedChanged);
			this.Rb3.CheckedChanged += new System.EventHandler(this.Rb3_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// CheckedChanged is raised on a postback only when a button's checked state differs from
		/// the last view state, so posting an unchanged choice leaves the color as it was.
		/// </summary>
		private void Rb1_CheckedChanged(object sender, System.EventArgs e)
		{ 
			Llb_color.BackColor =Color.Blue;
		}

		private void Rb2_CheckedChanged(object sender, System.EventArgs e)
		{
			Llb_color.BackColor =Color.Green;
		}

		private void Rb3_CheckedChanged(object sender, System.EventArgs e)
		{
			Llb_color.BackColor =Color.Red;
		}
	}
}

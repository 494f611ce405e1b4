namespace Books
{
	using System;

	/// <summary>
	/// CheckBoxList 的摘要说明。
	/// </summary>
	public class _CheckBoxList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Lbl_result;
		protected System.Web.UI.WebControls.CheckBoxList Cbl_Main;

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
			this.Cbl_Main.SelectedIndexChanged += new System.EventHandler(this.Cbl_Main_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Cbl_Main_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Set before the early return, so the font size applies even when nothing is selected.
			Lbl_result.Font.Size=new System.Web.UI.WebControls.FontUnit("12px");

			// -1 means nothing is selected, and the label then keeps its earlier text.
			if (Cbl_Main.SelectedIndex==-1 ) return;		//返回-1没有值被选中
            Lbl_result.Text ="";
			for (int i=0;i<Cbl_Main.Items.Count;i++)		//当listbox中某个值被选中后，首先判断是否有某个值已经被选中
			{
				// Values are joined with no separator, in item order. For example, selecting "A"
				// and "C" gives "AC".
				if (Cbl_Main.Items[i].Selected  )	Lbl_result.Text +=Cbl_Main.Items[i].Value; //显示已选中的值
			}
		}
	}
}

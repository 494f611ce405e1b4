namespace Books
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// _ListBox 的摘要说明。
	/// </summary>
	public class _ListBox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Btn_submit;
		protected System.Web.UI.WebControls.RadioButtonList Rbl_Choose;
		protected System.Web.UI.WebControls.Label Lbl_result;
		protected System.Web.UI.WebControls.ListBox Lb_main;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Fill only on the first request. View state keeps the 12 items and the chosen mode;
			// refilling would duplicate them, and setting Multiple again would undo 单选模式.
			if( !IsPostBack )
			{
				this.Lb_main.SelectionMode = ListSelectionMode.Multiple;
				this.BindListBox();
			}
		}

		private void BindListBox()
		{
			 for(int i = 1;i <= 12;i++)
				this.Lb_main.Items.Add( "第"+i.ToString()+"月" );
		}

		/// <summary>
		/// Joins the chosen values with no separator, for example "第1月第3月".
		/// </summary>
		private void Btn_submit_Click(object sender, System.EventArgs e)
		{
			this.Lbl_result.Text = "您选择的是:";
			foreach( ListItem item in this.Lb_main.Items )
				if( item.Selected )
					this.Lbl_result.Text += item.Value;
		}

		private void Rbl_Choose_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.Rbl_Choose.SelectedIndex == -1 )
				return;
			if( this.Rbl_Choose.SelectedValue == "单选模式" )
			{
				// 单选模式只留第一个选中项
				this.Lb_main.SelectedIndex = this.Lb_main.SelectedIndex;
				this.Lb_main.SelectionMode = ListSelectionMode.Single;
			}
			else if( this.Rbl_Choose.SelectedValue == "多选模式" )
				this.Lb_main.SelectionMode = ListSelectionMode.Multiple;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Rbl_Choose.SelectedIndexChanged += new System.EventHandler(this.Rbl_Choose_SelectedIndexChanged);
			this.Btn_submit.Click += new System.EventHandler(this.Btn_submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

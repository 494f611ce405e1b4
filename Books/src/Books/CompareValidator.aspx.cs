/*
 * Lets the user pick a comparison in Lb_ope and reconfigures the single CompareValidator Cv_main
 * to match it, so one validator serves every choice. Each selection change resets the validator to
 * integer/Equal defaults, then applies the branch whose list value matches. That branch sets the
 * operator, the controls compared and the error text. Btn_submit_Click writes an alert script when
 * the form is submitted.
 */
namespace Books
{
	using System;
	using System.Web.UI.WebControls;
	

	/// <summary>
	/// CompareValidator 的摘要说明。
	/// </summary>
	public class _CompareValidator : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Txt_1;
		protected System.Web.UI.WebControls.ListBox Lb_ope;
		protected System.Web.UI.WebControls.TextBox Txt_2;
		/// <summary>
		/// Shared by every branch below; each selection overwrites its settings, so the last choice
		/// made decides how the next submit is checked.
		/// </summary>
		protected System.Web.UI.WebControls.CompareValidator Cv_main;
		protected System.Web.UI.WebControls.Button Btn_submit;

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
			this.Lb_ope.SelectedIndexChanged += new System.EventHandler(this.Lb_ope_SelectedIndexChanged);
			this.Btn_submit.Click += new System.EventHandler(this.Btn_submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		

		private void Lb_ope_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Lb_ope.SelectedIndex==-1)	return;		//返回-1表示没有项被选中

			//先恢复默认的类型、运算符与比较控件，不沿用上一次选择留下的设置
			Cv_main.Type=System.Web.UI.WebControls.ValidationDataType.Integer;
			Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.Equal;
			Cv_main.ControlToCompare="";

			// These are separate ifs rather than else-if, but a value can equal at most one of
			// these strings, so only one branch applies; an unlisted value keeps the defaults.
			if (Lb_ope.SelectedValue.CompareTo ("相等")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.Equal;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				// Text is the message shown when validation fails, so it states the opposite of
				// the chosen relation.
				Cv_main.Text = "不相等!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("不相等")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.NotEqual;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				Cv_main.Text = "相等!";
			}
			if (Lb_ope.SelectedValue.CompareTo ("小于")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.LessThan ;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				// Example: with Txt_1=5 and Txt_2=3, LessThan tests 5 < 3 as integers, which
				// fails, so 不小于! is shown.
				Cv_main.Text = "不小于!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("小于等于")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.LessThanEqual  ;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				Cv_main.Text = "大于!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("大于")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.GreaterThan  ;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				Cv_main.Text = "不大于!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("大于等于")==0) 
			{
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.GreaterThanEqual;
				Cv_main.ControlToValidate = "Txt_1";
				Cv_main.ControlToCompare = "Txt_2";
				Cv_main.Text = "小于!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("数据类型验证")==0) 
			{
				// No ControlToValidate is set here, so the date check applies to whatever control
				// was last assigned; ControlToCompare stays empty from the reset, so only that one
				// value's format is checked.
				Cv_main.Operator=System.Web.UI.WebControls.ValidationCompareOperator.DataTypeCheck ;
				Cv_main.Type=System.Web.UI.WebControls.ValidationDataType.Date ;
				Cv_main.Text = "日期格式错误!";
			}
			
			if (Lb_ope.SelectedValue.CompareTo ("和32比较")==0) 
			{
				// Operator stays Equal and Type stays Integer from the reset, so the validated
				// value must equal the integer 32; ControlToValidate keeps its earlier setting.
				Cv_main.ValueToCompare="32";
				Cv_main.Text = "不等于32!";
			}
			
		}

		private void Btn_submit_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>alert('验证通过');</script>");
		}
	}
}

/*
 * Reconfigures one CompareValidator, Cv_main, each time the user picks an operation in the Lb_ope
 * list box. The selection handler first resets the type, operator and comparison control, then
 * matches the selected text against fixed labels. Six comparison labels point the validator at
 * Txt_1 versus Txt_2 with a matching operator and error text. One label switches to a date type
 * check and one compares with the constant 32. A label that matches none of these keeps the reset
 * values, and the submit button writes a script alert.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books
{
	/// <summary>
	/// _CompareValidator 的摘要说明。
	/// </summary>
	public class __CompareValidator : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Txt_1;
		protected System.Web.UI.WebControls.ListBox Lb_ope;
		protected System.Web.UI.WebControls.TextBox Txt_2;
		protected System.Web.UI.WebControls.CompareValidator Cv_main;
		protected System.Web.UI.WebControls.Button Btn_submit;

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.Lb_ope.SelectedIndexChanged += new System.EventHandler(this.Lb_ope_SelectedIndexChanged);
			this.Btn_submit.Click += new System.EventHandler(this.Btn_submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Lb_ope_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no selection there is nothing to configure, so the validator keeps its current
			// settings.
			if( this.Lb_ope.SelectedIndex == -1 )
				return;
			// 先恢复默认的类型、运算符与比较控件，不沿用上一次选择留下的设置
			this.Cv_main.Type = ValidationDataType.Integer;
			this.Cv_main.Operator = ValidationCompareOperator.Equal;
			// Cleared so the 和32比较 case compares with ValueToCompare instead of a control left
			// over from an earlier choice, since a set ControlToCompare takes precedence.
			this.Cv_main.ControlToCompare = "";
			if( this.Lb_ope.SelectedValue == "相等" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.Equal;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				// Text is the message shown when the check fails, so it states the opposite of the
				// chosen relation, for example 不相等! when 相等 is required.
				this.Cv_main.Text = "不相等!";
			}
			if( this.Lb_ope.SelectedValue == "不相等" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.NotEqual;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				this.Cv_main.Text = "相等!";
			}
			if( this.Lb_ope.SelectedValue == "小于" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.LessThan;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				this.Cv_main.Text = "不小于!";
			}
			if( this.Lb_ope.SelectedValue == "小于等于" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.LessThanEqual;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				this.Cv_main.Text = "大于!";
			}
			if( this.Lb_ope.SelectedValue == "大于" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.GreaterThan;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				this.Cv_main.Text = "不大于!";
			}
			if( this.Lb_ope.SelectedValue == "大于等于" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.GreaterThanEqual;
				this.Cv_main.ControlToValidate = "Txt_1";
				this.Cv_main.ControlToCompare = "Txt_2";
				this.Cv_main.Text = "小于!";
			}
			if( this.Lb_ope.SelectedValue == "数据类型验证" )
			{
				this.Cv_main.Operator = ValidationCompareOperator.DataTypeCheck;
				// DataTypeCheck ignores any comparison target and only checks that the input
				// parses as the set type, here a date.
				this.Cv_main.Type = ValidationDataType.Date;
				this.Cv_main.Text = "日期格式错误!";
			}
			if( this.Lb_ope.SelectedValue == "和32比较" )
			{
				// Uses the Equal operator and Integer type set by the reset above, so the input
				// passes only when it equals 32 as an integer.
				this.Cv_main.ValueToCompare = "32";
				this.Cv_main.Text = "不等于32!";
			}
		}

		private void Btn_submit_Click(object sender, System.EventArgs e)
		{
			this.Response.Write( "<script>alert('验证通过');</script>" );
		}
	}
}

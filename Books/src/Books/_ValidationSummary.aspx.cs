/*
 * Declares a registration form with name, sex, email and birth-date inputs. Required-field,
 * regular-expression and compare validators guard the inputs, and a ValidationSummary gathers
 * their messages. The code-behind only wires an empty Page_Load, so all checks and the summary
 * come from the validator controls themselves.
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
	/// _ValidationSummary 的摘要说明。
	/// </summary>
	public class _ValidationSummary : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.TextBox Txt_name;
		protected System.Web.UI.WebControls.RadioButtonList Rbl_sex;
		protected System.Web.UI.WebControls.TextBox Txt_email;
		protected System.Web.UI.WebControls.TextBox Txt_birth;
		protected System.Web.UI.WebControls.Button Btn_reg;
		protected System.Web.UI.WebControls.RegularExpressionValidator Rev_email;
		protected System.Web.UI.WebControls.RegularExpressionValidator Rev_name;
		protected System.Web.UI.WebControls.RegularExpressionValidator Rev_emailLength;
		protected System.Web.UI.WebControls.RequiredFieldValidator Rfv_name;
		protected System.Web.UI.WebControls.RequiredFieldValidator Rfv_sex;
		protected System.Web.UI.WebControls.RequiredFieldValidator Rfv_emial;
		protected System.Web.UI.WebControls.RequiredFieldValidator Rfv_birth;
		protected System.Web.UI.WebControls.CompareValidator Cv_birth;
		protected System.Web.UI.WebControls.ValidationSummary Vs_allFeedback;

		/// <summary>
		/// No click handler for Btn_reg is wired in this class, so a submission only posts back and
		/// redraws the form with any validator messages.
		/// </summary>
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

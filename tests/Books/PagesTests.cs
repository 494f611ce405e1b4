/*
 * Checks the Books demo pages for web controls and validators: each test loads a page, posts it
 * back with form fields and asserts on text in the answer. Field sets are written compactly as
 * a=1&b=2 strings and turned into dictionaries by Fields; Web.Post takes those fields with an
 * optional button name, postback target and argument, so one theory covers buttons, LinkButtons,
 * auto-postback lists and composite controls alike. Validator tests post a bad input and then a
 * good one on the same Web instance, so the second answer shows that the message clears.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Books {
	public class PagesTests {
		[Fact]
		public void WebControl_EchoesInput_AndWarnsWhenEmpty () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/WebControl.aspx" );
			// A filled input is echoed into the label.
			web.Post ( new Dictionary<string , string> { { "txt_input" , "你好" } } , "btn_submit" );
			Assert.Contains ( "<span id=\"lbl_text\">你好</span>" , web.Html );
			// A lone space counts as no input, so the warning shows.
			web.Post ( new Dictionary<string , string> { { "txt_input" , " " } } , "btn_submit" );
			Assert.Contains ( "您还没有输入那." , web.Html );
		}

		/// <summary>
		/// 打开页面（shown 为页面上应有的文字），再回发一次（fields 为 a=1&amp;b=2），answer 为回答里应有的文字
		/// </summary>
		[Theory]
		[InlineData ( "AddAttribute.aspx" , "onclick=\"return confirm(&#39;删除操作不可恢复，你确定吗？&#39;);\"" , "" , "Btn" , null , null , "删除成功" )]
		[InlineData ( "CheckBox.aspx" , null , "Cb_2=on" , "Button1" , null , null , "您选中了第二个按钮." )]
		[InlineData ( "HtmlControl.aspx" , "value=\"Page_Load函数控制的代码." , null , null , null , null , null )]
		[InlineData ( "ImageButton.aspx" , "src=\"Images/ImageButton.gif\"" , "Ib_click.x=12&Ib_click.y=34" , null , null , null , "您单击的x坐标是:12 y坐标是:34" )]
		[InlineData ( "LinkButton.aspx" , null , "" , null , "lb_Sample" , null , "您单击了一个链接按钮." )]
		[InlineData ( "MouseEvent.aspx" , "onmouseover=" , "" , "Btn_1" , null , null , "您单击了第一个按钮." )]
		[InlineData ( "WebForm1.aspx" , "border-color:#FF0000;" , null , null , null , null , null )]
		[InlineData ( "_Button.aspx" , null , "" , "btn_submit" , null , null , "alert('您单击了一个Submit按钮!')" )]
		[InlineData ( "_Button.aspx" , null , "" , "btn_cmd" , null , null , "alert('您单击了一个Command按钮!')" )]
		[InlineData ( "TextBox.aspx" , null , "txt_txt=abc" , "Button1" , null , null , "abc</textarea>" )]
		[InlineData ( "RadioButton.aspx" , null , "color=Rb2" , null , "Rb2" , null , "<span id=\"Llb_color\" style=\"background-color:Green;\">" )]
		[InlineData ( "_CheckBoxList.aspx" , null , "Cbl_Main$0=A&Cbl_Main$2=C" , null , "Cbl_Main$2" , null , ">AC</span>" )]
		[InlineData ( "_RadioButtonList.aspx" , null , "Rbl_main=B" , null , "Rbl_main$1" , null , "您选择的是:B</span>" )]
		[InlineData ( "ListBoxBindArray.aspx" , "<option value=\"第12月\">第12月</option>" , null , null , null , null , null )]
		[InlineData ( "Repeater.aspx" , "<td>9</td><td>WelmeFen9</td><td>server@school.example</td>" , null , null , null , null , null )]
		[InlineData ( "JsValidateSrc.aspx?userName=a<b" , ">a&lt;b</font>" , null , null , null , null , null )]
		[InlineData ( "Chapter15/_Login.aspx" , null , "Login1:UserName=t<m&Login1:UserPwd=pw1" , null , "Login1" , "Login" , "用户名:t&lt;m<br>密  码:pw1" )]
		[InlineData ( "Chapter15/_Login.aspx" , null , "" , null , "Login1" , "Clear" , "清除成功" )]
		[InlineData ( "Chapter15/ButtonGroup.aspx" , null , "" , null , "ButtonGroup1" , "submitEvent" , "提交信息成功" )]
		[InlineData ( "Chapter15/ButtonGroup.aspx" , null , "" , null , "ButtonGroup1" , "cancelEvent" , "取消成功" )]
		[InlineData ( "Chapter15/testMyButtonOptEvent.aspx" , null , "" , "MyButtonOptEvent1" , null , null , "优化的事件模型处理完毕！" )]
		[InlineData ( "Chapter15/RefUrl.aspx" , "<title>WebForm1</title>" , null , null , null , null , null )]
		public void Page_ShowsAndAnswersPostBack ( string page , string shown , string fields , string button , string target , string argument , string answer ) {
			var web = new Web ();
			web.Get ( Web.Books + "Books/" + page );
			// shown is checked on the first GET only; null skips it.
			if ( shown != null ) Assert.Contains ( shown , web.Html );
			// Cases without an answer are render-only and never post back.
			if ( answer == null ) return;
			// button names a submit control, while target and argument drive __doPostBack
			// controls; a case uses one or the other, e.g. LinkButton passes target lb_Sample and
			// no button, and ImageButton sends Ib_click.x and .y as an image click would.
			web.Post ( Fields ( fields ) , button , target , argument );
			// The answer is matched as rendered, so encoded input shows encoded: the login case
			// posts t<m and expects t&lt;m.
			Assert.Contains ( answer , web.Html );
		}

		/// <summary>
		/// 验证控件：错的输入显示 message，对的输入不显示
		/// </summary>
		[Theory]
		[InlineData ( "_RangeValidator.aspx" , "Btn_validate" , "Txt_int=50&Txt_date=2011-1-1&Txt_string=c" , "Txt_int=50&Txt_date=2005-6-1&Txt_string=c" , "日期不在2000-1-1到2010-12-31之间!" )]
		[InlineData ( "_RegexValidator.aspx" , "Btn_submit" , "Txt_name=1ab" , "Txt_name=abcd" , "用户名须以字母开头" )]
		[InlineData ( "_RequiredFieldValidator.aspx" , "Button1" , "Txt=" , "Txt=x" , "必须填写!" )]
		[InlineData ( "_ValidationSummary.aspx" , "Btn_reg" , "Txt_name=abcd&Rbl_sex=男&Txt_email=bad&Txt_birth=1990-1-2" , "Txt_name=abcd&Rbl_sex=男&Txt_email=a@b.com&Txt_birth=1990-1-2" , "<li>Email格式不正确</li>" )]
		public void Validator_ShowsMessageOnlyForBadInput ( string page , string button , string bad , string good , string message ) {
			var web = new Web ();
			web.Get ( Web.Books + "Books/" + page );
			// The bad input must raise the message, e.g. an Email value with no @ on the summary
			// page.
			web.Post ( Fields ( bad ) , button );
			Assert.Contains ( message , web.Html );
			// Bad and good differ only in one field, so clearing the message on the same instance
			// ties it to that field.
			web.Post ( Fields ( good ) , button );
			Assert.DoesNotContain ( message , web.Html );
		}

		[Fact]
		public void CustomValidator_HidesPageForWelmeFen () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/_CustomValidator.aspx" );
			// Any other text leaves the page rendered with its textbox.
			web.Post ( Fields ( "TextBox1=abc" ) , "Button1" );
			Assert.Contains ( "id=\"TextBox1\"" , web.Html );
			web.Post ( Fields ( "TextBox1=WelmeFen" ) , "Button1" );
			// Entering that specific name makes the whole response body empty.
			Assert.Equal ( "" , web.Html );
		}

		[Fact]
		public void Default_HidesListOnHide_AlertsOtherwise () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/_Default.aspx" );
			// A wrong entry alerts and leaves the 50-option list in place.
			web.Post ( Fields ( "txt_pro=abc" ) , "btn_submit" );
			Assert.Contains ( "alert('输入不正确!')" , web.Html );
			Assert.Equal ( 50 , Regex.Matches ( web.Html , "<option" ).Count );
			// hide removes both the alert and the list control.
			web.Post ( Fields ( "txt_pro=hide" ) , "btn_submit" );
			Assert.DoesNotContain ( "alert(" , web.Html );
			Assert.DoesNotContain ( "ddl_sites" , web.Html );
		}

		[Fact]
		public void DropDownList_ShowsChosenMonth_WithoutRefilling () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/_DropDownList.aspx" );
			// No button is posted: the list posts back on its own change, so its name is passed as
			// target.
			web.Post ( Fields ( "Ddl_main=第3月" ) , null , "Ddl_main" );
			Assert.Contains ( "<span id=\"Lbl_result\">第3月</span>" , web.Html );
			// Twelve options, one per month, shows the list was not filled again on postback.
			Assert.Equal ( 12 , Regex.Matches ( web.Html , "<option" ).Count );
		}

		[Fact]
		public void ListBox_SingleModeStaysAfterSubmit () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/_ListBox.aspx" );
			// The list starts in multiple-selection mode.
			Assert.Contains ( "<select name=\"Lb_main\" multiple=\"multiple\"" , web.Html );
			// The second selected month travels in more, because the fields dictionary cannot hold
			// Lb_main twice.
			var fifth = new[] { new KeyValuePair<string , string> ( "Lb_main" , "第5月" ) };
			web.Post ( Fields ( "Lb_main=第3月" ) , "Btn_submit" , more: fifth );
			Assert.Contains ( "您选择的是:第3月第5月</span>" , web.Html );
			// 选中两个月时换成单选模式：只留第一个选中项
			web.Post ( Fields ( "Rbl_Choose=单选模式&Lb_main=第3月" ) , null , "Rbl_Choose$0" , more: fifth );
			Assert.Contains ( "<option selected=\"selected\" value=\"第3月\">" , web.Html );
			Assert.DoesNotContain ( "<option selected=\"selected\" value=\"第5月\">" , web.Html );
			// Posted without the fifth month, the answer lists one month and the select renders
			// with a size and no multiple attribute.
			web.Post ( Fields ( "Rbl_Choose=单选模式&Lb_main=第3月" ) , "Btn_submit" );
			Assert.Contains ( "您选择的是:第3月</span>" , web.Html );
			Assert.Contains ( "<select name=\"Lb_main\" size=\"12\"" , web.Html );
		}

		/// <summary>
		/// 选中的运算符生效，不沿用上一次选择的类型（日期）与比较控件
		/// </summary>
		[Theory]
		[InlineData ( "CompareValidator.aspx" )]
		[InlineData ( "_CompareValidator.aspx" )]
		public void CompareValidator_UsesChosenOperator ( string page ) {
			var web = new Web ();
			web.Get ( Web.Books + "Books/" + page );
			// The data-type check is chosen first so that any type or compared control it sets
			// would still be in force when 大于 is chosen.
			web.Post ( Fields ( "Lb_ope=数据类型验证" ) , null , "Lb_ope" );
			web.Post ( Fields ( "Lb_ope=大于" ) , null , "Lb_ope" );
			// With 大于, 5 against 3 passes and 3 against 5 shows the message.
			web.Post ( Fields ( "Lb_ope=大于&Txt_1=5&Txt_2=3" ) , "Btn_submit" );
			Assert.DoesNotContain ( "不大于!" , web.Html );
			web.Post ( Fields ( "Lb_ope=大于&Txt_1=3&Txt_2=5" ) , "Btn_submit" );
			Assert.Contains ( "不大于!" , web.Html );
			// 和32比较 compares Txt_1 with the constant 32: 32 passes although Txt_2 is 3, and 31
			// fails although it equals Txt_2, so the second box plays no part.
			web.Post ( Fields ( "Lb_ope=和32比较" ) , null , "Lb_ope" );
			web.Post ( Fields ( "Lb_ope=和32比较&Txt_1=32&Txt_2=3" ) , "Btn_submit" );
			Assert.DoesNotContain ( "不等于32!" , web.Html );
			web.Post ( Fields ( "Lb_ope=和32比较&Txt_1=31&Txt_2=31" ) , "Btn_submit" );
			Assert.Contains ( "不等于32!" , web.Html );
		}

		static Dictionary<string , string> Fields ( string fields ) {
			var form = new Dictionary<string , string> ();
			// null and empty input both give an empty form, so callers never hand Post a null from
			// here.
			if ( fields == null ) return form;
			// Empty pieces from doubled or trailing & are dropped.
			foreach ( var kv in fields.Split ( new[] { '&' } , StringSplitOptions.RemoveEmptyEntries ) ) {
				// Splits at the first =, so t=a=b gives key t and value a=b; a piece with no =
				// makes i -1 and Substring throws.
				var i = kv.IndexOf ( '=' );
				// A repeated key keeps its last value, which is why a second Lb_main goes through
				// more.
				form[kv.Substring ( 0 , i )] = kv.Substring ( i + 1 );
			}
			return form;
		}
	}
}

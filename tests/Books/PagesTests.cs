using System.Collections.Generic;
using Xunit;

namespace Tests.Books {
	public class PagesTests {
		[Fact]
		public void WebControl_EchoesInput_AndWarnsWhenEmpty () {
			var web = new Web ();
			web.Get ( Web.Books + "Books/WebControl.aspx" );
			web.Post ( new Dictionary<string , string> { { "txt_input" , "你好" } } , "btn_submit" );
			Assert.Contains ( "<span id=\"lbl_text\">你好</span>" , web.Html );
			web.Post ( new Dictionary<string , string> { { "txt_input" , " " } } , "btn_submit" );
			Assert.Contains ( "您还没有输入那." , web.Html );
		}
	}
}

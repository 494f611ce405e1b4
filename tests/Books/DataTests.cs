/*
 * Drives the Books site's database pages, message board and a set of TestPage and TheExam pages
 * end to end through the Web client, with two helpers. Pubs writes to the authors table directly
 * so a test starts from rows it knows, and Click finds a LinkButton's postback target in the
 * current HTML and posts it. Each test keeps one Web instance, and later calls depend on the page
 * that instance holds from the previous call, so the order of Get, Click and Post matters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Books {
	/// <summary>
	/// 数据库页（DataGrids、留言板）与 TestPage、TheExam 的页
	/// </summary>
	public class DataTests {
		/// <summary>
		/// 点当前页上第一个文字为 text 的 LinkButton（__doPostBack）
		/// </summary>
		static void Click ( Web web , string text , Dictionary<string , string> fields = null ) {
			// The link is found by its rendered href: the target sits between HTML-encoded quotes,
			// the argument must be empty, and the link text must follow the closing quote and
			// bracket directly, so only a link whose whole text equals text matches. Only the
			// first such link on the page is used.
			var m = Regex.Match ( web.Html , "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + text + "<" );
			// Passing text as the message makes a failed lookup name the missing link.
			Assert.True ( m.Success , text );
			// The captured control name becomes the postback target; fields, when given, go with
			// it, for example the edited textbox value on 更新.
			web.Post ( fields , target: m.Groups[1].Value );
		}

		/// <summary>
		/// 在 pubs 里执行一条带 @id、@name 的 SQL
		/// </summary>
		static void Pubs ( string sql , string id , string name ) {
			// Each call opens and disposes its own connection, so statements are not grouped in a
			// transaction and any SQL error propagates and fails the test.
			using ( var conn = new SqlConnection ( "Data Source=localhost;Initial Catalog=pubs;User=sa;Password=;" ) ) {
				conn.Open ();
				var comm = new SqlCommand ( sql , conn );
				// Both parameters are always bound even when the SQL uses only one; the cleanup
				// delete passes an empty id that it never reads.
				comm.Parameters.AddWithValue ( "@id" , id );
				comm.Parameters.AddWithValue ( "@name" , name );
				comm.ExecuteNonQuery ();
			}
		}

		[Fact]
		public void DataGrids_PagesEditsUpdatesCancelsAndDeletesAuthors () {
			// The unique suffix keeps rows from earlier runs apart; characters 1 to 7 of name also
			// form the key, so for a suffix of 1234567890 the key is 000-1234567 and the last name
			// T1234567890. Unique must give at least seven characters or Substring throws.
			var name = "T" + Web.Unique ();
			Pubs ( "Insert Into authors (au_id,au_lname,au_fname) Values (@id,@name,'F')" , "000-" + name.Substring ( 1 , 7 ) , name );
			var web = new Web ();
			web.Get ( Web.Books + "Books/DataGrids.aspx" );
			// The seeded author must already appear on the first page before any editing.
			Assert.Contains ( name , web.Html );
			// The first 编辑 link must belong to the seeded row, since the next step looks up the
			// textbox whose value is that last name; if another row opened, box would be empty.
			Click ( web , "编辑" );
			var box = Regex.Match ( web.Html , "value=\"" + name + "\" name=\"([^\"]*)\"" ).Groups[1].Value;
			// Posting 更新 with the renamed value stores name plus U, which the page then lists.
			Click ( web , "更新" , new Dictionary<string , string> { { box , name + "U" } } );
			Assert.Contains ( "更新成功" , web.Html );
			Assert.Contains ( name + "U" , web.Html );
			// Opening edit and then cancelling must leave no 更新 link, so the row is back in read
			// mode.
			Click ( web , "编辑" );
			Click ( web , "取消" );
			Assert.DoesNotContain ( ">更新<" , web.Html );
			// The first row, now the renamed author, is deleted; since name is a prefix of the new
			// value, the absence check covers both spellings.
			Click ( web , "删除" );
			Assert.Contains ( "删除成功" , web.Html );
			Assert.DoesNotContain ( name , web.Html );
			// Paging checks use fixed author names from the sample data: one expected only on the
			// second page, one only on the first.
			Click ( web , "下一页" );
			Assert.Contains ( "Moss" , web.Html );
			Click ( web , "上一页" );
			Assert.Contains ( "Harlow" , web.Html );
			Assert.DoesNotContain ( "Moss" , web.Html );
		}

		/// <summary>
		/// 姓相同的两位作者：按姓删除一个也不删，报删除失败
		/// </summary>
		[Fact]
		public void DataGrids_SharedLastName_DeletesNone () {
			// Two authors share this last name but differ in key (000- and 001- prefixes), so a
			// delete keyed on the last name matches both rows.
			var name = "S" + Web.Unique ();
			Pubs ( "Insert Into authors (au_id,au_lname,au_fname) Values (@id,@name,'F')" , "000-" + name.Substring ( 1 , 7 ) , name );
			Pubs ( "Insert Into authors (au_id,au_lname,au_fname) Values (@id,@name,'G')" , "001-" + name.Substring ( 1 , 7 ) , name );
			var web = new Web ();
			web.Get ( Web.Books + "Books/DataGrids.aspx" );
			// The first 删除 link must hit one of the two shared-name rows for the failure message
			// to appear.
			Click ( web , "删除" );
			Assert.Contains ( "删除失败" , web.Html );
			// Exactly two matches means both rows are still listed, each showing the name once.
			Assert.Equal ( 2 , Regex.Matches ( web.Html , name ).Count );
			// Cleanup removes both rows by last name; the id argument is bound but unused.
			Pubs ( "Delete From authors Where au_lname=@name" , "" , name );
		}

		[Fact]
		public void Msg_NewMessage_AdminReply_EditUpdateDelete () {
			var name = "M" + Web.Unique ();
			var web = new Web ();
			web.Get ( Web.Books + "Books/Reply.aspx" );
			// A new message is posted as an anonymous visitor under the unique name.
			web.Post ( new Dictionary<string , string> { { "txt_name" , name } , { "txt_content" , "新留言" } } , "Btn_new" );
			// Captures the naming-container prefix of the row whose MsgID button shows the
			// not-replied image directly before the unique name, so later control names in that
			// row can be built from it.
			var row = Regex.Match ( web.Html , "name=\"([^\"]*)\\$Btn_MsgID\"[^>]*>\\s*<img[^>]*NotReplyed.GIF\"[^>]*>\\s*" + name ).Groups[1].Value;
			Assert.NotEqual ( "" , row );
			// Choosing the row before logging in only asks for a login.
			web.Post ( null , row + "$Btn_MsgID" );
			Assert.Contains ( "请先登录" , web.Html );
			// After the admin logs in on the same page, the reply goes out through the same
			// Btn_new button.
			web.Post ( new Dictionary<string , string> { { "TextBox1" , "admin" } , { "TextBox2" , "admin" } } , "Button1" );
			Assert.Contains ( "登陆成功" , web.Html );
			web.Post ( new Dictionary<string , string> { { "txt_content" , "回复" + name } } , "Btn_new" );
			// The row now shows the replied image before the name, and the reply text follows
			// later in the page; (.|\n) lets the match cross lines.
			Assert.Matches ( "IsReplyed.GIF\"[^>]*>\\s*" + name + "(.|\\n)*回复" + name , web.Html );
			// ctl00 is the generated id of an unnamed control in the row; posting it opens the row
			// for editing, after which the update and delete buttons are found by their visible
			// value.
			web.Post ( null , row + "$ctl00" );
			web.Post ( new Dictionary<string , string> { { row + "$txt_name" , name + "U" } } , Regex.Match ( web.Html , "name=\"([^\"]*)\" value=\"更新\"" ).Groups[1].Value );
			Assert.Contains ( "更新成功" , web.Html );
			Assert.Contains ( name + "U" , web.Html );
			web.Post ( null , row + "$ctl00" );
			// Deleting the message removes every occurrence of the name, the renamed one included.
			web.Post ( null , Regex.Match ( web.Html , "name=\"([^\"]*)\" value=\"删除\"" ).Groups[1].Value );
			Assert.Contains ( "删除成功" , web.Html );
			Assert.DoesNotContain ( name , web.Html );
		}

		[Theory]
		[InlineData ( "TestPage/HtmlEncode.aspx" , "&lt;script&gt;alert(&quot;the msg box&quot;);&lt;/script&gt;<br>this is" )]
		[InlineData ( "TestPage/OnlineCounter.aspx" , "the online people:" )]
		[InlineData ( "TestPage/SQLConnString.aspx" , "Initial Catalog=Books<br>The db has been opened!" )]
		[InlineData ( "TestPage/SendQueryString.aspx" , "国家=&quot;China&quot;省份=&quot;HuNan&quot;城市=&quot;ChangSha&quot;" )]
		[InlineData ( "TestPage/Session.aspx" , "the session has been cleared!" )]
		[InlineData ( "TestPage/Chapter/_12/ProduceErrot.aspx" , "<td>1</td><td>张工</td><td>2</td><td>数据库设计</td>" )]
		[InlineData ( "WelmeFen/TheExam/UserHostAddress.aspx" , "Your IP:127.0.0.1" )]
		[InlineData ( "WelmeFen/TheExam/ViewUnload.aspx" , "<title>ViewUnload</title>" )]
		[InlineData ( "TestPage/QueryString.aspx" , "传递过来的信息:国家=省份=城市=" )]
		public void Page_Shows ( string url , string text ) {
			// Each case needs only a plain GET: the text must appear in the first response, with
			// HTML encoding as rendered.
			Assert.Contains ( text , new Web ().Get ( Web.Books + url ) );
		}

		/// <summary>
		/// WebForm11 卸载时存下会话值，回答只是 ViewUnload.aspx 的输出
		/// </summary>
		[Fact]
		public void WebForm11_UnloadShowsViewUnloadOnly () {
			var html = new Web ().Get ( Web.Books + "WelmeFen/TheExam/WebForm11.aspx" );
			// The body starts with the unload marker and carries none of WebForm11's own markup.
			Assert.StartsWith ( "BeenUnload" , html );
			Assert.DoesNotContain ( "<title>WebForm11</title>" , html );
		}

		[Fact]
		public void Response_WritesGrid_RedirectsAndTransfersToPostBack () {
			var web = new Web ();
			web.Get ( Web.Books + "TestPage/Response.aspx" );
			Assert.Contains ( "This is the write method!" , web.Html );
			Assert.Contains ( "10.1.1.4" , web.Html );
			// The Response page is kept so the third button can be posted from it after navigating
			// away.
			var response = web.Html;
			web.Post ( null , "Button2" );
			// Button2 ends on PostBack.aspx, as the final URL shows.
			Assert.EndsWith ( "TestPage/PostBack.aspx" , web.Url );
			Assert.Contains ( "This is the first time to load page." , web.Html );
			// A postback on that page drops the first-load message, so the page tells first load
			// from postback.
			web.Post ( null , "btn_test" );
			Assert.DoesNotContain ( "This is the first time" , web.Html );
			// Restoring Html and Url makes the next Post build its form from the saved Response
			// page instead of PostBack.aspx.
			web.Html = response;
			web.Url = Web.Books + "TestPage/Response.aspx";
			web.Post ( null , "Button3" );
			// Button3 lands on a page showing the first-load message again.
			Assert.Contains ( "This is the first time to load page." , web.Html );
		}

		[Fact]
		public void CookiesAnother_ReadsTheCookieThatCookiesSet () {
			var web = new Web ();
			// The same Web instance is reused so the cookie set by the first page is sent to the
			// second, which prints the raw name/value pairs.
			Assert.StartsWith ( "John  Male" , web.Get ( Web.Books + "WelmeFen/TheExam/Cookies.aspx" ) );
			Assert.StartsWith ( "UserName=John&UserSex=Male" , web.Get ( Web.Books + "TestPage/CookiesAnother.aspx" ) );
		}

		[Fact]
		public void CheckCode_AnswersGif () {
			var web = new Web ();
			// GIF8 is the start of the GIF signature, so the body is an image, and the content
			// type must agree.
			Assert.StartsWith ( "GIF8" , web.Get ( Web.Books + "WelmeFen/TheExam/Web/CheckCode.aspx" ) );
			Assert.Equal ( "image/gif" , web.Response.Content.Headers.ContentType.MediaType );
		}
	}
}

/*
 * Calls the News data and base-class libraries directly, without pages: fees per type and per
 * user, text helpers, templates, types, user records, and the current request URL. Each test makes
 * rows whose names carry k, so it finds its own rows among existing data, and checks both the
 * returned row counts and what a later lookup reads back.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using WelmeFen.NS.Assistance;
using WelmeFen.NS.BaseClass;
using Xunit;

namespace Tests.News {
	/// <summary>
	/// WelmeFen.NS.Assistance 的 Data 中原先返回固定值的成员，与 WelmeFen.NS.BaseClass 的 GetCurrentUrl：直接调类库
	/// </summary>
	public class AssistanceTests {
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own Data and its own k.
		/// </summary>
		readonly Data a = new Data ();
		readonly string k = Web.Unique ();

		/// <summary>
		/// Hashes the same way as NewUser in AccountTests, so stored and given passwords compare
		/// equal.
		/// </summary>
		static string Md5 ( string pwd ) {
			return FormsAuthentication.HashPasswordForStoringInConfigFile ( pwd , "md5" );
		}

		[Fact]
		public void Fees_ForEachTypeAndGrade_AndWhatEachUserEarned () {
			var typeID = a.AddType ( "栏目" + k ).ToString ();
			var template = a.AddTemplate ( typeID , "t.htm" , "模板" ).ToString ();
			var userID = a.RegisterNewUser ( "u" + k , "记者" , Md5 ( "p" ) , "" , "2" ).ToString ();
			// The fee starts at 5 and is updated to 8.5, which UpdatePayOfType reports as one row
			// changed.
			var fee = a.AddPayForType ( "5" , typeID , "2" ).ToString ();
			Assert.Equal ( 1 , a.UpdatePayOfType ( fee , "8.5" ) );
			var pay = a.GetPayForEachType ().Select ( "TypeMoneyID=" + fee )[0];
			Assert.Equal ( "栏目" + k , pay["TypeName"] );
			Assert.Equal ( 8.5m , Convert.ToDecimal ( pay["Money"] ) );
			var news = new WelmeFen.NS.News.Data ();
			// Two news items by the user are added and passed, each under the type carrying that
			// fee.
			for ( int i = 0 ; i < 2 ; i++ )
				news.Pass ( news.Add ( typeID , userID , template , "标题" , "正文" , "k" , "来源" ).ToString () , userID , "u.html" , 2 );
			// The range runs from yesterday to two days ahead, so items passed today fall inside
			// it.
			var earned = a.GetUsersFeeList ( DateTime.Today.AddDays ( -1 ).ToString ( "yyyy-MM-dd" ) , DateTime.Today.AddDays ( 2 ).ToString ( "yyyy-MM-dd" ) ).Select ( "UserID=" + userID )[0];
			Assert.Equal ( 2 , Convert.ToInt32 ( earned["NewsCount"] ) );
			// The fee is 2 items × 8.5 = 17.
			Assert.Equal ( 17m , Convert.ToDecimal ( earned["Fee"] ) );
			Assert.Equal ( 1 , a.DeletePayOfType ( fee ) );
		}

		[Fact]
		public void TextHelpers_TrimLineBreaks_TakeTheTextOutOfTags_AndShortenTheTime () {
			// OurTrim drops the surrounding line breaks; OurRespace returns the text inside a tag
			// and, in the ref form, the opening and closing tags as well.
			Assert.Equal ( "标题" , a.OurTrim ( "\r\n标题\r\n" ) );
			Assert.Equal ( "标题" , a.OurRespace ( "<span class='main'>标题</span>" ) );
			string ltxt = null , rtxt = null;
			Assert.Equal ( "标题" , a.OurRespace ( "<span class='main'>标题</span>" , ref ltxt , ref rtxt ) );
			Assert.Equal ( "<span class='main'>" , ltxt );
			Assert.Equal ( "</span>" , rtxt );
			// The timestamp is cut to month and day in brackets, with leading zeros gone.
			Assert.Equal ( "(2-14)" , a.TrimTime ( "2005-02-14 10:20:00" ) );
		}

		[Fact]
		public void Templates_PathByName_AndDelete () {
			var typeID = a.AddType ( "栏目" + k ).ToString ();
			var id = a.AddTemplate ( typeID , k + ".htm" , "模板" + k ).ToString ();
			Assert.Equal ( k + ".htm" , a.GetPathByTemplateName ( "模板" + k ) );
			Assert.Equal ( 1 , a.DeleteTemplate ( id ) );
			// After deletion the lookup by name returns null.
			Assert.Null ( a.GetPathByTemplateName ( "模板" + k ) );
		}

		[Fact]
		public void Types_IDByName_UpdateAndDelete () {
			var id = a.AddType ( "栏目" + k ).ToString ();
			Assert.Equal ( id , a.GetTypeIDByTypeName ( "栏目" + k ) );
			Assert.Equal ( 1 , a.UpdateType ( id , "新栏目" + k ) );
			Assert.Equal ( id , a.GetTypeIDByTypeName ( "新栏目" + k ) );
			Assert.Equal ( 1 , a.DeleteType ( id ) );
			// An unknown type name gives the string 0, not null.
			Assert.Equal ( "0" , a.GetTypeIDByTypeName ( "新栏目" + k ) );
		}

		[Fact]
		public void Users_NameByID_PasswordsAndName () {
			var id = a.RegisterNewUser ( "u" + k , "昵称" , Md5 ( "old" ) , "a@example.com" , "2" ).ToString ();
			Assert.Equal ( "u" + k , a.GetUserNameByUserID ( id ) );
			// A wrong old password changes no row; the right one changes one.
			Assert.Equal ( 0 , a.UpdateUserPwd ( id , Md5 ( "wrong" ) , Md5 ( "new" ) ) );
			Assert.Equal ( 1 , a.UpdateUserPwd ( id , Md5 ( "old" ) , Md5 ( "new" ) ) );
			// UserLogin answers 2 here, the access value the user was registered with.
			Assert.Equal ( 2 , a.UserLogin ( "u" + k , Md5 ( "new" ) ) );
			// SetUserPwd replaces the password without needing the old one.
			Assert.Equal ( 1 , a.SetUserPwd ( id , Md5 ( "set" ) ) );
			Assert.Equal ( 2 , a.UserLogin ( "u" + k , Md5 ( "set" ) ) );
			Assert.Equal ( 1 , a.SetUserName ( id , "n" + k ) );
			Assert.Equal ( "n" + k , a.GetUserNameByUserID ( id ) );
			// After SetUserInfo the user is found by the new name.
			Assert.Equal ( 1 , a.SetUserInfo ( id , "i" + k , "i@example.com" ) );
			Assert.Equal ( id , a.GetUserIDByUserName ( "i" + k ) );
		}

		[Fact]
		public void GetCurrentUrl_IsTheUrlOfTheRequest () {
			// 先建页与控件（Mono 的 Page 构造时若有 HttpContext 会去读网站配置），再设当前请求
			var page = new PageCore ();
			var control = new UserControlCore ();
			// The query is part of the expected URL, and the request is also given it as its query
			// string.
			var url = "http://127.0.0.1:8082/Manage/Censor.aspx?ID=1";
			// HttpRequest takes a file name, the URL and the query string.
			HttpContext.Current = new HttpContext ( new HttpRequest ( "" , url , "ID=1" ) , new HttpResponse ( TextWriter.Null ) );
			try {
				Assert.Equal ( url , page.GetCurrentUrl () );
				Assert.Equal ( url , control.GetCurrentUrl () );
			} finally {
				// Clearing the context keeps this fake request from reaching later tests on the
				// thread.
				HttpContext.Current = null;
			}
		}
	}
}

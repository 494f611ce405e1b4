/*
 * Drives the public news pages through a Web session after seeding rows directly with the library
 * Data classes. Template makes a template for a type. Add stores a news item and, when asked,
 * passes it with a fixed static page path, so the expected link text is known in advance. The
 * front page test checks the newest passed item, title trimming, the date suffix, paging and the
 * footer. The search test checks that only passed items outside the recycle bin match, and the
 * comment test posts a comment and follows on to the list page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.News {
	/// <summary>
	/// 首页（NewsList、PageFooter）、搜索、评论
	/// </summary>
	public class FrontTests {
		/// <summary>
		/// 栏目的一个模板（不经页面）
		/// </summary>
		static string Template ( string typeId ) {
			// The unique suffix keeps template names distinct across runs; the new TemplateID is
			// returned as a string.
			return new WelmeFen.NS.Assistance.Data ().AddTemplate ( typeId , "t.htm" , "模板" + Web.Unique () ).ToString ();
		}

		/// <summary>
		/// 不经页面存一条新闻，pass 时审核通过，静态页地址为 2005-10-6/ID.html
		/// </summary>
		static string Add ( string typeId , string templateId , string title , string keywords , bool pass ) {
			var d = new WelmeFen.NS.News.Data ();
			var user = new WelmeFen.NS.Assistance.Data ().GetUserIDByUserName ( "admin" );
			var id = d.Add ( typeId , user , templateId , title , "<p>正文</p>" , keywords , "来源" ).ToString ();
			// Only passed items get a static page. The front and search pages link to this path
			// under Files, so the assertions build their hrefs from it.
			if ( pass ) d.Pass ( id , user , "2005-10-6/" + id + ".html" , 3 );
			return id;
		}

		[Fact]
		public void FrontPage_LatestPassedNews_TrimmedDated_Paged_WithFooter () {
			var type = new WelmeFen.NS.Assistance.Data ().GetTypeIDByTypeName ( "国际新闻" );
			var template = Template ( type );
			var k = Web.Unique ();
			var ids = new List<string> ();
			// Eleven passed items share the prefix and keyword k. The assertions expect newest
			// first and ten to a page, so ids[10] is on page one and ids[0] falls onto page two.
			for ( int i = 0 ; i < 11 ; i++ ) ids.Add ( Add ( type , template , "国际标题" + k + i , k , true ) );
			var web = new Web ();
			web.Get ( Web.News + "Default.aspx" );
			// Shown titles are trimmed. With the four-character prefix plus the first six
			// characters of k, ten characters are kept, then two dots, then today's month/day in
			// invariant culture. {0} is filled with an id.
			var item = "href='/Files/2005-10-6/{0}.html'>国际标题" + k.Substring ( 0 , 6 ) + "..</a>(" + DateTime.Today.ToString ( "M/d" , System.Globalization.CultureInfo.InvariantCulture ) + ")";
			Assert.Contains ( string.Format ( item , ids[10] ) , web.Html );
			Assert.DoesNotContain ( ids[0] + ".html" , web.Html );
			Assert.Contains ( "<span id=\"PageFooter1_companyName\">WelmeFen</span> <span id=\"PageFooter1_siteDomain\">www.welmefen.com</span>" , web.Html );
			// Next page is posted as a __doPostBack on the link button, carrying the page's hidden
			// fields.
			web.Post ( null , target: "NewsList1$lbNextPage" );
			Assert.Contains ( "<span id=\"NewsList1_lblCurrentPageIndex\">2</span>" , web.Html );
			Assert.Contains ( string.Format ( item , ids[0] ) , web.Html );
			web.Post ( null , target: "NewsList1$lbLastPage" );
			Assert.Contains ( string.Format ( item , ids[10] ) , web.Html );
		}

		[Fact]
		public void Search_PassedNotInBin_ByKeywordsAndType_Paged_Trimmed () {
			var a = new WelmeFen.NS.Assistance.Data ();
			var name = "栏目" + Web.Unique ();
			var type = a.AddType ( name ).ToString ();
			var template = Template ( type );
			var k = Web.Unique ();
			var title = "标题" + k + new string ( '长' , 30 );
			Add ( type , template , title , k , true );
			for ( int i = 1 ; i < 11 ; i++ ) Add ( type , template , "标题" + i , k , true );
			Add ( type , template , "未审核" , k , false );
			// One passed item is put in the recycle bin. It and the unpassed one must both stay
			// out of the total of eleven.
			new WelmeFen.NS.News.Data ().PutInRecycle ( int.Parse ( Add ( type , template , "回收站" , k , true ) ) , "1" );
			var web = new Web ();
			web.Get ( Web.News + "Web/Search.aspx" );
			web.Post ( new Dictionary<string , string> { { "ddl_Type" , name } , { "txtKeywords" , k } , { "btnSearch.x" , "1" } , { "btnSearch.y" , "1" } } );
			Assert.Contains ( "记录总数：<font color=\"blue\"><b>11</b>" , web.Html );
			// Results are counted by their static page hrefs: ten on page one and one on page two.
			Assert.Equal ( 10 , Regex.Matches ( web.Html , "href='../Files/2005-10-6/" ).Count );
			web.Post ( null , target: "AspNetPager1" , argument: "2" );
			Assert.Equal ( 1 , Regex.Matches ( web.Html , "href='../Files/2005-10-6/" ).Count );
			// The long title is cut to 30 characters plus two dots: two characters of prefix, the
			// eight of k, then 20 of the filler.
			Assert.Contains ( ">" + title.Substring ( 0 , 30 ) + "..</a>" , web.Html );
			// 在第 2 页上再搜只有一条的词：从第一页列起
			web.Post ( new Dictionary<string , string> { { "ddl_Type" , name } , { "txtKeywords" , "标题" + k } , { "btnSearch.x" , "1" } , { "btnSearch.y" , "1" } } );
			// Only the first item's title has the prefix followed directly by k, so the count
			// drops to one and that row shows on page one.
			Assert.Contains ( "记录总数：<font color=\"blue\"><b>1</b>" , web.Html );
			Assert.Equal ( 1 , Regex.Matches ( web.Html , "href='../Files/2005-10-6/" ).Count );
		}

		[Fact]
		public void Comment_StoresNameIpText_ThenCommentListShowsIt () {
			var type = new WelmeFen.NS.Assistance.Data ().GetTypeIDByTypeName ( "国际新闻" );
			// The item is not passed; the comment page is reached by its ID alone.
			var id = Add ( type , Template ( type ) , "标题" , "" , false );
			var k = Web.Unique ();
			var web = new Web ();
			web.Get ( Web.News + "Web/Comment.aspx?ID=" + id );
			// Name and text carry k so they can be found again on the list page.
			web.Post ( new Dictionary<string , string> { { "Comment1$txtName" , "读者" + k } , { "Comment1$txtComment" , "评论" + k } } , "Comment1$btnSubmit" );
			Assert.EndsWith ( "/Web/CommentList.aspx?id=" + id , web.Url );
			// The list shows the submitter's address after the name. The assertion expects the
			// loopback address, so the site must be reached locally.
			Assert.Contains ( "读者" + k + "（127.0.0.1）：<br>" , web.Html );
			Assert.Contains ( "评论" + k , web.Html );
		}
	}
}

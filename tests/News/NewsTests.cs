/*
 * Exercises the management pages for adding, censoring and showing news, logged in as admin
 * through Web.NewsLogin. NewType creates a type in the database and uploads its template through
 * the page. AddByData stores an unpassed item directly with that type's first template, while
 * AddByPage walks the whole add form: three uploads, a submit, a step back, a second submit and a
 * confirm. Option and Select read select values and row checkbox names out of the current HTML so
 * later posts can name them, and Find looks an item up again by its keywords. The censor tests
 * post the type and pass lists in order before acting on checked rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.News {
	/// <summary>
	/// 添加新闻、审核（静态页）、查看新闻
	/// </summary>
	public class NewsTests {
		// 1x1 的 PNG
		static readonly byte[] Png = Convert.FromBase64String ( "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==" );

		/// <summary>
		/// Cuts out the whole select with that name (Singleline lets .*? cross lines; the lazy
		/// match stops at the first closing tag). It returns the value of the option whose text
		/// matches exactly, or an empty string if either is missing.
		/// </summary>
		static string Option ( string html , string select , string text ) {
			var s = Regex.Match ( html , "<select[^>]*name=\"" + Regex.Escape ( select ) + "\".*?</select>" , RegexOptions.Singleline ).Value;
			return Regex.Match ( s , "<option[^>]*value=\"([^\"]*)\">" + Regex.Escape ( text ) + "</option>" ).Groups[1].Value;
		}

		/// <summary>
		/// 新栏目，经 AddTemplate.aspx 上传 tests/News/template.htm 作它的模板
		/// </summary>
		static string NewType ( Web web ) {
			var type = "栏目" + Web.Unique ();
			new WelmeFen.NS.Assistance.Data ().AddType ( type );
			web.Get ( Web.News + "Manage/AddTemplate.aspx" );
			// The template file is read from a path relative to the test output directory.
			var template = File.ReadAllBytes ( Path.Combine ( AppDomain.CurrentDomain.BaseDirectory , "../News/template.htm" ) );
			// The type list posts IDs, but the test knows only the name, so the value is looked up
			// on the page. The file key uses the field|filename|content-type form that Web.Post
			// splits.
			web.Post ( new Dictionary<string , string> { { "ddl_type" , Option ( web.Html , "ddl_type" , type ) } , { "txtName" , type + "模板" } } , "btnSubmit" ,
				files: new Dictionary<string , byte[]> { { "fileTemplate|template.htm|text/html" , template } } );
			return type;
		}

		/// <summary>
		/// 不经页面直接存一条新闻（不带图片与附件），返回 NewsID
		/// </summary>
		static string AddByData ( string type , string title , string keywords ) {
			var a = new WelmeFen.NS.Assistance.Data ();
			// The first template row also carries the TypeID, so the type needs at least one
			// template; NewType uploads one.
			var row = a.GetTemplateListByTypeName ( type ).Rows[0];
			return new WelmeFen.NS.News.Data ().Add ( row["TypeID"].ToString () , a.GetUserIDByUserName ( "admin" ) , row["TemplateID"].ToString () , title , "<p>正文</p>" , keywords , "来源" ).ToString ();
		}

		static string Find ( string type , string keywords , bool pass ) {
			// Takes the first match, so callers pass keywords that belong to one item only.
			return new WelmeFen.NS.News.Data ().SearchNotInRecycleByKeywords ( keywords , type , pass ).Rows[0]["NewsID"].ToString ();
		}

		/// <summary>
		/// 经 AddNews.aspx 添加带标题图片、正文图片与附件的新闻：选栏目、三次上传、提交、上一步、再提交、确定。
		/// confirm 为确认页，返回 NewsID
		/// </summary>
		static string AddByPage ( Web web , string type , string k , out string confirm ) {
			web.Get ( Web.News + "Manage/AddNews.aspx" );
			// Selecting the type posts back with ddl_type as event target. That refills the
			// template list, which the next line reads.
			var form = new Dictionary<string , string> { { "ddl_type" , Option ( web.Html , "ddl_type" , type ) } };
			web.Post ( form , target: "ddl_type" );
			form["ddlTemplate"] = Option ( web.Html , "ddlTemplate" , type + "模板" );
			form["txtTitlePicName"] = "标题图" + k;
			// Each upload is its own multipart postback. The same form dictionary is posted each
			// time, so the chosen type and template stay selected.
			web.Post ( form , "btnUploadTitlePic" , files: new Dictionary<string , byte[]> { { "fileTitlePic|t.png|image/png" , Png } } );
			Assert.Contains ( "图片上传成功！" , web.Html );
			form["txtContentPicName"] = "正文图" + k;
			web.Post ( form , "btnUploadContentPic" , files: new Dictionary<string , byte[]> { { "fileContentPic|c.png|image/png" , Png } } );
			form["txtAttachName"] = "附件" + k;
			web.Post ( form , "btnUploadAttach" , files: new Dictionary<string , byte[]> { { "fileAttach|a.txt|text/plain" , new byte[] { 65 , 66 } } } );
			Assert.Contains ( "附件上传成功！" , web.Html );
			form["txtTitle"] = "标题" + k;
			form["txtFrom"] = "来源";
			form["txtKeywords"] = k;
			form["txtContent"] = "<p>正文" + k + "</p>";
			// The first submit shows the confirm page, which is kept for the caller.
			web.Post ( form , "btnSubmit" );
			confirm = web.Html;
			// Previous must lead back to the edit form. The test then submits again and confirms
			// with OK, which stores the news.
			web.Post ( null , "btnPrevious" );
			Assert.Contains ( "name=\"txtTitle\"" , web.Html );
			web.Post ( form , "btnSubmit" );
			web.Post ( null , "btnOK" );
			Assert.Contains ( "上传成功！" , web.Html );
			// The stored item is not yet passed, so it is found with pass false.
			return Find ( type , k , false );
		}

		[Fact]
		public void AddNews_TypeListsTemplates_UploadsConfirmAndStore () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var type = NewType ( web );
			var k = Web.Unique ();
			string confirm;
			var id = AddByPage ( web , type , k , out confirm );
			Assert.Contains ( "标题" + k , confirm );
			Assert.Contains ( "标题图" + k , confirm );
			Assert.Contains ( "正文图" + k , confirm );
			Assert.Contains ( "附件" + k , confirm );
			// The confirm page shows values as text, so it must have no txtTitle input.
			Assert.DoesNotContain ( "name=\"txtTitle\"" , confirm );
			var a = new WelmeFen.NS.Assistance.Data ();
			Assert.Equal ( "标题图" + k , a.GetTitlePics ( id ).Rows[0]["TitlePictureName"] );
			Assert.Equal ( "正文图" + k , a.GetContentPics ( id ).Rows[0]["ContentPictureName"] );
			Assert.Equal ( "附件" + k , a.GetAttaches ( id ).Rows[0]["AttachName"] );
			// 字数：正文去掉标记后的字符数
			var news = new WelmeFen.NS.News.Business ( id );
			news.Init ();
			// For content <p>正文k</p> the count is 2 + 8 = 10 characters.
			Assert.Equal ( ( "正文" + k ).Length.ToString () , news.Words );
			// 从有模板的栏目换到没有模板的栏目：模板列表随之清空，不能提交
			var none = "栏目" + Web.Unique ();
			a.AddType ( none );
			web.Get ( Web.News + "Manage/AddNews.aspx" );
			var form = new Dictionary<string , string> { { "ddl_type" , Option ( web.Html , "ddl_type" , type ) } };
			web.Post ( form , target: "ddl_type" );
			// A type that has a template is selected first, so the list is filled and the test
			// shows it is cleared on the change.
			form["ddl_type"] = Option ( web.Html , "ddl_type" , none );
			web.Post ( form , target: "ddl_type" );
			web.Post ( form , "btnSubmit" );
			Assert.Contains ( "缺少模板" , web.Html );
		}

		[Fact]
		public void AddNews_UploadMessages () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			web.Get ( Web.News + "Manage/AddNews.aspx" );
			// An empty file map still makes a multipart post, but with no file part in it.
			var none = new Dictionary<string , byte[]> ();
			// A name of a single space must be rejected like an empty one.
			web.Post ( new Dictionary<string , string> { { "txtTitlePicName" , " " } } , "btnUploadTitlePic" , files: new Dictionary<string , byte[]> { { "fileTitlePic|t.png|image/png" , Png } } );
			Assert.Contains ( "图片名不能为空！" , web.Html );
			web.Post ( new Dictionary<string , string> { { "txtContentPicName" , "图" } } , "btnUploadContentPic" , files: none );
			Assert.Contains ( "必须上传图片！" , web.Html );
			web.Post ( new Dictionary<string , string> { { "txtAttachName" , "" } } , "btnUploadAttach" , files: new Dictionary<string , byte[]> { { "fileAttach|a.txt|text/plain" , new byte[] { 65 } } } );
			Assert.Contains ( "附件名不能为空！" , web.Html );
			web.Post ( new Dictionary<string , string> { { "txtAttachName" , "附件" } } , "btnUploadAttach" , files: none );
			Assert.Contains ( "必须上传文件！" , web.Html );
			// An .aspx name is refused even with a text content type, so the check the test
			// expects is on the file name.
			web.Post ( new Dictionary<string , string> { { "txtAttachName" , "页" } } , "btnUploadAttach" , files: new Dictionary<string , byte[]> { { "fileAttach|a.aspx|text/plain" , new byte[] { 65 } } } );
			Assert.Contains ( "附件不能是服务器执行的文件！" , web.Html );
			// 接连上传的两个附件存成两个文件
			var k = Web.Unique ();
			// Both uploads use the same file name a.txt, so two distinct stored paths show the
			// stored name does not come from the upload name alone.
			foreach ( var n in new[] { "甲" , "乙" } )
				web.Post ( new Dictionary<string , string> { { "txtAttachName" , n + k } } , "btnUploadAttach" , files: new Dictionary<string , byte[]> { { "fileAttach|a.txt|text/plain" , new byte[] { 65 } } } );
			using ( var conn = new SqlConnection ( "Data Source=localhost;Initial Catalog=NewsSystem;User=sa;Password=;" ) ) {
				conn.Open ();
				// Counts distinct AttachPath values for the two names; 2 means each upload got its
				// own file.
				var comm = new SqlCommand ( "Select Count(Distinct AttachPath) From NS_Attach Where AttachName In (@a,@b)" , conn );
				comm.Parameters.AddWithValue ( "@a" , "甲" + k );
				comm.Parameters.AddWithValue ( "@b" , "乙" + k );
				Assert.Equal ( 2 , Convert.ToInt32 ( comm.ExecuteScalar () ) );
			}
		}

		static string Select ( Web web , string id ) {
			// Finds the row whose first cell is the ID and returns the name of the first input in
			// the next cell, the row checkbox that the censor buttons need.
			return Regex.Match ( web.Html , "<td>" + id + "</td>\\s*<td>\\s*<input[^>]*name=\"([^\"]+)\"" ).Groups[1].Value;
		}

		[Fact]
		public void Censor_ListsByTypeAndPass_PagesAndSearches () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var type = NewType ( web );
			var k = Web.Unique ();
			// Keywords are k+i, so k+"10" later matches only the last item.
			for ( int i = 0 ; i < 11 ; i++ ) AddByData ( type , "标题" + i , k + i );
			web.Get ( Web.News + "Manage/Censor.aspx" );
			// With the pass list at its default, the test expects none of these unpassed rows.
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } } , target: "drplst_Type" );
			Assert.Contains ( "记录总数：<font color=\"blue\"><b>0</b>" , web.Html );
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } , { "drplst_Pass" , "未审核" } } , target: "drplst_Pass" );
			Assert.Contains ( "记录总数：<font color=\"blue\"><b>11</b>" , web.Html );
			// Ten checkboxes on page one and one on page two: the grid pages by ten.
			Assert.Equal ( 10 , Regex.Matches ( web.Html , "type=\"checkbox\"" ).Count );
			// Every postback resends both lists, so the pager and the search keep the filters.
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } , { "drplst_Pass" , "未审核" } } , target: "AspNetPager1" , argument: "2" );
			Assert.Equal ( 1 , Regex.Matches ( web.Html , "type=\"checkbox\"" ).Count );
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } , { "drplst_Pass" , "未审核" } , { "tbox_KeyWords" , k + "10" } } , "btn_Search" );
			Assert.Contains ( ">标题10</a>" , web.Html );
			Assert.Equal ( 1 , Regex.Matches ( web.Html , "type=\"checkbox\"" ).Count );
		}

		[Fact]
		public void Censor_RecycleRestoreDelete () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var type = NewType ( web );
			var k = Web.Unique ();
			var id = AddByData ( type , "标题" + k , k );
			var form = new Dictionary<string , string> { { "drplst_Type" , type } , { "drplst_Pass" , "未审核" } };
			web.Get ( Web.News + "Manage/Censor.aspx" );
			web.Post ( form , target: "drplst_Type" );
			web.Post ( form , target: "drplst_Pass" );
			// A copy of form adds the row checkbox, so form itself stays reusable for later steps.
			web.Post ( new Dictionary<string , string> ( form ) { { Select ( web , id ) , "on" } } , "btn_PutInRecycle" );
			Assert.Contains ( "记录放入回收站成功." , web.Html );
			// With its only item in the bin, the type's unpassed list outside the bin is null
			// rather than an empty table.
			Assert.Null ( new WelmeFen.NS.News.Data ().GetListNotInRecycleByTypeName ( type , false ) );
			form["drplst_del"] = "已删除";
			// Each phase reloads the page and replays the list posts in order, since each
			// selection is a postback that changes what the next list or grid shows.
			web.Get ( Web.News + "Manage/Censor.aspx" );
			web.Post ( form , target: "drplst_Type" );
			web.Post ( form , target: "drplst_Pass" );
			// Selecting 已删除 in drplst_del switches the grid to the recycle bin.
			web.Post ( form , target: "drplst_del" );
			Assert.Contains ( ">标题" + k + "</a>" , web.Html );
			web.Post ( new Dictionary<string , string> ( form ) { { Select ( web , id ) , "on" } } , "btn_restore" );
			Assert.Contains ( "还原成功." , web.Html );
			// After the restore, the item is found outside the bin again by its keywords.
			Assert.Equal ( id , Find ( type , k , false ) );
			form["drplst_del"] = "未删除";
			web.Get ( Web.News + "Manage/Censor.aspx" );
			web.Post ( form , target: "drplst_Type" );
			web.Post ( form , target: "drplst_Pass" );
			web.Post ( new Dictionary<string , string> ( form ) { { Select ( web , id ) , "on" } } , "btn_Delete" );
			Assert.Contains ( "删除成功." , web.Html );
			// After the delete, GetNews returns null for the ID.
			Assert.Null ( new WelmeFen.NS.News.Data ().GetNews ( id ) );
		}

		[Fact]
		public void Censor_PassBuildsStaticPage_WhoseLinksResolve () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var type = NewType ( web );
			var k = Web.Unique ();
			// first shares keyword k with the paged item, so once both are passed it shows as
			// related news on that item's page.
			var first = AddByData ( type , "标题一" + k , k );
			string confirm;
			var id = AddByPage ( web , type , k , out confirm );
			var form = new Dictionary<string , string> { { "drplst_Type" , type } , { "drplst_Pass" , "未审核" } };
			foreach ( var n in new[] { first , id } ) {
				web.Get ( Web.News + "Manage/Censor.aspx" );
				web.Post ( form , target: "drplst_Type" );
				web.Post ( form , target: "drplst_Pass" );
				// Pass with grade 3 builds the static page. The list posts are replayed for each
				// item because every pass reloads the grid.
				web.Post ( new Dictionary<string , string> ( form ) { { Select ( web , n ) , "on" } , { "ddlGrade" , "3" } } , "btn_Pass" );
				Assert.Contains ( "审查记录成功." , web.Html );
			}
			web.Get ( Web.News + "Manage/Censor.aspx" );
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } } , target: "drplst_Type" );
			// Refresh rebuilds the static page of the checked item.
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } , { Select ( web , id ) , "on" } } , "btnRefresh" );
			Assert.Contains ( "刷新成功！" , web.Html );
			web.Get ( Web.News + "Manage/Censor.aspx" );
			web.Post ( new Dictionary<string , string> { { "drplst_Type" , type } } , target: "drplst_Type" );
			// The link is relative: ../Files/, a yyyy-MM-dd folder, then ID.html.
			var page = Regex.Match ( web.Html , "href='([^']*/" + id + "\\.html)'" ).Groups[1].Value;
			Assert.Matches ( "^\\.\\./Files/\\d{4}-\\d\\d-\\d\\d/" + id + "\\.html$" , page );
			web.Get ( page );
			Assert.Equal ( HttpStatusCode.OK , web.Response.StatusCode );
			Assert.Contains ( "<h1>标题" + k + "</h1>" , web.Html );
			Assert.Contains ( "正文图" + k , web.Html );
			var links = Regex.Matches ( web.Html , "(?:src|href) ?='([^']*)'" );
			Assert.Equal ( 5 , links.Count );	// 正文图片、附件、相关新闻、发表评论、查看评论
			var pageUrl = web.Url;
			// The related link is matched with the space before = that the page has, and it points
			// to first's page.
			var related = Regex.Match ( web.Html , "href ='(\\.\\./[^/]+/" + first + "\\.html)'" ).Groups[1].Value;
			foreach ( Match m in links ) {
				// Url is reset before each link so relative links resolve against the static page,
				// not the last page fetched.
				web.Url = pageUrl;
				// Hrefs are HTML-decoded first, because entities in the markup would otherwise be
				// sent literally.
				web.Get ( System.Web.HttpUtility.HtmlDecode ( m.Groups[1].Value ) );
				Assert.Equal ( HttpStatusCode.OK , web.Response.StatusCode );
			}
			web.Url = pageUrl;
			web.Get ( related );
			Assert.Contains ( "<h1>标题一" + k + "</h1>" , web.Html );
		}

		[Fact]
		public void ShowNews_ShowsNewsAndDeletesAttach_OrGivesMessages () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var type = NewType ( web );
			var k = Web.Unique ();
			var id = AddByData ( type , "标题" + k , k );
			var a = new WelmeFen.NS.Assistance.Data ();
			// Picture and attachment rows are added, then linked to the item by the Set calls.
			a.SetTitlePic ( id , a.AddTitlePic ( "0" , "标题图" + k , k + ".jpg" ).ToString () );
			a.SetContentPic ( id , a.AddContentPic ( "0" , "正文图" + k , k + ".jpg" ).ToString () );
			a.SetAttach ( id , a.AddAttach ( "0" , "附件" + k , k + ".txt" ).ToString () );
			web.Get ( Web.News + "Manage/ShowNews.aspx?ID=" + id );
			Assert.Contains ( "<span id=\"lbl_Title\">标题" + k + "</span>" , web.Html );
			Assert.Contains ( "<span id=\"lbl_Grade\">未审核</span>" , web.Html );
			Assert.Contains ( "src='../Files/TitlePicture/" + k + ".jpg'" , web.Html );
			Assert.Contains ( "src='../Files/ContentPics/" + k + ".jpg'" , web.Html );
			Assert.Contains ( "附件" + k , web.Html );
			// The delete link's postback target is read from the __doPostBack call, where &#39; is
			// the escaped quote.
			var delete = Regex.Match ( web.Html , "__doPostBack\\(&#39;([^&]*lbDelete)&#39;" ).Groups[1].Value;
			web.Post ( null , target: delete );
			Assert.DoesNotContain ( "附件" + k , web.Html );
			// GetAttaches returns null once the item has no attachment.
			Assert.Null ( a.GetAttaches ( id ) );
			// Without an ID the page reports illegal access; with an ID that matches nothing it
			// reports a query error.
			web.Get ( Web.News + "Manage/ShowNews.aspx" );
			Assert.Contains ( "非法访问." , web.Html );
			web.Get ( Web.News + "Manage/ShowNews.aspx?ID=999999999" );
			Assert.Contains ( "数据库查询错误" , web.Html );
		}
	}
}

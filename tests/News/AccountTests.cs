/*
 * Covers login, access levels, user creation and user management on the News site. Users are
 * created either directly through the data class by NewUser, with an MD5 hash of pwd and a chosen
 * access value, or through the AddUser page; logins go through Web.NewsLogin, whose returned Web
 * holds the landing page's Html and Url. Row scrapes the management grid so a test can find the
 * inputs belonging to one user without knowing their generated names. Each test makes its own
 * unique names, so no test depends on rows left by another.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Security;
using Xunit;

namespace Tests.News {
	/// <summary>
	/// 登陆、添加用户、用户管理、各级权限
	/// </summary>
	public class AccountTests {
		/// <summary>
		/// 不经页面直接加一个用户（密码 pwd）
		/// </summary>
		static string NewUser ( string access ) {
			// Storing the MD5 hash of pwd lets the later page logins with pwd succeed, as the
			// tests show; the email is left empty.
			var name = "u" + Web.Unique ();
			new WelmeFen.NS.Assistance.Data ().RegisterNewUser ( name , "昵称" , FormsAuthentication.HashPasswordForStoringInConfigFile ( "pwd" , "md5" ) , "" , access );
			return name;
		}

		[Fact]
		public void UserLogin_EachAnswer_SessionAndRedirect_Clear () {
			// Each failure has its own message: unknown name, wrong password, a level-3 account,
			// and a name with a space.
			Assert.Contains ( "用户不存在。" , Web.NewsLogin ( "u" + Web.Unique () , "pwd" ).Html );
			Assert.Contains ( "密码错误。" , Web.NewsLogin ( "admin" , "pwd" ).Html );
			Assert.Contains ( "对不起,您不允许登陆！" , Web.NewsLogin ( NewUser ( "3" ) , "pwd" ).Html );
			Assert.Contains ( "用户名含有非法信息！" , Web.NewsLogin ( "ad min" , "admin" ).Html );
			// A valid admin login without a target lands on Manage/Default.aspx; with a third
			// argument it lands on that page.
			Assert.EndsWith ( "/Manage/Default.aspx" , Web.NewsLogin ( "admin" , "admin" ).Url );
			Assert.Contains ( "您好,admin!<br>您的身份是:系统管理员" , Web.NewsLogin ( "admin" , "admin" , "Manage/Welcome.aspx" ).Html );
			// 别的站点的 PreViewPage：登陆后仍到管理首页
			var other = new Web ( false );
			// A PreViewPage on a foreign host must not be followed after login.
			other.Get ( Web.News + "Passport/UserLogin.aspx?PreViewPage=http://elsewhere.invalid/" );
			other.Post ( new Dictionary<string , string> { { "Login1:UserName" , "admin" } , { "Login1:UserPwd" , "admin" } } , target: "Login1" , argument: "Login" );
			Assert.EndsWith ( "/Manage/Default.aspx" , other.Response.Headers.Location.ToString () );
			var web = new Web ();
			web.Get ( Web.News + "Passport/UserLogin.aspx" );
			// Clear with filled credentials must not log in; the following Welcome request is sent
			// back to the login page.
			web.Post ( new Dictionary<string , string> { { "Login1:UserName" , "admin" } , { "Login1:UserPwd" , "admin" } } , target: "Login1" , argument: "Clear" );
			web.Get ( Web.News + "Manage/Welcome.aspx" );
			Assert.Contains ( "Passport/UserLogin.aspx?PreViewPage=" , web.Url );
		}

		[Fact]
		public void Security_LoginPageWithPreViewPage_AndEachLevel () {
			var web = new Web ();
			// An anonymous request for a manage page is redirected to login with the page's full
			// URL in PreViewPage, URL-encoded, hence the decode.
			web.Get ( Web.News + "Manage/AddType.aspx" );
			Assert.Contains ( "/Passport/UserLogin.aspx?PreViewPage=" + Web.News + "Manage/AddType.aspx" , System.Web.HttpUtility.UrlDecode ( web.Url ) );
			// After login the user is sent back to AddType, where a level-2 account is refused as
			// not admin.
			web.Post ( new Dictionary<string , string> { { "Login1:UserName" , NewUser ( "2" ) } , { "Login1:UserPwd" , "pwd" } } , target: "Login1" , argument: "Login" );
			Assert.Contains ( "权限不够！要求是管理员." , web.Html );
			Assert.Contains ( "权限不够！要求是管理员或者新闻审查员." , web.Get ( Web.News + "Manage/Censor.aspx" ) );
			// Level 2 is shown as 新闻记者 on the welcome page.
			Assert.Contains ( "您的身份是:新闻记者" , web.Get ( Web.News + "Manage/Welcome.aspx" ) );
			// A level-1 account gets the Censor page's type dropdown but is still refused user
			// management.
			web = Web.NewsLogin ( NewUser ( "1" ) , "pwd" , "Manage/Censor.aspx" );
			Assert.Contains ( "id=\"drplst_Type\"" , web.Html );
			Assert.Contains ( "权限不够！要求是管理员." , web.Get ( Web.News + "Passport/UserManage.aspx" ) );
		}

		[Fact]
		public void ManageHome_LinksOpen_WelcomeGreets_LogoutClearsSession () {
			var web = Web.NewsLogin ( "admin" , "admin" );
			var home = web.Html;
			// The admin home must list exactly nine .aspx links; each relative link is opened
			// under Manage/ and must answer 200 without a permission refusal.
			var links = Regex.Matches ( home , "href=\"([^\"]+\\.aspx)\"" );
			Assert.Equal ( 9 , links.Count );
			foreach ( Match m in links ) {
				web.Get ( Web.News + "Manage/" + m.Groups[1].Value );
				Assert.Equal ( System.Net.HttpStatusCode.OK , web.Response.StatusCode );
				Assert.DoesNotContain ( "权限不够" , web.Html );
			}
			Assert.Contains ( "您好,admin!<br>您的身份是:系统管理员" , web.Get ( Web.News + "Manage/Welcome.aspx" ) );
			// Default.aspx is loaded again because the logout button lives there and the loop left
			// the Welcome page current.
			web.Get ( Web.News + "Manage/Default.aspx" );
			Assert.Contains ( "您已经安全退出了系统。" , web.Post ( null , "UserLogout1$btn_Logout" ) );
			web.Get ( Web.News + "Manage/Welcome.aspx" );
			// After logout a protected page redirects to login again.
			Assert.Contains ( "Passport/UserLogin.aspx?PreViewPage=" , web.Url );
		}

		[Fact]
		public void AddType_AndAddTemplate_HtmlOnly () {
			var web = Web.NewsLogin ( "admin" , "admin" , "Manage/AddType.aspx" );
			var type = "栏目" + Web.Unique ();
			// A unique type name is added; posting the same name again from a fresh form fails.
			Assert.Contains ( "添加成功." , web.Post ( new Dictionary<string , string> { { "tbox_TypName" , type } } , "btn_Submit" ) );
			web.Get ( Web.News + "Manage/AddType.aspx" );
			Assert.Contains ( "类型注册失败." , web.Post ( new Dictionary<string , string> { { "tbox_TypName" , type } } , "btn_Submit" ) );
			web.Get ( Web.News + "Manage/AddTemplate.aspx" );
			// The new type's numeric id is read from the template page's dropdown.
			var value = Regex.Match ( web.Html , "<option value=\"(\\d+)\">" + type + "</option>" ).Groups[1].Value;
			var form = new Dictionary<string , string> { { "ddl_type" , value } , { "txtName" , type + "模板" } };
			var text = System.Text.Encoding.UTF8.GetBytes ( "<html>$Title$</html>" );
			// Each files key packs field name, file name and content type separated by |; a .txt
			// upload is refused.
			Assert.Contains ( "上传失败，必须上传html文件！" , web.Post ( form , "btnSubmit" , files: new Dictionary<string , byte[]> { { "fileTemplate|t.txt|text/plain" , text } } ) );
			// The refused upload leaves no template stored for the type.
			Assert.Null ( new WelmeFen.NS.Assistance.Data ().GetTemplateListByTypeName ( type ) );
			web.Get ( Web.News + "Manage/AddTemplate.aspx" );
			// The same bytes sent as .htm are accepted, and the template is stored under the type
			// with the given name.
			Assert.Contains ( "上传成功！" , web.Post ( form , "btnSubmit" , files: new Dictionary<string , byte[]> { { "fileTemplate|t.htm|text/html" , text } } ) );
			Assert.Equal ( type + "模板" , new WelmeFen.NS.Assistance.Data ().GetTemplateListByTypeName ( type ).Rows[0]["TemplateName"] );
		}

		[Fact]
		public void AddUser_Validators_IllegalName_ExistingUser_Added () {
			var web = Web.NewsLogin ( "admin" , "admin" , "Passport/AddUser.aspx" );
			// 验证在浏览器里做：以浏览器的 User-Agent 取页，验证控件连在各自的输入框上
			var browser = new HttpClient ( new HttpClientHandler { CookieContainer = web.Cookies } );
			browser.DefaultRequestHeaders.UserAgent.ParseAdd ( "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36" );
			var page = browser.GetStringAsync ( Web.News + "Passport/AddUser.aspx" ).Result;
			// The generated validator script wires each validator to its box: name check, password
			// required, and confirmation compared with the password.
			Assert.Contains ( "ref0.controltovalidate = \"txt_Name\"" , page );
			Assert.Contains ( "rfv1.controltovalidate = \"txt_Pwd\"" , page );
			Assert.Contains ( "cv0.controltocompare = \"txt_Pwd\"" , page );
			Assert.Contains ( "cv0.controltovalidate = \"txt_conPwd\"" , page );
			var form = new Dictionary<string , string> { { "txt_Name" , "ad min" } , { "txt_Pwd" , "pwd" } , { "txt_conPwd" , "pwd" } , { "rbl_access" , "新闻管理员" } };
			// Posted forms are still checked on the server: a space in the name is refused, then
			// an existing name.
			Assert.Contains ( "用户名含有非法信息！" , web.Post ( form , "btnSubmit" ) );
			web.Get ( Web.News + "Passport/AddUser.aspx" );
			// The form dictionary is reused, changing only the name.
			form["txt_Name"] = "admin";
			Assert.Contains ( "用户已经存在！" , web.Post ( form , "btnSubmit" ) );
			form["txt_Name"] = "u" + Web.Unique ();
			// A fresh name succeeds and the message echoes level and name; the new user can then
			// log in with pwd at that level.
			Assert.Contains ( "用户添加成功！新闻管理员:" + form["txt_Name"] , web.Post ( form , "btnSubmit" ) );
			Assert.Contains ( "您的身份是:新闻管理员" , Web.NewsLogin ( form["txt_Name"] , "pwd" , "Manage/Welcome.aspx" ).Html );
		}

		/// <summary>
		/// 用户名所在行里 input 的 name（单选按钮组只算一个）
		/// </summary>
		static List<string> Row ( string html , string name ) {
			// Takes from the cell holding the name, lazily up to the start of the next row whose
			// first cell is a number, or to </form> for the last row; Singleline lets . span line
			// breaks. A name not found gives an empty string and so an empty list.
			var row = Regex.Match ( html , "<td>" + name + "</td>.*?(<tr>\\s*<td>\\d+</td>|</form>)" , RegexOptions.Singleline ).Value;
			var names = new List<string> ();
			// Only inputs named under DataGrid1 count, and a name already seen is skipped, so
			// radio items sharing a group name count once.
			foreach ( Match m in Regex.Matches ( row , "<input[^>]*name=\"(DataGrid1[^\"]*)\"" ) )
				if ( !names.Contains ( m.Groups[1].Value ) ) names.Add ( m.Groups[1].Value );
			return names;
		}

		[Fact]
		public void UserManage_ListsForbidsAndActivates () {
			var name = NewUser ( "2" );
			var web = Web.NewsLogin ( "admin" , "admin" , "Passport/UserManage.aspx" );
			var inputs = Row ( web.Html , name );
			// An active level-2 user's row has a single input, the forbid button.
			Assert.Single ( inputs );
			// Posting it forbids the user, shown by the login refusal that follows.
			web.Post ( null , inputs[0] );
			Assert.Contains ( "对不起,您不允许登陆！" , Web.NewsLogin ( name , "pwd" ).Html );
			// web.Html still holds the grid returned by the forbid post.
			inputs = Row ( web.Html , name );
			Assert.Equal ( 2 , inputs.Count );	// rbl_a 与 btn_userID
			// Choosing 新闻管理员 and pressing the activate button restores the single-input row and
			// lets the user log in at that level.
			web.Post ( new Dictionary<string , string> { { inputs[0] , "新闻管理员" } } , inputs[1] );
			Assert.Single ( Row ( web.Html , name ) );
			Assert.Contains ( "您的身份是:新闻管理员" , Web.NewsLogin ( name , "pwd" , "Manage/Welcome.aspx" ).Html );
		}
	}
}

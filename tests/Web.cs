/*
 * Acts as a minimal browser for ASP.NET WebForms pages. One HttpClient shares a CookieContainer so
 * logins persist, and each request stores the final URL, the response and the HTML. Get resolves
 * URLs against the current page. Post rebuilds the form from the current page's hidden inputs,
 * adds the event target, fields and button, and sends it urlencoded, or as multipart when files
 * are given. A page must be fetched before Post, since Post reads the form action and hidden
 * fields from Html and resolves them against Url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace Tests {
	/// <summary>
	/// 一个浏览器会话：保存 Cookie，回发时带上上一页的隐藏字段（__VIEWSTATE、__EVENTVALIDATION 等）
	/// </summary>
	public class Web {
		/// <summary>
		/// Base URLs come from environment variables, falling back to local ports.
		/// </summary>
		public static readonly string Books = Environment.GetEnvironmentVariable ( "BOOKS_URL" ) ?? "http://127.0.0.1:8081/";
		public static readonly string News = Environment.GetEnvironmentVariable ( "NEWS_URL" ) ?? "http://127.0.0.1:8082/";
		public static readonly string Examples = Environment.GetEnvironmentVariable ( "EXAMPLES_URL" ) ?? "http://127.0.0.1:8083/";

		public readonly CookieContainer Cookies = new CookieContainer ();
		readonly HttpClient client;
		public string Url;
		public string Html;
		public HttpResponseMessage Response;

		/// <summary>
		/// 测试插入的名字用的唯一后缀
		/// </summary>
		public static string Unique () {
			// Keeps the first 8 of the 32 hex digits of a new GUID.
			return Guid.NewGuid ().ToString ( "N" ).Substring ( 0 , 8 );
		}

		/// <summary>
		/// 经 Passport/UserLogin.aspx 登陆新闻系统；preview 为登陆后要去的页（PreViewPage）
		/// </summary>
		public static Web NewsLogin ( string name , string pwd , string preview = null ) {
			var web = new Web ();
			// PreViewPage is given the full URL of the page to open after login.
			web.Get ( News + "Passport/UserLogin.aspx" + ( preview == null ? "" : "?PreViewPage=" + News + preview ) );
			// Login is posted as a __doPostBack on Login1 with the argument Login; the field names
			// use colons.
			web.Post ( new Dictionary<string , string> { { "Login1:UserName" , name } , { "Login1:UserPwd" , pwd } } , target: "Login1" , argument: "Login" );
			return web;
		}

		public Web ( bool follow = true ) {
			// Passing follow false turns off redirects, so Response shows the redirect itself.
			client = new HttpClient ( new HttpClientHandler { CookieContainer = Cookies , AllowAutoRedirect = follow } );
			client.Timeout = TimeSpan.FromSeconds ( 60 );
		}

		public string Get ( string url ) {
			// On the first request the URL serves as its own base. After that, an absolute url
			// replaces the base and a relative one resolves against the current page.
			return Send ( new HttpRequestMessage ( HttpMethod.Get , new Uri ( new Uri ( Url ?? url ) , url ) ) );
		}

		/// <summary>
		/// 回发当前页：fields 为要填的字段；button 为按钮的 name（可空）；target/argument 为 __doPostBack 的参数；
		/// more 为再加的字段（同名多值，如列表的多个选中项）
		/// </summary>
		public string Post ( IDictionary<string , string> fields , string button = null , string target = null , string argument = null , IDictionary<string , byte[]> files = null , IEnumerable<KeyValuePair<string , string>> more = null ) {
			// Starting from the page's hidden fields sends view state and event validation back
			// unchanged.
			var form = Hidden ( Html );
			// An empty argument is still sent, so both event fields are present.
			if ( target != null ) { form["__EVENTTARGET"] = target; form["__EVENTARGUMENT"] = argument ?? ""; }
			if ( fields != null ) foreach ( var kv in fields ) form[kv.Key] = kv.Value;
			// A submit button posts its own value; if no input has that name, the name itself is
			// sent as the value.
			if ( button != null ) form[button] = Value ( button ) ?? button;
			// The form action can be relative and can hold entities, so it is decoded and resolved
			// against Url.
			var action = Regex.Match ( Html , "<form[^>]*action=\"([^\"]*)\"" , RegexOptions.IgnoreCase ).Groups[1].Value;
			var url = new Uri ( new Uri ( Url ) , HttpUtility.HtmlDecode ( action ) );
			HttpContent content;
			if ( files == null ) {
				// more lets a name repeat, which the dictionary cannot hold; it is added only to
				// urlencoded posts.
				content = new FormUrlEncodedContent ( more == null ? form : form.Concat ( more ) );
			} else {
				var multi = new MultipartFormDataContent ();
				foreach ( var kv in form ) multi.Add ( new StringContent ( kv.Value ) , kv.Key );
				foreach ( var kv in files ) {
					var part = new ByteArrayContent ( kv.Value );
					// Keys look like fileAttach|a.txt|text/plain; without the third part the type
					// is application/octet-stream.
					var name = kv.Key.Split ( '|' );
					part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue ( name.Length > 2 ? name[2] : "application/octet-stream" );
					multi.Add ( part , name[0] , name[1] );
				}
				content = multi;
			}
			return Send ( new HttpRequestMessage ( HttpMethod.Post , url ) { Content = content } );
		}

		string Send ( HttpRequestMessage req ) {
			// .Result blocks on the call, keeping these helpers synchronous.
			Response = client.SendAsync ( req ).Result;
			// After redirects, the request message holds the final URI, so Url names the page
			// actually shown.
			Url = Response.RequestMessage.RequestUri.ToString ();
			Html = Response.Content.ReadAsStringAsync ().Result;
			return Html;
		}

		/// <summary>
		/// 当前页上 name 为 name 的 input 的 value
		/// </summary>
		public string Value ( string name ) {
			var m = Regex.Match ( Html , "<input[^>]*name=\"" + Regex.Escape ( name ) + "\"[^>]*>" , RegexOptions.IgnoreCase );
			if ( !m.Success ) return null;
			var v = Regex.Match ( m.Value , "value=\"([^\"]*)\"" , RegexOptions.IgnoreCase );
			// Returns null when there is no such input, and an empty string when it has no value
			// attribute.
			return v.Success ? HttpUtility.HtmlDecode ( v.Groups[1].Value ) : "";
		}

		static Dictionary<string , string> Hidden ( string html ) {
			var form = new Dictionary<string , string> ();
			foreach ( Match m in Regex.Matches ( html , "<input[^>]*type=\"hidden\"[^>]*>" , RegexOptions.IgnoreCase ) ) {
				// Inputs without a name are skipped; when a name repeats, the last value wins.
				var n = Regex.Match ( m.Value , "name=\"([^\"]*)\"" ).Groups[1].Value;
				var v = Regex.Match ( m.Value , "value=\"([^\"]*)\"" ).Groups[1].Value;
				if ( n != "" ) form[n] = HttpUtility.HtmlDecode ( v );
			}
			return form;
		}
	}
}

/*
 * Calls the news library classes directly against the database. Each test gets a fresh type and
 * template from the constructor, because xUnit builds a new instance for every test. Add stores an
 * item under that type with user "0" and, when asked, passes it, asserting that Pass returns 1.
 * The tests cover Update, the picture news list, related news, full search, and how DataCore
 * passes errors on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WelmeFen.NS.News;
using Xunit;

namespace Tests.News {
	/// <summary>
	/// 没有页调用的 WelmeFen.NS.News 成员与分页规则：直接调类库（NewsSystem 数据库）
	/// </summary>
	public class LibraryTests {
		/// <summary>
		/// The unique suffix keeps type names from colliding with other tests and earlier runs.
		/// </summary>
		readonly string type = "栏目" + Web.Unique ();
		readonly string typeID , template;

		/// <summary>
		/// 每个测试一个新栏目与它的模板
		/// </summary>
		public LibraryTests () {
			var a = new WelmeFen.NS.Assistance.Data ();
			typeID = a.AddType ( type ).ToString ();
			template = a.AddTemplate ( typeID , "t.htm" , "模板" ).ToString ();
		}

		string Add ( string title , string keywords , bool pass ) {
			var data = new Data ();
			// The content embeds the title, so a search word can span both.
			var id = data.Add ( typeID , "0" , template , title , "<p>正文" + title + "</p>" , keywords , "来源" ).ToString ();
			if ( pass ) Assert.Equal ( 1 , data.Pass ( id , "0" , "d/" + id + ".html" , 1 ) );
			return id;
		}

		[Fact]
		public void Update_ChangesTheNews_AndFailsForAnUnknownOne () {
			var id = Add ( "旧标题" , "k" , false );
			// Grade is the last constructor argument and is read back as news.Grade.
			Assert.True ( new Business ( id , typeID , template , "新标题" , "新正文" , "新关键字" , "新来源" , "3" ).Update () );
			var news = new Business ( id );
			Assert.True ( news.Init () );
			Assert.Equal ( new[] { "新标题" , "新正文" , "新关键字" , "新来源" , "3" } , new[] { news.Title , news.Content , news.KeyWords , news.From , news.Grade } );
			// The test expects Update to return false for ID 0, which it treats as naming no
			// stored news.
			Assert.False ( new Business ( "0" , typeID , template , "x" , "x" , "x" , "x" , "0" ).Update () );
		}

		[Fact]
		public void TopXForPicNews_ListsOnlyPassedNewsWithATitlePicture () {
			var a = new WelmeFen.NS.Assistance.Data ();
			var withPic = Add ( "有图" , "k" , true );
			Add ( "无图" , "k" , true );
			var notPassed = Add ( "未审" , "k" , false );
			// The passed item and the unpassed one both get a title picture. The item without a
			// picture is passed, but it must not appear either.
			a.SetTitlePic ( withPic , a.AddTitlePic ( "0" , "图" , "p.jpg" ).ToString () );
			a.SetTitlePic ( notPassed , a.AddTitlePic ( "0" , "图" , "q.jpg" ).ToString () );
			// Exactly one row is expected: the passed item with a picture, carrying its picture
			// path.
			var dt = new Business { TopX = "10" , TypeName = type }.GetListTopXByTypeNameForPicNews ();
			Assert.Single ( dt.Rows );
			Assert.Equal ( withPic , dt.Rows[0]["NewsID"].ToString () );
			Assert.Equal ( "p.jpg" , dt.Rows[0]["TitlePicturePath"] );
		}

		[Fact]
		public void RelationNews_ArePassedNewsOfTheTypeSharingAKeyword () {
			// In these samples keywords are separated by a space or a comma, so 甲 and 乙 share k1.
			// 丙 is passed but shares nothing, and 丁 shares k1 but is not passed, so only 乙 is
			// expected.
			var id = Add ( "甲" , "k1 x" , false );
			var related = Add ( "乙" , "y,k1" , true );
			Add ( "丙" , "z" , true );
			Add ( "丁" , "k1" , false );
			var dt = new Business ( id ).GetRelationNews ();
			Assert.Equal ( new[] { related } , dt.Rows.Cast<System.Data.DataRow> ().Select ( r => r["NewsID"].ToString () ) );
		}

		/// <summary>
		/// 没有结果时为 null（曾抛空引用）
		/// </summary>
		[Fact]
		public void FullDataBaseSearch_FindsAWordOfTheContent_AndNullWithoutMatch () {
			var id = Add ( "标题" , "k" , true );
			// For title 标题 the stored content is <p>正文标题</p>, so the word 正文标 matches across the
			// content prefix and the title.
			Assert.Equal ( id , new Data ().FullDataBaseSearchNotInRecyle ( "正文标" , type , true ).Rows[0]["NewsID"].ToString () );
			Assert.Null ( new Data ().FullDataBaseSearchNotInRecyle ( "没有的词" , type , true ) );
		}

		/// <summary>
		/// WelmeFen.SupperCore 的 ExecuteProcedure（经 WelmeFen.NS.BaseClass 的 DataCore）：过程出错、连不上数据库都抛给调用者
		/// </summary>
		[Fact]
		public void SupperCoreData_ErrorsReachTheCaller () {
			var core = new WelmeFen.NS.BaseClass.DataCore ();
			int rtn;
			var ds = new DataSet ();
			// Each ExecuteProcedure overload (out return value, filled DataSet, parameter array)
			// must pass the SqlException on.
			Assert.Throws<SqlException> ( () => core.ExecuteProcedure ( "Proc_NS_NoSuchProc" , null , out rtn ) );
			Assert.Throws<SqlException> ( () => core.ExecuteProcedure ( "Proc_NS_NoSuchProc" , null , ref ds ) );
			Assert.Throws<SqlException> ( () => core.ExecuteProcedure ( "Proc_NS_NoSuchProc" , new[] { new SqlParameter ( "@a" , 1 ) } ) );
			// After the failing calls, the test expects no connection object to be left on the
			// core.
			Assert.Null ( core.Conn );
			// A connection string aimed at port 1 with a one-second timeout makes the connection
			// itself fail, and that too must reach the caller as SqlException.
			Assert.Throws<SqlException> ( () => new WelmeFen.NS.BaseClass.DataCore ( "Data Source=localhost,1;Connect Timeout=1;Initial Catalog=NewsSystem;User=sa;Password=;" ).ExecuteProcedure ( "Proc_NS_Type_GetTypeListAll" , null , ref ds ) );
		}
	}
}

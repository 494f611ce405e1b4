/*
 * Exercises custom server controls on the Examples site through the Web client and calls the
 * stored-procedure helper class directly against the NewsSystem database. The control tests look
 * for attributes and text in the rendered HTML before and after a postback; the helper tests check
 * the out return value, the DataSet fill, and that SQL errors, a failed connection included, reach
 * the caller as SqlException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Tests.Examples {
	public class ExamplesTests {
		[Fact]
		public void MyButtons_PostBack_RaisesMyClick () {
			var web = new Web ();
			web.Get ( Web.Examples + "MyButtons.aspx" );
			Assert.Contains ( "value=\"点我\"" , web.Html );
			// The event text must be absent before the postback so its later presence comes from
			// the click.
			Assert.DoesNotContain ( "触发了 MyClick 事件" , web.Html );
			web.Post ( null , "MyButtons1" );
			Assert.Contains ( "<span id=\"lbl_msg\">触发了 MyClick 事件</span>" , web.Html );
		}

		[Fact]
		public void LoginUI_RendersForm_WithSubmitButtonText () {
			var web = new Web ();
			web.Get ( Web.Examples + "LoginUI.aspx" );
			Assert.Contains ( "name=\"LoginUI1:UserName\"" , web.Html );
			Assert.Contains ( "type=\"Password\"" , web.Html );
			Assert.Contains ( "value=\"登录\" type=\"Submit\"" , web.Html );
			Assert.Contains ( "value=\"重填\" type=\"Reset\"" , web.Html );
			// 页面上设的字号
			Assert.Contains ( "font-size:14px;" , web.Html );
		}

		[Fact]
		public void Counter_ShownOnlyWhenIsShow_AndPopMsgAlerts () {
			var web = new Web ();
			web.Get ( Web.Examples + "Counter.aspx" );
			// Before btn_show the counter renders an empty span.
			Assert.Contains ( "<span id=\"Counter1\"></span>" , web.Html );
			web.Post ( null , "btn_show" );
			Assert.Contains ( "<span id=\"Counter1\">hello,Counter!</span>" , web.Html );
			Assert.Contains ( "<script>alert('计数器已显示');</script>" , web.Html );
		}

		[Fact]
		public void SuperCoreData_ExecuteProcedure_ReturnValueAndDataSet () {
			var data = new Dravotor.SuperCore.Data ( "Data Source=localhost;Initial Catalog=NewsSystem;User=sa;Password=;" );
			int rtn;
			// The out overload is expected to give 1 for the existing admin user.
			data.ExecuteProcedure ( "Proc_NS_User_IsExistsUser" , new SqlParameter[] { new SqlParameter ( "@userName" , "admin" ) } , out rtn );
			Assert.Equal ( 1 , rtn );
			var ds = new DataSet ();
			// The ref overload fills the given DataSet, searched here by TypeName.
			data.ExecuteProcedure ( "Proc_NS_Type_GetTypeListAll" , null , ref ds );
			Assert.Contains ( ds.Tables[0].Rows.Cast<DataRow> () , r => (string) r["TypeName"] == "国际新闻" );
		}

		/// <summary>
		/// 过程出错、连不上数据库都抛给调用者
		/// </summary>
		[Fact]
		public void SuperCoreData_ErrorsReachTheCaller () {
			var data = new Dravotor.SuperCore.Data ( "Data Source=localhost;Initial Catalog=NewsSystem;User=sa;Password=;" );
			int rtn;
			var ds = new DataSet ();
			Assert.Throws<SqlException> ( () => data.ExecuteProcedure ( "Proc_NS_NoSuchProc" , null , out rtn ) );
			Assert.Throws<SqlException> ( () => data.ExecuteProcedure ( "Proc_NS_NoSuchProc" , null , ref ds ) );
			// The overload with neither out nor ref must throw as well.
			Assert.Throws<SqlException> ( () => data.ExecuteProcedure ( "Proc_NS_NoSuchProc" , new[] { new SqlParameter ( "@a" , 1 ) } ) );
			// Port 1 on localhost with a one-second connect timeout makes the connection fail
			// quickly, and that failure must surface as SqlException.
			Assert.Throws<SqlException> ( () => new Dravotor.SuperCore.Data ( "Data Source=localhost,1;Connect Timeout=1;User=sa;Password=;" ).ExecuteProcedure ( "Proc_NS_Type_GetTypeListAll" , null , ref ds ) );
		}
	}
}

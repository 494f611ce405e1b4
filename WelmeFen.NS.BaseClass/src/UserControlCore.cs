/*
 * User-control counterpart of PageCore, with the same request-based root URL and the same
 * IUserControlCore implementation.
 */
using System;
using System.Web;
namespace WelmeFen.NS.BaseClass {
	/// <summary>
	/// UserControl核心层
	/// 继承WinLin.SupperCore.UserControl 
	/// 必须实现接口IUserControlCore	
	/// </summary>
	public class UserControlCore:WelmeFen.SupperCore.UserControl,IUserControlCore {
		public UserControlCore()
		{}

		public static string UrlBase{
			get{
				// The scheme is always http and the port always appears; it reads
				// HttpContext.Current, so it is usable only during a request.
				return "http://" + HttpContext.Current.Request.Url.Host+":"+HttpContext.Current.Request.Url.Port+HttpContext.Current.Request.ApplicationPath;
			}
		}
		#region 实现接口

		public void OnOurError(System.EventArgs e) {
			// The event args are ignored, and a fixed apology text is passed to the base
			// PopMsgControlBase with mostly null arguments.
			base.PopMsgControlBase(null,null,null,0,"对不起,出错了!",null,null,null,true);
			return;
		}
		public string GetCurrentUrl() {
			return HttpContext.Current.Request.Url.ToString();
		}
		#endregion
	}
}

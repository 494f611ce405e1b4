/*
 * Base page that builds the site root URL from the current request and implements IPageCore by
 * passing a fixed error message to the base PopMsgControlBase.
 */
using System;
using System.Web;
namespace WelmeFen.NS.BaseClass {
	/// <summary>
	/// 页面核心层
	/// 继承WinLin.SupperCore.Page 
	/// 必须实现接口IPageCore	
	/// </summary>
	public class PageCore:WelmeFen.SupperCore.Page,IPageCore {
		public PageCore()
		{}

		public static string UrlBase{
			get{
				return "http://" + HttpContext.Current.Request.Url.Host+":"+HttpContext.Current.Request.Url.Port+HttpContext.Current.Request.ApplicationPath;
			}
		}
		#region 实现接口

		public void OnOurError(System.EventArgs e) {
			base.PopMsgControlBase(null,null,null,0,"对不起,出错了!",null,null,null,true);
			return;
		}
		public string GetCurrentUrl() {
			return HttpContext.Current.Request.Url.ToString();
		}
		#endregion
	}
}

using System;
using System.Web;

namespace WelmeFen.NS.BaseClass
{
	/// <summary>
	/// 页面核心层
	/// 继承WinLin.SupperCore.Page 
	/// 必须实现接口IPageCore	
	/// </summary>
	public interface IPageCore
	{
		/// <summary>
		/// PageCore implements this by showing one fixed error message.
		/// </summary>
		void OnOurError(System.EventArgs e);
		string GetCurrentUrl();
	}
}

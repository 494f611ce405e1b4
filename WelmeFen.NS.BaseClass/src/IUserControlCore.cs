/*
 * Declares the error-handling and current-URL members that the core user control class must
 * implement.
 */
using System;
using System.Web;

namespace WelmeFen.NS.BaseClass
{
	/// <summary>
	/// UserControl核心层
	/// 继承WinLin.SupperCore.UserControl 
	/// 必须实现接口IUserControlCore	
	/// </summary>
	public interface IUserControlCore
	{
		void OnOurError(System.EventArgs e);
		string GetCurrentUrl();
	}
}

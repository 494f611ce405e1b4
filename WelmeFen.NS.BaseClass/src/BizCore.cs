namespace WelmeFen.NS.BaseClass
{
	/// <summary>
	/// 这里建立你自己的业务逻辑操作类服务(例如CSLA)
	/// 只需要继承
	/// </summary>
	public class BizCore:WelmeFen.SupperCore.Business,IBizCore
	{
		/// <summary>
		/// Adds nothing over the base Business class and IBizCore.
		/// </summary>
		public BizCore()
		{
		}
	}
}

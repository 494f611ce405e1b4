namespace WelmeFen.NS.Web.Doc
{
	/// <summary>
	/// CommonError_2005_10_6 的摘要说明。
	/// </summary>
	public class CommonError_2005_10_6
	{
		/// <summary>
		/// Takes no arguments and sets nothing; the class holds no state.
		/// </summary>
		public CommonError_2005_10_6()
		{
		}
	}
}

/*
 * Declares IDataCore, an empty interface that asks nothing of implementers.
 */
namespace WelmeFen.NS.BaseClass
{
	public interface IDataCore
	{
	}
}

/*
 * Declares IConfigCore, an empty interface that asks nothing of implementers.
 */
namespace WelmeFen.NS.BaseClass
{
	public interface IConfigCore
	{
	}
}

/*
 * Declares IBizCore, an empty interface that asks nothing of implementers.
 */
namespace WelmeFen.NS.BaseClass
{
	public interface IBizCore
	{
	}
}

namespace WelmeFen.NS.News
{
	/// <summary>
	/// 配置接口
	/// </summary>
	public interface IConfig
	{
	}
}

/*
 * Exposes application settings read from the appSettings section on every property access, with no
 * caching, each falling back to a built-in default when its key is absent.
 */
namespace WelmeFen.NS.BaseClass
{
	public class ConfigCore:WelmeFen.SupperCore.Config,IConfigCore
	{
		/// <summary>
		/// 数据库工作连接字符串
		/// </summary>
		public static string ConnectionString
		{
			get
			{
				object str_ConStr=System.Configuration.ConfigurationSettings.AppSettings["SqlConnectionString"]; 
					// A missing SqlConnectionString key yields the built-in local connection
					// string; any value that is present, even an empty one, is returned as is.
					return str_ConStr==null?"server=localhost;uid=sa;pwd=;database=NewsSystem":str_ConStr.ToString();
			}
		}

		public static int TitlePicWidth//主题图片宽度
		{
			get
			{
				object TitlePicWidth=System.Configuration.ConfigurationSettings.AppSettings["TitlePicWidth"]; 
				// A present but non-numeric value makes int.Parse throw a FormatException instead
				// of falling back to the default.
				return TitlePicWidth==null?100:int.Parse(TitlePicWidth.ToString());
			}
		}
		public static int ContentPicWidth//内容图片宽度
		{
			get
			{
				object ContentPicWidth=System.Configuration.ConfigurationSettings.AppSettings["ContentPicWidth"]; 
				return ContentPicWidth==null?150:int.Parse(ContentPicWidth.ToString());
			}
		}

		public static string StaticPageExtension //静态页面扩展名
		{
			get
			{
				object StaticPageExtension=System.Configuration.ConfigurationSettings.AppSettings["StaticPageExtension"]; 
				return StaticPageExtension==null?"html":StaticPageExtension.ToString();
			}
		}
	}
}

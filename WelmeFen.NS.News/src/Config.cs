/*
 * Supplies content folder paths from appSettings, using fixed relative defaults when a key is
 * missing, plus a constant session key name; every getter reads configuration again on each
 * access.
 */
using WelmeFen.NS.BaseClass;

namespace WelmeFen.NS.News
{
	/// <summary>
	/// 当前文件需要更改的_内容引用路径配置
	/// </summary>
	public class Config : ConfigCore, IConfig
	{	
		/// <summary>
		/// Gets
		/// </summary>
		public static string TemplatesForder 
		{
			get
			{
				object url=System.Configuration.ConfigurationSettings.AppSettings["TemplatesForder"];
				// The default ends with a slash, which BuildPage relies on when it appends
				// TemplatePath.
				return url==null?"../Files/Templates/":url.ToString();
			}
		}
		
		/// <summary>
		/// Gets
		/// </summary>
		public static string ContentPictureForder
		{
			get
			{
				object url=System.Configuration.ConfigurationSettings.AppSettings["ContentPictureForder"];
				return url==null?"../Files/ContentPics/":url.ToString();
			}
		}
		
		/// <summary>
		/// Gets
		/// </summary>
		public static string TitlePictureForder
		{
			get
			{
				object url=System.Configuration.ConfigurationSettings.AppSettings["TitlePictureForder"];
				return url==null?"../Files/TitlePicture/":url.ToString();
			}
		}

		/// <summary>
		/// Gets
		/// </summary>
		public static string AttachForder
		{
			get
			{
				object url=System.Configuration.ConfigurationSettings.AppSettings["AttachForder"];
				return url==null?"../Files/Attaches/":url.ToString();
			}
		}

		public static string ArticleForder
		{
			get
			{
				object url=System.Configuration.ConfigurationSettings.AppSettings["ArticleForder"];
				return url==null?"../Files/":url.ToString();
			}
		}

		public static string SessionUserId
		{
			get
			{
				// A fixed literal, not read from configuration.
				return "ValidateUser";
			}		
		}
	}
}

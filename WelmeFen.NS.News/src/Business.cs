/*
 * Holds one news item's fields and moves it through its lifecycle. Each action creates a new Data
 * object and passes the current property values to one stored-procedure call. It reports success
 * as a bool when the returned number is positive, and then updates IsPass, IsInRecyle or NewsID to
 * match. Actions on an existing item read NewsID, so NewsID must be set first: by the ID
 * constructor, by Init, or by RegisterNews after the insert. List and search methods read
 * TypeName, IsPass, IsInRecyle, KeyWords and TopX and return whatever Data returns. BuildPage
 * reloads the item, merges it into an HTML template read from disk and writes a static page under
 * a dated folder.
 */
using System;
using WelmeFen.NS.BaseClass;
using WelmeFen.NS.Assistance;
using System.IO;
using System.Data;
using System.Web;

namespace WelmeFen.NS.News
{
	//目前统一命名:newsID,typeID,templateID,templatePath,templateName,userID,title,content,
	//keywords,from,time,words,grade,isPass,url,isInRecyle,attach
	//typeName
	/// <summary>
	/// 系统业务逻辑类。目前主要包括：1、在待审栏稿件的操作，包括：添加，修改，审核，删除（删除也代表禁用，在待审栏禁止恢复该稿件？如果删除了，则转入机密库）；2、在发布栏稿件的操作，包括：添加，修改，刷新，删除；3、在机密库稿件的操作，包括：查看，恢复，重新引用，3天未恢复的在Service中定时删除；4、浏览；5定制首页。
	/// 2005/02/15
	/// </summary>
	public class Business : BizCore, IBusiness
	{
		public Business()
		{
			
		}

		/// <summary>
		/// Sets only NewsID; call Init afterwards to load the other fields before any method that
		/// reads them.
		/// </summary>
		public Business(string newsID)
		{
			this.NewsID = newsID;
		}

		/// <summary>
		/// Field set for a new item ahead of RegisterNews; NewsID stays null until the insert
		/// assigns it.
		/// </summary>
		public Business(string typeID, string userID, string templateID, string title, string content, string keywords, string from)
		{
			this.TypeID = typeID;
			this.UserID = userID;
			this.TemplateID = templateID;
			this.Title = title;
			this.Content = content;
			this.KeyWords = keywords;
			this.From = from;
		}

		/// <summary>
		/// Field set for editing with Update; Grade is kept as text and passed on unparsed.
		/// </summary>
		public Business(string NewsID, string TypeID, string TemplateId, string Title, string Content, string KeyWords, string From, string Grade)
		{
			this.NewsID = NewsID;
			this.TypeID = TypeID;
			this.TemplateID = TemplateId;
			this.Title = Title;
			this.Content = Content;
			this.KeyWords = KeyWords;
			this.From = From;
			this.Grade = Grade;
		}

		/// <summary>
		/// Field set for Pass: the int grade is stored as text and parsed back inside Pass, so 3
		/// becomes "3" and returns to 3.
		/// </summary>
		public Business(string NewsID, string UserID, string Url, int Grade)
		{
			this.NewsID = NewsID;
			this.UserID = UserID;//可能不必从前端获取
			this.Url = Url;
			this.Grade = Grade.ToString();
		}


		/// <summary>
		/// 根据新闻引用号(NewsID)初始化Business对象
		/// </summary>
		/// <returns>是否初始化成功</returns>
		public bool Init()
		{
			DataTable dt = null;
			// Data.GetNews returns null both when nothing comes back and when the table has no
			// rows, so past this check Rows[0] exists; only that first row is read.
			dt = new Data().GetNews(this.NewsID);
			if (dt == null)
				return false;
			//初始化
			this.NewsID = dt.Rows[0]["NewsID"].ToString().Trim();
			this.TypeID = dt.Rows[0]["TypeID"].ToString().Trim();
			this.TypeName = dt.Rows[0]["TypeName"].ToString().Trim();
			this.TemplateID = dt.Rows[0]["TemplateID"].ToString().Trim();
			this.TemplatePath = dt.Rows[0]["TemplatePath"].ToString().Trim();
			this.TemplateName = dt.Rows[0]["TemplateName"].ToString().Trim();
			this.UserID = dt.Rows[0]["UserID"].ToString().Trim();//作者ID，在Serive端赋给Session，其他类可以使用
			this.Author = dt.Rows[0]["UserNickName"].ToString().Trim();
			this.Title = dt.Rows[0]["NewsTitle"].ToString().Trim();
			this.Content = dt.Rows[0]["NewsContent"].ToString().Trim();
			this.KeyWords = dt.Rows[0]["NewsKeywords"].ToString().Trim();
			this.From = dt.Rows[0]["NewsFrom"].ToString().Trim();
			this.Time = dt.Rows[0]["NewsDate"].ToString().Trim();
			this.Words = dt.Rows[0]["NewsWords"].ToString().Trim();
			this.Grade = dt.Rows[0]["NewsGrade"].ToString().Trim();
			// Convert.ToBoolean throws on DBNull, so IsPass and IsDel must hold real values for
			// Init to complete.
			this.IsPass = Convert.ToBoolean(dt.Rows[0]["IsPass"]);
			this.IsInRecyle = Convert.ToBoolean(dt.Rows[0]["IsDel"]);
			return true;
		}

		/// <summary>
		/// 添加普通新闻
		/// </summary>
		/// <returns>稿件引用号（添加的稿件编号）</returns>
		public bool RegisterNews()
		{
			// The insert returns the new item's number. Zero or less counts as failure and leaves
			// NewsID unchanged; a positive value such as 42 becomes NewsID "42".
			int result = new Data().Add(this.TypeID, this.UserID, this.TemplateID, this.Title, this.Content, this.KeyWords, this.From);
			if (result <= 0)
				return false;
			this.NewsID = result.ToString();
			return true;
		}

		/// <summary>
		/// 修改新闻,依靠该类的NewsID来修改
		/// </summary>
		/// <returns></returns>
		public bool Update()
		{
			// Every listed field is sent, including any this object never set, so load or set them
			// all first.
			int result = new Data().Update(this.NewsID, this.TypeID, this.TemplateID, this.Title, this.Content, this.KeyWords, this.From, this.Grade);
			if (result <= 0)
				return false;
			return true;
		}

		/// <summary>
		/// 通过审核
		/// </summary>
		/// <returns></returns>
		public bool Pass()
		{
			// Int32.Parse throws on a null or non-numeric Grade before any database call; IsPass
			// changes only after a positive result.
			int result = new Data().Pass(this.NewsID, this.UserID, this.Url, Int32.Parse(this.Grade));
			if (result <= 0)
				return false;
			this.IsPass = true;
			return true;
		}

		/// <summary>
		/// 刷新新闻
		/// </summary>
		/// <returns></returns>
		public bool Refresh()
		{
			// Sends only NewsID and Url and changes no local state.
			int result = new Data().Refresh(this.NewsID, this.Url);
			if (result <= 0)
				return false;
			return true;
		}

		/// <summary>
		/// 将稿件放入回收站
		/// </summary>
		/// <returns></returns>
		public bool PutInRecycle()
		{
			// NewsID is parsed to int here, so a non-numeric ID throws FormatException before the
			// procedure runs.
			int result = new Data().PutInRecycle(Int32.Parse(this.NewsID), this.UserID);
			if (result <= 0)
				return false;
			this.IsInRecyle = true;
			return true;
		}

		/// <summary>
		/// 将稿件从回收站中恢复
		/// </summary>
		/// <returns></returns>
		public bool Restore()
		{
			int result = new Data().Restore(Int32.Parse(this.NewsID));
			if (result <= 0)
				return false;
			// The local flag is cleared only after the procedure reports a positive count.
			this.IsInRecyle = false;
			return true;
		}

		/// <summary>
		/// 删除稿件
		/// </summary>
		/// <returns></returns>
		public bool Delete()
		{
			int result = new Data().Delete(Int32.Parse(this.NewsID));
			if(result<=0)
				return false;
			// After a successful delete NewsID is null, so a later Restore, PutInRecycle or Delete
			// on this object throws in Int32.Parse instead of reaching the database.
			NewsID=null;
			return true;
		}

		/// <summary>
		/// 列出普通新闻
		/// </summary>
		/// <returns>稿件列表</returns>
		public DataTable GetListByTypeName()
		{
			// Both flags are used as currently set; on a new object both are false.
			return new Data().GetListByTypeName(this.TypeName, this.IsPass, this.IsInRecyle);
		}

		/// <summary>
		/// 列出在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		public DataTable GetListInRecycleByTypeName()
		{
			return new Data().GetListInRecycleByTypeName(this.TypeName, this.IsPass);
		}

		/// <summary>
		/// 列出不在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		public DataTable GetListNotInRecycleByTypeName()
		{
			return new Data().GetListNotInRecycleByTypeName(this.TypeName, this.IsPass);
		}

		/// <summary>
		/// 搜索
		/// </summary>
		/// <returns>匹配搜索结果的稿件列表</returns>
		public DataTable SearchByKeywords()
		{
			return new Data().SearchByKeywords(this.KeyWords, this.TypeName, this.IsPass, this.IsInRecyle);
		}

		/// <summary>
		/// 搜索不在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		public DataTable SearchNotInRecycleByKeywords()
		{
			return new Data().SearchNotInRecycleByKeywords(this.KeyWords, this.TypeName, this.IsPass);
		}

		/// <summary>
		/// 搜索在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		public DataTable SearchInRecycleByKeywords()
		{
			return new Data().SearchInRecycleByKeywords(this.KeyWords, this.TypeName, this.IsPass);
		}

		//*****************这两个方法流程相同******************
		/// <summary>
		/// 根据栏目名列出最近的X篇稿件
		/// </summary>
		/// <returns>稿件列表</returns>
		public DataTable GetListTopXByTypeName()
		{
			// TopX is passed as a string and no constructor sets it, so assign it before calling.
			return new Data().GetListTopXByTypeName(this.TopX, this.TypeName);
		}

		/// <summary>
		/// 根据栏目名列出最近的X篇图文稿件
		/// </summary>
		/// <returns>稿件列表</returns>
		public DataTable GetListTopXByTypeNameForPicNews()
		{
			return new Data().GetListTopXByTypeNameForPicNews(this.TopX, this.TypeName);
		}

		/// <summary>
		/// 得到相关稿件的消息
		/// </summary>
		/// <returns></returns>
		public DataTable GetRelationNews()
		{
			return new Data().GetRelationNews(this.NewsID);
		}

		/// <summary>
		/// 建立静态稿件
		/// </summary>
		/// <returns>返回相对路径如`日期/ID.aspx`</returns>
		public string BuildPage()
		{
			#region 数据初始化
			// The Assistance namespace's Data, not this namespace's Data, supplies the picture and
			// attachment queries used below.
			WelmeFen.NS.Assistance.Data myData = new WelmeFen.NS.Assistance.Data();
			// Reloads every field from the database so that the page and the template path on the
			// next line reflect stored values.
			this.Init();
			// Plain concatenation joins the two parts, so the folder setting must end with a
			// separator, as the default "../Files/Templates/" does.
			string path = HttpContext.Current.Server.MapPath(Config.TemplatesForder) + this.TemplatePath;
			// Encoding.Default is the system ANSI code page, so templates must be saved in it; the
			// page is written back with the same encoding.
			StreamReader MyStream = new StreamReader(path, System.Text.Encoding.Default);
			string MyString;
			try
			{
				MyString = MyStream.ReadToEnd();
			}
			catch
			{
				// Any read error is replaced by a fixed message, and the original exception is not
				// attached.
				throw new Exception("读取模板失败！");
			}
			finally
			{
				MyStream.Close();
			}
			#endregion
			// 初始化所需数据

			#region 构造image字符串
			string ImageString = "<div align='center'>";
			// Each picture adds an img tag followed by its encoded caption inside one centred div;
			// with no pictures an empty div is still emitted.
			string ImagePath = "../ContentPics/";
			DataTable dt = myData.GetContentPics(this.NewsID);
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					ImageString += "<img src='" + HttpUtility.HtmlAttributeEncode(ImagePath + dr["ContentPicturePath"].ToString()) + "' border='0'/><br><br>";
					ImageString += HttpUtility.HtmlEncode(dr["ContentPictureName"].ToString()) + "<br>";
				}
			}
			ImageString += "</div>";
			#endregion
			// 根据图片"Data.GetContentPics(this.NewsID)"以及"相对路径"创建"ImageString"

			#region 构造RelationNews
			string RelationNews = null;
			// Related items become links separated by <br>; with none, RelationNews stays null and
			// its placeholder is later removed.
			dt = GetRelationNews();
			if (dt != null)//如果不为空
			{
				foreach (DataRow dr in dt.Rows)
				{
					RelationNews += "<a target='_blank' href ='" + HttpUtility.HtmlAttributeEncode("../" + dr["NewsUrl"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["Newstitle"].ToString()) + "</a><br>";
				}
				// Example: "a<br>b<br>" has length 10, and keeping the first 6 characters gives
				// "a<br>b".
				RelationNews = RelationNews.Substring(0, RelationNews.Length - 4);//去掉最后的<br>
			}
			#endregion

			#region 构造Attachments
			string Attachments = null;
			string AttachPath = "../Attaches/";
			// Attachments follow the same pattern: one link per row, null when there are none.
			dt = myData.GetAttaches(this.NewsID);
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					Attachments += "<a href ='" + HttpUtility.HtmlAttributeEncode(AttachPath + dr["AttachPath"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["AttachName"].ToString()) + "</a><br>";
				}
				Attachments = Attachments.Substring(0, Attachments.Length - 4);//去掉最后的<br>
			}
			#endregion
			// 根据附件"Data.GetAttaches(this.NewsID)"以及"相对路径"创建"AttachString"

			#region 构造PostString
			string PostString = "<a href='../../Web/Comment.aspx?ID=" + this.NewsID +"'>发表评论</a>";
			// NewsID goes into both comment links as a query value without encoding.
			string ShowString = "<a href='../../Web/CommentList.aspx?ID=" + this.NewsID + "'>查看评论</a>";
			#endregion

			#region 替换模板
			MyString = MyString.Replace("$Title$", HttpUtility.HtmlEncode(this.Title));
			// Content is inserted unencoded so its stored HTML renders as markup; every other text
			// field is HTML-encoded.
			MyString = MyString.Replace("$Content$", this.Content);
			MyString = MyString.Replace("$Time$", HttpUtility.HtmlEncode(this.Time));
			MyString = MyString.Replace("$Author$", HttpUtility.HtmlEncode(this.Author));
			MyString = MyString.Replace("$From$", HttpUtility.HtmlEncode(this.From));
			MyString = MyString.Replace("$Keyword$", HttpUtility.HtmlEncode(this.KeyWords));
			MyString = MyString.Replace("$ID$", HttpUtility.HtmlEncode(this.NewsID));
			MyString = MyString.Replace("$TypeName$", HttpUtility.HtmlEncode(this.TypeName));
			MyString = MyString.Replace("$ContentPics$", ImageString);
			// String.Replace with a null new value deletes the placeholder, which is the result
			// when there are no related items or attachments.
			MyString = MyString.Replace("$RelationNews$", RelationNews);
			MyString = MyString.Replace("$PostComment$", PostString);
			MyString = MyString.Replace("$ShowComment$", ShowString);
			MyString = MyString.Replace("$Attaches$", Attachments);
						
			#endregion
			// 替换模板

			#region 保存文件
			string Day = System.DateTime.Today.ToString("yyyy-MM-dd");//日期作一级目录名，不能含“/”
			// The dated folder is resolved relative to the current request and created on first
			// use; later pages on the same day reuse it.
			string FilePath = HttpContext.Current.Server.MapPath("../Files/") + Day + "\\";
			if (!Directory.Exists(FilePath))//如果不存在，创建该目录,写法与目前一致
				Directory.CreateDirectory(FilePath);
			// The file name depends only on NewsID and the configured extension: ID 57 with
			// extension aspx gives 57.aspx, so a rebuild on the same day replaces the file.
			string FileName = this.NewsID + "." + ConfigCore.StaticPageExtension;
			FilePath += FileName;
			// append is false, so an existing file is truncated rather than added to.
			StreamWriter MyWriter = new StreamWriter(FilePath, false, System.Text.Encoding.Default);//是否追加覆盖
			try
			{
				MyWriter.Write(MyString);
			}
			catch (Exception e)
			{
				// The new exception carries only the original's text, not the original exception
				// object.
				throw new Exception(e.ToString());
			}
			finally
			{
				MyWriter.Close();
			}
			#endregion
			// 保存文件
			return (Day + "/" + FileName);
		}
		//************************************新的商务逻辑部分OVER******************
		#region 属性

		/// <summary>
		/// 稿件编号
		/// </summary>
		public string NewsID
		{
			get
			{
				return newsID;
			}
			set
			{
				newsID = value;
			}
		}

		/// <summary>
		/// 栏目编号
		/// </summary>
		public string TypeID
		{
			get
			{
				return typeID;
			}
			set
			{
				typeID = value;
			}
		}
		
		/// <summary>
		/// 模板ID
		/// </summary>
		public string TemplateID
		{
			get
			{
				return this.templateID;
			}
			set
			{
				this.templateID = value;
			}
		}
		
		/// <summary>
		/// 模板路径
		/// </summary>
		public string TemplatePath
		{
			get
			{
				return this.templatePath;
			}
			set
			{
				this.templatePath = value;
			}
		}

		/// <summary>
		/// 模板名
		/// </summary>
		public string TemplateName
		{
			get
			{
				return this.templateName;
			}
			set
			{
				this.templateName = value;
			}
		}

		/// <summary>
		/// 作者ID
		/// </summary>
		public string UserID
		{
			get
			{
				return userID;
			}
			set
			{
				userID = value;
			}
		}

		/// <summary>
		/// 稿件标题
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// 稿件内容
		/// </summary>
		public string Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}

		/// <summary>
		/// 关键字
		/// </summary>
		public string KeyWords
		{
			get
			{
				return keyWords;
			}
			set
			{
				keyWords = value;
			}
		}

		/// <summary>
		/// 来源
		/// </summary>
		public string From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		/// <summary>
		/// 作者（昵称）
		/// </summary>
		public string Author
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
			}
		}

		/// <summary>
		/// 时间
		/// </summary>
		public string Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}

		/// <summary>
		/// 字数
		/// </summary>
		public string Words
		{
			get
			{
				return words;
			}
			set
			{
				words = value;
			}
		}

		/// <summary>
		/// 评级
		/// </summary>
		public string Grade
		{
			get
			{
				return grade;
			}
			set
			{
				grade = value;
			}
		}

		/// <summary>
		/// 统一资源定位
		/// </summary>
		public string Url
		{
			get
			{
				return url;
			}
			set
			{
				url = value;
			}
		}

		/// <summary>
		/// 栏目名
		/// </summary>
		public string TypeName
		{
			get
			{
				return typeName;
			}
			set
			{
				typeName = value;
			}
		}

		/// <summary>
		/// 是否已经通过
		/// </summary>
		public bool IsPass
		{
			get
			{
				return isPass;
			}
			set
			{
				isPass = value;
			}
		}
		
		/// <summary>
		/// 是否在回收站中
		/// </summary>
		public bool IsInRecyle
		{
			get
			{
				return isInRecyle;
			}
			set
			{
				isInRecyle = value;
			}
		}
		
		/// <summary>
		/// 返回前X个结果
		/// </summary>
		public string TopX
		{
			get
			{
				return topX;
			}
			set
			{
				topX = value;
			}
		}

		//声明各变量
		private string newsID;
		private string typeID;
		private string templateID;
		private string templatePath;
		private string templateName;
		private string userID;
		private string title;
		private string content;
		private string keyWords;
		private string from;
		private string author;
		private string time;
		private string words;
		private string grade;
		private string url;
		private string typeName;
		private bool isPass;
		private bool isInRecyle;
		private string topX;
		#endregion
	}
}

/*
 * Builds a two-step form for adding a news item. On first load it fills the column (type) list,
 * then the template list for the selected column. Each of the three upload buttons saves a file to
 * a configured folder and registers it in the database. It then appends the file's ID, stored file
 * name and display name to star-separated lists in ViewState. btnSubmit_Click copies the form into
 * labels and rebuilds those lists as tables for the confirmation view. btnOK_Click stores the news
 * item, links the collected upload IDs to its new ID and clears the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FreeTextBoxControls;
using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News;
using WelmeFen.NS.Assistance;
using WelmeFen.NS.News.Import;
using WelmeFen.SupperCore;
using Data = WelmeFen.NS.Assistance.Data;
using Config = WelmeFen.NS.News.Config;


namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// AddNews 的摘要说明。
	/// </summary>
	public class AddNews : PageCore
	{
		protected System.Web.UI.WebControls.DropDownList ddlTemplate;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.TextBox txtKeywords;
		protected System.Web.UI.WebControls.CheckBox chkMain;
		protected System.Web.UI.WebControls.TextBox txtTitlePicName;
		protected System.Web.UI.WebControls.Button btnUploadTitlePic;
		protected System.Web.UI.WebControls.TextBox txtContentPicName;
		protected System.Web.UI.WebControls.Button btnUploadContentPic;
		protected System.Web.UI.WebControls.TextBox txtAttachName;
		protected System.Web.UI.WebControls.Button btnUploadAttach;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.Label lblTemplate;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lblAuthor;
		protected System.Web.UI.WebControls.Label lblKeyWords;
		protected System.Web.UI.WebControls.Label lblMain;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Button btnPrevious;
		protected System.Web.UI.WebControls.Button btnOK;

		protected System.Web.UI.HtmlControls.HtmlInputFile fileContentPic;
		protected System.Web.UI.HtmlControls.HtmlInputFile fileTitlePic;
		protected System.Web.UI.HtmlControls.HtmlInputFile fileAttach;
		/// <summary>
		/// tblAddNews holds the entry form and tblConfirm the confirmation view; every handler that
		/// changes step sets both, so exactly one of them is visible.
		/// </summary>
		protected HtmlTable tblAddNews;
		protected HtmlTable tblConfirm;


		protected FreeTextBox txtContent;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv2;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv1;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv0;
		protected System.Web.UI.WebControls.DropDownList ddl_type;
		/// <summary>
		/// These list controls only receive data in btnSubmit_Click, built from the ViewState lists
		/// with an ID of 0 on every row.
		/// </summary>
		protected WelmeFen.NS.Web.UserControls.TitlePicList	ucTitlePicList;
		protected WelmeFen.NS.Web.UserControls.ContentPicList	ucContentPicList;
		protected WelmeFen.NS.Web.UserControls.AttachList		ucAttachList;



#region	页面加载与初始化
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the chosen column and template across
			// postbacks; the template list must be bound after the column list because it reads
			// the selected column's text.
			if(!Page.IsPostBack)
			{
				this.BindTypeDDL();
				this.BindTemplateDDL();
				this.tblAddNews.Visible = true;
				this.tblConfirm.Visible = false;
			}
		}



		private void BindTypeDDL()
		{
			Data myData=new Data();
			this.ddl_type.DataSource=myData.GetTypeListAll();
			this.ddl_type.DataTextField="TypeName";
			this.ddl_type.DataValueField="TypeID";
			this.ddl_type.DataBind();
		}


		private void BindTemplateDDL()
		{
			// Templates are looked up by the column's display text, not its TypeID; this needs at
			// least one item in ddl_type, since with an empty list SelectedItem is null.
			string	strTypeName	=	this.ddl_type.SelectedItem.Text;
			Data myData	=	new Data();
			this.ddlTemplate.Items.Clear();
			this.ddlTemplate.DataSource	=	myData.GetTemplateListByTypeName(strTypeName);
			this.ddlTemplate.DataTextField	=	"TemplateName";
			this.ddlTemplate.DataValueField	=	"TemplateID";
			this.ddlTemplate.DataBind();
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddl_type.SelectedIndexChanged += new System.EventHandler(this.ddl_type_SelectedIndexChanged);
			this.btnUploadTitlePic.Click+=new EventHandler(this.btnUploadTitlePic_Click);
			this.btnUploadContentPic.Click+=new EventHandler(this.btnUploadContentPic_Click);
			this.btnUploadAttach.Click+=new EventHandler(this.btnUploadAttach_Click);
			this.btnSubmit.Click+=new EventHandler(this.btnSubmit_Click);
			this.btnPrevious.Click+=new EventHandler(this.btnPrevious_Click);
			this.btnOK.Click+=new EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 栏目INDEXCHANGED
		/// </summary>
		private void ddl_type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the column rebinds the template list, so the template selection starts over
			// from the new column's templates.
			this.BindTemplateDDL();	
		}


		/// <summary>
		/// 标题图片上传触发代码
		/// </summary>
		private void btnUploadTitlePic_Click(object sender, System.EventArgs e)
		{
			// 判断填写图片名是否有填写
			if(this.txtTitlePicName.Text.Trim()=="")
			{
				this.PopMsg("图片名不能为空！");
				return;
			}

			// The stored name is the current time down to seven fractional-second digits plus a
			// fixed ".jpg", whatever format was uploaded; "yyy" writes the year with at least
			// three digits.
			string NewFileName	=	System.DateTime.Now.ToString("yyy-MM-dd HH-mm-ss-fffffff")+".jpg";//获得新文件名
			string pathToSave	=	Server.MapPath(Config.TitlePictureForder)+NewFileName;//存储图片
			// Asterisks in the display name become the full-width ＊ because "*" separates entries
			// in the ViewState lists; otherwise a name like "a*b" would split into two names and
			// no longer line up with the paths.
			string strTitlePicName	=	this.txtTitlePicName.Text.Replace("*","＊");//*用来分隔各个名字

			// UploadImage returns false both when no image was posted and when the stream is not a
			// readable image, so both cases show the same message.
			if(this.UploadImage(this.fileTitlePic,pathToSave,ConfigCore.TitlePicWidth))
			{
				Data data	=	new Data();
				// The picture is registered with "0" as the first argument; btnOK_Click later
				// passes the new news ID and the joined ID list to SetTitlePic. A result of -1
				// means registration failed, and then nothing is added to ViewState.
				string	strTitlePicId	=	data.AddTitlePic("0",strTitlePicName,NewFileName).ToString();
				if(strTitlePicId=="-1")
					this.PopMsg("数据库注册失败.");
				else
				{
					// The three keys are appended together, so entry i of TitlePic, TitlePicPath
					// and TitlePicName describe the same picture; after two uploads named x and y,
					// TitlePicName is "x*y" and TitlePicPath holds two file names.
					if(this.ViewState["TitlePic"]==null)
					{
						this.ViewState["TitlePic"]=strTitlePicId;
						this.ViewState["TitlePicPath"]=NewFileName;
						this.ViewState["TitlePicName"]=strTitlePicName;
					}
					else
					{
						this.ViewState["TitlePic"]=this.ViewState["TitlePic"].ToString()+"*"+strTitlePicId;
						this.ViewState["TitlePicPath"]=this.ViewState["TitlePicPath"].ToString()+"*"+NewFileName;
						this.ViewState["TitlePicName"]=this.ViewState["TitlePicName"].ToString()+"*"+strTitlePicName;
					}
					this.PopMsg("图片上传成功！");
				}
			}
			else
				this.PopMsg("必须上传图片！");
		}
		
		
		/// <summary>
		/// 这里是用来上传正文图片的
		/// </summary>
		private void btnUploadContentPic_Click(object sender, System.EventArgs e)
		{
			// 判断填写图片名是否有填写
			if(this.txtContentPicName.Text.Trim()==""){
				this.PopMsg("图片名不能为空！");
				return;
			}
			
			// Same steps as the title picture upload, but with the content picture folder, the
			// content picture width and the ContentPic keys.
			string NewFileName	=	System.DateTime.Now.ToString("yyy-MM-dd HH-mm-ss-fffffff")+".jpg";//获得新文件名
			string pathToSave	=	Server.MapPath(Config.ContentPictureForder)+NewFileName;//存储图片
			string strContentPicName	=	this.txtContentPicName.Text.Replace("*","＊");//*用来分隔各个名字

			if(this.UploadImage(this.fileContentPic,pathToSave,ConfigCore.ContentPicWidth))
			{
				Data data=new Data();
				string	strContentPicId	=	data.AddContentPic("0",strContentPicName,NewFileName).ToString();
				if(strContentPicId=="-1")
					this.PopMsg("数据库注册失败.");
				else
				{
					if(this.ViewState["ContentPic"]==null)
					{
						this.ViewState["ContentPic"]=strContentPicId;
						this.ViewState["ContentPicPath"]=NewFileName;
						this.ViewState["ContentPicName"]=strContentPicName;
					}
					else
					{
						this.ViewState["ContentPic"]=this.ViewState["ContentPic"].ToString()+"*"+strContentPicId;
						this.ViewState["ContentPicPath"]=this.ViewState["ContentPicPath"].ToString()+"*"+NewFileName;
						this.ViewState["ContentPicName"]=this.ViewState["ContentPicName"].ToString()+"*"+strContentPicName;
					}
					this.PopMsg("图片上传成功！");
				}
			}
			else
				this.PopMsg("必须上传图片！");
		}

		private void btnUploadAttach_Click(object sender, System.EventArgs e)
		{
			// Value is the client-side path from the file input; an empty value means no file was
			// chosen.
			if(this.fileAttach.Value.Trim()!="")
			{
				if(this.txtAttachName.Text.Trim()=="")
				{
					this.PopMsg("附件名不能为空！");
					return;
				}

				Data data=new Data();
				// The extension comes from the client's file name and is kept on the new timestamp
				// name, so attachments keep their original type, unlike pictures, which always get
				// ".jpg".
				FileInfo myUploadedFile		=	new FileInfo(this.fileAttach.PostedFile.FileName);
				string	newFileName			=	System.DateTime.Now.ToString("yyy-MM-dd HH-mm-ss-fffffff")+myUploadedFile.Extension;//获得新文件名
				string	pathToSave			=	Server.MapPath(Config.AttachForder)+newFileName;//存储附件
				string	strAttachName		=	this.txtAttachName.Text.Replace("*","＊");//*用来分隔各个名字
				// 服务器会执行的文件不收
				if(Array.IndexOf(new string[]{".aspx",".asmx",".ashx",".asax",".ascx",".axd",".soap",".rem",".svc",".config",".asp"},myUploadedFile.Extension.ToLower())>=0)
				{
					this.PopMsg("附件不能是服务器执行的文件！");
					return;
				}

				// The file is written first and then registered; the ID, path and name lists below
				// follow the same append rules as the picture uploads.
				this.fileAttach.PostedFile.SaveAs(pathToSave);
				string	strAttachId		=	data.AddAttach("0",strAttachName,newFileName).ToString();
				if(strAttachId=="-1")
					this.PopMsg("数据库注册失败.");
				else
				{
					if(this.ViewState["Attach"]==null)
					{
						this.ViewState["Attach"]		=	strAttachId;
						this.ViewState["AttachPath"]	=	newFileName;
						this.ViewState["AttachName"]	=	strAttachName;
					}
					else
					{
						this.ViewState["Attach"]		=	this.ViewState["Attach"].ToString()+"*"+strAttachId;
						this.ViewState["AttachPath"]	=	this.ViewState["AttachPath"].ToString()+"*"+newFileName;
						this.ViewState["AttachName"]	=	this.ViewState["AttachName"].ToString()+"*"+strAttachName;
					}
					this.PopMsg("附件上传成功！");
				}
			}
			else
				this.PopMsg("必须上传文件！");
		}




		/// <summary>
		/// 处理图片类型的文件，转换成一定大小的图片并保存
		/// </summary>
		/// <returns>是否正确处理</returns>
		private bool UploadImage(HtmlInputFile file, string pathToSave, int width)
		{
			// The content type is checked case-insensitively for "IMAGE", so "image/png" passes
			// while "text/plain" returns false before the stream is read.
			if (file.PostedFile==null || file.PostedFile.ContentType.ToUpper().IndexOf("IMAGE") <0)
				return false;
			
			//1.取得服务器的相对地址"/Webbbs/";
			string	SERVER_PATH = WelmeFen.SupperCore.Config.DomainName;
			
			//2.加载来自客户端的图片，不是图片时返回false
			System.Drawing.Image orgImage;
			try
			{
				// FromStream throws ArgumentException when the data is not a valid image; that
				// case becomes false, while other exceptions reach the caller.
				orgImage = System.Drawing.Image.FromStream(file.PostedFile.InputStream);
			}
			catch(ArgumentException)
			{
				return false;
			}
			//3.根据原图尺寸，按要求转换成一定尺寸的图片
			MyImage mImage=new MyImage();
			// MyImage produces the thumbnail at the given width and writes it to pathToSave, also
			// receiving the configured domain name; the source image is disposed only after this
			// because the conversion reads from it.
			mImage.ToThumbnailImageAndSave(orgImage, width, SERVER_PATH, pathToSave);
			orgImage.Dispose();
			return true;
		}



		/// <summary>
		/// 将文章在服务器端发布
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			//获取为得到的新闻项,包括类型，作者，审核人，标题，正文,ID键,附件,点击数?

			// 取得表单中的值，暂时保存到ViewState,为第二步验证使用
			string strTypeName	=	this.ddl_type.SelectedItem.Text;//类型名称
			if(strTypeName=="")
			{
				this.PopMsg("必须选择栏目！");
				return;
			}
			string	strTemplateName	=	"";
			// With no templates for the chosen column, SelectedItem is null and the item cannot
			// move to the confirmation step.
			if(this.ddlTemplate.SelectedItem!=null)
				strTemplateName		=	this.ddlTemplate.SelectedItem.Text;
			else
			{
				this.PopMsg("对不起，因为此栏目缺少模板,不能上传信息！");
				return;
			}
			string	strKeywords	=	this.txtKeywords.Text;//关键字
			string	strTitle	=	this.txtTitle.Text;//标题
			string	strContent	=	this.txtContent.Text;//新闻正文
			object	strUserName	=	this.Session[WelmeFen.NS.News.Config.SessionUserId];//作者，审核人
			// Without a user object in the session, the handler returns silently and the form
			// stays on the first step.
			if(strUserName==null) return;
			string	strUN		=	((UserObject)strUserName).UserName;
			string	strFrom		=	this.txtFrom.Text;//来源	
			bool	strMain		=	this.chkMain.Checked;//推荐			

			DateTime	strTime		=	System.DateTime.Now;
			// A recommended item has its title wrapped in a span with class "main"; btnOK_Click
			// repeats this wrapping because it rereads txtTitle rather than these labels.
			if(strMain)
				strTitle = "<span class='main'>"+strTitle+"</span>";
			
			//发布确认
			this.lblAuthor.Text	=	strUN;
			this.lblContent.Text	=	strContent;
			this.lblFrom.Text		=	strFrom;
			this.lblKeyWords.Text	=	strKeywords;
			this.lblMain.Text		=	strMain?"推荐":"没有推荐";
			this.lblTitle.Text		=	strTitle;
			this.lblType.Text		=	strTypeName;
			this.lblTemplate.Text	=	strTemplateName;
			tblAddNews.Visible		=	false;
			tblConfirm.Visible		=	true;

			// 新闻图片，内容图片，附件
			if(this.ViewState["TitlePicPath"]!=null)
			{
				// Names and paths are split separately; the loop runs over the path count and
				// takes names at the same index, relying on both lists being appended together.
				// For example, "x*y" with two file names gives two rows.
				string	titlePicPath	=	this.ViewState["TitlePicPath"].ToString();
				string	titlePicName	=	this.ViewState["TitlePicName"].ToString();

				string[]	titlePicNames	=	titlePicName.Split('*');//分开存入
				string[]	titlePicPaths	=	titlePicPath.Split('*');
				
				DataTable	tbl				=	new DataTable();
				tbl.Columns.Add("titlepictureid");
				tbl.Columns.Add("titlepicturename");
				tbl.Columns.Add("titlepicturepath");
				
				for(int i=0;i<titlePicPaths.Length;i++)
				{
					DataRow dr		=	tbl.NewRow();
					// The ID column is set to 0 here; the real IDs stay in the TitlePic key for
					// btnOK_Click.
					dr["titlepictureid"]		=	0;
					dr["titlepicturename"]		=	titlePicNames[i];
					dr["titlepicturepath"]		=	titlePicPaths[i];
					tbl.Rows.Add(dr);	
				}
				this.ucTitlePicList.BindData(tbl.DefaultView);
			}
			// Same table building as for title pictures, using the ContentPic keys.
			if(this.ViewState["ContentPicPath"]!=null)
			{
				string	contentPicPath		=	this.ViewState["ContentPicPath"].ToString();
				string	contentPicName		=	this.ViewState["ContentPicName"].ToString();

				string[]	contentPicNames	=	contentPicName.Split('*');//分开存入
				string[]	contentPicPaths	=	contentPicPath.Split('*');
				
				DataTable	tbl				=	new DataTable();
				tbl.Columns.Add("contentpictureid");
				tbl.Columns.Add("contentpicturename");
				tbl.Columns.Add("contentpicturepath");
				
				for(int i=0;i<contentPicPaths.Length;i++)
				{
					DataRow dr		=	tbl.NewRow();
					dr["contentpictureid"]		=	0;
					dr["contentpicturename"]	=	contentPicNames[i];
					dr["contentpicturepath"]	=	contentPicPaths[i];
					tbl.Rows.Add(dr);	
				}
				this.ucContentPicList.BindData(tbl.DefaultView);
			}
			// Same table building again, for attachments.
			if(this.ViewState["AttachPath"]!=null)
			{	
				string	attachPath		=	this.ViewState["AttachPath"].ToString();
				string	attachName		=	this.ViewState["AttachName"].ToString();

				string[]	attachNames	=	attachName.Split('*');//分开存入
				string[]	attachPaths	=	attachPath.Split('*');
				
				DataTable	tbl				=	new DataTable();
				tbl.Columns.Add("attachid");
				tbl.Columns.Add("attachname");
				tbl.Columns.Add("attachpath");

				for(int i=0;i<attachPaths.Length;i++)
				{
					DataRow dr		=	tbl.NewRow();
					dr["attachid"]		=	0;
					dr["attachname"]		=	attachNames[i];
					dr["attachpath"]		=	attachPaths[i];
					tbl.Rows.Add(dr);	
				}
				this.ucAttachList.BindData(tbl.DefaultView);
			}
		}



		/// <summary>
		/// 在按第二步确定上传的时候用到这个函数
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//获取为得到的新闻项,包括类型，作者，审核人，标题，正文,ID键,附件,点击数?
			string	strTypeName		=	this.ddl_type.SelectedValue;//类型名称
			string	strKeywords		=	this.txtKeywords.Text;//关键字
			string	strTitle		=	this.txtTitle.Text;//标题
			string	strContent		=	this.txtContent.Text;//新闻正文
			string	strFrom			=	this.txtFrom.Text;//从Config中获得用来添加新闻到数据库
			object	un		=	this.Session[WelmeFen.NS.News.Config.SessionUserId];//作者，审核人
			if(un==null) return;
			string	strUN		=	((UserObject)un).UserName;
			// The session user name is turned back into a user ID, which is what Add receives.
			string	strUserId		=	new Data().GetUserIDByUserName(strUN);//作者，审核人

			string	strTemplateName		=	this.ddlTemplate.SelectedValue;
			
			if(this.chkMain.Checked)
				strTitle = "<span class='main'>"+strTitle+"</span>";

			Data data=new Data();
			// Add returns -1 on failure; otherwise its result becomes the news ID used to link the
			// uploads.
			string	strId		=	(new WelmeFen.NS.News.Data().Add(strTypeName,strUserId,strTemplateName,strTitle,strContent,strKeywords,strFrom)).ToString();
			if(strId=="-1")
				this.PopMsgNew("数据库注册新闻失败.","AddNews.aspx");
			else
			{
				// Each upload kind is linked only if at least one was registered, and its whole
				// star-joined ID list is passed in one call.
				if(this.ViewState["TitlePic"]!=null)
					data.SetTitlePic(strId,this.ViewState["TitlePic"].ToString());
				if(this.ViewState["ContentPic"]!=null)
					data.SetContentPic(strId,this.ViewState["ContentPic"].ToString());
				if(this.ViewState["Attach"]!=null)
					data.SetAttach(strId,this.ViewState["Attach"].ToString());

				this.PopMsgNew("上传成功！","AddNews.aspx");
				// Clear empties the fields and the ViewState lists, so the next item starts
				// without the previous uploads.
				this.Clear();
				this.tblAddNews.Visible	=	true;
				this.tblConfirm.Visible	=	false;
			}

		}

		/// <summary>
		/// 清空所有的栏目
		/// </summary>
		private void Clear()
		{
			// All nine ViewState keys must be cleared together, since the upload handlers test
			// only the ID key before appending to all three keys of a kind.
			this.txtKeywords.Text	=	null;
			this.txtTitle.Text		=	null;
			this.txtContent.Text	=	null;
			this.txtFrom.Text		=	null;
			this.chkMain.Checked	=	false;
			this.txtTitlePicName.Text=	null;
			this.txtContentPicName.Text=	null;
			this.txtAttachName.Text	=	null;
			this.ViewState["TitlePic"]=	null;
			this.ViewState["TitlePicPath"]=	null;
			this.ViewState["TitlePicName"]=	null;
			this.ViewState["ContentPic"]=	null;
			this.ViewState["ContentPicPath"]=	null;
			this.ViewState["ContentPicName"]=	null;
			this.ViewState["Attach"]=	null;
			this.ViewState["AttachPath"]=	null;
			this.ViewState["AttachName"]=	null;
		}

		/// <summary>
		/// 返回重新修改
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// Going back leaves the ViewState lists intact, so uploads done before the
			// confirmation stay with the item.
			this.tblAddNews.Visible	=	true;
			this.tblConfirm.Visible	=	false;
		}
	}
}

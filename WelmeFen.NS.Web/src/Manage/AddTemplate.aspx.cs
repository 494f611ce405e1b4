/*
 * Uploads an HTML template file for a chosen column. The file is saved under a timestamped ".htm"
 * name in the template folder, then registered with the column's TypeID, the stored file name and
 * the entered template name. If registration returns -1 or any exception is thrown, the saved file
 * is deleted and the message is shown.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

using WelmeFen.NS.BaseClass;
using WelmeFen.NS.News;
using WelmeFen.NS.Assistance;
using WelmeFen.NS.News.Import;
using Data = WelmeFen.NS.Assistance.Data;
using Config = WelmeFen.NS.News.Config;

namespace WelmeFen.NS.Web.Manage
{
	/// <summary>
	/// AddTemplate 的摘要说明。
	/// </summary>
	public class AddTemplate : PageCore
	{
		protected System.Web.UI.WebControls.TextBox		txtName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button	btnSubmit;
		protected System.Web.UI.WebControls.DropDownList ddl_type;
		protected System.Web.UI.HtmlControls.HtmlInputFile fileTemplate;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
				this.BindTypeDDL();
		}

		private void BindTypeDDL()
		{
			Data myData=new Data();
			this.ddl_type.DataSource=myData.GetTypeListAll();
			this.ddl_type.DataTextField="TypeName";
			this.ddl_type.DataValueField="TypeID";
			this.ddl_type.DataBind();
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
			this.btnSubmit.Click+=new EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// A column whose display text is blank counts as no selection.
			if(this.ddl_type.SelectedItem.Text.Trim()!="")
			{
				string NewFileName=System.DateTime.Now.ToString("yyy-MM-dd HH-mm-ss-fffffff")+".htm";//获得新文件名
				string pathToSave=Server.MapPath(Config.TemplatesForder)+NewFileName;//存储文件
				try
				{
					if(this.UploadTemplate(pathToSave))
					{
						// 传入模板的路径
						string templateName	=	txtName.Text;
						string templatePath		=	NewFileName;
						string typeID			=	this.ddl_type.SelectedValue;
						txtName.Text			=	"";
						
						// AddTemplate returns -1 on failure; success returns at once, so the
						// delete below runs only when registration fails.
						if(new Data().AddTemplate(typeID,templatePath,templateName)!=-1)
						{
							this.PopMsgNew("上传成功！","AddTemplate.aspx");
							return;
						}
						System.IO.File.Delete(pathToSave);
						this.PopMsgNew("数据库注册失败.","AddTemplate.aspx");
					}
					else// 直接报错，不作进一步的处理了
					{
						this.PopMsgNew("上传失败，必须上传html文件！","AddTemplate.aspx");
						return;
					}
				}
				catch(Exception ex)
				{
					// File.Delete does not throw for a path that was never written, so this also
					// covers failures before SaveAs.
					System.IO.File.Delete(pathToSave);
					this.PopMsgNew(ex.Message,"AddTemplate.aspx");
				}
			}
			else
				this.PopMsgNew("请选择栏目！","AddTemplate.aspx");
		}

		private bool UploadTemplate(string pathToSave)
		{
			// The posted content type must contain "HTML" in any case, as in "text/html";
			// otherwise nothing is saved.
			if (this.fileTemplate.PostedFile==null || this.fileTemplate.PostedFile.ContentType.ToUpper().IndexOf("HTML") <0)
				return false;
			this.fileTemplate.PostedFile.SaveAs(pathToSave);
			return true;
		}
	}
}

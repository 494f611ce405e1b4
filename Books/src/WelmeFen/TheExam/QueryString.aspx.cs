namespace WelmeFen.TheExam 
{
	using System;  

	/// <summary>
	/// QueryString 的摘要说明。
	/// </summary>
	public class QueryString : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//从QueryString中取得数据
			//通过Request.QueryString[对象]取得，没有时为空串
			string country = (Request.QueryString["Country"] ?? "").Trim ();
			string province = (Request.QueryString["Province"] ?? "").Trim ();
			string city = (Request.QueryString["City"] ?? "").Trim ();

			Response.Write ("传递过来的信息:国家="+Server.HtmlEncode(country)+"省份="+Server.HtmlEncode(province)+"城市="+Server.HtmlEncode(city));
			
			



		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

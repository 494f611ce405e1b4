namespace WelmeFen.TheExam.Web 
{
	using System; 
	using System.Drawing;
	using System.IO;
	using System.Drawing.Imaging;
		 

	/// <summary>
	/// CheckCode 的摘要说明。
	/// </summary>
	public class CheckCode :System.Web.UI.Page
	{
		private Bitmap bitmap=new Bitmap (56,25);
		private MemoryStream ms=new MemoryStream() ;
		private Graphics graph;
		private string  code="555";

		private void Page_Load(object sender, System.EventArgs e)
		{
			//生成验证码的字符串
			byte[] randomBytes=new byte[4];
			new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(randomBytes);
			int iCode=100+(int)(BitConverter.ToUInt32(randomBytes,0)%899);
			code=iCode.ToString();
			Session["CheckCode"]=code;
			
			graph=Graphics.FromImage (bitmap);
			Font f=new Font ("新宋体",16);
			graph.Clear(Color.White);
			SolidBrush myBrush=new SolidBrush(Color.FromArgb(120,120,120));
	    	graph.DrawString(code,f,myBrush,0,0);
			bitmap.Save (ms,System.Drawing.Imaging.ImageFormat.Gif);
			f.Dispose ();
			myBrush.Dispose ();
			graph.Dispose ();
			bitmap.Dispose ();

			Response.ClearContent();
			Response.ContentType="image/gif";
			Response.BinaryWrite (ms.ToArray());
			Response.End();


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

namespace TestPage 
{
	using System;  
	using System.Web.UI.WebControls; 

	public class Response : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//输出”This is the write method!”方法

			Response.Write ("This is the write method!");//将字符串输出到HTTP响应输出流。
				 
			System.Data.DataTable mytable = new System.Data.DataTable();
			mytable.Columns.Add ("IP",typeof(string));

			//输出多个值
			for (int i=0;i<5;i++)
			{
				System.Data.DataRow myrow;

				myrow = mytable.NewRow();

				myrow["IP"] ="10.1.1." + i.ToString();

				mytable.Rows.Add (myrow);
			}

			DataGrid1.DataSource = mytable;
			DataGrid1.DataBind();

			Response.Write("DataGrid的控件检测:  ");

			// Items[0] exists only because rows were bound above. An empty table would leave Items
			// empty, and this line would throw.
			System.Web.UI.WebControls.DataGridItem oitem = DataGrid1.Items[0];
			for (int j=0;j<oitem.Cells[0].Controls.Count;j++ )
			{
				// Lists each control the grid created in the first cell, by its type name.
				Response.Write ("  the " + j.ToString() +" is " +oitem.Cells[0].Controls[j].ToString());
			}

			// The session entry is set elsewhere. When it is absent, a script alert is written
			// into the response.
			if (Session["UserName"] == null)  Response.Write ("<script>alert(\"你还没注册!\");</script>");

			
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("PostBack.aspx");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Server.Transfer ("PostBack.aspx");
			//C#的Server.Transfer可以让服务器跳转到指定页面，
			//与Response.Redirect不同的是，Server.Transfer的跳转是服务器操作，
			//而Response.Redirect跳转是在浏览器上的操作，
			//因此，如果使用Server.Transfer跳转之后，
			//客户端浏览器上地址不发送改变还是上一个页面的地址，
			//而Response.Redirect就已经改变了
		}
	}
}

/*
 * Holds one student's ID, name and email as three string properties; Repeater builds its list
 * items from this shape.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Books
{
	/// <summary>
	/// RepeaterSrc 的摘要说明。
	/// </summary>
	public class RepeaterSrc
	{
		private string stuID;
		private string stuName;
		private string stuEmail;

		public string StuID
		{
			get{ return this.stuID; }
			set{ this.stuID = value; }
		}
		public string StuName
		{
			get{ return this.stuName; }
			set{ this.stuName = value; }
		}
		public string StuEmail
		{
			get{ return this.stuEmail; }
			set{ this.stuEmail = value; }
		}

		/// <summary>
		/// Chains to the three-argument constructor with fixed sample values.
		/// </summary>
		public RepeaterSrc():this("1","WelmeFen","Server@School.example")
		{
		}
		public RepeaterSrc(string stuID,string stuName,string stuEmail)
		{
			this.stuID = stuID;
			this.stuName = stuName;
			this.stuEmail = stuEmail;
		}
	}
}

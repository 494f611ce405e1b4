// 替身：代替第三方的 AspNetPager 分页控件，只有本项目调用的成员：显示 CustomInfoText 和每页一个回发链接。
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer {
	public delegate void PageChangedEventHandler ( object src , PageChangedEventArgs e );

	public class PageChangedEventArgs : EventArgs {
		private int newPageIndex;
		public PageChangedEventArgs ( int newPageIndex ) {
			this.newPageIndex = newPageIndex;
		}
		public int NewPageIndex {
			get { return newPageIndex; }
		}
	}

	/// <summary>
	/// 分页控件：页码从 1 开始，当前页与记录数保存在 ViewState 里
	/// </summary>
	public class AspNetPager : WebControl, IPostBackEventHandler {
		public event PageChangedEventHandler PageChanged;

		public int CurrentPageIndex {
			get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : ( int ) o; }
			set { ViewState["CurrentPageIndex"] = value; }
		}
		public int PageSize {
			get { object o = ViewState["PageSize"]; return o == null ? 10 : ( int ) o; }
			set { ViewState["PageSize"] = value; }
		}
		public int RecordCount {
			get { object o = ViewState["RecordCount"]; return o == null ? 0 : ( int ) o; }
			set { ViewState["RecordCount"] = value; }
		}
		public int PageCount {
			get { return ( RecordCount + PageSize - 1 ) / PageSize; }
		}
		public string CustomInfoText {
			get { return ( string ) ViewState["CustomInfoText"]; }
			set { ViewState["CustomInfoText"] = value; }
		}

		public void RaisePostBackEvent ( string eventArgument ) {
			if ( PageChanged != null ) {
				PageChanged ( this , new PageChangedEventArgs ( Convert.ToInt32 ( eventArgument ) ) );
			}
		}

		protected override void RenderContents ( HtmlTextWriter writer ) {
			writer.Write ( CustomInfoText );
			// This stub writes one link for every page, the current one included, with no first,
			// previous, next or last links. AspNetPager itself shows a limited run of numbered
			// buttons plus those navigation links.
			for ( int i = 1 ; i <= PageCount ; i++ ) {
				writer.Write ( " <a href=\"" + Page.ClientScript.GetPostBackClientHyperlink ( this , i.ToString () ) + "\">" + i + "</a>" );
			}
		}
	}
}

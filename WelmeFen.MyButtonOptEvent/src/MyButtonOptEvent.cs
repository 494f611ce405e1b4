/*
 * Renders an ASP.NET submit input whose caption comes from view state, and raises a server-side
 * MyClick event when a postback targets it. Handlers are stored in the control's Events list under
 * a static key. The page routes the postback through RaisePostBackEvent, which calls OnMyClick to
 * invoke them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WelmeFen.MyButtonOptEvent
{
	[DefaultEvent("MyClick")]
	[ToolboxData("<{0}:MyButtonOptEvent runat=server />")]
	public class MyButtonOptEvent : System.Web.UI.WebControls.WebControl, IPostBackEventHandler
	{
		/// <summary>
		/// One static key shared by all instances, so each instance's Events list files MyClick
		/// handlers under the same lookup.
		/// </summary>
		public static readonly object EventMyClick = new object();

		public string MyText
		{
			get
			{
				object o = ViewState["MyText"];
				// Falls back to a fixed default caption when view state holds nothing.
				return o == null ? "Jane_Doe" : o.ToString();
			}
			set { ViewState["MyText"] = value; }
		}

		// 注册激发服务器端的事件
		public event EventHandler MyClick
		{
			add { Events.AddHandler(EventMyClick, value); }
			remove { Events.RemoveHandler(EventMyClick, value); }
		}

		private void OnMyClick(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventMyClick];
			// The lookup yields null when no handler was ever added.
			if (handler != null) handler(this, e);
		}

		#region 绘制控件
		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Input; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "Submit");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, MyText);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			// The page uses the posted field name to find the control that gets
			// RaisePostBackEvent, so the name must be this control's UniqueID.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
		}
		#endregion

		#region 要求页面回发,实现IPostBackEventHandler，同时要求只处理回发请求
		public void RaisePostBackEvent(string eventArgument)
		{
			OnMyClick(EventArgs.Empty);
		}
		#endregion

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Throws unless the control sits inside a runat=server form, without which no postback
			// could reach it.
			if (this.Page != null)
				this.Page.VerifyRenderingInServerForm(this);
			base.RenderContents(writer);
		}

	}
}

/*
 * Renders a login form as a table holding a user-name box, a password box and two buttons, and
 * turns the postback that follows into Login or Clear events. OnPreRender registers the control so
 * that on the next postback the page first calls LoadPostData, which copies the posted name and
 * password into plain fields. The page then calls RaisePostBackEvent with the argument that either
 * button's script sent, and that method raises the matching handler stored in Events. Appearance
 * and label settings live in ViewState, and each getter falls back to a fixed default when its key
 * was never set.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WelmeFen.MyControls.Login
{
	/// <summary>
	/// ToolboxData gives the markup the designer inserts, with {0} replaced by the registered tag
	/// prefix.
	/// </summary>
	[
	DefaultProperty("UserName"),
	DefaultEvent("Login"),
	ToolboxData("<{0}:Login runat=server></{0}:Login>")
	]
	public class Login : WebControl, IPostBackEventHandler, IPostBackDataHandler
	{
        /// <summary>
        /// These are keys into the inherited Events list. Each is a distinct object, so Login and
        /// Clear handlers are stored apart for each control instance, while all instances share the
        /// keys themselves.
        /// </summary>
        private static readonly object EventLogin = new object();
        private static readonly object EventClear = new object(); 

		/// <summary>
		/// These are plain fields, not ViewState. They hold only what LoadPostData read on the
		/// current request, so they are null on a first request and whenever the matching posted
		/// key is absent.
		/// </summary>
		private string userName;
		private string userPwd;

		[
        Bindable(true),
        DefaultValue("demo_user"),
        Category("数据"),
        Browsable(true),        
		Description("保存用户名的属性,没有保存到viewState.")
		]
		public string UserName
		{
			get
			{				
				// Only null triggers the default. A box posted empty gives "" back, not
				// "demo_user".
				return userName == null ? "demo_user" : userName;
			}

			set
			{
				userName = value;
			}
		}

		[
		Bindable(true),
		DefaultValue("demo_password"),	
		Category("数据"),
		Browsable(true),
		Description("保存用户输入的密码的属性,为了安全,没有保存到ViewState.")
		]
		public string UserPwd
		{
			get
			{
				// Same rule as UserName: a null field returns "demo_password", and an empty posted
				// value is returned as "".
				return userPwd == null ? "demo_password" : userPwd;
			}
			set
			{
				userPwd = value;
			}
		}
        
        [
        Bindable(true),
        Category("行为"),
        Browsable(true),
        Description("登陆事件\n浏览者单击\"登陆\"按钮触发的事件")
        ]
        public event EventHandler _Login
        {
            add
            {
                Events.AddHandler(EventLogin, value);
            }
            remove
            {
                Events.RemoveHandler(EventLogin, value);
            }
        }

        [
        Bindable(true),
        Category("行为"),
        Browsable(true),
        Description("重填事件\n浏览者单击\"重填\"按钮触发的事件")
        ]       
        public event EventHandler Clear
        {
            add
            {
                Events.AddHandler(EventClear, value);
            }
            remove
            {
                Events.RemoveHandler(EventClear, value);
            }
        }

        //协助激发事件.
		private void OnLogin(EventArgs e)
		{
			// Events returns null when no handler was ever added under this key, so the check
			// skips raising the event when nobody subscribed.
			EventHandler LoginHandler = (EventHandler)Events[EventLogin];
			if(LoginHandler != null)
				LoginHandler(this,e);
		}
		
		private void OnClear(EventArgs e)
		{
			EventHandler ClearHandler = (EventHandler)Events[EventClear];
			if(ClearHandler != null)
				ClearHandler(this,e);
		}

		//登陆按钮绘制.
		protected void RenderSubmitButton(HtmlTextWriter writer)
		{
			// HtmlTextWriter attaches pending attributes to the next RenderBeginTag, so every
			// attribute must be added before the Input tag is opened. With ClientID "Login1" this
			// writes id "Login1_SubmitButton" and name "Login1:SubmitButton".
			writer.AddAttribute(HtmlTextWriterAttribute.Id,SubmitButtonClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name,SubmitButtonName);
			writer.AddAttribute(HtmlTextWriterAttribute.Value,SubmitButtonText);
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"Submit");			
			// The returned script posts back with this control as the target and "Login" as the
			// argument. The page later passes that argument to RaisePostBackEvent.
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, 
				Page.GetPostBackEventReference(this,"Login"));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
		
		//重填按钮绘制.
		protected void RenderClearButton(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id,ClearButtonClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name,ClearButtonName);
			writer.AddAttribute(HtmlTextWriterAttribute.Value,ClearButtonText);
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"Submit");
			// This works like the submit button, but the argument "Clear" makes RaisePostBackEvent
			// raise Clear instead.
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, 
				Page.GetPostBackEventReference(this, "Clear"));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		//加上PostBack模式.
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);
			// The posted field names carry suffixes such as ":UserName", so none of them equals
			// the control's own key. Without this registration LoadPostData would not be called,
			// and UserName and UserPwd would keep returning their defaults.
			Page.RegisterRequiresPostBack(this);  //在OnPreRender法加上这一句.
		}
     
		//这一回发数据处理,同样是由服务器段的协助调用,多时不必理会.
		public void RaisePostBackEvent(string eventArgument)
		{
			// The match is exact and case-sensitive, and any other argument is ignored. Post data
			// is loaded before postback events are raised, so Login handlers already see the
			// posted UserName and UserPwd.
			if(eventArgument == "Login")
				OnLogin(EventArgs.Empty);
			else if(eventArgument == "Clear")
				OnClear(EventArgs.Empty);
		}

		//多时不必理会.
		public void RaisePostDataChangedEvent()
		{
            //本控件没内部发生变化．要重新刷新控件．在此不写任何内容．
		}		

		//自定义控件回发数据的标准事件.
		public bool LoadPostData( string postDataKey, NameValueCollection postCollection )
		{
			// The keys equal the name attributes written by RenderNameInput and RenderPwdInput,
			// for example "Login1:UserName". A missing key yields null, which the getters turn
			// into their defaults. Returning false also keeps the page from calling
			// RaisePostDataChangedEvent.
			userName = postCollection[UserNameName];
			userPwd = postCollection[UserPwdName];
			//因为是只读的，从后台不需要改写，故而这里直接返回false.
			return false;
		}
		//扩充可以自定义背景色.
		[
		Browsable (true),
		TypeConverter(typeof(WebColorConverter)),
		Category("外观"),
		Bindable(true),
		DefaultValue(typeof(Color),"#e1e2e3"),
		Description("设置或提取控件的背景颜色.")
		]
		public Color MyBackgroundColor
		{
			get
			{
				// The default returned here, 225,226,227, is the designer DefaultValue "#e1e2e3".
				object color = ViewState["MyBackgroundColor"];
				// ViewState returns null for a key that was never set, which is what selects the
				// default here and in the other ViewState-backed properties.
				if(color == null)
					return Color.FromArgb (0xe1,0xe2,0xe3);
				else
					return (Color)color;
			}
			set
			{
				ViewState["MyBackgroundColor"] = value;
			}
		}
		
		//扩充可以自定义前景色.
		[
		Browsable(true),
		Category("外观"),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		DefaultValue(typeof(Color),"#881122"),
		Description("设置或提取控件的文本颜色。")
		]
		public Color MyForeColor
		{
			get
			{
				// The fallback is the DefaultValue "#881122" given above.
				object color = ViewState["MyForeColor"];
				if(color == null)
					return Color.FromArgb (0x88,0x11,0x22);
				else
					return (Color)color;
			}
			set
			{
				ViewState["MyForeColor"] = value;
			}
		}

		//设置边框样式.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue(BorderStyle.Solid),
		Description("边框样式，包括表格边框和控件边框")
		]
		public BorderStyle MyBorderStyle
		{
			get
			{
				object bs = ViewState["MyBorderStyle"];

				// Solid is the default when unset. RenderTableBegin writes the enum by name, for
				// example "Solid".
				if(bs == null)
					return BorderStyle.Solid;
				else
					return (BorderStyle)bs;
			}

			set
			{
				ViewState["MyBorderStyle"] = value;
			}
		}
		
		//扩展设置边框宽度.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue(typeof(Unit),"1"),
		Description("边框宽度设置，包括表格宽度和控件按钮的宽度")
		]
		public Unit MyBorderWidth
		{
			get
			{
				object bw = ViewState["MyBorderWidth"];

				// Unit.Pixel(1) reaches the table style as "1px".
				if(bw == null)
					return Unit.Pixel(1);
				else
					return (Unit)bw;
			}

			set
			{
				ViewState["MyBorderWidth"] = value;
			}
		}

		//设置提交按钮的文本.
		[
		Browsable(true),
		Bindable(true),
		Category("数据"),
		DefaultValue("提交"),
		Description("设置或提取\"提交\"按钮的文本")
		]
		public string SubmitButtonText
		{
			get
			{
				object st = ViewState["SubmitButtonText"];
				if(st == null)
					return "提交";
				else
					return st.ToString();
			}

			set
			{
				ViewState["SubmitButtonText"] = value;
			}
		}

		//设置重填按钮上的文字.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue("重填"),
		Description("设置或提取\"重填\"按钮上的文字")
		]
		public string ClearButtonText
		{
			get
			{
				object st = ViewState["ClearButtonText"];
				if(st == null)
					return "重填";
				else
					return st.ToString();
			}

			set
			{
				ViewState["ClearButtonText"] = value;
			}
		}

		//font相关设置.
		//我故意没有扩展字体颜色,因为前面扩充了控件自身的颜色,再扩展字体的颜色很多余.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue(""),
		Description("提供字体设置")
		]
		public string MyFontFamily
		{
			get
			{
				object family = ViewState["MyFontFamily"];
				if(family == null)
					return string.Empty;
				else
					return family.ToString();
			}

			set
			{
				ViewState["MyFontFamily"] = value;
			}
		}

		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue(typeof(FontUnit),"12px"),
		Description("设置字体大小的属性")
		]
		public FontUnit MyFontSize
		{
			get
			{
				object fontsize = ViewState["MyFontSize"];
				// This property has only a getter. Unless something writes "MyFontSize" into
				// ViewState, every read parses "12px".
				if(fontsize == null)
					return FontUnit.Parse("12px");
				else
					return (FontUnit)fontsize;
			}	
		}

		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue(false),
		Description("设置字体是否加粗的属性")
		]
		public bool MyFontBold
		{
			get
			{
				object Bold = ViewState["MyFontBold"];
				// Convert.ToBoolean turns the stored object back into a bool.
				if(Bold == null)
					return false;
				else
					return Convert.ToBoolean(Bold);
			}

			set
			{
				ViewState["MyFontBold"] = value;
			}
		}		
		
		//设置用户名Label的文本.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue("用户名:"),
		Description("设置或提取用户名标签的属性")
		]
		public string NameLabelName
		{
			get
			{
				object nl = ViewState["NameLabelName"];
				if(nl == null)
					return "用户名:";
				else
					return nl.ToString();
			}

			set
			{
				ViewState["NameLabelName"] = value;
			}
		}	

		//设置Pwd的文本.
		[
		Browsable(true),
		Bindable(true),
		Category("外观"),
		DefaultValue("密码:"),
		Description("设置或提取密码标签的属性")
		]
		public string PwdLabelName
		{
			get
			{
				object pl = ViewState["PwdLabelName"];
				if(pl == null)
					return "密码";
				else
					return pl.ToString();
			}

			set
			{
				ViewState["PwdLabelName"] = value;
			}
		}
        
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
        public string SubmitButtonClientID
        {
            get
            {
                // Ids use "_" and names use ":" after ClientID. LoadPostData looks values up by
                // the name form, not by the id.
                return ClientID + "_SubmitButton";
            }            
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public string ClearButtonClientID
        {
            get
            {
                return ClientID + "_ClearButton";
            }
        }

        [
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public string SubmitButtonName
		{
			get
			{
				return ClientID + ":SubmitButton";
			}
		}
        
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public string ClearButtonName
        {
            get
            {
                return ClientID + ":ClearButton";
            }
        }

        [
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public string UserNameID
		{
			get
			{
				return ClientID + "_UserName";
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public string UserNameName
		{
			get
			{
				return ClientID + ":UserName";
			}
		}
        
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public string UserPwdID
        {
            get
            {
                return ClientID + "_UserPwd";
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public string UserPwdName
		{
			get
			{
				return ClientID + ":UserPwd";
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// The layout is one table with three rows of two cells: name label and box, password
			// label and box, then submit and clear buttons. Each RenderEndTag closes the most
			// recently opened tag, so every Begin call must be paired with its End in this order.
			RenderTableBegin(writer);
			RenderTrBegin(writer);
			RenderTdBegin(writer);
			RenderNameLabel(writer);
			RenderTdEnd(writer);
			RenderTdBegin(writer);
			RenderNameInput(writer);
			RenderTdEnd(writer);
			RenderTrEnd(writer);
			RenderTrBegin(writer);
			RenderTdBegin(writer);
			RenderPwdLabel(writer);
			RenderTdEnd(writer);
			RenderTdBegin(writer);
			RenderPwdInput(writer);
			RenderTdEnd(writer);
			RenderTrEnd(writer);
			RenderTrBegin(writer);
			RenderTdBegin(writer);
			RenderSubmitButton(writer);
			RenderTdEnd(writer);			
			RenderTdBegin(writer);
			RenderClearButton(writer);		
			RenderTdEnd(writer);
			RenderTrEnd(writer);
			RenderTableEnd(writer);

			// Only WebControl's contents follow the table: its own tag would repeat the table's id,
			// ClientID.
			base.RenderContents(writer);		

		}
		//绘制并返回绘制带配制效果的html代码.
		protected virtual void RenderTableBegin(HtmlTextWriter writer)
		{
			// Table attributes and styles are queued on the writer and emitted together when the
			// Table tag opens. The style entries merge into one style attribute.
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"0");

			// With the defaults, ColorTranslator gives "#E1E2E3" for the background and "#881122"
			// for the text colour.
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,
				System.Drawing.ColorTranslator.ToHtml(MyBackgroundColor));
           
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle,
				MyBorderStyle.ToString());

			// The invariant culture keeps number formatting independent of the server's culture,
			// so the default width is written as "1px".
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,
				MyBorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily,
				MyFontFamily);

			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,
				MyFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            
			writer.AddStyleAttribute(HtmlTextWriterStyle.Color,
				System.Drawing.ColorTranslator.ToHtml(MyForeColor));

			// The table carries the control's own ClientID, and the ids of the inputs and buttons
			// are this id plus a suffix.
			writer.AddAttribute(HtmlTextWriterAttribute.Id,ClientID);
            
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
		}

		protected virtual void RenderTableEnd(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		/// <summary>
		/// These helpers are virtual. A subclass that overrides a Begin without its matching End
		/// would leave the rendered tags unbalanced.
		/// </summary>
		protected virtual void RenderTrBegin(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
		}

		protected virtual void RenderTrEnd(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		protected virtual void RenderTdBegin(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
		}

		protected virtual void RenderTdEnd(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		protected virtual void RenderNameLabel(HtmlTextWriter writer)
		{
			// The label text goes straight into the cell through Write, with no surrounding tag.
			writer.Write(NameLabelName);
		}

		protected virtual void RenderNameInput(HtmlTextWriter writer)
		{						
			writer.AddAttribute(HtmlTextWriterAttribute.Id,UserNameID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name,UserNameName);
			// No value attribute is written, so the box renders empty after each postback even
			// though UserName holds the posted text.
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"Text");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();			
		}
		
		protected virtual void RenderPwdLabel(HtmlTextWriter writer)
		{
			writer.Write(PwdLabelName);
		}

		protected virtual void RenderPwdInput(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id,UserPwdID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name,UserPwdName);
			// The Password type masks what is typed. Like the name box, it writes no value, so it
			// renders empty after every postback.
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"Password");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}
}

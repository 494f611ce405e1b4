/*
 * An ASP.NET WebForms server control that renders two submit inputs and turns clicks on them into
 * server-side events. Each button's onclick runs the page's postback script with the argument
 * "submitEvent" or "cancelEvent". On postback the framework calls RaisePostBackEvent with that
 * argument, which fires the matching event. Handlers are kept in the inherited Events list under
 * two static keys. Button captions live in ViewState, so they survive postbacks.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace WelmeFen.Books.ButtonGroup
{
    [DefaultEvent("MySubmitClick")]
    [ToolboxData("<{0}:ButtonGroup runat=server />")]
    public class ButtonGroup : WebControl, IPostBackEventHandler
    {
        public string MySubmitText
        {
            get
            {
                // A null result means the caption was never set, so the getter returns a fixed
                // default.
                object _o = ViewState["MySubmitText"];
                return (_o == null) ? "Sample_Submit" : (_o.ToString());
            }
            set
            {
                ViewState["MySubmitText"] = value;
            }
        }

        public string MyCancelText
        {
            get
            {
                object _o = ViewState["MyCancelText"];
                return (_o == null) ? "Sample_Cancel" : (_o.ToString());
            }
            set
            {
                ViewState["MyCancelText"] = value;
            }
        }

        public event EventHandler MySubmitClick
        {
            add
            {
                // The handler goes into the inherited EventHandlerList under a static key, so no
                // delegate field is needed for each instance.
                base.Events.AddHandler(EventMySubmitClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(EventMySubmitClick, value);
            }
        }

        public event EventHandler MyCancelClick
        {
            add
            {
                base.Events.AddHandler(EventMyCancelClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(EventMyCancelClick, value);
            }
        }

        public void OnMySubmitClick(EventArgs e)
        {
            // The combined delegate is looked up by key and is null when no handler is attached,
            // hence the check. Handlers always receive EventArgs.Empty, whatever e holds.
            EventHandler _EventHandler = (EventHandler)base.Events[EventMySubmitClick];

            if (_EventHandler != null)
            {
                _EventHandler(this, EventArgs.Empty);
            }
        }

        public void OnMyCancelClick(EventArgs e)
        {
            EventHandler _EventHandler = (EventHandler)base.Events[EventMyCancelClick];

            if (_EventHandler != null)
            {
                _EventHandler(this, EventArgs.Empty);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);

            if (Page != null)
            {//检测当前用户控件上登记的，参与回调的控件是不是都在form标记中存在
                // This throws unless the control sits inside a server-side form, which the
                // postback script needs in order to submit.
                Page.VerifyRenderingInServerForm(this);
            }

            // Each call returns a client script call that posts back to this control with the
            // given argument. The literal must match the one compared in RaisePostBackEvent, or
            // the click raises nothing.
            String _SubmitPostBackEvent = this.Page.GetPostBackEventReference(this, "submitEvent");//[submitEvent]与RaisePostBackEvent中的参数对应
            String _CancelPostBackEvent = this.Page.GetPostBackEventReference(this, "cancelEvent");

            //-----------------------------------Submit Button-----------------------------------//
            writer.AddAttribute(HtmlTextWriterAttribute.Name,this.ClientID+":SubmitBtn");
            // Prefixing ClientID keeps the button names and ids distinct when several ButtonGroups
            // are on one page.
            writer.AddAttribute(HtmlTextWriterAttribute.Id,this.ClientID+"_SubmitBtn");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, MySubmitText);
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, _SubmitPostBackEvent);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Submit");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            //-----------------------------------Cancel Button-----------------------------------//
            writer.AddAttribute(HtmlTextWriterAttribute.Name,this.ClientID+":CancelBtn");
            writer.AddAttribute(HtmlTextWriterAttribute.Id,this.ClientID+"_CancelBtn");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, MyCancelText);
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, _CancelPostBackEvent);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Submit");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();  
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            // Any argument other than the two literals is silently ignored.
            if (eventArgument == "submitEvent")
            {
                OnMySubmitClick(EventArgs.Empty);
            }

            if (eventArgument == "cancelEvent")
            {
                OnMyCancelClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only reference identity matters here. Each new object() is a unique key shared by all
        /// instances.
        /// </summary>
        public static readonly object EventMySubmitClick = new object();
        public static readonly object EventMyCancelClick = new object();

    }
}

/*
 * An ASP.NET server control that renders as a submit input showing MyText and turns its own
 * postback into a MyClick event. Because the input's name equals UniqueID, the page routes the
 * post to RaisePostBackEvent, which raises MyClick.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace MyButton
{
    [ToolboxData("<{0}:MyButtons runat=server />")]//自带属性
    public class MyButtons :WebControl,IPostBackEventHandler
    {
        public string MyText
        {
            get 
            {
                object n = ViewState["MyText"];
                // If nothing has been stored in view state yet, a default text is returned
                // instead.
                return n == null ? "Jane_Doe" : n.ToString();
            }
            set { ViewState["MyText"] = value; }
        }//自定义属性

        public event EventHandler  MyClick;//自定义事件

        private void OnMyClick(EventArgs e)//触发器
        {
           
            // The null check skips raising the event when no handler is attached.
            if (MyClick != null)
                MyClick(this, e);
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Input; }//覆盖父类
        }
        protected override void AddAttributesToRender(HtmlTextWriter writer)//输出标签
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type,"Submit");//type  type=”submit”||type=”image”||type=”button”
            writer.AddAttribute(HtmlTextWriterAttribute.Value, MyText);
            // The name must equal UniqueID so the posted key matches this control and the page
            // routes the postback to RaisePostBackEvent.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            // The posted argument is ignored, so every postback routed to this control raises
            // MyClick.
            OnMyClick(EventArgs.Empty);
        }
        #region MyRegion
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (base.Page != null)
            {
                // This throws when the control is not placed inside a runat=server form.
                base.Page.VerifyRenderingInServerForm(this);//验证控件
            }
            base.RenderContents(writer);            
        }
        #endregion
    }            
}

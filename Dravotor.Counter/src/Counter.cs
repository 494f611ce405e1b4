/*
 * A web control that writes a fixed greeting into the page response, but only after IsShow has
 * been set true, since it starts hidden. It also exposes, read-only, the connection string taken
 * from ConfigCore.
 */
using System.Web;

using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dravotor.SuperCore;
namespace Dravotor.Counter{
    public partial class Counter: System.Web.UI.WebControls.WebControl{
        private bool isShow;
        /// <summary>
        /// Read once, when each instance is created, so later changes to ConfigCore.SqlConnString
        /// don't reach an existing control.
        /// </summary>
        private string sqlConnString = ConfigCore.SqlConnString;

        public Counter()
        {
            isShow = false;
        }
        
        public string SqlConnString
        {
            get
            {
                return this.sqlConnString;
            }
        }

        public bool IsShow
        {
            get
            {
                return isShow;
            }
            set
            {
                isShow = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!isShow) return;
            base.RenderContents(writer);
            Page.Response.Write("hello,Counter!");
        }
    }
}

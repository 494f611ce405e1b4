namespace WelmeFen.SupperCore {
	/// Page 
	/// An application sample of Page.<br>
	/// <br> Class Hierarchy</br>
	public class Page : System.Web.UI.Page, IPage {
        /// COnstructor
        public Page () {
        }

        /// Pop a message window
        /// <param name="cssLink">A link to css file</param>
        /// <param name="scriptInfo">Message shown in alert</param>
        /// <param name="jumpUrl">the redirect url</param>
        /// <param name="jumpTime">Time in seconds before redirecting</param>
        /// <param name="bodyInfo">Message shown in body</param>
        /// <param name="textLinkUrl">The url of a text link</param>
        /// <param name="textLinkText">Text shown in the text link</param>
        /// <param name="textLinkImg">An image on the text link</param>
        public void PopMsgControlBase ( string cssLink , string scriptInfo , string jumpUrl , int jumpTime , string bodyInfo , string textLinkUrl , string textLinkText , string textLinkImg ) {
            PopMsgControlBase ( cssLink , scriptInfo , jumpUrl , jumpTime , bodyInfo , textLinkUrl , textLinkText , textLinkImg , true );
        }

        /// Pop a message window
        /// <param name="cssLink">A link to css file</param>
        /// <param name="scriptInfo">Message shown in alert</param>
        /// <param name="jumpUrl">the redirect url</param>
        /// <param name="jumpTime">Time in seconds before redirecting</param>
        /// <param name="bodyInfo">Message shown in body</param>
        /// <param name="textLinkUrl">The url of a text link</param>
        /// <param name="textLinkText">Text shown in the text link</param>
        /// <param name="textLinkImg">An image on the text link</param>
        public void PopMsgControlBase ( string cssLink , string scriptInfo , string jumpUrl , int jumpTime , string bodyInfo , string textLinkUrl , string textLinkText , string textLinkImg , bool clearContent ) {
            // The alert script and css link are written before the opening html tag, so they sit
            // outside the document head.
            string Pagestr = "";
            if ( scriptInfo != null ) {
                Pagestr = Pagestr + "<script>alert('" + EncodeScriptString ( scriptInfo ) + "');</script>";
            }
            if ( cssLink != null ) {
                Pagestr = Pagestr + "<link type=text/css rel=stylesheet href='" + EncodeAttribute ( cssLink ) + "'>";
            }
            Pagestr = Pagestr + "<html><head><title>~WelmeFen~</title>";
            Pagestr = Pagestr + "<meta http-equiv='content-type' content='text/html; charset=gb2312'>";
            if ( jumpUrl != null ) {
                // jumpTime is written as given; with 0 the browser redirects as soon as the page
                // loads, right after the alert closes.
                Pagestr = Pagestr + "<META HTTP-EQUIV='Refresh' CONTENT='" + jumpTime + ";URL=" + EncodeAttribute ( jumpUrl ) + "'>";
            }
            Pagestr = Pagestr + "</head><body><div class='Dy_MsgBoard_CodeGenarator_mainDiv'>";
            if ( bodyInfo != null ) {
                Pagestr = Pagestr + "<div class=Dy_MsgBoard_CodeGenarator_mainDiv_Text style='FILTER: shadow(color=red,direction=45);'>" + System.Web.HttpUtility.HtmlEncode ( bodyInfo ) + "</div>";
            }
            // The opening and closing anchor tags use the same test, so the text and image sit
            // inside the link only when textLinkUrl is set.
            if ( textLinkUrl != null ) {
                Pagestr = Pagestr + "<A class='Dy_MsgBoard_CodeGenarator_headUrlRegister' href='" + EncodeAttribute ( textLinkUrl ) + "' target=_self>";
            }
            if ( textLinkText != null ) {
                Pagestr = Pagestr + "<div class='Dy_MsgBoard_CodeGenarator_headUrlRegisterText'>" + System.Web.HttpUtility.HtmlEncode ( textLinkText ) + "</div>";
            }
            if ( textLinkImg != null ) {
                Pagestr = Pagestr + "<img src='" + EncodeAttribute ( textLinkImg ) + "' class=Dy_MsgBoard_CodeGenarator_headUrlRegister_Img>";
            }
            if ( textLinkUrl != null ) {
                Pagestr = Pagestr + "</A>";
            }
            Pagestr = Pagestr + "</div></body></html>";
            // Only when clearContent is true is the page hidden and earlier buffered output
            // discarded; otherwise the markup is appended to whatever the page already wrote.
            if ( clearContent ) {
                Visible = false;
                Response.ClearContent ();
            }
            Response.Write ( Pagestr );
        }

        private static string EncodeAttribute ( string value ) {
            // HtmlEncode here leaves single quotes alone, and every attribute is quoted with
            // single quotes, so they are replaced with a numeric reference.
            return System.Web.HttpUtility.HtmlEncode ( value ).Replace ( "'" , "&#39;" );
        }

        private static string EncodeScriptString ( string value ) {
            // Escapes backslashes first, then quotes, angle brackets and line breaks, including
            // the two Unicode line separators, so the message stays one JavaScript string literal
            // and cannot close the script tag.
            return value.Replace ( "\\" , "\\\\" ).Replace ( "'" , "\\x27" ).Replace ( "\"" , "\\x22" ).Replace ( "<" , "\\x3c" ).Replace ( ">" , "\\x3e" ).Replace ( "\r" , "\\r" ).Replace ( "\n" , "\\n" ).Replace ( "\u2028" , "\\u2028" ).Replace ( "\u2029" , "\\u2029" );
        }

        /// Pop a message window
        /// <param name="message">Message shown in alert</param>
        public void PopMsg ( string message ) {
            // Passes false so the alert is added to the normal page output instead of replacing
            // it.
            PopMsgControlBase ( null , message , null , 0 , null , null , null , null , false );
        }

        /// Pop a message window, and redirect to a url
        /// <param name="message">Message shown in alert</param>
        /// <param name="url">The url to be redirected to</param>
        public void PopMsgNew ( string message , string url ) {
            PopMsgNew ( message , url , 0 );
        }
        /// Pop a message window, and redirect to the login page
        /// <param name="message">Message shown in alert</param>
        public void PopMsgNew ( string message ) {
            // Uses a relative url, so the login page is resolved against the current request's
            // folder.
            PopMsgNew ( message , "Login.aspx" );
        }

        /// Pop a message window, and redirect to a url
        /// <param name="message">Message shown in alert</param>
        /// <param name="url">The url to be redirected to</param>
        /// <param name="time">Seconds before redirecting</param>
        public void PopMsgNew ( string message , string url , int time ) {
            // Clears here and again inside PopMsgControlBase through the eight-argument overload,
            // which passes clearContent as true.
            Visible = false;
            Response.ClearContent ();
            PopMsgControlBase ( null , message , url , time , null , null , null , null );
        }
    }
}

namespace WelmeFen.SupperCore {
	/// IPage 
	/// An standard Page interface.<br>
	/// <br> Class Hierarchy</br>
    public interface IPage {
        /// Pop a message window
        /// <param name="cssLink">A link to css file</param>
        /// <param name="scriptInfo">Message shown in alert</param>
        /// <param name="jumpUrl">the redirect url</param>
        /// <param name="jumpTime">Time in seconds before redirecting</param>
        /// <param name="bodyInfo">Message shown in body</param>
        /// <param name="textLinkUrl">The url of a text link</param>
        /// <param name="textLinkText">Text shown in the text link</param>
        /// <param name="textLinkImg">An image on the text link</param>

        void PopMsgControlBase ( string cssLink , string scriptInfo , string jumpUrl , int jumpTime , string bodyInfo , string textLinkUrl , string textLinkText , string textLinkImg );

        /// Pop a message window
        /// <param name="cssLink">A link to css file</param>
        /// <param name="scriptInfo">Message shown in alert</param>
        /// <param name="jumpUrl">the redirect url</param>
        /// <param name="jumpTime">Time in seconds before redirecting</param>
        /// <param name="bodyInfo">Message shown in body</param>
        /// <param name="textLinkUrl">The url of a text link</param>
        /// <param name="textLinkText">Text shown in the text link</param>
        /// <param name="textLinkImg">An image on the text link</param>
        void PopMsgControlBase ( string cssLink , string scriptInfo , string jumpUrl , int jumpTime , string bodyInfo , string textLinkUrl , string textLinkText , string textLinkImg , bool clearContent );

        /// Pop a message window
        /// <param name="message">Message shown in alert</param>
        void PopMsg ( string message );

        /// Pop a message window, and redirect to a url
        /// <param name="message">Message shown in alert</param>
        /// <param name="url">The url to be redirected to</param>
        /// <param name="time">Seconds before redirecting</param>
        void PopMsgNew ( string message , string url , int time );

        /// Pop a message window, and redirect to a url
        /// <param name="message">Message shown in alert</param>
        /// <param name="url">The url to be redirected to</param>
        void PopMsgNew ( string message , string url );
        /// Pop a message window, and redirect to the login page
        /// <param name="message">Message shown in alert</param>
        void PopMsgNew ( string message );
    }
}

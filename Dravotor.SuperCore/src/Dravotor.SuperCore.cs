/*
 * Runs SQL Server stored procedures and writes small HTML notice pages for web pages and user
 * controls. A Data instance holds one connection; each ExecuteProcedure opens it, adds the
 * caller's parameters through BuildCommand (and, for the int overload, a return-value parameter
 * through BuildReturnCommand), executes, and closes it in a finally block. ConfigCore supplies the
 * connection string from application settings and the name under which the return value is added
 * and read back. PageCore and WCCore carry the same notice-building code, and their PopMsg and
 * PopMsgNew overloads forward to PopMsgControlBase with most parts left null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;

namespace Dravotor.SuperCore {
public class BizCore : IBizCore {
    public BizCore() {}
}

public class ConfigCore : IConfigCore {
    /// <summary>
    /// Read once when the type is initialized; Data's parameterless constructor copies it, so
    /// instances already built keep the value they copied.
    /// </summary>
    public static string SqlConnString = System.Configuration.ConfigurationSettings.AppSettings["SqlConnString"];
    /// <summary>
    /// Used both when adding the return-value parameter and when reading it back, so the two
    /// lookups always match.
    /// </summary>
    public static string SqlReturnValueName = "ReturnValue";

    public ConfigCore() {}
}

public class Data : IDataCore {
    protected string SqlConnStr;
    /// <summary>
    /// Shared by OpenConn, CloseConn and ExecuteProcedure; CloseConn sets it back to null, so every
    /// ExecuteProcedure call starts by creating a new connection.
    /// </summary>
    protected SqlConnection _conn;

    public Data() { SqlConnStr = ConfigCore.SqlConnString; }
    public Data(string SqlConnString) { SqlConnStr = SqlConnString; }

    public void OpenConn() {
        try {
            // A connection that exists and is already open is reused as it is.
            if (_conn == null) _conn = new SqlConnection(SqlConnStr);
            // An open failure releases the connection and reaches the caller.
            if (_conn.State == System.Data.ConnectionState.Closed) _conn.Open();
        } catch { CloseConn(); throw; }
    }

    public void CloseConn() {
        try {
            // Close comes before Dispose, and any exception here is swallowed, so CloseConn never
            // throws to its caller.
            if (_conn.State == System.Data.ConnectionState.Open) _conn.Close();
            if (_conn != null) { _conn.Dispose(); _conn = null; }
        } catch {}
    }

    public SqlCommand BuildCommand(SqlParameter[] param, SqlCommand comm) {
        // A null array leaves the command unchanged, so procedures without parameters can pass
        // null.
        if (param == null) return comm;
        foreach (SqlParameter p in param) comm.Parameters.Add(p);
        return comm;
    }

    public SqlCommand BuildReturnCommand(SqlCommand comm) {
        // Adds a 4-byte Int parameter with ReturnValue direction, which receives the procedure's
        // RETURN status; the remaining arguments are not nullable, precision and scale 0, no
        // source column, default row version and an initial value of 0.
        comm.Parameters.Add(new SqlParameter(ConfigCore.SqlReturnValueName, System.Data.SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, (Byte)0, (Byte)0, String.Empty, DataRowVersion.Default, 0));
        return comm;
    }

    /// <summary>
    /// returnValue is assigned only after ExecuteNonQuery succeeds; if an exception is thrown, the
    /// caller gets no value.
    /// </summary>
    public void ExecuteProcedure(string procName, SqlParameter[] param, out int returnValue) {
        OpenConn();
        try {
            SqlCommand comm = _conn.CreateCommand();
            comm.CommandType = System.Data.CommandType.StoredProcedure;
            comm.CommandText = procName;
            BuildCommand(param, comm);
            BuildReturnCommand(comm);
            // An error of the procedure reaches the caller; the connection is closed either way.
            comm.ExecuteNonQuery();
            // For example, a procedure ending with RETURN 1 gives returnValue 1.
            returnValue = System.Convert.ToInt32(comm.Parameters[ConfigCore.SqlReturnValueName].Value);
        } finally { CloseConn(); }
    }

    /// <summary>
    /// Fill adds one table per result set, named Table, Table1 and so on, or fills existing tables
    /// of those names; because the connection is already open, Fill leaves it open for the finally
    /// block to close.
    /// </summary>
    public void ExecuteProcedure(string procName, SqlParameter[] param, ref DataSet ds) {
        OpenConn();
        try {
            SqlCommand comm = _conn.CreateCommand();
            comm.CommandText = procName;
            comm.CommandType = System.Data.CommandType.StoredProcedure;
            BuildCommand(param, comm);
            SqlDataAdapter da = new SqlDataAdapter(comm);
            // A failed fill reaches the caller; ds must be non-null, since Fill is given no
            // table it can create.
            da.Fill(ds);
        } finally { CloseConn(); }
    }

    public object ExecuteProcedure(string procName, SqlParameter[] param) {
        OpenConn();
        try {
            SqlCommand comm = _conn.CreateCommand();
            comm.CommandType = System.Data.CommandType.StoredProcedure;
            comm.CommandText = procName;
            BuildCommand(param, comm);
            comm.ExecuteNonQuery();
        } finally { CloseConn(); }
        return param[param.Length - 1].Value;
    }
}

public class PageCore : System.Web.UI.Page, IPageCore {
    public PageCore() {}

    /// <summary>
    /// Forwards with clearContent true, so the notice replaces the page output.
    /// </summary>
    public void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo,
              string textLinkUrl, string textLinkText, string textLinkImg) => PopMsgControlBase(cssLink, scriptInfo, jumpUrl, jumpTime, bodyInfo, textLinkUrl, textLinkText, textLinkImg, true);

    /// <summary>
    /// Script and CSS link are written before the html tag, and each optional part is skipped when
    /// its argument is null. scriptInfo is JavaScript-string encoded and URLs are
    /// attribute-encoded, while bodyInfo and textLinkText are inserted as given, so they can carry
    /// markup.
    /// </summary>
    public void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo,
              string textLinkUrl, string textLinkText, string textLinkImg, bool clearContent) {
        string msg = string.Empty;
        if (scriptInfo != null) msg += "<script>alert('" + HttpUtility.JavaScriptStringEncode(scriptInfo) + "');</script>";
        if (cssLink != null) msg += "<link type=text/css rel=stylesheet href='" + HttpUtility.HtmlAttributeEncode(cssLink) + "'>";
        msg += "<html><head><title>~Notice~</title>";
        msg += "<meta http-equiv='content-type' content='text/html; charset=gb2312'>";
        // For example, jumpTime 3 and jumpUrl "Login.aspx" give CONTENT='3;URL=Login.aspx', which
        // sends the browser there after three seconds.
        if (jumpUrl != null) msg += "<META HTTP-EQUIV='Refresh' CONTENT='" + jumpTime + ";URL=" + HttpUtility.HtmlAttributeEncode(jumpUrl) + "'>";
        msg += "</head><body><div class='Dy_MsgBoard_CodeGenarator_mainDiv'>";
        if (bodyInfo != null) msg += "<div class=Dy_MsgBoard_CodeGenarator_mainDiv_Text style='FILTER: shadow(color=red,direction=45);'>" + bodyInfo + "</div>";
        // The anchor opens and closes under the same test, so the text and image become link
        // content only when textLinkUrl is non-null.
        if (textLinkUrl != null) msg += "<A class='Dy_MsgBoard_CodeGenarator_headUrlRegister' href='" + HttpUtility.HtmlAttributeEncode(textLinkUrl) + "' target=_self>";
        if (textLinkText != null) msg += "<div class='Dy_MsgBoard_CodeGenarator_headUrlRegisterText'>" + textLinkText + "</div>";
        if (textLinkImg != null) msg += "<img src=\"" + HttpUtility.HtmlAttributeEncode(textLinkImg) + "\" class=Dy_MsgBoard_CodeGenarator_headUrlRegister_Img>";
        if (textLinkUrl != null) msg += "</A>";
        msg += "</div></body></html>";
        // Hiding the page stops its controls from rendering and ClearContent drops buffered
        // output, so the notice is the whole response; with false the notice is written alongside
        // the normal output.
        if (clearContent) { this.Visible = false; Response.ClearContent(); }
        Response.Write(msg);
    }

    /// <summary>
    /// Passes false, so the alert is added to the page's normal output instead of replacing it.
    /// </summary>
    public void PopMsg(string message) => PopMsgControlBase(null, message, null, 0, null, null, null, null, false);

    /// <summary>
    /// Shows the alert, then the meta refresh sends the browser to url after time seconds.
    /// </summary>
    public void PopMsgNew(string message, string url, int time) {
        this.Visible = false;
        Response.ClearContent();
        PopMsgControlBase(null, message, url, time, null, null, null, null);
    }

    public void PopMsgNew(string message, string url) => PopMsgNew(message, url, 0);
    /// <summary>
    /// Defaults to Login.aspx with no delay.
    /// </summary>
    public void PopMsgNew(string message) => PopMsgNew(message, "Login.aspx");
}

/// <summary>
/// Same notice logic as PageCore, for use inside a user control.
/// </summary>
public class WCCore : System.Web.UI.UserControl, IWCCore {
    public WCCore() {}

    public void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo,
              string textLinkUrl, string textLinkText, string textLinkImg) => PopMsgControlBase(cssLink, scriptInfo, jumpUrl, jumpTime, bodyInfo, textLinkUrl, textLinkText, textLinkImg, true);

    public void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo,
              string textLinkUrl, string textLinkText, string textLinkImg, bool clearContent) {
        string msg = string.Empty;
        if (scriptInfo != null) msg += "<script>alert('" + HttpUtility.JavaScriptStringEncode(scriptInfo) + "');</script>";
        if (cssLink != null) msg += "<link type=text/css rel=stylesheet href='" + HttpUtility.HtmlAttributeEncode(cssLink) + "'>";
        msg += "<html><head><title>~Notice~</title>";
        msg += "<meta http-equiv='content-type' content='text/html; charset=gb2312'>";
        if (jumpUrl != null) msg += "<META HTTP-EQUIV='Refresh' CONTENT='" + jumpTime + ";URL=" + HttpUtility.HtmlAttributeEncode(jumpUrl) + "'>";
        msg += "</head><body><div class='Dy_MsgBoard_CodeGenarator_mainDiv'>";
        if (bodyInfo != null) msg += "<div class=Dy_MsgBoard_CodeGenarator_mainDiv_Text style='FILTER: shadow(color=red,direction=45);'>" + bodyInfo + "</div>";
        if (textLinkUrl != null) msg += "<A class='Dy_MsgBoard_CodeGenarator_headUrlRegister' href='" + HttpUtility.HtmlAttributeEncode(textLinkUrl) + "' target=_self>";
        if (textLinkText != null) msg += "<div class='Dy_MsgBoard_CodeGenarator_headUrlRegisterText'>" + textLinkText + "</div>";
        if (textLinkImg != null) msg += "<img src=\"" + HttpUtility.HtmlAttributeEncode(textLinkImg) + "\" class=Dy_MsgBoard_CodeGenarator_headUrlRegister_Img>";
        if (textLinkUrl != null) msg += "</A>";
        msg += "</div></body></html>";
        // Visible = false hides only this control and its children, while ClearContent empties the
        // response for the whole page.
        if (clearContent) { this.Visible = false; Response.ClearContent(); }
        Response.Write(msg);
    }

    public void PopMsg(string message) => PopMsgControlBase(null, message, null, 0, null, null, null, null, false);

    public void PopMsgNew(string message, string url, int time) {
        this.Visible = false;
        Response.ClearContent();
        PopMsgControlBase(null, message, url, time, null, null, null, null);
    }

    public void PopMsgNew(string message, string url) => PopMsgNew(message, url, 0);
    public void PopMsgNew(string message) => PopMsgNew(message, "Login.aspx");
}

public interface IBizCore {
}

public interface IConfigCore {
}

/// <summary>
/// The object-returning ExecuteProcedure overload is not declared here, so it can be reached only
/// through Data itself.
/// </summary>
public interface IDataCore {
    void OpenConn();
    void CloseConn();
    SqlCommand BuildCommand(SqlParameter[] param, SqlCommand comm);
    SqlCommand BuildReturnCommand(SqlCommand comm);
    void ExecuteProcedure(string procName, SqlParameter[] param, out int returnValue);
    void ExecuteProcedure(string procName, SqlParameter[] param, ref DataSet ds);
}

/// <summary>
/// Declares the same members as IWCCore, so pages and user controls offer one set of notice calls.
/// </summary>
public interface IPageCore {
    void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo, string textLinkUrl, string textLinkText, string textLinkImg);
    void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo, string textLinkUrl, string textLinkText, string textLinkImg, bool clearContent);
    void PopMsg(string message);
    void PopMsgNew(string message, string url, int time);
    void PopMsgNew(string message, string url);
    void PopMsgNew(string message);
}

public interface IWCCore {
    void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo, string textLinkUrl, string textLinkText, string textLinkImg);
    void PopMsgControlBase(string cssLink, string scriptInfo, string jumpUrl, int jumpTime, string bodyInfo, string textLinkUrl, string textLinkText, string textLinkImg, bool clearContent);
    void PopMsg(string message);
    void PopMsgNew(string message, string url, int time);
    void PopMsgNew(string message, string url);
    void PopMsgNew(string message);
}
}

/*
 * Declares the data operations Business calls on Data: a lookup by ID, writes that return an int,
 * and list and search queries that return a DataTable. Update, Pass and Refresh take NewsID as a
 * string, while PutInRecycle, Restore and Delete take it as an int, so callers parse it for those
 * three.
 */
using System.Data;

namespace WelmeFen.NS.News
{
	/// <summary>
	/// WelmeFen.NS.News的数据库操作接口
	/// 2005/02/05
	/// </summary>
	public interface IData
	{	
		//初始化方法
		DataTable GetNews(string newsID);//根据NewsID获取稿件

		//业务逻辑方法
		int Add(string TypeID,string UserID,string TemplateId,string Title,string Content,string KeyWords,string From);
		
		int Update(string NewsID,string TypeID,string TemplateId,string Title,string Content,string KeyWords,string From,string Grade);
		/// <summary>
		/// Grade is an int here but a string in Update.
		/// </summary>
		int Pass(string NewsID, string UserID,string Url,int Grade);
		int Refresh(string NewsID,string Url);
		int PutInRecycle(int NewsID,string UserID);
		int Restore(int NewsID);
		int Delete(int NewsID);

		DataTable GetListByTypeName(string TypeName,bool IsPass,bool IsInRecycle);
		DataTable GetListInRecycleByTypeName(string TypeName, bool IsPass);
		DataTable GetListNotInRecycleByTypeName(string TypeName, bool IsPass);
		DataTable SearchByKeywords(string KeyWords,string TypeName,bool IsPass,bool IsInRecycle);
		DataTable SearchNotInRecycleByKeywords(string KeyWords,string TypeName,bool IsPass);
		DataTable SearchInRecycleByKeywords(string KeyWords,string TypeName,bool IsPass);
		DataTable GetListTopXByTypeName(string TopX,string TypeName);//要给用户的一般是定制的信息，新闻延长表。图文新闻可以单独设一个栏目
		DataTable GetListTopXByTypeNameForPicNews(string TopX,string TypeName);
		DataTable GetRelationNews(string NewsID);
	}
}

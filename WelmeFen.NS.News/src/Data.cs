/*
 * Wraps each news operation in one stored-procedure call made through the Pager base class.
 * Parameters are built in an SqlParameter array whose names match the procedure. Writes return the
 * int from the out form of ExecuteProcedure. Single-result queries pass their DataSet to
 * GetTableFromDataSet, which turns a missing or empty first table into null. Paged lists and
 * searches use GetPageData and return the view's table. The InRecycle and NotInRecycle variants
 * fix the recycle flag and delegate to the general method.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using WelmeFen.NS.BaseClass;
using WelmeFen.NS.Assistance;
using System.Text.RegularExpressions;

namespace WelmeFen.NS.News
{
	/// <summary>
	/// 数据库操作类，负责处理对数据库的操作代码。目前统一在这里处理数据库操作。以后有需要了，可以在此处增加继承该类的类。
	/// 2005/02/14
	/// </summary>
	public class Data : Pager, IData
	{
		//对应表：News		
		//目前统一命名:newsID,typeID,templateID,templatePath,templateName,userID,title,content,keyWords,from,time,words,grade,isPass,url,isInRecyle,attach
		//typeName

		 //数据库存储过程中涉及变量有：NewsID,typeID,TemplateID,UserID,Title,Content,KeyWords,From,Grade,isPass,Url,isInRecyle

		public DataTable GetNews(string newsID)
		{
			// Returns the first table, or null when the procedure gives no rows; Business.Init
			// relies on that before reading Rows[0].
			SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@newsID", newsID)
				};
			DataSet ds = new DataSet();
			ExecuteProcedure("Proc_NS_News_GetNews", param, ref ds);
			return this.GetTableFromDataSet(ref ds, 0);//该函数将检测DataSet的合法性
		}

		/// <summary>
		/// 添加新闻
		/// </summary>
		/// <param name="typeID">栏目编号</param>
		/// <param name="userID">作者编号</param>
		/// <param name="templateId">模板编号</param>
		/// <param name="title">稿件标题</param>
		/// <param name="content">稿件内容</param>
		/// <param name="keyWords">关键字</param>
		/// <param name="from">稿件来源</param>
		/// <returns>稿件编号</returns>
		public int Add(string TypeID, string UserID,string TemplateId,string Title,string Content,string KeyWords,string From)
		{
			//字数：去掉标记与空白后的字符数
			string text=Regex.Replace(Content,"<[^>]*>","");
			// The word count strips tags and then whitespace: "<p>Hi there</p>" becomes "Hi
			// there", then "Hithere", so 7 is sent. Regex.Replace throws if Content is null.
			text=Regex.Replace(text,@"\s","");
			int length=text.Length;
			
			SqlParameter[] param = new SqlParameter[]
					{
						new SqlParameter("@TypeID", TypeID),
						new SqlParameter("@UserID", UserID),
						new SqlParameter("@TemplateID", TemplateId),
						new SqlParameter("@Title", Title),
						new SqlParameter("@Content", Content),
						new SqlParameter("@KeyWords", KeyWords),
						new SqlParameter("@From", From),
						new SqlParameter("@Words",length)
					};
			// Business reads this value as the new item's number and treats zero or less as
			// failure.
			int result = 0;
			ExecuteProcedure("Proc_NS_News_InsertNews", param, out result);//可以利用result来做成功或者失败的返回值
			return result;
		}
		

		/// <summary>
		/// 更新稿件
		/// </summary>
		/// <param name="NewsID">稿件编号</param>
		/// <param name="TypeID">栏目编号</param>
		/// <param name="TemplateId">模板编号</param>
		/// <param name="Title">稿件标题</param>
		/// <param name="Content">稿件主题</param>
		/// <param name="Keywords">关键字</param>
		/// <param name="From">来源</param>
		/// <param name="Grade">等级</param>
		/// <returns>是否成功？1/0</returns>
		public int Update(string NewsID,string TypeID,string TemplateId,string Title,string Content,string KeyWords,string From,string Grade)
		{
			// The word count is not recalculated on update; Grade is sent as a string.
			SqlParameter[] param=new SqlParameter[]
				{
					new SqlParameter("@NewsID",NewsID),
					new SqlParameter("@TypeID",TypeID),
					new SqlParameter("@TemplateID",TemplateId),
					new SqlParameter("@Title",Title),
					new SqlParameter("@Content",Content),
					new SqlParameter("@KeyWords",KeyWords),
					new SqlParameter("@From",From),
					new SqlParameter("@Grade",Grade)
				};
			int result=0;
			ExecuteProcedure("Proc_NS_News_UpdateNews",param,out result);
			return result;
		}

		/// <summary>
		/// 审核通过
		/// </summary>
		/// <param name="NewsID">稿件编号</param>
		/// <param name="UserID">审核通过人编号</param>
		/// <param name="Url">稿件编号</param>
		/// <param name="Grade">评级</param>
		/// <returns></returns>
		public int Pass(string NewsID,string UserID,string Url,int Grade)
		{
			// Grade is sent as an int here.
			SqlParameter[] param=new SqlParameter[]
				{
					new SqlParameter("@NewsID",NewsID),
					new SqlParameter("@UserID",UserID),
					new SqlParameter("@Url",Url),
					new SqlParameter("@Grade",Grade)
				};
			int result=0;
			ExecuteProcedure("Proc_NS_Passed_PassNews",param,out result);
			return result;
		}

		/// <summary>
		/// 从待审栏进入新闻发布栏，或在发布栏刷新新闻（增加申请刷新操作，因为在待审栏的稿件的userID可能和发布栏的稿件的UserID不一致，
		///即需要刷新的稿件的userID可能操作发布栏稿件的userID不一致）
		/// </summary>
		/// <param name="NewsID"></param>
		/// <param name="Url"></param>
		/// <returns></returns>
		public int Refresh(string NewsID,string Url)
		{
			SqlParameter[] param=new SqlParameter[]
				{
					new SqlParameter("@NewsID",NewsID),
					new SqlParameter("@Url",Url)
				};
			int result=0;
			ExecuteProcedure("Proc_NS_Passed_RefreshNews",param,out result);
			return result;
		}

		public int PutInRecycle(int NewsID,string UserID)
		{
			// NewsID is an int parameter for recycle, restore and delete, while the other writes
			// send it as a string.
			SqlParameter[] param=new SqlParameter[]
				{
					new SqlParameter("@NewsID",NewsID),
					new SqlParameter("@UserID",UserID)
				};
			int result=0;
			ExecuteProcedure("Proc_NS_IsDel_DelNews",param,out result);
			return result;
		}

		/// <summary>
		/// 从回收站中恢复稿件
		/// </summary>
		/// <param name="NewsID"></param>
		/// <returns></returns>
		public int Restore(int NewsID)
		{
			SqlParameter[] param=new SqlParameter[]
				{
					new SqlParameter("@NewsID",NewsID)
				};
			int result=0;
			ExecuteProcedure("Proc_NS_IsDel_RestoreNews",param,out result);
			return result;
		}

		/// <summary>
		/// 删除稿件（对于web用户，Service层次代码必须保证该用户是回收站中的稿件的作者）
		/// </summary>
		/// <param name="NewsID"></param>
		/// <returns></returns>
		public int Delete(int NewsID)
		{
			SqlParameter[] param=new SqlParameter[]
			{
				new SqlParameter("@NewsID",NewsID)
			};
			int result=0;
			ExecuteProcedure("Proc_NS_News_DeleteNews",param,out result);
			return result;
		}
				
		/// <summary>
		/// 列出栏目ID为“TypeName”的稿件
		/// </summary>
		/// <param name="TypeName"></param>
		/// <param name="IsPass"></param>
		/// <param name="IsInRecycle"></param>
		/// <returns></returns>
		public DataTable GetListByTypeName(string TypeName,bool IsPass,bool IsInRecycle)
		{
			// Paging is handled by the base class's GetPageData. A null view gives null. Only
			// dv.Table is returned, so any RowFilter or Sort on the view does not apply to the
			// result.
			SqlParameter[] param= new SqlParameter[]
					{
						new SqlParameter("@typeName",TypeName),
						new SqlParameter("@isPass",IsPass),
						new SqlParameter("@isInRecycle",IsInRecycle)
					};
			DataView dv= GetPageData("Proc_NS_News_GetListByTypeName",param);
			return (dv==null?null:dv.Table);
		}

		/// <summary>
		/// 列出栏目ID为“TypeName”，在回收站中的稿件
		/// </summary>
		/// <param name="TypeName"></param>
		/// <param name="IsPass"></param>
		/// <returns></returns>
		public DataTable GetListInRecycleByTypeName(string TypeName,bool IsPass)
		{
			// The recycle flag is fixed to true; the next method fixes it to false.
			return GetListByTypeName(TypeName,IsPass,true);
		}

		/// <summary>
		/// 列出栏目ID为“TypeName”，不在回收站中的稿件
		/// </summary>
		/// <param name="TypeName"></param>
		/// <param name="IsPass"></param>
		/// <returns></returns>
		public DataTable GetListNotInRecycleByTypeName(string TypeName,bool IsPass)
		{
			return GetListByTypeName(TypeName,IsPass,false);
		}

		/// <summary>
		/// 待审栏按关键字的搜索
		/// </summary>
		/// <param name="KeyWords"></param>
		/// <param name="TypeName"></param>
		/// <param name="isPass"></param>
		/// <param name="isInRecycle"></param>
		/// <returns></returns>
		public DataTable SearchByKeywords(string KeyWords,string TypeName,bool IsPass,bool IsInRecycle)
		{
			SqlParameter[] param=new SqlParameter[]
			{
				new SqlParameter("@keywords",KeyWords),
				new SqlParameter("@typeName",TypeName),
				new SqlParameter("@isPass",IsPass),
				new SqlParameter("@isInRecycle",IsInRecycle)
			};
			// Same paging and null handling as GetListByTypeName.
			DataView dv=GetPageData("Proc_NS_News_SearchByKeywords",param);
			return (dv==null?null:dv.Table);
		}

		public DataTable SearchNotInRecycleByKeywords(string KeyWords,string TypeName,bool IsPass)
		{
			// Passes false for the recycle flag.
			return SearchByKeywords(KeyWords,TypeName,IsPass,false);
		}

		public DataTable SearchInRecycleByKeywords(string KeyWords,string TypeName,bool IsPass)
		{
			// Passes true for the recycle flag.
			return SearchByKeywords(KeyWords,TypeName,IsPass,true);
		}

		/// <summary>
		/// 得到栏目编号为TypeName的最近发表的TopX篇稿件
		/// </summary>
		/// <param name="TopX"></param>
		/// <param name="TypeName"></param>
		/// <returns>稿件表</returns>
		public DataTable GetListTopXByTypeName(string TopX,string TypeName)
		{
			// TopX travels as a string, so converting it to a count is left to the procedure.
			SqlParameter[] param=new SqlParameter[]
			{
				new SqlParameter("@TopX",TopX),
				new SqlParameter("@TypeName",TypeName)
			};
			DataSet ds=new DataSet();
			// The procedure fills ds, and GetTableFromDataSet then decides whether a table or null
			// comes back.
			ExecuteProcedure("Proc_NS_News_GetListTopXByTypeName",param,ref ds);
			return this.GetTableFromDataSet(ref ds,0);//该函数将检测DataSet的合法性
		}

		/// <summary>
		/// 得到栏目编号为TypeName的最近发表的TopX个图文稿件
		/// </summary>
		/// <param name="TopX"></param>
		/// <param name="TypeName"></param>
		/// <returns>稿件表</returns>
		public DataTable GetListTopXByTypeNameForPicNews(string TopX,string TypeName)
		{
			SqlParameter[] param=new SqlParameter[]
			{
				new SqlParameter("@TopX",TopX),
				new SqlParameter("@TypeName",TypeName)
			};
			DataSet ds=new DataSet();
			// Same flow as GetListTopXByTypeName, sent to a separate procedure.
			ExecuteProcedure("Proc_NS_News_GetListTopXByTypeNameForPicNews",param,ref ds);
			return this.GetTableFromDataSet(ref ds,0);//该函数将检测DataSet的合法性
		}


		/// <summary>
		/// 获取相关稿件消息
		/// </summary>
		/// <param name="NewsID"></param>
		/// <returns></returns>
		public DataTable GetRelationNews(string NewsID)
		{
			SqlParameter[] param=new SqlParameter[]
			{
					new SqlParameter("@NewsID",NewsID)
			};
			DataSet ds=new DataSet();
			ExecuteProcedure("Proc_NS_News_GetRelationNews",param,ref ds);
			// BuildPage treats null from this method as "no related items".
			return this.GetTableFromDataSet(ref ds, 0); //该函数将检测DataSet的合法性
		}

		////////////////////////////////OVER/////////////////////////////////////////

		/// <summary>
		/// 检测获取的DataSet的合法性（是否为真，Tables的数量是否大于0）
		/// </summary>
		/// <param name="ds">DataSet</param>
		/// <param name="index">相关表的index（下标）</param>
		/// <returns>如果DataSet合法，则返回相关的表，否则返回DataSet处理后的null</returns>
		private DataTable GetTableFromDataSet(ref DataSet ds,int index)
		{
			// Returns null for a null set, for a set with no tables, or for an empty table at
			// index. Every caller here passes index 0.
			if(ds==null)
				return null;
			if (ds.Tables.Count == 0 || ds.Tables[index] ==null||ds.Tables[index].Rows.Count==0)
			{
				ds.Dispose();
				// Because ds is passed by ref, the caller's variable is nulled as well.
				ds = null;
				return null;
			}
			else
				return ds.Tables[index];
		}

		//******全文检索方式1：使用存储过程
		/// <summary>
		/// 模拟采用全文检索方式，利用存储过程控制
		/// </summary>
		/// <param name="KeyWords"></param>
		/// <param name="TypeName"></param>
		/// <param name="isPass"></param>
		/// <param name="isInRecycle"></param>
		/// <returns></returns>
		public DataTable FullDataBaseSearch(string KeyWords,string TypeName,bool IsPass,bool IsInRecycle)
		{
			// Same parameter set as SearchByKeywords, sent to a separate procedure, with the same
			// paging and null handling.
			SqlParameter[] param=new SqlParameter[]
			{
				new SqlParameter("@keywords",KeyWords),
				new SqlParameter("@typeName",TypeName),
				new SqlParameter("@isPass",IsPass),
				new SqlParameter("@isInRecycle",IsInRecycle)
			};			
			DataView dv=GetPageData("Proc_NS_News_FullDataBaseSearch",param);
			return (dv==null?null:dv.Table);
		}

		public DataTable FullDataBaseSearchNotInRecyle(string KeyWords,string TypeName,bool IsPass)
		{
			// Passes false for the recycle flag.
			return FullDataBaseSearch(KeyWords,TypeName,IsPass,false);
		}

		public DataTable FullDataBaseSearchInRecyle(string KeyWords,string TypeName,bool IsPass)
		{
			// Passes true for the recycle flag.
			return FullDataBaseSearch(KeyWords,TypeName,IsPass,true);
		}
	}
}

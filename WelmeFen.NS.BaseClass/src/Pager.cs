/*
 * Pages stored-procedure results with state for page index, size and record count (defaults 1, 10
 * and 0). GetPageData first runs the procedure with @DoCount true to fill recordCount when needed,
 * then runs it again with @DoCount false to get the rows. MakePagerParams builds the parameters
 * for both calls, so the procedure must accept @PageSize, @PageIndex and @DoCount after the
 * caller's own parameters.
 */
namespace WelmeFen.NS.BaseClass
{
	public class Pager:DataCore,IPager
	{
		protected int currentPageIndex ;
		protected int pageCount ;
		protected int recordCount ;
		protected int pageSize ;
		public Pager()
		{
			currentPageIndex =1;
			pageCount =0;
			recordCount =0;
			pageSize =10;
		}
		/// <summary>
		/// 获取分页数据
		/// </summary>
		/// <param name="ProcName">存储过程名</param>
		/// <param name="Prams">存储过程参数(会自动加入分页的参数,对会返回1,2张表的存储过程</param>
		/// <returns></returns>
		public System.Data.DataView GetPageData(string ProcName,System.Data.SqlClient.SqlParameter[] Prams) 
		{
			// This checks the field, not the PageCount property. The field stays 0 until PageCount
			// is read or set, so until then the count query runs again on every call.
			if (pageCount==0) 
				GetCount(ProcName,Prams);
			
			System.Data.SqlClient.SqlParameter[] FinalPrams=MakePagerParams(Prams,false);
			System.Data.DataSet ds = new System.Data.DataSet();
			base.ExecuteProcedure(ProcName, FinalPrams, ref ds) ;
			// When no rows come back, the result is null rather than an empty view.
			if(ds==null || ds.Tables.Count==0 ||  ds.Tables[0].Rows.Count==0) 
				return null;
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		/// 获取记录数(具有获取记录数功能)
		/// </summary>
		/// <param name="ProcName">存储过程名</param>
		/// <param name="Prams">存储过程参数</param>
		public void GetCount(string ProcName,System.Data.SqlClient.SqlParameter[] Prams)
		{
			System.Data.SqlClient.SqlParameter[] FinalPrams=MakePagerParams(Prams,true);
			// The count comes back through the base call's out parameter straight into
			// recordCount.
			base.ExecuteProcedure(ProcName, FinalPrams, out recordCount) ;
		}

		/// <summary>
		/// 参数格式化
		/// </summary>
		/// <param name="Prams"></param>
		/// <param name="DoCount"></param>
		/// <returns></returns>
		public System.Data.SqlClient.SqlParameter[] MakePagerParams(System.Data.SqlClient.SqlParameter[] Prams,bool DoCount)
		{
			System.Data.SqlClient.SqlParameter[] FinalPrams=null;
			int i=0;
			if (Prams !=null) 
			{
				// Three extra slots follow the copied caller parameters and hold the paging
				// values.
				FinalPrams= new System.Data.SqlClient.SqlParameter[Prams.Length+3];
				foreach (System.Data.SqlClient.SqlParameter p in Prams) 
				{
					// Only the name, DbType and Value are copied into new parameter objects;
					// direction, size and other settings take their defaults.
					FinalPrams[i]=new System.Data.SqlClient.SqlParameter (p.ParameterName , p.DbType );
					FinalPrams[i].Value =p.Value;
					i++;
				}
			}
			else
			{
				FinalPrams= new System.Data.SqlClient.SqlParameter[3];
			}			
			// Here i equals the number of caller parameters (0 when Prams is null), so the paging
			// values always fill the last three slots.
			FinalPrams[i]=new System.Data.SqlClient.SqlParameter("@PageSize",PageSize);
			FinalPrams[i+1]=new System.Data.SqlClient.SqlParameter("@PageIndex",CurrentPageIndex);
			FinalPrams[i+2]=new System.Data.SqlClient.SqlParameter("@DoCount",DoCount);
			return FinalPrams;
		} 

		public int CurrentPageIndex
		{
			set{currentPageIndex=value;}
			get{return currentPageIndex;}
		}
		public int PageCount
		{
			set{pageCount=value;}
			get{
				// This is ceiling division: 25 records at a PageSize of 10 leave a remainder of 5
				// and give 3 pages, while 20 records give exactly 2. The result is also stored in
				// the field.
				if( this.RecordCount % this.PageSize ==0) 
					pageCount= this.RecordCount / this.PageSize ;
				else
					pageCount= this.RecordCount / this.PageSize + 1;
				return pageCount;
			}
		}
		public int PageSize
		{
			set{pageSize=value;}
			get{return pageSize;}
		}
		public int RecordCount
		{
			set{recordCount=value;}
			get{return recordCount;}
		}
	}
}

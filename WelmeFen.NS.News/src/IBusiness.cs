using System;
using System.Data;

namespace WelmeFen.NS.News
{
	/// <summary>
	/// WelmeFen.NS.News的业务逻辑接口
	/// </summary>
	public interface IBusiness
	{
		/// <summary>
		/// 根据NewsID初始化Business
		/// </summary>
		/// <returns></returns>
		bool Init();
		
		//----------以下是对自身有关数据进行操作------------
		/// <summary>
		/// 添加新闻
		/// </summary>
		/// <returns></returns>
		bool RegisterNews();

		/// <summary>
		/// 编辑新闻
		/// </summary>
		/// <returns></returns>
		bool Update();

		/// <summary>
		/// 审核通过该稿件
		/// </summary>
		/// <returns></returns>
		bool Pass();

		/// <summary>
		/// 刷新新闻发布栏中的稿件
		/// </summary>
		/// <returns></returns>
		bool Refresh();

		/// <summary>
		/// 将该稿件移入回收站
		/// </summary>
		/// <returns></returns>
		bool PutInRecycle();

		/// <summary>
		/// 从回收站中恢复
		/// </summary>
		/// <returns></returns>
		bool Restore();

		/// <summary>
		/// 删除
		/// </summary>
		/// <returns></returns>
		bool Delete();

		//----------以下是对数据库中其他数据进行操作------------
		/// <summary>
		/// 罗列普通稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetListByTypeName();

		/// <summary>
		/// 列出在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetListInRecycleByTypeName();

		/// <summary>
		/// 列出不在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetListNotInRecycleByTypeName();

		/// <summary>
		/// 搜索
		/// </summary>
		/// <returns></returns>
		DataTable SearchByKeywords();

		/// <summary>
		/// 搜索不在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		DataTable SearchNotInRecycleByKeywords();

		/// <summary>
		/// 搜索在回收站中的稿件
		/// </summary>
		/// <returns></returns>
		DataTable SearchInRecycleByKeywords();

		/// <summary>
		/// 获取栏目click数TopX的稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetListTopXByTypeName();

		/// <summary>
		/// 获取栏目click数TopX的图文稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetListTopXByTypeNameForPicNews();
		
		/// <summary>
		/// 得到相关稿件
		/// </summary>
		/// <returns></returns>
		DataTable GetRelationNews();
		
		/// <summary>
		/// 生成静态稿件在web/files目录，返回引用地址string
		/// </summary>
		/// <returns></returns>
		String BuildPage();
	}
}

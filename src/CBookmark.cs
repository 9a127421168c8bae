/*
 * Holds a fixed table of ten bookmark slots, each with a page number, a used flag and a detail
 * string; a free slot has Used false and Page −1. Lookups scan the slots in index order and return
 * −1 when nothing matches, and GetNextIndex cycles forward from CurrIndex with wrap-around.
 */
using System;
using System.Drawing;

namespace MelleNia 
{
	/// <summary>
	/// 书签类
	/// </summary>
	public class CBookmark
    {
        /// <summary>
        /// 书签结构
        /// </summary>
		public struct SBookmark
		{
			public int Page;
			public bool Used;
			public string Detail;
		}
		//属性表
		public SBookmark[] Item;
		public int Style;
		public string StyleDetail;
		public Image Image;
		public int CurrIndex;
		/// <summary>
		/// 初始化
		/// </summary>
        public CBookmark()
        {
            Item = new SBookmark[10];
            Style = 0;
            for (int i = 0; i < 10; i++)
            {
                Item[i].Used = false;
                Item[i].Page = -1;
                Item[i].Detail = "";
            }
        }
		/// <summary>
		/// 取指定页码的书签
		/// </summary>
		/// <param name="pagenum"></param>
		/// <returns></returns>
		public int GetIndex(int pagenum)
		{
			int i;
			int index = -1;
			for(i = 0; i < 10; i++)
			{
				// The first used slot with that page wins, so duplicates resolve to the lowest
				// index.
				if(pagenum == Item[i].Page && Item[i].Used == true)
				{
					index = i;
					break;
				}
			}
			return(index);
		}
		/// <summary>
		/// 取一个可用的书签索引
		/// </summary>
		/// <returns></returns>
		public int GetNewIndex()
		{
			int i;
			int index = -1;
			for(i = 0; i < 10; i++)
			{
				if(Item[i].Used == false)
				{
					index = i;
					break;
				}
			}
			return(index);
		}
		/// <summary>
		/// 取下一个可翻到的书签
		/// </summary>
		/// <returns></returns>
		public int GetNextIndex()
		{
			int i;
			int index = -1;
			for(i = 1; i <= 10; i++)
			{
				// CurrIndex must be 0 to 9. The scan checks the other slots first and CurrIndex
				// itself last: from 8 it tries 9, 0, 1, … 8.
				int next = CurrIndex + i;
				if(next >= 10)
				{
					next = next  - 10;
				}
				if(Item[next].Used == true)
				{
					index = next;
					break;
				}
			}
			return(index);
		}
        /// <summary>
        /// 删除位于指定索引的书签
        /// </summary>
        /// <param name="Index"></param>
        public void Delete(int Index)
        {
            // −1 is what the lookups return for no match, so passing it straight through does
            // nothing.
            if (Index == -1)
            {
                return;
            }
            Item[Index].Used = false;
            Item[Index].Page = -1;
            Item[Index].Detail = "";
        }
	}
}

using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for ITableListener.
	/// </summary>
	public interface ITableListener
	{
		/// <summary>
		/// Reports one record inserted at position pos.
		/// </summary>
		void insert(Object rec, int pos);
		/// <summary>
		/// Reports that records from firstRec to lastRec were removed.
		/// </summary>
		void remove(int firstRec, int lastRec);
		/// <summary>
		/// beforeSort and afterSort bracket a sort on the named field.
		/// </summary>
		void beforeSort(String field);
		void afterSort(String field);
	} //interface ITableListener
}

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for ICompareRecord.
	/// </summary>
	public interface ICompareRecord
	{

		/// <summary>
		/// Compares two records.
		/// </summary>
		/// <returns> -1 if a &lt; b, 0 if a == b and 1 if a &gt; b </returns>
		int compare(Record a, Record b);
	} //interface ICompareRecord
}

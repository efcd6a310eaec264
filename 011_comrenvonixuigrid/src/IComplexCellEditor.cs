using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for IComplexCellEditor.
	/// </summary>
	public interface IComplexCellEditor
	{
		/// <summary>
		/// Returns the control inside a composite editor that should act as the editor proper.
		/// </summary>
		com.ms.wfc.ui.Control getMainEditor();
	} //interface IComplexCellEditor
}

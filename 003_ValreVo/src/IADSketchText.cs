using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Members that part 010 implements as get_X methods are declared in that form, so its
	/// classes implement them as they stand.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketchText interface")]
	public interface IADSketchText : IADSketchFigure
	{
		[DispId(1)] IADCompositeFigure get_CompositeFigure();
	}
}

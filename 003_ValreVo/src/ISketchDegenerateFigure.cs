using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Element type of the IAnalyzedSketchData collections: a degenerate figure found by IADSketch.Analyze.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("ISketchDegenerateFigure interface")]
	public interface ISketchDegenerateFigure
	{
	}
}

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Element type of the IAnalyzedSketchData collections: a self intersection found by IADSketch.Analyze.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("ISketchFigureIntersection interface")]
	public interface ISketchFigureIntersection
	{
	}
}

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Element type of the IAnalyzedSketchData collections: an overlap found by IADSketch.Analyze.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("ISketchFigureOverlap interface")]
	public interface ISketchFigureOverlap
	{
	}
}

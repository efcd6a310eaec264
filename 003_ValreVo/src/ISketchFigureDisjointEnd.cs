using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Element type of the IAnalyzedSketchData collections: a disjoint end found by IADSketch.Analyze.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("ISketchFigureDisjointEnd interface")]
	public interface ISketchFigureDisjointEnd
	{
	}
}

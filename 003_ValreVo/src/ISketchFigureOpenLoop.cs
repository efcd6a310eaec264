using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Element type of the IAnalyzedSketchData collections: an open loop found by IADSketch.Analyze.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("ISketchFigureOpenLoop interface")]
	public interface ISketchFigureOpenLoop
	{
	}
}

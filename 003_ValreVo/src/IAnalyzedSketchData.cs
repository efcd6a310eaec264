/*
 * Reports the results of analysing a sketch, grouping the problems found into separate
 * collections: disjoint ends, open loops, overlaps, intersections and degenerate figures.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("0f0deae9-4e23-4ac5-9eb4-009b5267bd0c")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IAnalyzedSketchData interface")]
	/// <summary>
	/// IAnalyzedSketchData interface
	/// </summary>
	public interface IAnalyzedSketchData
	{
		/// <summary>
		/// Each property returns a generic IObjectCollector, so callers check its ObjectType or
		/// cast each item they get through Item or enumeration to the sketch-figure type they
		/// expect.
		/// </summary>
		[DispId(1)]
		IObjectCollector DisjointEnds
		{
			[Description("Returns IObjectCollector of ISketchFigureDisjointEnd")]
			get;
		}
		
		[DispId(2)]
		IObjectCollector OpenLoops
		{
			[Description("Returns IObjectCollector of ISketchFigureOpenLoops")]
			get;
		}

		[DispId(3)]
		IObjectCollector OverLaps
		{
			[Description("Returns IObjectCollector of ISketchFigureIntersection")]
			get;
		}

		[DispId(4)]
		IObjectCollector Intersections
		{
			[Description("Returns IObjectCollector of ISketchFigureOverlap")]
			get;
		}

		[DispId(5)]
		IObjectCollector DegenerateFigures
		{
			[Description("Returns IObjectCollector of ISketchDegenerateFigure")]
			get;
		}

	}
}

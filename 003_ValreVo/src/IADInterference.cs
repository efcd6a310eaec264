/*
 * Describes one interference between two assembly occurrences: the two parts, the overlapping
 * volume and the box around it.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("CDD15733-D36F-47d2-BF8F-5FD4BF4800EF"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADInterference interface")]
	public interface IADInterference
	{
		// Methods:
		[DispId(4), Description("Returns the diagonal points of bounding box for the interference volume")]
		void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);

		// Properties:
		[DispId(1)]
		IADOccurrence Part1 { [Description("Returns Part 1 in the interference")] get; }
		
		[DispId(2)]
		IADOccurrence Part2 { [Description("Returns Part 2 in the interference")] get; }
		
		[DispId(3)]
		double InterferenceVolume { [Description("Returns volume of this interference in CM^3")] get; }
	}
}

#pragma warning restore

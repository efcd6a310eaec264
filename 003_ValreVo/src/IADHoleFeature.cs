using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADHoleFeature interface")]
	public interface IADHoleFeature : IADPartFeature
	{
		[DispId(1)] ADHoleType HoleType { get; }
		[DispId(2)] ADHoleDepthCondition DepthConditionType { get; }
		[DispId(3)] object StartPlane { get; }
		[DispId(4)] int NumberOfHoles { get; }
		[DispId(5)] Array StartPoints { get; }
		[DispId(6)] double Diameter { get; }
		[DispId(7)] double Depth { get; }
		[DispId(8)] double CounterBoreDiameter { get; }
		[DispId(9)] double CounterBoreDepth { get; }
		[DispId(10)] double DrillAngle { get; }
		[DispId(11)] double CounterDrillDiameter { get; }
		[DispId(12)] double CounterDrillDepth { get; }
		[DispId(13)] double CounterDrillAngle { get; }
		[DispId(14)] double CounterSinkDiameter { get; }
		[DispId(15)] double CounterSinkAngle { get; }
		[DispId(16)] double MajorDiameter { get; }
		[DispId(17)] double MinorDiameter { get; }
		[DispId(18)] IADFace LimitingGeometry { get; }
		[DispId(19)] double OffsetFromLimitingGeometry { get; }
		[DispId(20)] bool HasThread { get; }
		[DispId(21)] IADTappedThreadInfo TappedThread { get; }
		[DispId(22)] IADSketch Sketch { get; }
	}
}

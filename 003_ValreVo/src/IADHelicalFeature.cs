using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Members that part 010 implements as get_X methods are declared in that form, so its
	/// classes implement them as they stand.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADHelicalFeature interface")]
	public interface IADHelicalFeature : IADPartFeature
	{
		[DispId(1)] IADSketch get_Sketch();
		[DispId(2)] bool get_IsClockwise();
		[DispId(3)] bool get_IsParallelOriented();
		[DispId(4)] bool get_IsReverse();
		[DispId(5)] IADParameter get_Pitch();
		[DispId(6)] bool get_IsCutout();
		[DispId(7)] IADSketchLine get_Axis();
		[DispId(8)] IADParameter get_Revolutions();
		[DispId(9)] IADParameter get_PitchRatio();
		[DispId(10)] IADParameter get_PitchEnd();
		[DispId(11)] IADParameter get_Taper();
		[DispId(12)] IADParameter get_StartTransitionAngle();
		[DispId(13)] IADParameter get_EndTransitionAngle();
		[DispId(14)] IADParameter get_StartFlatAngle();
		[DispId(15)] IADParameter get_EndFlatAngle();
		[DispId(16)] IADParameter get_Height();
		[DispId(17)] ADHelixType get_HelixType();
		[DispId(18)] ADPitchType get_PitchType();
		[DispId(19)] ADHelixConditionType get_StartConditionType();
		[DispId(20)] ADHelixConditionType get_EndConditionType();
	}
}

/*
 * A FrameAdapter that stands for no frame: it reports isNull, ignores children and removal, and
 * maps plane points to the screen by adding 0.5 to u and v before converting each to an int.
 */
using java.lang;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

using com.renvonix.geometry;

namespace com.renvonix.ui.directX
{

public class NullFrame:FrameAdapter
{
	public override void addChild(FrameAdapter child)
	{
	}
	public override bool isNull()
	{
		return true;
	}
	public override com.ms.wfc.ui.Point planeToScreen(PointUV point)
	{
		return new com.ms.wfc.ui.Point(Utilities.doubleToInt(point.u + 0.5), Utilities.doubleToInt(point.v + 0.5));
	}

	[JavaFlags(4)]
	public override void onFrameRemove(bool deferComCalls)
	{
	}

    public NullFrame()
    {
    }
}
}

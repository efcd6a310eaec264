using System.ComponentModel;

namespace ValreVo
{
	[Description("Accuracy of the physical property calculation")]
	public enum ADAccuracySetting
	{
		LOW = 0,
		NORMAL = 1,
		HI = 2,
		MAX = 3
	}
}

using System.ComponentModel;

namespace ValreVo
{
	[Description("Thread series of a tapped thread, as the engine numbers it")]
	public enum ADTappedThreadType
	{
		ADInvalidThread = 0,
		AD_UNC = 1,
		AD_UNF = 2,
		AD_UNEF = 3,
		AD_UN = 4,
		AD_METRIC_COARSE = 5,
		AD_METRIC_FINE = 6,
		AD_METRIC_EXTRA_FINE = 7,
		AD_NPT = 9,
		AD_CUSTOM_INCH = 1000,
		AD_CUSTOM_METRIC = 2000
	}
}

using System.ComponentModel;

namespace ValreVo
{
	[Description("End condition of a part feature")]
	public enum ADPartFeatureEndCondition
	{
		AD_DISTANCE = 0,
		ADPartFeatureEndConditionBlind = AD_DISTANCE,
		adBlindEndCondition = AD_DISTANCE,
		AD_MID_PLANE = 1,
		ADPartFeatureEndConditionMidPlane = AD_MID_PLANE,
		AD_TO_NEXT = 2,
		ADPartFeatureEndConditionToNext = AD_TO_NEXT,
		AD_TO_GEOMETRY = 3,
		ADPartFeatureEndConditionOffsetFromLocation = AD_TO_GEOMETRY,
		AD_THROUGH_ALL = 4,
		ADPartFeatureEndConditionThroughAll = AD_THROUGH_ALL,
		AD_TO_END_OF_PATH = 5,
		adFeatureExtentEndCondition = AD_TO_END_OF_PATH
	}
}

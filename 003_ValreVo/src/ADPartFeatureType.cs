using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a part feature; sheet-metal features are 12 to 21")]
	public enum ADPartFeatureType
	{
		ADPartFeatureExtrude = 0,
		ADRevolutionFeature = 1,
		adSweepFeature = 2,
		adPFT_Loft = 3,
		adPartFeatureFillet = 4,
		CHAMFER = 5,
		CHAMFER_VERTEX = 6,
		ADShellFeatureType = 7,
		AD_DRAFT = 8,
		PART_FEATURE_HOLE = 9,
		AD_FCreatePattern = 10,
		FEATURETYPE_MIRROR = 11,
		FEATURETYPE_MOVEFACE = 22,
		OFFSETFACE_FEATURE = 23,
		AD_FRemoveFaces = 24,
		AD_PART_SCALE_FEATURE = 25,
		AD_BOOLEAN_FEATURE = 26,
		AD_PART_FEATURE_HELIX = 27,
		AD_PARTFEATURE_EXTERNAL_THREAD = 28,
		ADPartFeatureType_ImportFile = 29,
		ADThickenSurfaceFeatureType = 30,
		ADThinWallExtrusionFeatureType = 31,
		ADThinWallRevolutionFeatureType = 32,
		ADThinWallSweepFeatureType = 33
	}
}

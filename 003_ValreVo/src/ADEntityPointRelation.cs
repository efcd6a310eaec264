using System.ComponentModel;

namespace ValreVo
{
	[Description("Where a point lies relative to a face, as the engine reports it")]
	public enum ADEntityPointRelation
	{
	}
}

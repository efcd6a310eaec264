namespace com.renvonix.design.client
{
	/// <summary>
	/// A named interest area that callers tell apart only by identity (e.g. the two pattern
	/// directions of TopologyLinearPatternMediator).
	/// </summary>
	public class OpaqueInterestArea : com.renvonix.utils.InterestArea
	{
		public OpaqueInterestArea(string name) : base(name)
		{
		}
	}
}

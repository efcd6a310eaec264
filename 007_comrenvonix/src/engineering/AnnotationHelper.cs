namespace com.renvonix.engineering
{
	/// <summary>
	/// Names of the attachment points that an annotation offers for its leader.
	/// </summary>
	public sealed class AnnotationHelper
	{
		public const string LEADER_END_LEFT = "Left";
		public const string LEADER_END_RIGHT = "Right";

		private AnnotationHelper()
		{
		}
	}
}

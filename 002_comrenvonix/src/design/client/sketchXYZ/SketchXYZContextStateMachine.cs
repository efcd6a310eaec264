namespace com.renvonix.design.client.sketchXYZ
{
	/// <summary>
	/// The states of the 3D sketch context; the interest areas of a mediator name the state they
	/// belong to as their qualifier.
	/// </summary>
	public class SketchXYZContextStateMachine
	{
		public const string BSPLINE_END_CONDITIONS = "BSPLINE_END_CONDITIONS";
	}
}

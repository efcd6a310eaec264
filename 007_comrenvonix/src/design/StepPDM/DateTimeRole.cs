/*
 * A Role subtype for date-and-time assignments, whose cloning defers to the Role base's
 * MemberwiseClone.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public sealed class DateTimeRole:Role, System.ICloneable
	{
		public DateTimeRole(System.String roleName):base(roleName)
		{
		}
		
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}

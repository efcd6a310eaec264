/*
 * A Role subtype for approval roles, whose cloning defers to the Role base's MemberwiseClone.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public sealed class ApprovalRole:Role, System.ICloneable
	{
		public ApprovalRole(System.String roleName):base(roleName)
		{
		}
		
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}

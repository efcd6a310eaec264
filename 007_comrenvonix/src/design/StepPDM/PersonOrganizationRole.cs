/*
 * A Role subtype for person-and-organisation assignments, whose cloning defers to the Role base's
 * MemberwiseClone.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public sealed class PersonOrganizationRole:Role, System.ICloneable
	{
		public PersonOrganizationRole(System.String roleName):base(roleName)
		{
		}
		
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}

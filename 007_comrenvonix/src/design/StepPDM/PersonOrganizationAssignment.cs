/*
 * Links a PersonOrganizationRole to a PersonOrganization. newPersonOrganizationAssignment supplies
 * an empty role name and a default PersonOrganization. MemberwiseClone clones role and personOrg
 * without null checks, so both must be set. Unlike DateTimeAssignment, a null role makes the clone
 * throw.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class PersonOrganizationAssignment:System.ICloneable
	{
		private PersonOrganizationRole role;
		private PersonOrganization personOrg;
		
		public PersonOrganizationAssignment(PersonOrganizationRole role, PersonOrganization personOrg)
		{
			this.role = role;
			this.personOrg = personOrg;
		}
		
		public static PersonOrganizationAssignment newPersonOrganizationAssignment()
		{
			return new PersonOrganizationAssignment(new PersonOrganizationRole(""), PersonOrganization.newPersonOrganization());
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				PersonOrganizationAssignment clone = (PersonOrganizationAssignment) base.MemberwiseClone();
				// Both calls dereference their field, so a null role or personOrg raises a
				// NullReferenceException that the catch below does not handle.
				clone.role = (PersonOrganizationRole) this.role.MemberwiseClone();
				clone.personOrg = (PersonOrganization) this.personOrg.MemberwiseClone();
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public virtual PersonOrganizationRole getRole()
		{
			return role;
		}
		
		public virtual PersonOrganization getPersonOrg()
		{
			return personOrg;
		}
		
		public virtual void  setRole(PersonOrganizationRole role)
		{
			this.role = role;
		}
		
		/// <summary>
		/// The setter's name differs from getPersonOrg, but it writes the same field.
		/// </summary>
		public virtual void  setPersonOrganization(PersonOrganization personOrg)
		{
			this.personOrg = personOrg;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

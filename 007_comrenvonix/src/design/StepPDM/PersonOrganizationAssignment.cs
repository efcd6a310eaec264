namespace com.renvonix.design.StepPDM
{
	/// <summary>
	/// Links a person-organization role to a person and organization.
	/// </summary>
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
			// A new assignment has an empty role name and default person and organization.
			PersonOrganizationAssignment __dummyScrutVar55 = new PersonOrganizationAssignment(new PersonOrganizationRole(""), PersonOrganization.newPersonOrganization());
			return __dummyScrutVar55;
		}
		
		/// <summary>
		/// Copies the role and the person-organization. Unlike DateTimeAssignment, a null role
		/// throws here.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				PersonOrganizationAssignment clone = (PersonOrganizationAssignment) base.MemberwiseClone();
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
			PersonOrganizationRole __dummyScrutVar56 = role;
			return __dummyScrutVar56;
		}
		
		public virtual PersonOrganization getPersonOrg()
		{
			PersonOrganization __dummyScrutVar57 = personOrg;
			return __dummyScrutVar57;
		}
		
		public virtual void  setRole(PersonOrganizationRole role)
		{
			this.role = role;
		}
		
		public virtual void  setPersonOrganization(PersonOrganization personOrg)
		{
			this.personOrg = personOrg;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			System.String __dummyScrutVar58 = base.ToString();
			return __dummyScrutVar58;
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

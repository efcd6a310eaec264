/*
 * Binds a Person to an Organization. newPersonOrganization uses both default constructors, giving
 * the person id personID, a null organisation id and placeholder names. MemberwiseClone clones
 * both members through calls on them, so neither may be null.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class PersonOrganization:System.ICloneable
	{
		private Person person;
		private Organization organization;
		
		public PersonOrganization(Person person, Organization organization)
		{
			this.person = person;
			this.organization = organization;
		}
		
		public static PersonOrganization newPersonOrganization()
		{
			return new PersonOrganization(new Person(), new Organization());
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				PersonOrganization clone = (PersonOrganization) base.MemberwiseClone();
				clone.person = (Person) this.person.MemberwiseClone();
				clone.organization = (Organization) this.organization.MemberwiseClone();
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		/// <summary>
		/// The getters return the live objects, so changes made through them affect this record and
		/// any holder of it.
		/// </summary>
		public virtual Person getPerson()
		{
			return person;
		}
		
		public virtual Organization getOrganization()
		{
			return organization;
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

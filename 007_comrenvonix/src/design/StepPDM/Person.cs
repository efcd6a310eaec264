/*
 * Describes a person by id, last and first name, and arrays of middle names, prefix titles and
 * suffix titles. As in Organization, equality and hashing rest only on the id, and a null id
 * equals nothing. The default constructor sets the id to personID and leaves every other field
 * null. MemberwiseClone gives the clone its own arrays, so replacing elements on one side does not
 * show on the other.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class Person:System.ICloneable
	{
		private System.String id;
		private System.String lastName;
		private System.String firstName;
		/// <summary>
		/// These arrays are optional. null is allowed and stays null in a clone.
		/// </summary>
		private System.String[] middleNames;
		private System.String[] prefixTitles;
		private System.String[] suffixTitles;
		
		public Person(System.String id, 
            System.String lastName, 
            System.String firstName, System.String[] middleNames, 
            System.String[] prefixTitles, 
            System.String[] suffixTitles
            ) : base()
		{
			
			this.id = id;
			this.lastName = lastName;
			this.firstName = firstName;
			this.middleNames = middleNames;
			this.prefixTitles = prefixTitles;
            this.suffixTitles = suffixTitles;
		}
		
		public Person() : this("personID", null, null, null, null, null)
		{
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
                Person clone = (Person)base.MemberwiseClone();
				// The id is copied without a null check, so it must be non-null here. The other
				// fields are checked before they are copied.
				clone.id = System.String.Copy(this.id);
				if (this.lastName != null)
				{
					clone.lastName = System.String.Copy(this.lastName);
				}
				if (this.middleNames != null)
				{
					// Array.Clone is shallow, but the string elements cannot change, so the
					// clone's arrays are fully independent.
					clone.middleNames = (System.String[]) this.middleNames.Clone();
				}
				if (this.prefixTitles != null)
				{
					clone.prefixTitles = (System.String[]) this.prefixTitles.Clone();
				}
				if (this.suffixTitles != null)
				{
					clone.suffixTitles = (System.String[]) this.suffixTitles.Clone();
				}
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public override bool Equals(System.Object obj)
		{
			if (obj is Person)
			{
				Person person = (Person) obj;
				// The comparison starts from the other object's id, so a null id on either side
				// makes the result false.
				if (person.getID() != null && person.getID().Equals(this.id))
				{
					return true;
				}
			}
			return false;
		}
		
		public virtual System.String getFirstName()
		{
			return firstName;
		}
		
		public virtual System.String getID()
		{
			return id;
		}
		
		public virtual System.String getLastName()
		{
			return lastName;
		}
		
		public virtual System.String[] getMiddleNames()
		{
			return middleNames;
		}
		
		public virtual System.String[] getPrefixTitles()
		{
			return prefixTitles;
		}
		
		public virtual System.String[] getSuffixTitles()
		{
			return suffixTitles;
		}
		
		public override int GetHashCode()
		{
			// A null id uses the identity hash, which matches Equals never treating such an
			// instance as equal.
			return (this.id == null)?base.GetHashCode():this.id.GetHashCode();
		}
		
		public virtual void  setFirstName(System.String firstName)
		{
			this.firstName = firstName;
		}
		
		public virtual void  setID(System.String id)
		{
			this.id = id;
		}
		
		public virtual void  setLastName(System.String lastName)
		{
			this.lastName = lastName;
		}
		
		/// <summary>
		/// Stores the caller's array, so later edits to it change this person. The same holds for
		/// the other array setters.
		/// </summary>
		public virtual void  setMiddleNames(System.String[] middleNames)
		{
			this.middleNames = middleNames;
		}
		
		public virtual void  setPrefixTitles(System.String[] prefixTitles)
		{
			this.prefixTitles = prefixTitles;
		}
		
		public virtual void  setSuffixTitles(System.String[] suffixTitles)
		{
			this.suffixTitles = suffixTitles;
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

/*
 * Describes an organisation by id, name and description. Equality and hash codes depend only on
 * the id: two instances with equal non-null ids are equal, while one with a null id equals
 * nothing, not even itself. The default constructor gives a null id with placeholder name and
 * description.
 */
namespace com.renvonix.design.StepPDM
{
	[System.Serializable]
	public class Organization:System.ICloneable
	{
		private System.String id;
		private System.String name;
		private System.String description;
		
		public Organization() : this(null, "orgName", "OrgDescription")
		{
		}
		
		public Organization(System.String id, System.String name, System.String description) : base()
		{
			
			this.id = id;
			this.name = name;
			this.description = description;
		}
		
	    public virtual System.Object MemberwiseClone()
		{
			try
			{
                Organization clone = (Organization)base.MemberwiseClone();

				// The id reference is shared with the original. name and description must be
				// non-null for String.Copy.
				clone.name = System.String.Copy(this.name);
				clone.description = System.String.Copy(this.description);
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
            {
                throw new java.lang.InternalError(e.ToString());
			}
		}
		
		public override bool Equals(System.Object obj)
		{
			if (obj is Organization)
			{
				Organization org = (Organization) obj;
				// The comparison starts from the other object's id, so a null id on either side
				// gives false.
				if (org.getID() != null && org.getID().Equals(this.id))
				{
					return true;
				}
			}
			return false;
		}
		
		public virtual System.String getDescription()
		{
			return description;
		}
		
		public virtual System.String getID()
		{
			return id;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public override int GetHashCode()
		{
			// A null id falls back to the identity hash, which stays consistent with Equals
			// treating such an instance as unequal to everything.
			return (this.id == null)?base.GetHashCode():this.id.GetHashCode();
		}
		
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
		}
		
		public virtual void  setID(System.String id)
		{
			this.id = id;
		}
		
		public virtual void  setName(System.String name)
		{
			this.name = name;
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

/*
 * Pairs a role with a person-and-organisation record and holds the date assignments made to that
 * approver. newApprover builds the pair from an ApprovalRole with a null name and a default
 * PersonOrganization, and leaves the date list null until addDateTimeAssignment creates it.
 * MemberwiseClone copies the pair and, when a date list exists, clones each DateTimeAssignment
 * into a new list.
 */
namespace com.renvonix.design.StepPDM
{
	
	[System.Serializable]
	public class Approver:System.ICloneable
	{
		/// <summary>
		/// A Pair whose first element is the role and whose second is the PersonOrganization, as
		/// built by newApprover.
		/// </summary>
		private com.fenvovio.jgl.Pair personOrganizationAssignment;
		private com.fenvovio.jgl.Sequence dateTimeAssignments;
		
		public Approver(com.fenvovio.jgl.Pair personOrgAssignment, com.fenvovio.jgl.Sequence dateTimeAssignments)
		{
			this.personOrganizationAssignment = personOrgAssignment;
			this.dateTimeAssignments = dateTimeAssignments;
		}
		
		public static Approver newApprover()
		{
			com.fenvovio.jgl.Pair personOrgAssignment = new com.fenvovio.jgl.Pair(new ApprovalRole(null), PersonOrganization.newPersonOrganization());
			return new Approver(personOrgAssignment, null);
		}
		
		public virtual void  addDateTimeAssignment(DateTimeAssignment dateTimeAssignment)
		{
			if (this.dateTimeAssignments == null)
			{
				dateTimeAssignments = new com.fenvovio.jgl.Array();
			}
			dateTimeAssignments.add(dateTimeAssignment);
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				Approver clone = (Approver) base.MemberwiseClone();
				clone.personOrganizationAssignment = (com.fenvovio.jgl.Pair) this.personOrganizationAssignment.MemberwiseClone();
        
				// A null date list stays null in the clone rather than becoming an empty one.
				if (this.dateTimeAssignments != null)
				{
					clone.dateTimeAssignments = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.algorithms.Applying.inject(dateTimeAssignments, clone.dateTimeAssignments, new CloneDateTimeAssignmentFunction());
				}
				return clone;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		
        /// <summary>
        /// Returns the first assignment, or null when the list is missing or empty.
        /// </summary>
        public virtual DateTimeAssignment getDateTimeAssignment()
    {
			if (this.dateTimeAssignments == null || dateTimeAssignments.isEmpty())
			{
				return null;
			}
			return (DateTimeAssignment) dateTimeAssignments.front();
		}
		
		public virtual com.fenvovio.jgl.Sequence getDateTimeAssignments()
		{
			return dateTimeAssignments;
		}
		
		public virtual com.fenvovio.jgl.Pair getPersonOrgAssignment()
		{
			return personOrganizationAssignment;
		}
		
		/// <summary>
		/// Stores the caller's sequence itself, so later changes to that sequence show here.
		/// </summary>
		public virtual void  setDateTimeAssignments(com.fenvovio.jgl.Sequence dateTimeAssignments)
		{
			this.dateTimeAssignments = dateTimeAssignments;
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return base.ToString();
		}

		public class CloneDateTimeAssignmentFunction : com.fenvovio.jgl.BinaryFunction
		{
			/// <summary>
			/// This is the same accumulate step as in Approval: arg1 is the new list and arg2 is a
			/// source DateTimeAssignment.
			/// </summary>
			public virtual object execute(object arg1, object arg2)
			{
				((com.fenvovio.jgl.Sequence) arg1).pushBack(((DateTimeAssignment) arg2).MemberwiseClone());
				return arg1;
			}
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

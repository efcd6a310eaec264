/*
 * Represents a security classification record with a name, a purpose, a level string, a list of
 * date-time assignments, a list of person-organization assignments and an approval.
 * newSecurityClassification assembles a complete default record from IStepPDMDefaultValues
 * constants. The add methods grow the two lists and create a list on demand when it is null.
 * MemberwiseClone makes a deep copy: strings are recreated, each list element is cloned into a
 * fresh Array through the nested copier function objects, and the approval is cloned. The getters
 * hand out the live fields, so a caller that changes a returned sequence changes this object.
 */
namespace com.renvonix.design.StepPDM
{
	using System;
	using lang = com.ms.vjsharp.lang;
	using cor = com.ms.vjsharp.cor;
	[Serializable]
	public class SecurityClassification:ICloneable
	{
		// compile-time: implements java.io.Serializable
		
		public SecurityClassification(System.String name, System.String purpose, System.String level, com.fenvovio.jgl.Sequence dateTimeAssignments, com.fenvovio.jgl.Sequence personOrgAssignments, Approval approval)
		{
			// The given sequences and approval are stored by reference; null sequences are
			// accepted and are created later by addToSequence.
			this.name = name;
			this.purpose = purpose;
			this.level = level;
			this.dateTimeAssignments = dateTimeAssignments;
			this.personOrgAssignments = personOrgAssignments;
			this.approval = approval;
		}
		
		public static SecurityClassification newSecurityClassification()
		{
			// Builds the default approval: one approver that pairs the security_approval role with
			// a default person and organization, with an empty Array as the approver's second
			// argument.
			com.fenvovio.jgl.Sequence approvers = new com.fenvovio.jgl.Array();
			ApprovalRole securityRole = new ApprovalRole("security_approval");
			Person approverPerson = new Person(com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_ID, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_LASTNAME, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_FIRSTNAME, null, null, null);
			Organization approverOrg = new Organization(com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_ORG_ID, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_ORG_NAME, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVER_ORG_FIRSTNAME);
			PersonOrganization approverPersonOrg = new PersonOrganization(approverPerson, approverOrg);
			Approver approver = new Approver(new com.fenvovio.jgl.Pair(securityRole, approverPersonOrg), new com.fenvovio.jgl.Array());
			approvers.add(approver);
			// The approval starts as not_yet_approved and gets its own DateTime.newDateTime value,
			// separate from the classification_date below.
			Approval defaultApproval = new Approval("not_yet_approved", com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_APPROVAL_LEVEL, DateTime.newDateTime(), approvers);
			
			// Builds the single default classifier: a classification_officer role assigned to a
			// default person-organization pair.
			PersonOrganizationRole classificationRole = new PersonOrganizationRole("classification_officer");
			Person classifierPerson = new Person(com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_ID, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_LASTNAME, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_FIRSTNAME, null, null, null);
			Organization classifierOrg = new Organization(com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_ORG_ID, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_ORG_NAME, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_CLASSIFIER_ORG_DESCR);
			PersonOrganization classifierPersonOrg = new PersonOrganization(classifierPerson, classifierOrg);
			PersonOrganizationAssignment classifier = new PersonOrganizationAssignment(classificationRole, classifierPersonOrg);
			com.fenvovio.jgl.Sequence classifiers = new com.fenvovio.jgl.Array();
			classifiers.add(classifier);
			
			// Each call builds new Array instances, so two default classifications never share
			// their lists.
			com.fenvovio.jgl.Sequence dateTimeAssignments = new com.fenvovio.jgl.Array();
			DateTimeRole dateRole = new DateTimeRole("classification_date");
			DateTimeAssignment dateAssignment = new DateTimeAssignment(dateRole, DateTime.newDateTime());
			dateTimeAssignments.add(dateAssignment);
			
			// The default level is unclassified; the name and purpose come from
			// IStepPDMDefaultValues.
			return new SecurityClassification(com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_NAME, com.renvonix.design.StepPDM.IStepPDMDefaultValues.SECURITYCLASS_PURPOSE, "unclassified", dateTimeAssignments, classifiers, defaultApproval);
		}
		
		public virtual void  addDateTimeAssignment(System.String roleName, DateTime dateTime)
		{
			// A new DateTimeRole is built from roleName on every call, with no check for an
			// existing assignment with the same role, so repeated calls append duplicates.
			addToSequence(ref dateTimeAssignments, new DateTimeAssignment(new DateTimeRole(roleName), dateTime));
		}
		
		// allow a null sequence and, if so, a new one will be created for the client...
		public virtual void  addPersonOrgAssignments(PersonOrganizationAssignment personOrgAssignment)
		{
			addToSequence(ref personOrgAssignments, personOrgAssignment);
		}
		
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				lang.ObjectImpl.clone(this);
				
				// base.MemberwiseClone copies the field references; the lines after it replace
				// each reference-typed field, so the copy shares no strings, lists or approval
				// with this object.
				SecurityClassification _copy = (SecurityClassification) base.MemberwiseClone();
				_copy.name = lang.StringImpl.createString(name);
				_copy.purpose = lang.StringImpl.createString(purpose);
				_copy.level = lang.StringImpl.createString(level);
				// The copy always gets a fresh Array, even when the source list is null, so a
				// cloned classification never has a null list.
				_copy.dateTimeAssignments = new com.fenvovio.jgl.Array();
				// inject walks the source list and hands the copier the destination Array with one
				// element at a time; each element is cloned and pushed onto the destination.
				// Example: a source with two assignments yields a new Array holding two cloned
				// assignments in the same order.
				if (dateTimeAssignments != null)
					com.fenvovio.jgl.algorithms.Applying.inject(dateTimeAssignments, _copy.dateTimeAssignments, new DateTimeAssignmentCopier(this));
				_copy.personOrgAssignments = new com.fenvovio.jgl.Array();
				if (personOrgAssignments != null)
					com.fenvovio.jgl.algorithms.Applying.inject(personOrgAssignments, _copy.personOrgAssignments, new PersonOrgAssignmentCopier(this));
				// The approval is deep-copied through its own MemberwiseClone, so edits to the
				// copy's approval leave the original untouched.
				_copy.approval = (Approval) approval.MemberwiseClone();
				return _copy;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				// CloneNotSupportedException is turned into java.lang.InternalError, so callers
				// handle no checked exception.
				throw new java.lang.InternalError(e.ToString());
			}
		}

		// getter methods...
		
		public virtual Approval getApproval()
		{
			return approval;
		}
		
		/// <summary>
		/// Returns the stored list itself, not a copy; it can be null until an assignment has been
		/// added.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getDateTimeAssignments()
		{
			return dateTimeAssignments;
		}
		
		public virtual System.String getLevel()
		{
			return level;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public virtual System.String getPurpose()
		{
			return purpose;
		}
		
		public virtual com.fenvovio.jgl.Sequence getPersonOrgAssignments()
		{
			return personOrgAssignments;
		}

		// setter methods

		public virtual void setName(System.String name)
		{
			this.name = name;
		}
		
		public virtual void  setLevel(System.String level)
		{
			this.level = level;
		}
		
		public virtual void  setPurpose(System.String purpose)
		{
			this.purpose = purpose;
		}
		
		/// <summary>
		/// sequence is passed by ref so that, when the field is null, the new Array is written back
		/// into the field itself and not just into a local. Example: with personOrgAssignments
		/// null, the first addPersonOrgAssignments call creates an Array, and the element becomes
		/// its first entry.
		/// </summary>
		private void  addToSequence(ref com.fenvovio.jgl.Sequence sequence, System.Object element)
		{
			if (sequence == null)
				sequence = new com.fenvovio.jgl.Array();
			sequence.add(element);
		}
		
		[cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return lang.ObjectImpl.jloToString(this);
		}

		private System.String name;
		private System.String purpose;
		private System.String level;
		private com.fenvovio.jgl.Sequence dateTimeAssignments;
		private com.fenvovio.jgl.Sequence personOrgAssignments;
		private Approval approval;

		[cor.InnerAttribute, cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), cor.JavaFlags(32)]
		public class DateTimeAssignmentCopier:com.fenvovio.jgl.BinaryFunction
		{
			/// <summary>
			/// inject calls this with arg1 as the destination sequence and arg2 as the next source
			/// element; returning arg1 passes the same destination on to the following element.
			/// </summary>
			public virtual System.Object execute(System.Object arg1, System.Object arg2)
			{
				((com.fenvovio.jgl.Sequence) arg1).pushBack(((DateTimeAssignment) arg2).MemberwiseClone());
				return arg1;
			}
			
			public DateTimeAssignmentCopier(SecurityClassification _enclosing)
			{
				this.enclosing = _enclosing;
				if (_enclosing == null)
					lang.ObjectImpl.getClass(_enclosing);
			}

			[cor.JavaFlags(4227077), cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return lang.ObjectImpl.jloToString(this);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), cor.JavaFlags(32770)]
			private SecurityClassification enclosing;
		}

		[cor.InnerAttribute, cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), cor.JavaFlags(32)]
		public class PersonOrgAssignmentCopier:com.fenvovio.jgl.BinaryFunction
		{
			/// <summary>
			/// Same contract as DateTimeAssignmentCopier.execute, but for
			/// PersonOrganizationAssignment elements; a source element of any other type fails the
			/// cast.
			/// </summary>
			public virtual System.Object execute(System.Object arg1, System.Object arg2)
			{
				((com.fenvovio.jgl.Sequence) arg1).pushBack(((PersonOrganizationAssignment) arg2).MemberwiseClone());
				return arg1;
			}
			
			public PersonOrgAssignmentCopier(SecurityClassification _enclosing)
			{
				this.enclosing = _enclosing;
				if (_enclosing == null)
					lang.ObjectImpl.getClass(_enclosing);
			}

			[cor.JavaFlags(4227077), cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return lang.ObjectImpl.jloToString(this);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), cor.JavaFlags(32770)]
			private SecurityClassification enclosing;
		}

		/// <summary>
		/// ICloneable.Clone delegates to the deep-copying MemberwiseClone above.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

/*
 * Holds one product definition record: an id and description, lists of person/organization
 * assignments and date-time assignments, an approval, and a shape-needed flag.
 * newProductDefinition builds a default record from IStepPDMDefaultValues with one creator
 * assignment, one creation-date stamp and one pending approval. The add methods append to the
 * lists in place, and the getters hand out those same list objects rather than copies.
 * MemberwiseClone makes a deep copy by cloning each list element through the nested cloner classes
 * and cloning the approval, and ICloneable.Clone routes to it.
 */
namespace com.renvonix.design.StepPDM
{
	using System;

	
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class ProductDefinition : System.ICloneable
	{
		private string id;

		private string description;

		private Approval approval;

		/// <summary>
		/// Elements are expected to be PersonOrganizationAssignment objects, because
		/// PersonOrgAssignmentCloner casts each one to that type while cloning.
		/// </summary>
		private global::com.fenvovio.jgl.Sequence personOrgAssignments;

		/// <summary>
		/// Elements are expected to be DateTimeAssignment objects, because DateTimeAssignmentCloner
		/// casts each one to that type while cloning.
		/// </summary>
		private global::com.fenvovio.jgl.Sequence dateTimeAssignments;

		/// <summary>
		/// The constructor does not set this flag, so it stays false until setIsShapeNeeded is
		/// called; the shallow base copy in MemberwiseClone carries it over.
		/// </summary>
		private bool shapeNeeded;

		/// <summary>
		/// Stores the given references as they are, so the caller's sequences become this object's
		/// lists and changes made through either side are shared.
		/// </summary>
		public ProductDefinition(string id, string description, global::com.fenvovio.jgl.Sequence personOrgAssignments, global::com.fenvovio.jgl.Sequence dateTimeAssignments, Approval approval)
		{
			this.id = id;
			this.description = description;
			this.personOrgAssignments = personOrgAssignments;
			this.dateTimeAssignments = dateTimeAssignments;
			this.approval = approval;
		}

		/// <summary>
		/// Builds a default definition from IStepPDMDefaultValues. The result has one "creator"
		/// person-organization assignment and one "creation_date" assignment stamped by
		/// DateTime.newDateTime(). Its approval has the state "not_yet_approved" and a single
		/// approver under the role "definition_approval". Each call creates new Person,
		/// Organization and list objects.
		/// </summary>
		public static ProductDefinition newProductDefinition()
		{
			global::com.fenvovio.jgl.Sequence personOrgAssignments = new global::com.fenvovio.jgl.Array();
			PersonOrganizationRole x_creator = new PersonOrganizationRole("creator");
			Person person = new Person(IStepPDMDefaultValues.PRODUCTDEF_CREATER_ID, IStepPDMDefaultValues.PRODUCTDEF_CREATER_LASTNAME, IStepPDMDefaultValues.PRODUCTDEF_CREATER_FIRSTNAME, null, null, null);
			Organization organization = new Organization(IStepPDMDefaultValues.PRODUCTDEF_CREATER_ORG_ID, IStepPDMDefaultValues.PRODUCTDEF_CREATER_ORG_NAME, IStepPDMDefaultValues.PRODUCTDEF_CREATER_ORG_DESC);
			PersonOrganization x_personOrgCreator = new PersonOrganization(person, organization);
			personOrgAssignments.add(new PersonOrganizationAssignment(x_creator, x_personOrgCreator));
			global::com.fenvovio.jgl.Sequence dateTimeAssignments = new global::com.fenvovio.jgl.Array();
			DateTimeRole x_creationDate = new DateTimeRole("creation_date");
			DateTimeAssignment x_creationDateTime = new DateTimeAssignment(x_creationDate, DateTime.newDateTime());
			dateTimeAssignments.add(x_creationDateTime);
			global::com.fenvovio.jgl.Sequence approvers = new global::com.fenvovio.jgl.Array();
			ApprovalRole x_approvalRole = new ApprovalRole("definition_approval");
			Person person2 = new Person(IStepPDMDefaultValues.PRODUCTDEF_APPROVER_ID, IStepPDMDefaultValues.PRODUCTDEF_APPROVER_LASTNAME, IStepPDMDefaultValues.PRODUCTDEF_APPROVER_FIRSTNAME, null, null, null);
			Organization organization2 = new Organization(IStepPDMDefaultValues.PRODUCTDEF_APPROVER_ORG_ID, IStepPDMDefaultValues.PRODUCTDEF_APPROVER_ORG_NAME, IStepPDMDefaultValues.PRODUCTDEF_APPROVER_ORG_DESCR);
			PersonOrganization x_personOrgApprover = new PersonOrganization(person2, organization2);
			// The approver pairs its role with the person-organization and gets its own empty
			// Array as the second argument.
			Approver x_approver = new Approver(new global::com.fenvovio.jgl.Pair(x_approvalRole, x_personOrgApprover), new global::com.fenvovio.jgl.Array());
			approvers.add(x_approver);
			// The approval date comes from a separate DateTime.newDateTime() call, distinct from
			// the creation stamp above.
			Approval x_approval = new Approval("not_yet_approved", IStepPDMDefaultValues.PRODUCTDEF_APPROVAL_LEVEL, DateTime.newDateTime(), approvers);
			return new ProductDefinition(IStepPDMDefaultValues.PRODUCTDEF_ID, IStepPDMDefaultValues.PRODUCTDEF_DESC, personOrgAssignments, dateTimeAssignments, x_approval);
		}

		/// <summary>
		/// Appends to the list object that getPersonOrgAssignments returns, which is the one passed
		/// to the constructor.
		/// </summary>
		public virtual void addPersonOrgAssignment(PersonOrganizationAssignment personOrgAssignment)
		{
			this.addToSequence(personOrgAssignments, personOrgAssignment);
		}

		public virtual void addDateTimeAssignment(DateTimeAssignment dateTimeAssignment)
		{
			this.addToSequence(dateTimeAssignments, dateTimeAssignment);
		}

		/// <summary>
		/// Makes a deep copy. The shallow base copy carries shapeNeeded, then id and description
		/// are passed through StringImpl.createString. Each list is rebuilt into a new Array by
		/// Applying.inject, and the approval is cloned. For a source with two date-time
		/// assignments, DateTimeAssignmentCloner receives the new Array and one element per step,
		/// pushes a clone and returns the same Array, so the copy ends holding two cloned
		/// assignments. The approval must be non-null, because its MemberwiseClone is called
		/// directly.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			try
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				ProductDefinition x_ProductDefinition = (ProductDefinition)base.MemberwiseClone();
				x_ProductDefinition.id = global::com.ms.vjsharp.lang.StringImpl.createString(this.id);
				x_ProductDefinition.description = global::com.ms.vjsharp.lang.StringImpl.createString(this.description);
				x_ProductDefinition.personOrgAssignments = new global::com.fenvovio.jgl.Array();
				global::com.fenvovio.jgl.algorithms.Applying.inject(this.personOrgAssignments, x_ProductDefinition.personOrgAssignments, new ProductDefinition.PersonOrgAssignmentCloner(this));
				x_ProductDefinition.dateTimeAssignments = new global::com.fenvovio.jgl.Array();
				global::com.fenvovio.jgl.algorithms.Applying.inject(this.dateTimeAssignments, x_ProductDefinition.dateTimeAssignments, new ProductDefinition.DateTimeAssignmentCloner(this));
				x_ProductDefinition.approval = (Approval)this.approval.MemberwiseClone();
				return x_ProductDefinition;
			}
			catch (global::java.lang.CloneNotSupportedException x_cloneNotSupported)
			{
				// A CloneNotSupportedException from any step is rethrown as InternalError carrying
				// the original exception's text.
				throw new global::java.lang.InternalError(x_cloneNotSupported.ToString());
			}
		}

		public virtual Approval getApproval()
		{
			return this.approval;
		}

		public virtual string getDescription()
		{
			return this.description;
		}

		public virtual string getID()
		{
			return this.id;
		}

		/// <summary>
		/// Returns the list object itself, so a caller's edits change this definition.
		/// </summary>
		public virtual global::com.fenvovio.jgl.Sequence getDateTimeAssignments()
		{
			global::com.fenvovio.jgl.Sequence result = this.dateTimeAssignments;
			return result;
		}

		public virtual global::com.fenvovio.jgl.Sequence getPersonOrgAssignments()
		{
			global::com.fenvovio.jgl.Sequence result = this.personOrgAssignments;
			return result;
		}

		public virtual bool isShapeNeeded()
		{
			return this.shapeNeeded;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual void setID(string id)
		{
			this.id = id;
		}

		public virtual void setIsShapeNeeded(bool isShapeNeeded)
		{
			this.shapeNeeded = isShapeNeeded;
		}

		/// <summary>
		/// Appends item with add to the sequence argument; the add methods pass this object's own
		/// list fields here.
		/// </summary>
		private void addToSequence(global::com.fenvovio.jgl.Sequence sequence, object item)
		{
			if (sequence == null)
			{
				sequence = new global::com.fenvovio.jgl.Array();
			}
			sequence.add(item);
		}

		[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Step function for Applying.inject in MemberwiseClone: the first argument is the target
		/// sequence and the second is a PersonOrganizationAssignment to copy.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(32), global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), global::com.ms.vjsharp.cor.InnerAttribute]
		public class PersonOrgAssignmentCloner : global::com.fenvovio.jgl.BinaryFunction
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::com.ms.vjsharp.cor.JavaFlags(32770)]
			private ProductDefinition outer;

			/// <summary>
			/// Pushes a clone of arg2 onto the end of arg1 and returns arg1, so every inject step
			/// writes into the same target Array.
			/// </summary>
			public virtual object execute(object arg1, object arg2)
			{
				global::com.fenvovio.jgl.Sequence target = (global::com.fenvovio.jgl.Sequence)arg1;
				object copy = ((PersonOrganizationAssignment)arg2).MemberwiseClone();
				target.pushBack(copy);
				return arg1;
			}

			public PersonOrgAssignmentCloner(ProductDefinition outer)
			{
				this.outer = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}

			[global::com.ms.vjsharp.cor.JavaFlags(4227077), global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Same step function as PersonOrgAssignmentCloner, but it casts each element to
		/// DateTimeAssignment before cloning.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(32), global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), global::com.ms.vjsharp.cor.InnerAttribute]
		public class DateTimeAssignmentCloner : global::com.fenvovio.jgl.BinaryFunction
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::com.ms.vjsharp.cor.JavaFlags(32770)]
			private ProductDefinition outer;

			public virtual object execute(object arg1, object arg2)
			{
				global::com.fenvovio.jgl.Sequence target = (global::com.fenvovio.jgl.Sequence)arg1;
				object copy = ((DateTimeAssignment)arg2).MemberwiseClone();
				target.pushBack(copy);
				return arg1;
			}

			public DateTimeAssignmentCloner(ProductDefinition outer)
			{
				this.outer = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}

			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), global::com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Explicit ICloneable implementation that returns the deep copy from MemberwiseClone.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

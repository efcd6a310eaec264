/*
 * Holds one product version: id, description, a make-or-buy string, person/organization
 * assignments, an approval, security classifications and the product definitions belonging to it.
 * newProductVersion assembles a default version from IStepPDMDefaultValues, with a default
 * SecurityClassification and a default ProductDefinition taken from their own factories. The add
 * methods append to the same list objects that the getters return, and getSecurityClassification
 * and getProductDefinition read the first entry of their lists. MemberwiseClone deep-copies the
 * whole structure, rebuilding each list through a nested cloner, so a cloned version holds cloned
 * ProductDefinition objects too.
 */
namespace com.renvonix.design.StepPDM
{
	using System;

	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class ProductVersion : System.ICloneable
	{
		private string id;

		private string description;

		private string makeOrBuy;

		private global::com.fenvovio.jgl.Sequence personOrgAssignments;

		private Approval approval;

		/// <summary>
		/// Elements are cast to SecurityClassification by SecurityClassificationCloner and
		/// getSecurityClassification, so other types break cloning and that getter.
		/// </summary>
		private global::com.fenvovio.jgl.Sequence classifications;

		/// <summary>
		/// Elements are cast to ProductDefinition by ProductDefinitionCloner and
		/// getProductDefinition.
		/// </summary>
		private global::com.fenvovio.jgl.Sequence definitions;

		/// <summary>
		/// Keeps the given references as they are, so the caller's sequences and approval become
		/// this version's own and are shared with the caller.
		/// </summary>
		public ProductVersion(string id, string description, string makeOrBuy, global::com.fenvovio.jgl.Sequence personOrgAssignments, Approval approval, global::com.fenvovio.jgl.Sequence classifications, global::com.fenvovio.jgl.Sequence definitions)
		{
			this.id = id;
			this.description = description;
			this.makeOrBuy = makeOrBuy;
			this.personOrgAssignments = personOrgAssignments;
			this.approval = approval;
			this.classifications = classifications;
			this.definitions = definitions;
		}

		/// <summary>
		/// Builds a default version. Its approval is "not_yet_approved" at the default version
		/// approval level, with one approver under the role "version_approval". makeOrBuy is
		/// "not_known", and the version gets one classification and one definition. The
		/// person-organization list starts as an empty Array so the two addPersonOrgAssignment
		/// calls below have a list to append to. It then holds the "creator" assignment first and
		/// the "design_supplier" assignment second.
		/// </summary>
		public static ProductVersion newProductVersion()
		{
			global::com.fenvovio.jgl.Sequence approvers = new global::com.fenvovio.jgl.Array();
			ApprovalRole x_approvalRole = new ApprovalRole("version_approval");
			Person person = new Person(IStepPDMDefaultValues.PRODUCTVER_APPROVER_ID, IStepPDMDefaultValues.PRODUCTVER_APPROVER_LASTNAME, IStepPDMDefaultValues.PRODUCTVER_APPROVER_FIRSTNAME, null, null, null);
			Organization organization = new Organization(IStepPDMDefaultValues.PRODUCTVER_APPROVER_ORG_ID, IStepPDMDefaultValues.PRODUCTVER_APPROVER_ORG_NAME, IStepPDMDefaultValues.PRODUCTVER_APPROVER_ORG_DESCR);
			PersonOrganization x_approverPersonOrg = new PersonOrganization(person, organization);
			// Empty sequence passed to the Approver as its second argument; nothing is added to it
			// here.
			global::com.fenvovio.jgl.Sequence automaticGradingOverride = new global::com.fenvovio.jgl.Array();
			Approver x_approver = new Approver(new global::com.fenvovio.jgl.Pair(x_approvalRole, x_approverPersonOrg), automaticGradingOverride);
			approvers.add(x_approver);
			Approval x_approval = new Approval("not_yet_approved", IStepPDMDefaultValues.PRODUCTVER_APPROVAL_LEVEL, DateTime.newDateTime(), approvers);
			global::com.fenvovio.jgl.Sequence classifications = new global::com.fenvovio.jgl.Array();
			classifications.add(SecurityClassification.newSecurityClassification());
			global::com.fenvovio.jgl.Sequence definitions = new global::com.fenvovio.jgl.Array();
			// The nested default definition carries its own creator, creation date and
			// definition-level approval, separate from this version's.
			definitions.add(ProductDefinition.newProductDefinition());
			ProductVersion result = new ProductVersion(IStepPDMDefaultValues.PRODUCTVER_ID, IStepPDMDefaultValues.PRODUCTVER_DESCR, "not_known", new global::com.fenvovio.jgl.Array(), x_approval, classifications, definitions);
			PersonOrganizationRole x_creator = new PersonOrganizationRole("creator");
			Person person2 = new Person(IStepPDMDefaultValues.PRODUCTVER_CREATOR_ID, IStepPDMDefaultValues.PRODUCTVER_CREATOR_LASTNAME, IStepPDMDefaultValues.PRODUCTVER_CREATOR_FIRSTNAME, null, null, null);
			Organization organization2 = new Organization(IStepPDMDefaultValues.PRODUCTVER_CREATOR_ORG_ID, IStepPDMDefaultValues.PRODUCTVER_CREATOR_ORG_NAME, IStepPDMDefaultValues.PRODUCTVER_CREATOR_ORG_DESCR);
			PersonOrganization x_creatorPersonOrg = new PersonOrganization(person2, organization2);
			PersonOrganizationAssignment x_creatorAssignment = new PersonOrganizationAssignment(x_creator, x_creatorPersonOrg);
			result.addPersonOrgAssignment(x_creatorAssignment);
			PersonOrganizationRole x_supplier = new PersonOrganizationRole("design_supplier");
			Person person3 = new Person(IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_ID, IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_LASTNAME, IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_FIRSTNAME, null, null, null);
			Organization organization3 = new Organization(IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_ORG_ID, IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_ORG_NAME, IStepPDMDefaultValues.PRODUCTVER_SUPPLIER_ORG_DESCR);
			PersonOrganization x_supplierPersonOrg = new PersonOrganization(person3, organization3);
			PersonOrganizationAssignment x_supplierAssignment = new PersonOrganizationAssignment(x_supplier, x_supplierPersonOrg);
			result.addPersonOrgAssignment(x_supplierAssignment);
			return result;
		}

		/// <summary>
		/// Appends to the list returned by getPersonOrgAssignments; newProductVersion relies on
		/// this to add its creator and supplier.
		/// </summary>
		public virtual void addPersonOrgAssignment(PersonOrganizationAssignment assignment)
		{
			this.addToSequence(personOrgAssignments, assignment);
		}

		/// <summary>
		/// Appends to the classifications list, after any entries already there, so it does not
		/// change what getSecurityClassification returns on a non-empty list.
		/// </summary>
		public virtual void addSecurityClassification(SecurityClassification classification)
		{
			this.addToSequence(classifications, classification);
		}

		/// <summary>
		/// Appends to the definitions list; getProductDefinition keeps returning the first entry.
		/// </summary>
		public virtual void addProductDefinition(ProductDefinition definition)
		{
			this.addToSequence(definitions, definition);
		}

		/// <summary>
		/// Deep copy using the same scheme as ProductDefinition. The strings go through
		/// StringImpl.createString, and the approval goes through its own MemberwiseClone, so it
		/// must be non-null. Each of the three lists is rebuilt into a new Array by Applying.inject
		/// with a matching cloner. ProductDefinitionCloner calls ProductDefinition.MemberwiseClone,
		/// so a version holding one definition gets a copy whose definition is a new
		/// ProductDefinition with its own rebuilt lists.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			try
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				ProductVersion x_ProductVersion = (ProductVersion)base.MemberwiseClone();
				x_ProductVersion.id = global::com.ms.vjsharp.lang.StringImpl.createString(this.id);
				x_ProductVersion.description = global::com.ms.vjsharp.lang.StringImpl.createString(this.description);
				x_ProductVersion.makeOrBuy = global::com.ms.vjsharp.lang.StringImpl.createString(this.makeOrBuy);
				x_ProductVersion.personOrgAssignments = new global::com.fenvovio.jgl.Array();
				global::com.fenvovio.jgl.algorithms.Applying.inject(this.personOrgAssignments, x_ProductVersion.personOrgAssignments, new ProductVersion.PersonOrgAssignmentCloner(this));
				x_ProductVersion.approval = (Approval)this.approval.MemberwiseClone();
				x_ProductVersion.classifications = new global::com.fenvovio.jgl.Array();
				global::com.fenvovio.jgl.algorithms.Applying.inject(this.classifications, x_ProductVersion.classifications, new ProductVersion.SecurityClassificationCloner(this));
				x_ProductVersion.definitions = new global::com.fenvovio.jgl.Array();
				global::com.fenvovio.jgl.algorithms.Applying.inject(this.definitions, x_ProductVersion.definitions, new ProductVersion.ProductDefinitionCloner(this));
				return x_ProductVersion;
			}
			catch (global::java.lang.CloneNotSupportedException x_cloneNotSupported)
			{
				// Any CloneNotSupportedException raised while copying becomes an InternalError
				// holding the original message.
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

		public virtual string getMakeOrBuy()
		{
			return this.makeOrBuy;
		}

		/// <summary>
		/// Returns only the first entry of classifications; further entries are reachable through
		/// getSecurityClassifications.
		/// </summary>
		public virtual SecurityClassification getSecurityClassification()
		{
			return (SecurityClassification)this.classifications.front();
		}

		/// <summary>
		/// Hands out the live list, so caller changes affect this version and its future clones.
		/// </summary>
		public virtual global::com.fenvovio.jgl.Sequence getSecurityClassifications()
		{
			global::com.fenvovio.jgl.Sequence result = this.classifications;
			return result;
		}

		public virtual global::com.fenvovio.jgl.Sequence getPersonOrgAssignments()
		{
			global::com.fenvovio.jgl.Sequence result = this.personOrgAssignments;
			return result;
		}

		/// <summary>
		/// Returns only the first entry of definitions; newProductVersion places exactly one there.
		/// </summary>
		public virtual ProductDefinition getProductDefinition()
		{
			return (ProductDefinition)this.definitions.front();
		}

		/// <summary>
		/// Hands out the live list, not a copy.
		/// </summary>
		public virtual global::com.fenvovio.jgl.Sequence getProductDefinitions()
		{
			global::com.fenvovio.jgl.Sequence result = this.definitions;
			return result;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual void setID(string id)
		{
			this.id = id;
		}

		public virtual void setMakeOrBuy(string makeOrBuy)
		{
			this.makeOrBuy = makeOrBuy;
		}

		/// <summary>
		/// Calls add on the sequence argument; the add methods pass one of this object's list
		/// fields.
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
		/// Inject step function: casts arg2 to PersonOrganizationAssignment, pushes its clone onto
		/// the target sequence in arg1 and returns that same sequence for the next step.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute, global::com.ms.vjsharp.cor.JavaFlags(32), global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class PersonOrgAssignmentCloner : global::com.fenvovio.jgl.BinaryFunction
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::com.ms.vjsharp.cor.JavaFlags(32770)]
			private ProductVersion outer;

			public virtual object execute(object arg1, object arg2)
			{
				global::com.fenvovio.jgl.Sequence target = (global::com.fenvovio.jgl.Sequence)arg1;
				object copy = ((PersonOrganizationAssignment)arg2).MemberwiseClone();
				target.pushBack(copy);
				return arg1;
			}

			public PersonOrgAssignmentCloner(ProductVersion outer)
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
		/// Inject step function for classifications: each step appends a clone of one
		/// SecurityClassification to the target sequence and returns that sequence.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute, global::com.ms.vjsharp.cor.JavaFlags(32), global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class SecurityClassificationCloner : global::com.fenvovio.jgl.BinaryFunction
		{
			[global::com.ms.vjsharp.cor.JavaFlags(32770), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private ProductVersion outer;

			public virtual object execute(object arg1, object arg2)
			{
				global::com.fenvovio.jgl.Sequence target = (global::com.fenvovio.jgl.Sequence)arg1;
				object copy = ((SecurityClassification)arg2).MemberwiseClone();
				target.pushBack(copy);
				return arg1;
			}

			public SecurityClassificationCloner(ProductVersion outer)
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
		/// Inject step function for definitions: each step appends a deep copy from
		/// ProductDefinition.MemberwiseClone and returns the target sequence.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), global::com.ms.vjsharp.cor.JavaFlags(32), global::com.ms.vjsharp.cor.InnerAttribute]
		public class ProductDefinitionCloner : global::com.fenvovio.jgl.BinaryFunction
		{
			[global::com.ms.vjsharp.cor.JavaFlags(32770), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private ProductVersion outer;

			public virtual object execute(object arg1, object arg2)
			{
				global::com.fenvovio.jgl.Sequence target = (global::com.fenvovio.jgl.Sequence)arg1;
				object copy = ((ProductDefinition)arg2).MemberwiseClone();
				target.pushBack(copy);
				return arg1;
			}

			public ProductDefinitionCloner(ProductVersion outer)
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
		/// Explicit ICloneable implementation returning the deep copy from MemberwiseClone.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

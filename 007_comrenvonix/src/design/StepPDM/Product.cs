/*
 * Models a product record: an id, name and description plus three sequences holding versions,
 * categories and person-organization assignments. newProduct builds a filled-in default product,
 * and the add methods append to the sequences, creating the versions and assignments lists on
 * first use. MemberwiseClone makes a deep copy. It rebuilds each sequence and fills it through
 * Applying.inject with one of three nested BinaryFunction classes, each of which clones one
 * element and appends it. Two static methods translate role names between client label constants
 * and fixed STEP strings, returning any unrecognised string unchanged.
 */
using System;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.StepPDM
{
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("3;System/ICloneable;com/renvonix/design/StepPDM/IStepPDMConstants;com/renvonix/design/StepPDM/IStepPDMDefaultValues;")]
	public class Product: System.ICloneable, IStepPDMConstants, IStepPDMDefaultValues
	{
		/// <summary>
		/// Stores the arguments as given, so versions or personOrgAssignments may be null; only the
		/// category list is created here.
		/// </summary>
		public Product(String id, String name, String description, Sequence versions, Sequence personOrgAssignments)
		{
			// Always a fresh list, which is why addProductCategory can append without a null
			// check.
			this.productCategories = new Array();
			this.id = id;
			this.description = description;
			this.name = name;
			this.versions = versions;
			this.personOrgAssignments = personOrgAssignments;
		}

		/// <summary>
		/// Builds a ready-made product: one new ProductVersion, an empty id, the default
		/// description, a single design_owner assignment and one default category. Only the name
		/// comes from the caller.
		/// </summary>
		public static Product newProduct(String productName)
		{
			Sequence versions = new Array();

			ProductVersion pversion = ProductVersion.newProductVersion();
			versions.add(pversion);

			// The id is left as the empty string; callers that need a real id must call setID
			// afterwards.
			Product result = new Product( "", productName, IStepPDMDefaultValues.PRODUCT_DESC, versions, new Array());

			// The role string is already in STEP form, the same value mapClientToSTEPRoleName
			// returns for LOC_DESIGN_OWNER, so it is not passed through the mapper.
			PersonOrganizationRole poRole = new PersonOrganizationRole("design_owner");
			// The person gets the default owner id and names, and its last three arguments are
			// null.
			Person person = new Person( IStepPDMDefaultValues.PRODUCT_OWNER_ID, IStepPDMDefaultValues.PRODUCT_OWNER_LASTNAME, IStepPDMDefaultValues.PRODUCT_OWNER_FIRSTNAME, null, null, null);
			Organization organization = new Organization( IStepPDMDefaultValues.PRODUCT_ORG_OWNER_ID, IStepPDMDefaultValues.PRODUCT_ORG_OWNER_NAME, IStepPDMDefaultValues.PRODUCT_ORG_OWNER_DESC);
			PersonOrganization personOrg = new PersonOrganization( person, organization);
			result.addPersonOrgAssignment(new PersonOrganizationAssignment( poRole, personOrg));

			// Runs after construction because it appends through addProductCategory, which needs
			// the list the constructor created.
			createDefaultCategories(result);
		
			return result;
		}
	
		/// <summary>
		/// Adds exactly one category, PRODUCT_CATEGORY_DETAIL with an empty description.
		/// </summary>
		static private void createDefaultCategories(Product product)
		{
			ProductRelatedCategory pcategory;

			pcategory = new ProductRelatedCategory( IStepPDMDefaultValues.PRODUCT_CATEGORY_DETAIL, "");
			product.addProductCategory( pcategory);
		}

		/// <summary>
		/// Creates the list on first use, because the constructor may have received null for it.
		/// </summary>
		public virtual void addPersonOrgAssignment(PersonOrganizationAssignment assignment)
		{
			if (personOrgAssignments == null)
			{
				personOrgAssignments = new Array();
			}
			personOrgAssignments.add(assignment);
		}
		/// <summary>
		/// No null check, because the constructor and MemberwiseClone both always assign a fresh
		/// list here.
		/// </summary>
		public virtual void addProductCategory(ProductRelatedCategory category)
		{
			productCategories.add(category);
		}
		/// <summary>
		/// Creates the list on first use, as addPersonOrgAssignment does, because the constructor
		/// may have received null.
		/// </summary>
		public virtual void addProductVersion(ProductVersion version)
		{
			if (versions == null)
			{
				versions = new Array();
			}
			versions.add(version);
		}
		public virtual Sequence getCategories()
		{
			return productCategories;
		}
		/// <summary>
		/// Deep copy: scalar fields are copied by the base shallow copy, then each string and each
		/// sequence is replaced so the clone shares no list with this product.
		/// </summary>
		public virtual Object MemberwiseClone()
		{
			try
			{
				// This call can raise CloneNotSupportedException, which the catch below turns into
				// an InternalError.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				Product newProduct = (Product) base.MemberwiseClone();
				// Rebuilds each string from the original's value.
				newProduct.id = com.ms.vjsharp.lang.StringImpl.createString(this.id);
				newProduct.name = com.ms.vjsharp.lang.StringImpl.createString(this.name);
				newProduct.description = com.ms.vjsharp.lang.StringImpl.createString(this.description);

				// The clone always gets a non-null list even when this product's versions are
				// null, so addProductVersion's null branch never runs on a clone.
				newProduct.versions = new Array();
				// inject walks the source and threads the target through
				// VersionCloneFunction.execute, which appends a clone of each version and returns
				// the target. For example, two versions give a new list of two cloned versions in
				// the same order.
				if (versions != null)
					Applying.inject(
                         versions,
                         newProduct.versions,
                         new Product.VersionCloneFunction(this));

				// Same rebuild as for versions, cloning each PersonOrganizationAssignment.
				newProduct.personOrgAssignments = new Array();
				if (personOrgAssignments != null)
					Applying.inject(
                         personOrgAssignments,
                         newProduct.personOrgAssignments,
                         new Product.PersonOrgAssignmentCloneFunction(this));
			
				// Each element is cast to ProductCategory inside CategoryCloneFunction, so every
				// entry must be a ProductCategory or a subtype of it.
				newProduct.productCategories = new Array();
				if (productCategories != null)
					Applying.inject(
                         productCategories,
                         newProduct.productCategories,
                         new Product.CategoryCloneFunction(this));
			
				return newProduct;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				// Converts the checked clone exception into an error, so callers of Clone see no
				// checked exception.
				throw new java.lang.InternalError(e.ToString());
			}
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
		public virtual Sequence getPersonOrgAssignments()
		{
			return personOrgAssignments;
		}
		/// <summary>
		/// Returns the first entry of versions, which is the entry newProduct creates. Returns null
		/// only when the versions list itself is null.
		/// </summary>
		public virtual ProductVersion getProductVersion()
		{
			if (versions != null)
			{
				return (ProductVersion) versions.front();
			}
			else
			{
				return null;
			}
		}
		public virtual Sequence getVersions()
		{
			return versions;
		}
		public virtual void setDescription(System.String description)
		{
			this.description = description;
		}
		public virtual void setID(System.String id)
		{
			this.id = id;
		}
		public virtual void setName(System.String name)
		{
			this.name = name;
		}

		/// <summary>
		/// Returns the STEP role string for a client label constant by testing equality in order,
		/// so the first matching branch wins. A null argument throws NullReferenceException at the
		/// first Equals call. An unmatched value, including a string already in STEP form, is
		/// returned unchanged.
		/// </summary>
		public static System.String mapClientToSTEPRoleName(System.String clientString)
		{			
			if (clientString.Equals(IStepPDMConstants.LOC_MADE))
			{
				return "made";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_BOUGHT))
			{
				return "bought";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_NOT_KNOWN))
			{
				return "not_known";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_PART_SUPPLIER))
			{
				return "part_supplier";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_DESIGN_SUPPLIER))
			{
				return "design_supplier";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CREATOR))
			{
				return "creator";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_DESIGN_OWNER))
			{
				return "design_owner";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CLASSIFICATION_OFFICER))
			{
				return "classification_officer";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CONFIGURATION_MANAGER))
			{
				return "configuration_manager";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CLASSIFICATION_DATE))
			{
				return "classification_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_DECLASSIFICATION_DATE))
			{
				return "declassification_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CREATION_DATE))
			{
				return "creation_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_RELEASE_DATE))
			{
				return "release_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_START_DATE))
			{
				return "start_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_SIGN_OFF_DATE))
			{
				return "sign_off_date";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_UNCLASSIFIED))
			{
				return "unclassified";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CLASSIFIED))
			{
				return "classified";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_PROPRIETARY))
			{
				return "proprietary";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_CONFIDENTIAL))
			{
				return "confidential";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_SECRET))
			{
				return "secret";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_TOP_SECRET))
			{
				return "top_secret";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_DESIGN))
			{
				// The only mapped result that starts with an uppercase letter;
				// mapSTEPToClientRoleName matches it with the same case.
				return "Design";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_APPROVED))
			{
				return "approved";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_NOT_YET_APPROVED))
			{
				return "not_yet_approved";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_DISAPPROVED))
			{
				return "disapproved";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_WITHDRAWN))
			{
				return "withdrawn";
			}
			else if (clientString.Equals(IStepPDMConstants.LOC_APPROVER))
			{
				return "approver";
			}
			else if (clientString.Equals(IStepPDMDefaultValues.APPROVALROLE_DEFINITION_APPROV))
			{
				return "definition_approval";
			}
			else if (clientString.Equals(IStepPDMDefaultValues.APPROVALROLE_VERSION_APPROV))
			{
				return "version_approval";
			}
			else if (clientString.Equals(IStepPDMDefaultValues.APPROVALROLE_SECURITY_APPROV))
			{
				return "security_approval";
			}
			else
			{
				return clientString;
			}
		}
		
		/// <summary>
		/// Inverse of mapClientToSTEPRoleName over the same pairs. Matching is exact and
		/// case-sensitive, so "design" with a lowercase d is not mapped. A null argument throws
		/// NullReferenceException, and an unmatched string is returned unchanged.
		/// </summary>
		public static String mapSTEPToClientRoleName(String stepString)
		{			
			if (stepString.Equals("made"))
			{
				return IStepPDMConstants.LOC_MADE;
			}
			else if (stepString.Equals("bought"))
			{
				return IStepPDMConstants.LOC_BOUGHT;
			}
			else if (stepString.Equals("not_known"))
			{
				return IStepPDMConstants.LOC_NOT_KNOWN;
			}
			else if (stepString.Equals("part_supplier"))
			{
				return IStepPDMConstants.LOC_PART_SUPPLIER;
			}
			else if (stepString.Equals("design_supplier"))
			{
				return IStepPDMConstants.LOC_DESIGN_SUPPLIER;
			}
			else if (stepString.Equals("creator"))
			{
				return IStepPDMConstants.LOC_CREATOR;
			}
			else if (stepString.Equals("design_owner"))
			{
				return IStepPDMConstants.LOC_DESIGN_OWNER;
			}
			else if (stepString.Equals("classification_officer"))
			{
				return IStepPDMConstants.LOC_CLASSIFICATION_OFFICER;
			}
			else if (stepString.Equals("configuration_manager"))
			{
				return IStepPDMConstants.LOC_CONFIGURATION_MANAGER;
			}
			else if (stepString.Equals("classification_date"))
			{
				return IStepPDMConstants.LOC_CLASSIFICATION_DATE;
			}
			else if (stepString.Equals("declassification_date"))
			{
				return IStepPDMConstants.LOC_DECLASSIFICATION_DATE;
			}
			else if (stepString.Equals("creation_date"))
			{
				return IStepPDMConstants.LOC_CREATION_DATE;
			}
			else if (stepString.Equals("release_date"))
			{
				return IStepPDMConstants.LOC_RELEASE_DATE;
			}
			else if (stepString.Equals("start_date"))
			{
				return IStepPDMConstants.LOC_START_DATE;
			}		
			else if (stepString.Equals("sign_off_date"))
			{
				return IStepPDMConstants.LOC_SIGN_OFF_DATE;
			}
			else if (stepString.Equals("unclassified"))
			{
				return IStepPDMConstants.LOC_UNCLASSIFIED;
			}
			else if (stepString.Equals("classified"))
			{
				return IStepPDMConstants.LOC_CLASSIFIED;
			}
			else if (stepString.Equals("proprietary"))
			{
				return IStepPDMConstants.LOC_PROPRIETARY;
			}
			else if (stepString.Equals("confidential"))
			{
				return IStepPDMConstants.LOC_CONFIDENTIAL;
			}
			else if (stepString.Equals("secret"))
			{
				return IStepPDMConstants.LOC_SECRET;
			}
			else if (stepString.Equals("top_secret"))
			{
				return IStepPDMConstants.LOC_TOP_SECRET;
			}
			else if (stepString.Equals("Design"))
			{
				return IStepPDMConstants.LOC_DESIGN;
			}
			else if (stepString.Equals("approved"))
			{
				return IStepPDMConstants.LOC_APPROVED;
			}
			else if (stepString.Equals("not_yet_approved"))
			{
				return IStepPDMConstants.LOC_NOT_YET_APPROVED;
			}
			else if (stepString.Equals("disapproved"))
			{
				return IStepPDMConstants.LOC_DISAPPROVED;
			}
			else if (stepString.Equals("withdrawn"))
			{
				return IStepPDMConstants.LOC_WITHDRAWN;
			}
			else if (stepString.Equals("approver"))
			{
				return IStepPDMConstants.LOC_APPROVER;
			}
			else if (stepString.Equals("definition_approval"))
			{
				return IStepPDMDefaultValues.APPROVALROLE_DEFINITION_APPROV;
			}
			else if (stepString.Equals("version_approval"))
			{
				return IStepPDMDefaultValues.APPROVALROLE_VERSION_APPROV;
			}		
			else if (stepString.Equals("security_approval"))
			{
				return IStepPDMDefaultValues.APPROVALROLE_SECURITY_APPROV;
			}		
			else
			{
				return stepString;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Folding function for Applying.inject in MemberwiseClone. arg1 is the accumulating target
		/// Sequence and arg2 is the current source element.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
			public class VersionCloneFunction:BinaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private Product owner;

			/// <summary>
			/// Appends a clone of the version to the target and returns that same target, so inject
			/// passes it on as the accumulator for the next element.
			/// </summary>
			public virtual System.Object execute(System.Object arg1, System.Object arg2)
			{
				((Sequence) arg1).pushBack(((ProductVersion) arg2).MemberwiseClone());
				return arg1;
			}
			
			/// <summary>
			/// The owner is only stored; execute does not read it.
			/// </summary>
			public VersionCloneFunction(Product owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Same folding pattern as VersionCloneFunction, for PersonOrganizationAssignment elements.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
			public class PersonOrgAssignmentCloneFunction:BinaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private Product owner;

			/// <summary>
			/// Appends a clone of the assignment and returns the target as the next accumulator.
			/// </summary>
			public virtual System.Object execute(System.Object arg1, System.Object arg2)
			{
				((Sequence) arg1).pushBack(((PersonOrganizationAssignment) arg2).MemberwiseClone());
				return arg1;
			}
			
			public PersonOrgAssignmentCloneFunction(Product owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Same folding pattern, for category elements cast to ProductCategory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
			public class CategoryCloneFunction:BinaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private Product owner;

			/// <summary>
			/// Uses ProductCategory.MemberwiseClone, which also clones the category's parent chain.
			/// </summary>
			public virtual System.Object execute(System.Object arg1, System.Object arg2)
			{
				((Sequence) arg1).pushBack(((ProductCategory) arg2).MemberwiseClone());
				return arg1;
			}
			
			public CategoryCloneFunction(Product owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Left empty by newProduct; set with setID.
		/// </summary>
		private System.String id;
		private System.String name;
		private System.String description;
		/// <summary>
		/// May be null if the constructor was given null; its first element is what
		/// getProductVersion returns.
		/// </summary>
		private Sequence versions;
		/// <summary>
		/// Never null after construction or cloning.
		/// </summary>
		private Sequence productCategories;
		/// <summary>
		/// May be null if the constructor was given null; created on demand by
		/// addPersonOrgAssignment.
		/// </summary>
		private Sequence personOrgAssignments;

		/// <summary>
		/// Routes interface cloning to the deep-copying MemberwiseClone above.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

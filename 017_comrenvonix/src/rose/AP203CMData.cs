/*
 * Builds a STEP AP203 configuration-management object graph inside one RoseDesign, for a product
 * whose id, name and description come from a DesignWorkspace's number, name and description
 * properties. addCMData runs the product, version and definition steps in that order, and
 * addAssemblyCMData skips the version step. Each step creates entities with newInstance and links
 * them by attribute name. The instance keeps the product, version, definition, contexts and
 * security objects in fields, so later steps and the getters can reach them, and it reuses
 * appContext, appProtocolDefinition, designContext and securityClassLevel once they exist. Private
 * helpers build the repeated person-and-organization, role, approval-date and date-time pieces.
 */
using System;
using RoseAdapter = com.renvonix.rose.RoseAdapter;
using com.renvonix.design.server;
namespace com.renvonix.rose
{
	
	
	public sealed class AP203CMData:RoseAdapter
	{
		/// <summary>
		/// Design in which every entity here is created; its ID also goes to the base adapter in
		/// the constructor.
		/// </summary>
		private RoseDesign roseDesign;
		/// <summary>
		/// Read only in addProductData, for the number, name and description properties, each cast
		/// to string.
		/// </summary>
		private DesignWorkspace workspace;
		/// <summary>
		/// product and appContext feed the later steps; definition and definitionApproval are
		/// replaced by each definition step; appContext and appProtocolDefinition are created once,
		/// then reused.
		/// </summary>
		private RoseObject appProtocolDefinition, product, definition, definitionApproval, appContext;
		/// <summary>
		/// version must hold a value before addProductDefinitionData reads its id and description;
		/// designContext and securityClassLevel are created once, while creator, security and
		/// securityClass are replaced on each version step.
		/// </summary>
		private RoseObject version, creator, designContext, security, securityClass, securityClassLevel;
		
		private AP203CMData(RoseDesign roseDesign, DesignWorkspace workspace):base(roseDesign.ID, null, null)
		{
			this.roseDesign = roseDesign;
			this.workspace = workspace;
		}
		
		public static AP203CMData newAP203CMData(RoseDesign roseDesign, DesignWorkspace workspace)
		{
			return new AP203CMData(roseDesign, workspace);
		}
		
		/// <summary>
		/// The order is needed: the version step links to product, and the definition step reads
		/// version and links to it, so running them in another order leaves product or version null
		/// at that point. A null body only means no shape representation is attached.
		/// </summary>
		public void  addCMData(RoseObject body)
		{
			AP203CMData CM = this;

			addProductData();
			CM.addProductVersionData();
			addProductDefinitionData(body);
		}

		/// <summary>
		/// Without the version step, addProductDefinitionData dereferences version at its first
		/// line, so version has to be set already by an earlier addCMData on this same instance.
		/// </summary>
		public void  addAssemblyCMData(RoseObject body)
		{
			addProductData();
			addProductDefinitionData(body);
		}

		/// <summary>
		/// Null until addProductVersionData has run; after that, the classification built by the
		/// latest version step.
		/// </summary>
		public RoseObject getCCDesignSecurityClassification()
		{
			
			return securityClass;
		}

		/// <summary>
		/// Null until the first addProductDefinitionData; after that the same design_context every
		/// time, because later calls reuse it.
		/// </summary>
		public RoseObject getDesignContext()
		{
			
			return designContext;
		}

		/// <summary>
		/// Replaced on every addProductData call; null before the first one.
		/// </summary>
		public RoseObject getProduct()
		{
			
			return product;
		}

		/// <summary>
		/// The definition from the latest addProductDefinitionData, or null before any.
		/// </summary>
		public RoseObject getProductDefinition()
		{
			
			return definition;
		}

		public void  addProductData()
		{
			AP203CMData CM = this;
			
			// A new product is made on each call. A missing workspace property becomes a null
			// string, while a non-string value makes the cast throw InvalidCastException.
			product = roseDesign.newInstance("product", null);
			product.putString(((string)(workspace.getProperty("number"))), "id");
			product.putString(((string)(workspace.getProperty("name"))), "name");
			product.putString(((string)(workspace.getProperty("description"))), "description");
			RoseObject mechanicalContext = roseDesign.newInstance("mechanical_context", null);
			// Every aggregate slot here follows this pattern: attach an empty SetOf instance
			// first, then add members through getAggregate.
			product.putObject(roseDesign.newInstance("SetOfproduct_context", null), "frame_of_reference");
			product.getAggregate("frame_of_reference").addObject(mechanicalContext);
			mechanicalContext.putString("3D Mechanical Parts", "name");
			mechanicalContext.putString("mechanical", "discipline_type");
			
			// to eliminate multiple application_context objects, a single object is created and used twice
			if (appContext == null)
			{
				appContext = roseDesign.newInstance("application_context", null);
			}
			// The application text is written on every call, including on a reused object, so it
			// always ends with this value.
			appContext.putString("configuration controlled 3d designs of mechanical parts and assemblies", "application");
			
			// The mechanical context points at the shared application_context, as does the
			// design_context made later in addProductDefinitionData.
			mechanicalContext.putObject(appContext, "frame_of_reference");
			
			// aggregate the application_protocol_definition, which uses the application_context
			if (appProtocolDefinition == null)
			{
				// Filled only on the first call; later calls keep this object, which points at the
				// shared appContext.
				appProtocolDefinition = roseDesign.newInstance("application_protocol_definition", null);
				appProtocolDefinition.putString("International Standard", "status");
				appProtocolDefinition.putString("config_control_design", "application_interpreted_model_schema_name");
				appProtocolDefinition.putInteger(1994, "application_protocol_year");
				appProtocolDefinition.putObject(appContext, "application");
			}
			
			// new product_related_product_category
			RoseObject productCategory = roseDesign.newInstance("product_related_product_category", null);
			// The category's products set holds just the product made by this call.
			productCategory.putObject(roseDesign.newInstance("SetOfproduct", null), "products");
			productCategory.getAggregate("products").addObject(product);
			
			// product type values supported by STEP 203
			int partType = 2; // enum isn't supported, so use int
			// partType is fixed at 2, so case 2 runs and the category's name and description are
			// both set to detail; the default case would give the same values.
			switch (partType)
			{
				
				case 0: 
					productCategory.putString("assembly", "name");
					productCategory.putString("assembly", "description");
					break;
				
				case 1: 
					productCategory.putString("inseparable_assembly", "name");
					productCategory.putString("inseparable_assembly", "description");
					break;
				
				case 2: 
					productCategory.putString("detail", "name");
					productCategory.putString("detail", "description");
					break;
				
				case 3: 
					productCategory.putString("customer_furnished_equipment", "name");
					productCategory.putString("customer_furnished_equipment", "description");
					break;
				
				default: 
					productCategory.putString("detail", "name");
					productCategory.putString("detail", "description");
					break;
				
			}
			
			// The owner assignment covers the product through the _product union member, carries
			// placeholder names with an empty person id, and takes the design_owner role.
			RoseObject productCategoryProductAssignment = CM.createPandOAssignment(product, "_product");
			RoseObject productCategoryProductCreator = CM.createPersonAndOrganization(System.String.Empty, "OWNER_FIRSTNAME", "OWNER_LASTNAME", "OWNER_ORG_ID", "OWNER_ORG_NAME", "OWNER_ORG_DESCR");
			productCategoryProductAssignment.putObject(productCategoryProductCreator, "assigned_person_and_organization");
			productCategoryProductAssignment.putObject(CM.createPandORole("design_owner"), "role");
		}
		
		public void  addProductDefinitionData(RoseObject body)
		{
			AP203CMData CM = this;
			RoseObject ccStatus, appDate, issuedBy;
			
			// A new product_definition on each call; it copies id and description from version and
			// links to version as its formation.
			definition = roseDesign.newInstance("product_definition", null);
			definition.putString(version.getString("id"), "id");
			definition.putString(version.getString("description"), "description");
			definition.putObject(version, "formation");
			
			// if the design context doesn't exist, populate the appropriate slot
			// else, duplicate the pointer from the product structure
			if (designContext == null)
			{
				// The first call builds the context and ties it to appContext, so addProductData
				// must have run before; later calls point each new definition at this same
				// context.
				designContext = roseDesign.newInstance("design_context", null);
				definition.putObject(designContext, "frame_of_reference");
				designContext.putString("3D Mechanical Parts", "name");
				designContext.putString("design", "life_cycle_stage");
				designContext.putObject(appContext, "frame_of_reference");
			}
			else
			{
				definition.putObject(designContext, "frame_of_reference");
			}
			
			// a product creator is required
			RoseObject defCreatorPersOrg = CM.createPandOAssignment(definition, "_product_definition");
			// The creator of the definition is built with the same helpers as the version's
			// creator, with role creator and placeholder names.
			RoseObject defPerson = CM.createPersonAndOrganization(System.String.Empty, "DEFCREATOR_FIRSTNAME", "DEFCREATOR_LASTNAME", "DEFCREATOR_ORG_ID", "DEFCREATOR_ORG_NAME", "DEFCREATOR_ORG_DESCR");
			defCreatorPersOrg.putObject(defPerson, "assigned_person_and_organization");
			defCreatorPersOrg.putObject(CM.createPandORole("creator"), "role");

			// fill in the CC Design approval
			definitionApproval = roseDesign.newInstance("cc_design_approval", null);
			// The approval's items set holds one approved_item, at index 0, whose
			// _product_definition union member is this definition; every approval, assignment and
			// classification here uses this one-item pattern.
			definitionApproval.putObject(roseDesign.newInstance("SetOfapproved_item", null), "items");
			definitionApproval.getAggregate("items").addObject(roseDesign.newInstance("approved_item", null));
			definitionApproval.getAggregate("items").getObject(0).putUnionObject(definition, "_product_definition");
			ccStatus = roseDesign.newInstance("approval", null);
			definitionApproval.putObject(ccStatus, "assigned_approval");
			ccStatus.putString("Definition approval", "level");
			appDate = roseDesign.newInstance("approval_status", null);
			ccStatus.putObject(appDate, "status");
			// ccStatusValue is fixed at 0, so the definition approval status is named approved.
			int ccStatusValue = 0; // unsupported enum, so use int
			switch (ccStatusValue)
			{
				
				case 0: 
					appDate.putString("approved", "name");
					break;
				
				case 1: 
					appDate.putString("not_yet_approved", "name");
					break;
				
				case 2: 
					appDate.putString("disapproved", "name");
					break;
				
				case 3: 
					appDate.putString("withdrawn", "name");
					break;
				
				default: 
					appDate.putString("not_yet_approved", "name");
					break;
				
			}
			// Adds an approval_date_time stamped with the current local time and pointing at this
			// approval.
			CM.createApprovalDate(ccStatus);
			
			issuedBy = roseDesign.newInstance("approval_person_organization", null);
			issuedBy.putObject(ccStatus, "authorized_approval");
			issuedBy.putObject(CM.createApprovalRole("Definition approval"), "role");
			// The person_organization select has to be attached first, because getObject fetches
			// it on the next lines to set its _person_and_organization member to the approver.
			issuedBy.putObject(roseDesign.newInstance("person_organization_select", null), "person_organization");
			defPerson = CM.createPersonAndOrganization(System.String.Empty, "DEFAPPROVEDBY_FIRSTNAME", "DEFAPPROVEDBY_LASTNAME", "DEFAPPROVEDBY_ORG_ID", "DEFAPPROVEDBY_ORG_NAME", "DEFAPPROVEDBY_ORG_DESCR");
			issuedBy.getObject("person_organization").putObject(defPerson, "_person_and_organization");
			
			// the DandT object: creation date and time
			CM.createDandTAssignment(definition, "_product_definition", "creation_date");
			
			// if there is a body, then a definition_shape_representation must exist
			if (body != null)
			{
				// a product definition shape is needed here so that legacy people can simply add geometries
				// without requiring them to fill in these fields
				// the shape is associated with a characterized definition
				RoseObject defShape = roseDesign.newInstance("product_definition_shape", null);
				// The shape's name comes from the version id and its description from the
				// definition, which was itself copied from the version.
				defShape.putString(version.getString("id"), "name");
				defShape.putString(definition.getString("description"), "description");
				defShape.putObject(roseDesign.newInstance("characterized_definition", null), "definition");
				// The definition is a select nested two deep: the outer select holds a
				// characterized_product_definition select, whose _product_definition member is
				// this definition.
				defShape.getObject("definition").putObject(roseDesign.newInstance("characterized_product_definition", null), "_characterized_product_definition");
				defShape.getObject("definition").getObject("_characterized_product_definition").putObject(definition, "_product_definition");
				// This ties the shape to the caller's body as used_representation; with body null,
				// none of these shape objects are made.
				RoseObject defShapeRep = roseDesign.newInstance("shape_definition_representation", null);
				defShapeRep.putObject(defShape, "definition");
				defShapeRep.putObject(body, "used_representation");
			}
		}

		private void  addProductVersionData()
		{
			AP203CMData CM = this;
			
			// the product_definition_formation:
			// corresponds to Windchill "version" or PDM LE "revision"
			version = roseDesign.newInstance("product_definition_formation_with_specified_source", null);
			// Fixed placeholder id and description, which addProductDefinitionData later copies
			// into the definition and its shape.
			version.putString("PRODUCT_VERSION_ID", "id");
			version.putString("PRODUCT_VERSION_DESCR", "description");
			// Links back to the product, so addProductData must have set product before this step.
			version.putObject(product, "of_product");
			int makeorbuy = 0; // an unsupported enum, so use int
			// makeorbuy is fixed at 0, so make_or_buy is set to made.
			switch (makeorbuy)
			{
				
				case 0: 
					version.putString("made", "make_or_buy");
					break;
				
				case 1: 
					version.putString("bought", "make_or_buy");
					break;
				
				default: 
					version.putString("not_known", "make_or_buy");
					break;
				
			}
			
			// a creator always exists, when a version exists
			creator = CM.createPandOAssignment(version, "_product_definition_formation");
			// The creator assignment is kept in the creator field; the supplier assignment below
			// covers the same version with role design_supplier.
			RoseObject versionPerson = CM.createPersonAndOrganization(System.String.Empty, "CREATOR_FIRSTNAME", "CREATOR_LASTNAME", "CREATOR_ORG_ID", "CREATOR_ORG_NAME", "CREATOR_ORG_DESCR");
			creator.putObject(versionPerson, "assigned_person_and_organization");
			creator.putObject(CM.createPandORole("creator"), "role");
			
			// the supplier data is available in JT Toolkit Files 8.0a, which corresponds to AP203 Publ webkey 7.0
			RoseObject supplierPandOAssignment = CM.createPandOAssignment(version, "_product_definition_formation");
			versionPerson = CM.createPersonAndOrganization(System.String.Empty, "SUPPLIER_FIRSTNAME", "SUPPLIER_LASTNAME", "SUPPLIER_ORG_ID", "SUPPLIER_ORG_NAME", "SUPPLIER_ORG_DESCR");
			supplierPandOAssignment.putObject(versionPerson, "assigned_person_and_organization");
			supplierPandOAssignment.putObject(CM.createPandORole("design_supplier"), "role");
			
			// fill in the CC Design approval
			RoseObject approval = roseDesign.newInstance("cc_design_approval", null);
			// Same shape as the definition approval, with one approved_item pointing at the
			// version through _product_definition_formation.
			approval.putObject(roseDesign.newInstance("SetOfapproved_item", null), "items");
			approval.getAggregate("items").addObject(roseDesign.newInstance("approved_item", null));
			approval.getAggregate("items").getObject(0).putUnionObject(version, "_product_definition_formation");
			RoseObject appStatus = roseDesign.newInstance("approval", null);
			approval.putObject(appStatus, "assigned_approval");
			appStatus.putString("Version approval", "level");
			RoseObject appDate = roseDesign.newInstance("approval_status", null);
			appStatus.putObject(appDate, "status");
			// approvalStatus is fixed at 0, so the version approval status is named approved.
			int approvalStatus = 0; // unsupported enum, so use int
			switch (approvalStatus)
			{
				
				case 0: 
					appDate.putString("approved", "name");
					break;
				
				case 1: 
					appDate.putString("not_yet_approved", "name");
					break;
				
				case 2: 
					appDate.putString("disapproved", "name");
					break;
				
				case 3: 
					appDate.putString("withdrawn", "name");
					break;
				
				default: 
					appDate.putString("not_yet_approved", "name");
					break;
				
			}
			CM.createApprovalDate(appStatus);
			RoseObject issuedBy = roseDesign.newInstance("approval_person_organization", null);
			issuedBy.putObject(appStatus, "authorized_approval");
			issuedBy.putObject(CM.createApprovalRole("Version approval"), "role");
			issuedBy.putObject(roseDesign.newInstance("person_organization_select", null), "person_organization");
			versionPerson = CM.createPersonAndOrganization(System.String.Empty, "APPROVEDBY_FIRSTNAME", "APPROVEDBY_LASTNAME", "APPROVEDBY_ORG_ID", "APPROVEDBY_ORG_NAME", "APPROVEDBY_ORG_DESCR");
			issuedBy.getObject("person_organization").putObject(versionPerson, "_person_and_organization");
			
			// fill in security classification
			
			// in AP203 PUBL W8, security classification objects are formed in the CCD_Security assembly
			// the security classifications must be aggregated in the CC Design security assembly, which
			// is handled in CoreDocMgr
			securityClass = roseDesign.newInstance("cc_design_security_classification", null);
			// security_classification gets the purpose, level, approval and officer; securityClass
			// only wraps it, with the version as its one classified item.
			security = roseDesign.newInstance("security_classification", null);
			securityClass.putObject(security, "assigned_security_classification");
			securityClass.putObject(roseDesign.newInstance("SetOfclassified_item", null), "items");
			securityClass.getAggregate("items").addObject(roseDesign.newInstance("classified_item", null));
			securityClass.getAggregate("items").getObject(0).putUnionObject(version, "_product_definition_formation");
			// Name getting overriden by security label
			security.putString(name, "name");
			security.putString("Security for version", "purpose");
			// The level is made once and shared by every classification built on this instance,
			// and its name is set to unclassified again on each call.
			if (securityClassLevel == null)
			{
				securityClassLevel = roseDesign.newInstance("security_classification_level", null);
			}
			security.putObject(securityClassLevel, "security_level");
			securityClassLevel.putString("unclassified", "name");
			// The classification's approval status is set straight to not_yet_approved, with no
			// switch on a status value.
			RoseObject securityClassApproval = roseDesign.newInstance("cc_design_approval", null);
			securityClassApproval.putObject(roseDesign.newInstance("SetOfapproved_item", null), "items");
			securityClassApproval.getAggregate("items").addObject(roseDesign.newInstance("approved_item", null));
			securityClassApproval.getAggregate("items").getObject(0).putUnionObject(security, "_security_classification");
			RoseObject securityClassStatus = roseDesign.newInstance("approval", null);
			securityClassApproval.putObject(securityClassStatus, "assigned_approval");
			securityClassStatus.putString("Version Security approval", "level");
			RoseObject securityClassDate = roseDesign.newInstance("approval_status", null);
			securityClassStatus.putObject(securityClassDate, "status");
			securityClassDate.putString("not_yet_approved", "name");
			CM.createApprovalDate(securityClassStatus);
			RoseObject securityClassIssuedBy = roseDesign.newInstance("approval_person_organization", null);
			securityClassIssuedBy.putObject(securityClassStatus, "authorized_approval");
			securityClassIssuedBy.putObject(CM.createApprovalRole("Version Security approval"), "role");
			securityClassIssuedBy.putObject(roseDesign.newInstance("person_organization_select", null), "person_organization");
			versionPerson = CM.createPersonAndOrganization(System.String.Empty, "SECURITY_APPROVEDBY_FIRSTNAME", "SECURITY_APPROVEDBY_LASTNAME", "SECURITY_APPROVEDBY_ORG_ID", "SECURITY_APPROVEDBY_ORG_NAME", "SECURITY_APPROVEDBY_ORG_DESCR");
			securityClassIssuedBy.getObject("person_organization").putObject(versionPerson, "_person_and_organization");
			
			// the security classification person and O
			RoseObject ccDesignSecurityPersonnOAssignment = CM.createPandOAssignment(security, "_security_classification");
			// The classification officer assignment points at the security classification, not at
			// the version.
			versionPerson = CM.createPersonAndOrganization(System.String.Empty, "CLASSOFFICER_FIRSTNAME", "CLASSOFFICER_LASTNAME", "CLASSOFFICER_ORG_ID", "CLASSOFFICER_ORG_NAME", "CLASSOFFICER_ORG_DESCR");
			ccDesignSecurityPersonnOAssignment.putObject(versionPerson, "assigned_person_and_organization");
			ccDesignSecurityPersonnOAssignment.putObject(CM.createPandORole("classification_officer"), "role");
			
			// more DandT assignments
			CM.createDandTAssignment(security, "_security_classification", "classification_date");
		}

		/// <summary>
		/// Each call makes its own date_and_time through createDateAndTime, wraps it in a
		/// date_time_select and links the approval_date_time to the given approval.
		/// </summary>
		private void  createApprovalDate(RoseObject approval)
		{
			AP203CMData CM = this;

			RoseObject appDateAndTime = roseDesign.newInstance("approval_date_time", null);
			RoseObject dandT = CM.createDateAndTime();
			appDateAndTime.putObject(roseDesign.newInstance("date_time_select", null), "date_time");
			appDateAndTime.getObject("date_time").putObject(dandT, "_date_and_time");
			appDateAndTime.putObject(approval, "dated_approval");
		}

		/// <summary>
		/// Builds an approval_role whose role text is the given string, such as Version approval.
		/// </summary>
		private RoseObject createApprovalRole(System.String type)
		{
			RoseObject approvalRole = roseDesign.newInstance("approval_role", null);
			approvalRole.putString(type, "role");
			return approvalRole;
		}

		/// <summary>
		/// itemName picks the union member that holds item, for example _product_definition for a
		/// definition, and roleName becomes the role name, such as creation_date. A fresh
		/// date_and_time is made for each assignment.
		/// </summary>
		private void  createDandTAssignment(RoseObject item, System.String itemName, System.String roleName)
		{
			AP203CMData CM = this;
			RoseObject dateAndTime = roseDesign.newInstance("cc_design_date_and_time_assignment", null);
			dateAndTime.putObject(roseDesign.newInstance("SetOfdate_time_item", null), "items");
			dateAndTime.getAggregate("items").addObject(roseDesign.newInstance("date_time_item", null));
			dateAndTime.getAggregate("items").getObject(0).putUnionObject(item, itemName);
			dateAndTime.putObject(CM.createDateAndTime(), "assigned_date_and_time");
			RoseObject dandTrole = roseDesign.newInstance("date_time_role", null);
			dandTrole.putString(roleName, "name");
			dateAndTime.putObject(dandTrole, "role");
		}

		/// <summary>
		/// Makes a new person and a new organization on every call, so no two assignments share
		/// them. All six strings are stored as given, including an empty person id.
		/// </summary>
		private RoseObject createPersonAndOrganization(System.String personID, System.String personFirst, System.String personLast, System.String orgID, System.String orgName, System.String orgDescription)
		{
			RoseObject personAndOrg = roseDesign.newInstance("person_and_organization", null);

			RoseObject person = roseDesign.newInstance("person", null);
			personAndOrg.putObject(person, "the_person");
			person.putString(personID, "id");
			person.putString(personFirst, "first_name");
			person.putString(personLast, "last_name");

			RoseObject organization = roseDesign.newInstance("organization", null);
			personAndOrg.putObject(organization, "the_organization");
			organization.putString(orgID, "id");
			organization.putString(orgName, "name");
			organization.putString(orgDescription, "description");

			return personAndOrg;
		}

		/// <summary>
		/// Returns an assignment whose set holds one person_organization_item, with its
		/// poItemString union member holding poItem; the caller still sets
		/// assigned_person_and_organization and role.
		/// </summary>
		private RoseObject createPandOAssignment(RoseObject poItem, System.String poItemString)
		{
			RoseObject assignment = roseDesign.newInstance("cc_design_person_and_organization_assignment", null);
			assignment.putObject(roseDesign.newInstance("SetOfperson_organization_item", null), "items");
			assignment.getAggregate("items").addObject(roseDesign.newInstance("person_organization_item", null));
			assignment.getAggregate("items").getObject(0).putUnionObject(poItem, poItemString);
			return assignment;
		}

		private RoseObject createPandORole(System.String roleName)
		{
			// Builds a role named roleName, for example creator or design_owner.
			RoseObject pAndOrole = roseDesign.newInstance("person_and_organization_role", null);
			pAndOrole.putString(roleName, "name");
			return pAndOrole;
		}

		private RoseObject createDateAndTime()
		{
			/*
			* Jdk1.1.2 Fix:
			* Use JDK 1.1 api to calculate date and time information.
			*/
			java.util.GregorianCalendar calendar = new java.util.GregorianCalendar();
			// Zone plus daylight offset is in milliseconds, and dividing by 3600000 truncates
			// toward zero. UTC+1 with summer time gives 7200000 ms, which is 2 hours; an offset of
			// minus 5:30 gives -19800000 ms, which is -5, so half hours are dropped.
			int hours = (calendar.get(java.util.Calendar.ZONE_OFFSET) + calendar.get(java.util.Calendar.DST_OFFSET)) / 3600000;
			System.String sense;
			// Zero counts as ahead; a negative hour count is made positive because sense carries
			// the direction, so -5 is stored as 5 behind.
			if (hours >= 0)
			{
				sense = "ahead";
			}
			else
			{
				sense = "behind";
				hours = -hours;
			}
			RoseObject result = roseDesign.newInstance("date_and_time", null);
			RoseObject calendarDateObject = roseDesign.newInstance("calendar_date", null);
			result.putObject(calendarDateObject, "date_component");
			// Calendar.MONTH counts from 0, so adding 1 stores January as 1.
			calendarDateObject.putInteger(calendar.get(java.util.Calendar.MONTH) + 1, "month_component");
			calendarDateObject.putInteger(calendar.get(java.util.Calendar.DAY_OF_MONTH), "day_component");
			calendarDateObject.putInteger(calendar.get(java.util.Calendar.YEAR), "year_component");
			RoseObject localTimeObject = roseDesign.newInstance("local_time", null);
			result.putObject(localTimeObject, "time_component");
			RoseObject coordinatedUniversalTimeOffsetObject = roseDesign.newInstance("coordinated_universal_time_offset", null);
			// The hour, minute and second come from the same calendar instance as the date, so all
			// fields describe one moment.
			localTimeObject.putInteger(calendar.get(java.util.Calendar.HOUR_OF_DAY), "hour_component");
			localTimeObject.putInteger(calendar.get(java.util.Calendar.MINUTE), "minute_component");
			localTimeObject.putInteger(calendar.get(java.util.Calendar.SECOND), "second_component");
			localTimeObject.putObject(coordinatedUniversalTimeOffsetObject, "zone");
			coordinatedUniversalTimeOffsetObject.putInteger(hours, "hour_offset");
			coordinatedUniversalTimeOffsetObject.putString(sense, "sense");

			return result;
		}
	}
}

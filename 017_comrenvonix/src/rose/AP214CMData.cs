/*
 * Builds the configuration-management entities of an automotive_design STEP model inside one
 * RoseDesign. These are a product with its context and category, a version with creator, supplier,
 * approval and security classification, and a product definition that can be tied to a shape
 * representation. add214CMData runs the product, version and definition steps in that order. Each
 * step stores what it made in fields that later steps and the getters read. appContext and
 * securityClassLevel are made once and shared by later calls, while product, version, definition
 * and sdr are replaced each time their step runs.
 */
using System;
namespace com.renvonix.rose
{
	
	/// <summary>
	/// Instances come only from newAP214CMData. The private constructor starts the name counter at
	/// 1 and keeps the design that every newInstance call writes into, plus the workspace whose
	/// number, name and description feed the product.
	/// </summary>
	public sealed class AP214CMData:RoseAdapter
	{
		private RoseDesign roseDesign;
		private com.renvonix.design.server.DesignWorkspace workspace;
		
		private RoseObject appProtocolDefinition = null;
		private RoseObject product = null;
		private RoseObject definition = null;
		private RoseObject definitionApproval = null;
		/// <summary>
		/// Made on first need by addProductData or addProductDefinitionData and then reused, so
		/// product contexts, the protocol definition and definition contexts all point to one
		/// application_context.
		/// </summary>
		private RoseObject appContext = null;
		/// <summary>
		/// Set by addProductVersionData. addProductDefinitionData and
		/// getShapeDefinitionRepresentation read its id and description, so it must be set before
		/// they run.
		/// </summary>
		private RoseObject version = null;
		private RoseObject creator = null;
		private RoseObject designContext = null;
		private RoseObject representationContext = null;
		private RoseObject security = null;
		private RoseObject securityClass = null;
		/// <summary>
		/// Made once and shared by every security_classification this object builds; its name is
		/// rewritten to unclassified on each version step.
		/// </summary>
		private RoseObject securityClassLevel = null;
		/// <summary>
		/// Replaced by addProductDefinitionData whenever it gets a body; built lazily, without a
		/// used_representation, by getShapeDefinitionRepresentation if still null.
		/// </summary>
		private RoseObject sdr = null;
		/// <summary>
		/// Running suffix used by addName, starting at 1.
		/// </summary>
		private int count;
		
		private AP214CMData(RoseDesign roseDesign, com.renvonix.design.server.DesignWorkspace workspace):base(roseDesign.ID, null, null)
		{
			count = 1;
			this.roseDesign = roseDesign;
			this.workspace = workspace;
		}
		
		public static AP214CMData newAP214CMData(RoseDesign roseDesign, com.renvonix.design.server.DesignWorkspace workspace)
		{
			AP214CMData cmData = new AP214CMData(roseDesign, workspace);
			return (cmData);
		}
		
		/// <summary>
		/// Order matters: addProductVersionData links the new version to the product just made, and
		/// addProductDefinitionData then reads that version's id and description.
		/// </summary>
		public void  add214CMData(RoseObject body)
		{
			addProductData();
			addProductVersionData();
			addProductDefinitionData(body);
		}
		
		/// <summary>
		/// Makes a new product but no new version, so the definition is built from the version left
		/// by an earlier add214CMData call on this object and points at that version, not at the
		/// new product.
		/// </summary>
		public void  addAssemblyCMData(RoseObject body)
		{
			addProductData();
			addProductDefinitionData(body);
		}
		
		/// <summary>
		/// Each call makes a new context and stores it in representationContext, replacing any
		/// earlier one. The three named unit objects are made once per call and then wrapped in
		/// unit selects where they are used.
		/// </summary>
		public RoseObject createRepresentationContext()
		{
			representationContext = roseDesign.newInstance("geometric_representation_context_and_global_uncertainty_assigned_context_and_global_unit_assigned_context", null);
			RoseObject measureObject = roseDesign.newInstance("uncertainty_measure_with_unit", null);
			RoseObject lengthObject = roseDesign.newInstance("length_unit_and_si_unit", null);
			RoseObject solidAngleObject = roseDesign.newInstance("si_unit_and_solid_angle_unit", null);
			RoseObject angleObject = roseDesign.newInstance("plane_angle_unit_and_si_unit", null);
			RoseObject measureValue = roseDesign.newInstance("measure_value", null);
			measureValue.putDouble(1.0E-06, "_length_measure");
			measureObject.putObject(measureValue, "value_component");
			// The length unit gets one unit select here for the uncertainty, and another fresh
			// select below as a member of the units set; both wrap the same length unit object.
			RoseObject unitObject = roseDesign.newInstance("unit", null);
			unitObject.putUnionObject(lengthObject, "_named_unit");
			measureObject.putObject(unitObject, "unit_component");
			measureObject.putString("DISTANCE_ACCURACY_VALUE", "name");
			measureObject.putString("Maximum model space distance between geometric entities at asserted connectivities", "description");
			lengthObject.putString("metre", "name");
			lengthObject.putString("milli", "prefix");
			angleObject.putString("radian", "name");
			angleObject.putString(null, "prefix");
			solidAngleObject.putString("steradian", "name");
			solidAngleObject.putString(null, "prefix");
			representationContext.putInteger(3, "coordinate_space_dimension");
			RoseAggregate measureAggregate = roseDesign.newSetAggregation("uncertainty_measure_with_unit");
			measureAggregate.addObject(measureObject);
			representationContext.putAggregate(measureAggregate, "uncertainty");
			// Each of the three set members gets its own unit select: length first, then solid
			// angle, then plane angle.
			RoseAggregate unitAggregate = roseDesign.newSetAggregation("unit");
			unitObject = roseDesign.newInstance("unit", null);
			unitObject.putUnionObject(lengthObject, "_named_unit");
			unitAggregate.addObject(unitObject);
			unitObject = roseDesign.newInstance("unit", null);
			unitObject.putUnionObject(solidAngleObject, "_named_unit");
			unitAggregate.addObject(unitObject);
			unitObject = roseDesign.newInstance("unit", null);
			unitObject.putUnionObject(angleObject, "_named_unit");
			unitAggregate.addObject(unitObject);
			representationContext.putAggregate(unitAggregate, "units");
			representationContext.putString("ID1", "context_identifier");
			representationContext.putString("3D", "context_type");
			return representationContext;
		}
		
		public RoseObject getCCDesignSecurityClassification()
		{
			return securityClass;
		}
		
		public RoseObject getDesignContext()
		{
			return designContext;
		}
		
		public RoseObject getProduct()
		{
			return product;
		}
		
		public RoseObject getProductDefinition()
		{
			return definition;
		}
		
		public RoseObject getRepresentationContext()
		{
			return representationContext;
		}
		
		/// <summary>
		/// Builds only when sdr is still null, so an sdr already made by addProductDefinitionData
		/// with a body is returned as is. The lazy build needs version and definition to be set,
		/// and gives no used_representation.
		/// </summary>
		public RoseObject getShapeDefinitionRepresentation()
		{
			if (sdr == null)
			{
				RoseObject roseObject = roseDesign.newInstance("product_definition_shape", null);
				roseObject.putString(version.getString("id"), "name");
				roseObject.putString(definition.getString("description"), "description");
				roseObject.putObject(roseDesign.newInstance("characterized_definition", null), "definition");
				roseObject.getObject("definition").putObject(roseDesign.newInstance("characterized_product_definition", null), "_characterized_product_definition");
				roseObject.getObject("definition").getObject("_characterized_product_definition").putObject(definition, "_product_definition");
				sdr = roseDesign.newInstance("shape_definition_representation", null);
				RoseObject defn2 = roseDesign.newInstance("represented_definition", null);
				defn2.putUnionObject(roseObject, "_property_definition");
				sdr.putObject(defn2, "definition");
			}
			return sdr;
		}
		
		/// <summary>
		/// Copies the workspace properties number, name and description into the product's id, name
		/// and description, and gives the product one product_context in the shared application
		/// context.
		/// </summary>
		public void  addProductData()
		{
			product = roseDesign.newInstance("product", null);
			product.putString((System.String) workspace.getProperty("number"), "id");
			product.putString((System.String) workspace.getProperty("name"), "name");
			product.putString((System.String) workspace.getProperty("description"), "description");
			RoseObject prodContext = roseDesign.newInstance("product_context", null);
			product.putObject(roseDesign.newInstance("SetOfproduct_context", null), "frame_of_reference");
			product.getAggregate("frame_of_reference").addObject(prodContext);
			prodContext.putString("3D Mechanical Parts", "name");
			prodContext.putString("mechanical", "discipline_type");
			// Shared with addProductDefinitionData; whichever of the two runs first makes it.
			if (appContext == null)
			{
				appContext = roseDesign.newInstance("application_context", null);
				appContext.putString("automotive_Design", "application");
			}
			prodContext.putObject(appContext, "frame_of_reference");
			// The protocol definition is made on the first call only and points at the shared
			// application context; later calls leave it as is.
			if (appProtocolDefinition == null)
			{
				appProtocolDefinition = roseDesign.newInstance("application_protocol_definition", null);
				appProtocolDefinition.putString("Draft International Standard", "status");
				appProtocolDefinition.putString("automotive_design", "application_interpreted_model_schema_name");
				appProtocolDefinition.putInteger(1994, "application_protocol_year");
				appProtocolDefinition.putObject(appContext, "application");
			}
			RoseObject productType = roseDesign.newInstance("product_related_product_category", null);
			productType.putObject(roseDesign.newInstance("SetOfproduct", null), "products");
			productType.getAggregate("products").addObject(product);
			// productTypeVal is 2, so the category's name and description are part. The other
			// cases give assembly, inseparable_assembly or customer_furnished_equipment, and any
			// other value gives detail.
			int productTypeVal = 2;
			switch (productTypeVal)
			{
				
				case 0: 
					productType.putString("assembly", "name");
					productType.putString("assembly", "description");
					break;
				
				case 1: 
					productType.putString("inseparable_assembly", "name");
					productType.putString("inseparable_assembly", "description");
					break;
				
				case 2: 
					productType.putString("part", "name");
					productType.putString("part", "description");
					break;
				
				case 3: 
					productType.putString("customer_furnished_equipment", "name");
					productType.putString("customer_furnished_equipment", "description");
					break;
				
				default: 
					productType.putString("detail", "name");
					productType.putString("detail", "description");
					break;
				
			}
			// The owner is attached through an assignment whose one item holds the product under
			// the _product branch, with the role design_owner.
			RoseObject softwareAssignment = this.createPandOAssignment(product, "_product");
			RoseObject personAndOrganization = createPersonAndOrganization("", "OWNER_FIRSTNAME", "OWNER_LASTNAME", "OWNER_ORG_ID", "OWNER_ORG_NAME", "OWNER_ORG_DESCR");
			softwareAssignment.putObject(personAndOrganization, "assigned_person_and_organization");
			softwareAssignment.putObject(createPandORole("design_owner"), "role");
		}
		
		/// <summary>
		/// Needs version from addProductVersionData: the definition copies its id and description
		/// and uses it as formation.
		/// </summary>
		public void  addProductDefinitionData(RoseObject body)
		{
			definition = roseDesign.newInstance("product_definition", null);
			definition.putString(version.getString("id"), "id");
			definition.putString(version.getString("description"), "description");
			definition.putObject(version, "formation");
			// Made here as well so a definition gets its context even if addProductData has not
			// run.
			if (appContext == null)
			{
				appContext = roseDesign.newInstance("application_context", null);
				appContext.putString("automotive_Design", "application");
			}
			RoseObject softwareAssignment = this.createPandOAssignment(definition, "_product_definition");
			RoseObject personAndOrganization = createPersonAndOrganization("", "DEFCREATOR_FIRSTNAME", "DEFCREATOR_LASTNAME", "DEFCREATOR_ORG_ID", "DEFCREATOR_ORG_NAME", "DEFCREATOR_ORG_DESCR");
			softwareAssignment.putObject(personAndOrganization, "assigned_person_and_organization");
			softwareAssignment.putObject(createPandORole("creator"), "role");
			// With a body, a new shape_definition_representation replaces sdr and links the
			// definition, through a product_definition_shape, to the body as used representation.
			// With null, sdr is kept.
			if (body != null)
			{
				RoseObject roseObject = roseDesign.newInstance("product_definition_shape", null);
				roseObject.putString(version.getString("id"), "name");
				roseObject.putString(definition.getString("description"), "description");
				roseObject.putObject(roseDesign.newInstance("characterized_definition", null), "definition");
				roseObject.getObject("definition").putObject(roseDesign.newInstance("characterized_product_definition", null), "_characterized_product_definition");
				roseObject.getObject("definition").getObject("_characterized_product_definition").putObject(definition, "_product_definition");
				sdr = roseDesign.newInstance("shape_definition_representation", null);
				RoseObject defn2 = roseDesign.newInstance("represented_definition", null);
				defn2.putUnionObject(roseObject, "_property_definition");
				sdr.putObject(defn2, "definition");
				sdr.putObject(body, "used_representation");
			}
			// Every definition gets its own product_definition_context in the shared application
			// context, named part definition at life cycle stage design.
			RoseObject definitionContext = roseDesign.newInstance("product_definition_context", null);
			definitionContext.putObject(appContext, "frame_of_reference");
			definitionContext.putString("part definition", "name");
			definitionContext.putString("design", "life_cycle_stage");
			definition.putObject(definitionContext, "frame_of_reference");
		}
		
		/// <summary>
		/// Writes name_N with the current count and then advances it, so the first call gives
		/// name_1 and the second name_2.
		/// </summary>
		private void  addName(RoseObject roseObject)
		{
			roseObject.putString("name_" + count, "name");
			count++;
		}
		
		/// <summary>
		/// Needs product from addProductData, because the version's of_product points to it.
		/// Besides the version it builds creator and supplier assignments, an approval with its
		/// date, role and approving person, a security classification and a date assignment. Only
		/// version, creator, securityClass and security are kept in fields.
		/// </summary>
		private void  addProductVersionData()
		{
			version = roseDesign.newInstance("product_definition_formation_with_specified_source", null);
			version.putString("PRODUCT_VERSION_ID", "id");
			version.putString("PRODUCT_VERSION_DESCR", "description");
			version.putObject(product, "of_product");
			// make_or_buyVal is 0, so the version is marked made.
			int make_or_buyVal = 0;
			switch (make_or_buyVal)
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
			creator = createPandOAssignment(version, "_product_definition_formation");
			RoseObject personAndOrganization = createPersonAndOrganization("", "CREATOR_FIRSTNAME", "CREATOR_LASTNAME", "CREATOR_ORG_ID", "CREATOR_ORG_NAME", "CREATOR_ORG_DESCR");
			creator.putObject(personAndOrganization, "assigned_person_and_organization");
			creator.putObject(createPandORole("creator"), "role");
			RoseObject supplier = createPandOAssignment(version, "_product_definition_formation");
			personAndOrganization = createPersonAndOrganization("", "SUPPLIER_FIRSTNAME", "SUPPLIER_LASTNAME", "SUPPLIER_ORG_ID", "SUPPLIER_ORG_NAME", "SUPPLIER_ORG_DESCR");
			supplier.putObject(personAndOrganization, "assigned_person_and_organization");
			supplier.putObject(createPandORole("design_supplier"), "role");
			RoseObject approval = roseDesign.newInstance("approval", null);
			approval.putString("Version approval", "level");
			RoseObject approvalStatus = roseDesign.newInstance("approval_status", null);
			approval.putObject(approvalStatus, "status");
			// approval_statusVal is 0, so the status is approved; any value outside 0 to 3 falls
			// back to not_yet_approved.
			int approval_statusVal = 0;
			switch (approval_statusVal)
			{
				
				case 0: 
					approvalStatus.putString("approved", "name");
					break;
				
				case 1: 
					approvalStatus.putString("not_yet_approved", "name");
					break;
				
				case 2: 
					approvalStatus.putString("disapproved", "name");
					break;
				
				case 3: 
					approvalStatus.putString("withdrawn", "name");
					break;
				
				default: 
					approvalStatus.putString("not_yet_approved", "name");
					break;
				
			}
			RoseObject approvalAssignment = roseDesign.newInstance("applied_approval_assignment", null);
			approvalAssignment.putObject(approval, "assigned_approval");
			// Dates the approval with the current local date and time through an
			// approval_date_time.
			createApprovalDate(approval);
			RoseObject approvalPersonOrganization = roseDesign.newInstance("approval_person_organization", null);
			approvalPersonOrganization.putObject(approval, "authorized_approval");
			approvalPersonOrganization.putObject(createApprovalRole("Version approval"), "role");
			approvalPersonOrganization.putObject(roseDesign.newInstance("person_organization_select", null), "person_organization");
			personAndOrganization = createPersonAndOrganization("", "APPROVEDBY_FIRSTNAME", "APPROVEDBY_LASTNAME", "APPROVEDBY_ORG_ID", "APPROVEDBY_ORG_NAME", "APPROVEDBY_ORG_DESCR");
			approvalPersonOrganization.getObject("person_organization").putObject(personAndOrganization, "_person_and_organization");
			// This is what getCCDesignSecurityClassification returns; its single item holds the
			// version under the _product_definition_formation branch.
			securityClass = roseDesign.newInstance("applied_security_classification_assignment", null);
			this.security = roseDesign.newInstance("security_classification", null);
			securityClass.putObject(this.security, "assigned_security_classification");
			securityClass.putObject(roseDesign.newInstance("SetOfsecurity_classification_item", null), "items");
			securityClass.getAggregate("items").addObject(roseDesign.newInstance("security_classification_item", null));
			securityClass.getAggregate("items").getObject(0).putUnionObject(version, "_product_definition_formation");
			this.security.putString(name, "name");
			this.security.putString("Security for version", "purpose");
			// The level is made on the first call only and shared by later security
			// classifications.
			if (securityClassLevel == null)
			{
				securityClassLevel = roseDesign.newInstance("security_classification_level", null);
			}
			this.security.putObject(securityClassLevel, "security_level");
			securityClassLevel.putString("unclassified", "name");
			RoseObject approvedClassification = roseDesign.newInstance("applied_date_assignment", null);
			RoseObject date2 = roseDesign.newInstance("calendar_date", null);
			approvedClassification.putObject(date2, "assigned_date");
			// Calendar.MONTH counts from 0, so 1 is added; the date is the current local date.
			java.util.GregorianCalendar greg = new java.util.GregorianCalendar();
			date2.putInteger(greg.get(java.util.Calendar.MONTH) + 1, "month_component");
			date2.putInteger(greg.get(java.util.Calendar.DATE), "day_component");
			date2.putInteger(greg.get(java.util.Calendar.YEAR), "year_component");
			RoseObject approvedRole = roseDesign.newInstance("date_role", null);
			this.addName(approvedRole);
			approvedRole.putString("actual", "name");
			approvedClassification.putObject(approvedRole, "role");
			// The date assignment's one item is the approval_person_organization, so the approving
			// person, not the version, gets this dated role.
			RoseAggregate approvedItem = roseDesign.newSetAggregation("date_item");
			RoseObject roseObject = roseDesign.newInstance("date_item", null);
			roseObject.putUnionObject(approvalPersonOrganization, "_approval_person_organization");
			approvedItem.addObject(roseObject);
			approvedClassification.putAggregate(approvedItem, "items");
		}
		
		/// <summary>
		/// Returns nothing: the approval_date_time points back at the approval through
		/// dated_approval, and a role_association gives it the object role actual.
		/// </summary>
		private void  createApprovalDate(RoseObject approval)
		{
			RoseObject appDate = roseDesign.newInstance("approval_date_time", null);
			RoseObject dateAndTime = createDateAndTime();
			appDate.putObject(roseDesign.newInstance("date_time_select", null), "date_time");
			appDate.getObject("date_time").putObject(dateAndTime, "_date_and_time");
			appDate.putObject(approval, "dated_approval");
			RoseObject dateRole = roseDesign.newInstance("object_role", null);
			dateRole.putString("actual", "name");
			RoseObject dateAss = roseDesign.newInstance("role_association", null);
			dateAss.putObject(dateRole, "role");
			RoseObject select = roseDesign.newInstance("role_select", null);
			select.putUnionObject(appDate, "_approval_date_time");
			dateAss.putObject(select, "item_with_role");
		}
		
		private RoseObject createApprovalRole(System.String type)
		{
			RoseObject role = roseDesign.newInstance("approval_role", null);
			role.putString(type, "role");
			return role;
		}
		
		/// <summary>
		/// Stamps item with the current date and time. One date_time_item holds item under the
		/// branch named itemName, and the role is named roleName.
		/// </summary>
		private void  createDandTAssignment(RoseObject item, System.String itemName, System.String roleName)
		{
			RoseObject roseObject = roseDesign.newInstance("auto_design_date_and_time_assignment", null);
			roseObject.putObject(roseDesign.newInstance("SetOfdate_time_item", null), "items");
			roseObject.getAggregate("items").addObject(roseDesign.newInstance("date_time_item", null));
			roseObject.getAggregate("items").getObject(0).putUnionObject(item, itemName);
			RoseObject date = createDateAndTime();
			roseObject.putObject(date, "assigned_date_and_time");
			RoseObject role = roseDesign.newInstance("date_time_role", null);
			role.putString(roleName, "name");
			roseObject.putObject(role, "role");
		}
		
		/// <summary>
		/// Each call makes a new person and organization, so equal arguments still give separate
		/// instances. Every caller here passes an empty person id.
		/// </summary>
		private RoseObject createPersonAndOrganization(System.String personID, System.String personFirst, System.String personLast, System.String orgID, System.String orgName, System.String orgDescription)
		{
			RoseObject pando = roseDesign.newInstance("person_and_organization", null);
			RoseObject person = roseDesign.newInstance("person", null);
			pando.putObject(person, "the_person");
			person.putString(personID, "id");
			person.putString(personFirst, "first_name");
			person.putString(personLast, "last_name");
			RoseObject org = roseDesign.newInstance("organization", null);
			pando.putObject(org, "the_organization");
			org.putString(orgID, "id");
			org.putString(orgName, "name");
			org.putString(orgDescription, "description");
			return pando;
		}
		
		/// <summary>
		/// The item set gets one union entry that holds poItem under the branch named by poItemString.
		/// </summary>
		private RoseObject createPandOAssignment(RoseObject poItem, System.String poItemString)
		{
			RoseObject assignment = roseDesign.newInstance("applied_person_and_organization_assignment", null);
			assignment.putObject(roseDesign.newInstance("SetOfperson_and_organization_item", null), "items");
			assignment.getAggregate("items").addObject(roseDesign.newInstance("person_and_organization_item", null));
			// Callers set the person-and-organization and the role on the returned assignment
			// afterwards.
			assignment.getAggregate("items").getObject(0).putUnionObject(poItem, poItemString);
			return assignment;
		}
		
		private RoseObject createPandORole(System.String roleName)
		{
			RoseObject role = roseDesign.newInstance("person_and_organization_role", null);
			role.putString(roleName, "name");
			return role;
		}
		
		/// <summary>
		/// Builds the current local date and time. The zone offset is given as whole hours plus a
		/// sense, with daylight saving counted while it is in effect.
		/// </summary>
		private RoseObject createDateAndTime()
		{
			java.util.GregorianCalendar calendar = new java.util.GregorianCalendar();
			// Zone and daylight offsets are in milliseconds, and integer division by 3600000
			// truncates toward zero. A zone of +5:30 (19800000) gives 5 ahead and -3:30 gives 3
			// behind; the minutes are dropped.
			int offset = (calendar.get(java.util.Calendar.ZONE_OFFSET) + calendar.get(java.util.Calendar.DST_OFFSET)) / 3600000;
			System.String sense = offset >= 0?"ahead":"behind";
			if (offset < 0)
				offset = - offset;
			RoseObject date = roseDesign.newInstance("date_and_time", null);
			RoseObject calendarDate = roseDesign.newInstance("calendar_date", null);
			date.putObject(calendarDate, "date_component");
			calendarDate.putInteger(calendar.get(java.util.Calendar.MONTH) + 1, "month_component");
			calendarDate.putInteger(calendar.get(java.util.Calendar.DATE), "day_component");
			calendarDate.putInteger(calendar.get(java.util.Calendar.YEAR), "year_component");
			RoseObject localTime = roseDesign.newInstance("local_time", null);
			date.putObject(localTime, "time_component");
			RoseObject universalOffset = roseDesign.newInstance("coordinated_universal_time_offset", null);
			// HOUR_OF_DAY is the 24-hour field, 0 to 23.
			localTime.putInteger(calendar.get(java.util.Calendar.HOUR_OF_DAY), "hour_component");
			localTime.putInteger(calendar.get(java.util.Calendar.MINUTE), "minute_component");
			localTime.putInteger(calendar.get(java.util.Calendar.SECOND), "second_component");
			localTime.putObject(universalOffset, "zone");
			universalOffset.putInteger(offset, "hour_offset");
			universalOffset.putString(sense, "sense");
			return date;
		}
	}
}

/*
 * Keeps the cross-reference tables that the AP203 configuration-management conversion needs,
 * because in STEP the links run from assignment entities to the items they act on. On the first
 * import, importAP203CMData scans the whole design once and fills hash maps keyed by the target
 * entity: a design item, an approval, a product or a product version. The getters then answer
 * "what refers to this entity" by map lookup and convert entities to design objects through the
 * converter where needed. On export, the exportCC methods build assignment entities and their
 * items sets. The constructor registers the instance with the STEPConverter, and sponsors reach it
 * through the converter.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	using RoseObject = com.renvonix.rose.RoseObject;
	using DateTime = com.renvonix.design.StepPDM.DateTime;
	using RoseDesign = com.renvonix.rose.RoseDesign;
	using RoseAggregate = com.renvonix.rose.RoseAggregate;
	using STEPConverter = com.renvonix.rose.STEPConverter;
	using DateTimeRole = com.renvonix.design.StepPDM.DateTimeRole;
	using PersonOrganization = com.renvonix.design.StepPDM.PersonOrganization;
	using DateTimeAssignment = com.renvonix.design.StepPDM.DateTimeAssignment;
	using SecurityClassification = com.renvonix.design.StepPDM.SecurityClassification;
	using Approval = com.renvonix.design.StepPDM.Approval;
	using Product = com.renvonix.design.StepPDM.Product;
	
	public sealed class AP203CMConversionHelper
	{
		//------------------------------------------------------------------------
		public AP203CMConversionHelper(STEPConverter converter)
		{
			this.converter = converter;
			// Registering here is what makes getConverter().getAP203CMConversionHelper() in the
			// sponsors return this instance.
			converter.setAP203CMConversionHelper(this);
		}
		//------------------------------------------------------------------------
		public RoseObject exportAP203CMData(Product product, RoseObject body)
		{
			// A null product exports nothing and leaves body unchanged.
			if (product == null)
				return null;
			// The body is kept so that getBody can return it while this export runs.
			this.body = body;
			RoseObject productDefinition = converter.exportAP203CMData(product);
			// The converter's first result becomes the key. It is mapped to
			// finalExportedProductDefinition only when no mapping exists yet and a value has been
			// set, so the first value recorded for a key is kept.
			if (productToProductDefinitionMap.get(productDefinition) == null)
			{
				if (finalExportedProductDefinition != null)
					productToProductDefinitionMap.put(productDefinition, finalExportedProductDefinition);
			}
			// The converter's export is called a second time, and this result, not
			// productDefinition, is what the method returns.
			return converter.exportAP203CMData(product);
		}
		//------------------------------------------------------------------------
		public void  exportCCDesignAssignments(com.fenvovio.jgl.Sequence assignments, System.String unionMemberName, System.String itemSelectAttr, RoseObject assignedItem)
		{
			// A null sequence means there is nothing to attach.
			if (assignments == null)
				return ;
			for (com.fenvovio.jgl.ForwardIterator assignment_enumerator = assignments.start(); !assignment_enumerator.atEnd(); )
			{
				// Each element is a design-side assignment converted through the converter, and
				// the resulting entity receives the item.
				RoseObject dateTimeRole = converter.getExportObject(assignment_enumerator.nextElement());
				RoseObject itemSelect = converter.getRoseDesign().newInstance(itemSelectAttr, null);
				itemSelect.putUnionObject(assignedItem, unionMemberName);
				RoseAggregate items = dateTimeRole.getAggregate("items");
				// A missing or empty items aggregate is replaced by a new set typed by
				// itemSelectAttr, and later calls add to it. For example, if the converter returns
				// the same entity for two approvers, that entity ends with two selects in items.
				if (items == null || items.getCount() == 0)
				{
					items = converter.getRoseDesign().newSetAggregation(itemSelectAttr);
					dateTimeRole.putAggregate(items, "items");
				}
				items.addObject(itemSelect);
			}
		}
		//------------------------------------------------------------------------
		public void  exportCCDesignXX(System.String ccDesignXX, System.String assignedAttr, com.fenvovio.jgl.Sequence xxSequence, System.String actedItemSelect, System.String unionMember, RoseObject entity)
		{
			// Unlike exportCCDesignAssignments, the elements here are already RoseObjects, and
			// each one gets its own new ccDesignXX entity whose items hold entity under
			// unionMember. xxSequence is dereferenced without a null check.
			for (com.fenvovio.jgl.ForwardIterator xx_enumerator = xxSequence.start(); !xx_enumerator.atEnd(); )
			{
				RoseObject dateOrTime = (RoseObject) xx_enumerator.nextElement();
				RoseObject ccDesignEntity = converter.getRoseDesign().newInstance(ccDesignXX, null);
				ccDesignEntity.putObject(dateOrTime, assignedAttr);
				RoseObject actedOn = converter.getRoseDesign().newInstance(actedItemSelect, null);
				actedOn.putUnionObject(entity, unionMember);
				RoseAggregate actedOnSet = ccDesignEntity.getAggregate("items");
				if (actedOnSet == null || actedOnSet.getCount() == 0)
				{
					actedOnSet = converter.getRoseDesign().newSetAggregation(actedItemSelect);
					ccDesignEntity.putAggregate(actedOnSet, "items");
				}
				actedOnSet.addObject(actedOn);
			}
		}
		//------------------------------------------------------------------------
		public RoseObject getApprovalDateTime(RoseObject approval)
		{
			// Returns null when no approval_date_time named this approval or the maps are not
			// built yet. If several named it, the one scanned last is returned.
			return (RoseObject) approvalDateTimeMap.get(approval);
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getApprovalPersonOrgs(RoseObject approval)
		{
			// Returns the raw approval_person_organization entities in design order, or null when
			// none named the approval.
			return (com.fenvovio.jgl.Sequence) approvalPersonOrgMap.get(approval);
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getApprovals(RoseObject parent)
		{
			// Finds the cc_design_approval entities whose items listed parent and imports the
			// assigned_approval of each. Returns null, not an empty sequence, when none did.
			com.fenvovio.jgl.Sequence designApprovals = (com.fenvovio.jgl.Sequence) designApprovalMap.get(parent);
			if (designApprovals == null)
				return null;
			com.fenvovio.jgl.Sequence approvals = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator myEnum = designApprovals.start(); !myEnum.atEnd(); )
			{
				RoseObject designApproval = (RoseObject) myEnum.nextElement();
				Approval approval = (Approval) converter.getImportObject(designApproval.getObject("assigned_approval"));
                approvals.add(approval);
			}
			return approvals;
		}

		/// <summary>
		/// Returns the body last set by exportAP203CMData, or null before any export.
		/// </summary>
		public RoseObject getBody()
		{
			return this.body;
		}
		public com.fenvovio.jgl.Sequence getDateTimeAssignments(RoseObject parent)
		{
			// Each cc_design_date_and_time_assignment that listed parent becomes a
			// DateTimeAssignment built from its role's name and its imported date and time.
			// Returns null when there are none.
			com.fenvovio.jgl.Sequence ccDesignDateTimeAssigns = (com.fenvovio.jgl.Sequence) designDateTimeAssignmentMap.get(parent);
			if (ccDesignDateTimeAssigns == null)
				return null;
			com.fenvovio.jgl.Sequence assignments = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator myEnum = ccDesignDateTimeAssigns.start(); !myEnum.atEnd(); )
			{
				RoseObject ccDateTimeAssignment = (RoseObject) myEnum.nextElement();
				String roleName = ccDateTimeAssignment.getObject("role").getString("name");
				RoseObject item = ccDateTimeAssignment.getObject("assigned_date_and_time");
				DateTime dateTime = (DateTime) converter.getImportObject(item);
                assignments.add(new DateTimeAssignment(new DateTimeRole(roleName), dateTime));
			}
			return assignments;
		}
		//------------------------------------------------------------------------
		public RoseObject getFinalExportedProductDefinition(RoseObject product)
		{
			// The key is the value that converter.exportAP203CMData returned, which is the key
			// recorded by exportAP203CMData.
			return (RoseObject) productToProductDefinitionMap.get(product);
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getProductVersions(RoseObject roseProduct)
		{
			// Filled by buildProductToProductVersionsMap. Returns null for a product with no
			// indexed versions.
			return (com.fenvovio.jgl.Sequence) productToProductVersions.get(roseProduct);
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getProductDefinitions(RoseObject productVersion)
		{
			return (com.fenvovio.jgl.Sequence) productVersionToDefinitions.get(productVersion);
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getPersonOrgAssignments(RoseObject parent)
		{
			// Unlike the other assignment getters, this one imports the stored
			// cc_design_person_and_organization_assignment entities themselves rather than an
			// attribute of them.
			com.fenvovio.jgl.Sequence ccPersonOrgAssigns = (com.fenvovio.jgl.Sequence) designPersonOrgAssignmentMap.get(parent);
			if (ccPersonOrgAssigns == null)
				return null;
			com.fenvovio.jgl.Sequence assignments = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator myEnum = ccPersonOrgAssigns.start(); !myEnum.atEnd(); )
			{
				RoseObject rosePersonOrg = (RoseObject) myEnum.nextElement();
                assignments.add(converter.getImportObject(rosePersonOrg));
			}
			return assignments;
		}
		//------------------------------------------------------------------------
		public com.fenvovio.jgl.Sequence getProductReletedCategories(RoseObject product)
		{
			// A product listed by several product_related_product_category entities maps to all of
			// them, in design order.
			return (com.fenvovio.jgl.Sequence) productToProductRelatedCategoryMap.get(product);
		}
		//------------------------------------------------------------------------
		
		public com.fenvovio.jgl.Sequence getSecurityClassifications(RoseObject parent)
		{
			// Follows the same pattern as getApprovals, reading assigned_security_classification
			// instead.
			com.fenvovio.jgl.Sequence designSecurityClassifications = (com.fenvovio.jgl.Sequence) designSecurityClassificationMap.get(parent);
			if (designSecurityClassifications == null)
				return null;
			com.fenvovio.jgl.Sequence securityClassifications = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator myEnum = designSecurityClassifications.start(); !myEnum.atEnd(); )
			{
				RoseObject designSecurityClassification = (RoseObject) myEnum.nextElement();
				SecurityClassification securityClassification = (SecurityClassification) converter.getImportObject(designSecurityClassification.getObject("assigned_security_classification"));
                securityClassifications.add(securityClassification);
			}
			return securityClassifications;
		}
		//------------------------------------------------------------------------
		public Product importAP203CMData(RoseObject roseProduct)
		{
			AP203CMConversionHelper _this = this;
			
			// The maps are built once per helper, on the first import, from the whole design, and
			// later calls reuse them, so entities added to the design afterwards are not indexed.
			// They are filled before the converter's import runs, so lookups made during that
			// import see them.
			if (! isMapsBuilt)
			{
				_this.buildCCDesignMap("cc_design_person_and_organization_assignment", designPersonOrgAssignmentMap);
				_this.buildCCDesignMap("cc_design_date_and_time_assignment", designDateTimeAssignmentMap);
				_this.buildCCDesignMap("cc_design_security_classification", designSecurityClassificationMap);
				_this.buildCCDesignMap("cc_design_approval", designApprovalMap);
				_this.buildApprovalDateTimeMap();
				_this.buildApprovalPersonOrgMap();
				
				_this.buildProductToProductVersionsMap();
				_this.buildProductVersionToDefinitionsMap();
				_this.buildProductToProductRelatedCategoriesMap();
				isMapsBuilt = true;
			}
			// done
			
			
			Product product = converter.importAP203CMData(roseProduct);
			Product object_Renamed = product;
			
			
			return object_Renamed;
		}
		//------------------------------------------------------------------------
		public void  setFinalExportedProductDefinition(RoseObject finalExportedProductDefinition)
		{
			// exportAP203CMData reads this value when it records a product-definition mapping.
			this.finalExportedProductDefinition = finalExportedProductDefinition;
		}
		//------------------------------------------------------------------------
		private void  buildApprovalDateTimeMap()
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate approvalDateTimes = roseDesign.findAggregate("approval_date_time");
			if (approvalDateTimes != null)
			{
				for (int i = 0, max = approvalDateTimes.getCount(); i < max; i++)
				{
					RoseObject approvalDateTime = approvalDateTimes.getObject(i);
					RoseObject approval = approvalDateTime.getObject("dated_approval");
					// Keeps one entry per approval, so a later approval_date_time naming the same
					// approval overwrites the earlier one.
					approvalDateTimeMap.put(approval, approvalDateTime);
				}
			}
		}
		//------------------------------------------------------------------------
		private void  buildApprovalPersonOrgMap()
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate approvalPersonOrgs = roseDesign.findAggregate("approval_person_organization");
			if (approvalPersonOrgs != null)
			{
				for (int i = 0, max = approvalPersonOrgs.getCount(); i < max; i++)
				{
					RoseObject approvalPersonOrg = approvalPersonOrgs.getObject(i);
					RoseObject approval = approvalPersonOrg.getObject("authorized_approval");
					// Several entities may name one approval, and they are appended in design
					// order. For example, apo1 and apo2 both naming approval A give A → [apo1,
					// apo2].
					com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) approvalPersonOrgMap.get(approval);
					if (sequence == null)
					{
						sequence = new com.fenvovio.jgl.Array();
						approvalPersonOrgMap.put(approval, sequence);
					}
					sequence.pushBack(approvalPersonOrg);
				}
			}
		}
		//------------------------------------------------------------------------
		private void  buildCCDesignMap(System.String cc_design_xx, com.fenvovio.jgl.HashMap designXXMap)
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate designXXs = roseDesign.findAggregate(cc_design_xx);
			if (designXXs != null)
			{
				for (int i = 0, max = designXXs.getCount(); i < max; i++)
				{
					RoseObject ccDesignXX = designXXs.getObject(i);
					RoseAggregate dateOrTimes = ccDesignXX.getAggregate("items");
					// A cc_design entity without an items aggregate is skipped.
					if (dateOrTimes == null)
						continue;
					for (int j = 0; j < dateOrTimes.getCount(); j++)
					{
						RoseObject actedOn = dateOrTimes.getObject(j);
						// Each items member is a select, and getAttribute() names its set member,
						// which yields the design item. A null item ends the scan of this set's
						// remaining members.
						RoseObject designItem = actedOn.getObject(actedOn.getAttribute());
						if (designItem == null)
							break;
						// For example, a cc_design_approval whose items hold products P and Q is
						// added to both P's list and Q's list.
						com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) designXXMap.get(designItem);
						if (sequence == null)
						{
							sequence = new com.fenvovio.jgl.Array();
							designXXMap.add(designItem, sequence);
						}
                        sequence.add(ccDesignXX);
					}
				}
			}
		}
		//------------------------------------------------------------------------
		private void  buildProductVersionToDefinitionsMap()
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate productDefs = roseDesign.findAggregate("product_definition");
			if (productDefs != null)
			{
				for (int i = 0, max = productDefs.getCount(); i < max; i++)
				{
					RoseObject productDef = productDefs.getObject(i);
					RoseObject productVersion = productDef.getObject("formation");
					// A product_definition with no formation ends the whole scan, so later
					// product_definitions are not indexed.
					if (productVersion == null)
						break;
					com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) productVersionToDefinitions.get(productVersion);
					if (sequence == null)
					{
						sequence = new com.fenvovio.jgl.Array();
						productVersionToDefinitions.put(productVersion, sequence);
					}
                    sequence.add(productDef);
				}
			}
		}
		//------------------------------------------------------------------------
		private void  buildProductToProductRelatedCategoriesMap()
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate productCategories = roseDesign.findAggregate("product_related_product_category");
			if (productCategories != null)
			{
				for (int i = 0, max = productCategories.getCount(); i < max; i++)
				{
					RoseObject productCategory = productCategories.getObject(i);
					// Each category is appended once to the list of every product in its products
					// aggregate.
					RoseAggregate products = productCategory.getAggregate("products");
					for (int j = 0; j < products.getCount(); j++)
					{
						RoseObject product = products.getObject(j);
						com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) productToProductRelatedCategoryMap.get(product);
						if (sequence == null)
						{
							sequence = new com.fenvovio.jgl.Array();
							productToProductRelatedCategoryMap.put(product, sequence);
						}
                        sequence.add(productCategory);
					}
				}
			}
		}
		//------------------------------------------------------------------------
		private void  buildProductToProductVersionsMap()
		{
			RoseDesign roseDesign = converter.getRoseDesign();
			RoseAggregate productVersions = roseDesign.findAggregate("product_definition_formation_with_specified_source");
			if (productVersions != null)
			{
				for (int i = 0, max = productVersions.getCount(); i < max; i++)
				{
					RoseObject productVersion = productVersions.getObject(i);
					RoseObject product = productVersion.getObject("of_product");
					// A version with no of_product ends the whole scan, as in
					// buildProductVersionToDefinitionsMap.
					if (product == null)
						break;
					com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) productToProductVersions.get(product);
					if (sequence == null)
					{
						sequence = new com.fenvovio.jgl.Array();
						productToProductVersions.put(product, sequence);
					}
                    sequence.add(productVersion);
				}
			}
		}
		//------------------------------------------------------------------------
		
		//------------------------------------------------------------------------
		private STEPConverter converter;
		//------------------------------------------------------------------------
		private RoseObject body;
		/// <summary>
		/// Guards importAP203CMData so that the design scan runs only once.
		/// </summary>
		private bool isMapsBuilt = false;
		
		/// <summary>
		/// Each of these four maps is keyed by the design item an assignment acts on, and each
		/// value is a Sequence of the cc_design entities that list that item.
		/// </summary>
		private com.fenvovio.jgl.HashMap designPersonOrgAssignmentMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap designDateTimeAssignmentMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap designSecurityClassificationMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap designApprovalMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// The next three maps go from a product to its versions, from a version to its
		/// definitions, and from a product to its categories.
		/// </summary>
		private com.fenvovio.jgl.HashMap productToProductVersions = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap productVersionToDefinitions = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap productToProductRelatedCategoryMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// The next two maps go from an approval to its single approval_date_time, and from an
		/// approval to a Sequence of its approval_person_organization entities.
		/// </summary>
		private com.fenvovio.jgl.HashMap approvalDateTimeMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap approvalPersonOrgMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Maps each export result to its final product definition.
		/// </summary>
		private com.fenvovio.jgl.HashMap productToProductDefinitionMap = new com.fenvovio.jgl.HashMap();
		private RoseObject finalExportedProductDefinition = null;
		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy, so the copy shares the converter and
			// every map with the original.
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

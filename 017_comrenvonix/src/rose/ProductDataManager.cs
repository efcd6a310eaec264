/*
 * Turns a STEP model held in a RoseDesign into part workspaces holding imported solid bodies and
 * assembly workspaces that include them with placement transforms.
 * createAssemblyWorkspaceWithPartWorkspaces puts a list of shape representations into one new
 * assembly; getAPAssemblyWorkspace rebuilds the product tree from context dependent shape
 * representations or mapped items, picks or makes a root, then redirects old references and splits
 * shared products. Per-import maps cache workspaces per shape representation, hand out unique
 * names and record parts that were wrapped in assemblies, so initializeMaps runs first in both
 * paths. Colours gathered at construction and units from each representation's context are applied
 * as parts are built, and members are created last.
 */
using System;

using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.design.StepPDM;
using com.renvonix.design.ops;
using com.renvonix.design.rose;
using com.renvonix.repository;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;

namespace com.renvonix.rose
{	
	sealed public partial class ProductDataManager
	{
		/// <summary>
		/// Every map and set starts empty here, and initializeMaps later replaces most of the maps
		/// at the start of each build.
		/// </summary>
		public ProductDataManager(RoseDesign roseDesign, com.renvonix.design.rose.APConverter converter, String schemaName)
		{
			shapeDefRepProductMap = new HashMap();
			shapeDefRepGeometricRepresentationMap = new HashMap();
			shapeDefRepWorkspaceMap = new HashMap();
			shapeRepBodyRepMap = new HashMap();
			relatingWorkspaces = new HashSet();
			relatedWorkspaces = new HashSet();
			shapeRepRels = new Array();
			uniqueNameMap = new HashMap();
			productDefinitionConflictMap = new HashMap();
			goodReferenceInclusionMap = new HashMap();
			oldReferenceUpdatedWorkspaceMap = new HashMap();
			shapeRepExternallyReferencedWorkspaceMap = new HashMap();
			uniqueProductVerificationMap = new HashMap();

			ownedDesign = roseDesign;
			this.converter = converter;
			// setRoseDesign must come before loadColorInformation, which reads the design back
			// through converter.getRoseDesign().
			converter.setRoseDesign(roseDesign);
			this.schemaName = schemaName;

			// Fills manifoldSolidBrepColorMap once, so setColor has brep colours ready for every
			// part built later by this instance.
			loadColorInformation();
		}

		/// <summary>
		/// Holds the two representations named by a relationship's rep_1 and rep_2 attributes.
		/// </summary>
		private class ShapeRepRel
		{
			public ShapeRepRel(ProductDataManager pdm, RoseObject shapeRepRel)
			{
				this.pdm = pdm;

				RoseObject relatingProductDefinitionShapeChild1 = shapeRepRel.getObject("rep_1");
				rep1 = relatingProductDefinitionShapeChild1;
				RoseObject relatingProductDefinitionShapeChild2 = shapeRepRel.getObject("rep_2");
				rep2 = relatingProductDefinitionShapeChild2;
			}
			public RoseObject getRep1()
			{
				return rep1;
			}
			public RoseObject getRep2()
			{
				return rep2;
			}
			/// <summary>
			/// True when either side passes the static isBody test, that is, when either
			/// representation carries a solid brep or is a manifold surface shape representation.
			/// </summary>
			public bool hasBody()
			{
				return isBody(rep1) || isBody(rep2);
			}
			private RoseObject rep1;
			private RoseObject rep2;
			private ProductDataManager pdm;
		}

		/// <summary>
		/// Builds one assembly whose inclusions are part workspaces, one per shape representation
		/// that resolves all the way to a product and to a used representation; any shape
		/// representation with a missing link in that chain is skipped without error. busyBodyKey
		/// is not used here.
		/// </summary>
		public DesignWorkspace createAssemblyWorkspaceWithPartWorkspaces(com.renvonix.rose.RoseAggregate workspaceShapeDefReps, ImportFileOperationOptions importFileOptions,
									 com.renvonix.utils.Profile userProfile, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			// The top assembly is named DEFAULT_NAME; part names come from getUniqueName, so
			// repeated product names become "name", "name_2", "name_3" and so on.
			DesignWorkspace topAssemblyWorkspace = DesignWorkspace.newEmptyAssemblyWorkspace(userProfile,
				converter.newTemporaryVersion(DEFAULT_NAME), DEFAULT_NAME);
			DesignAssembly assembly = (DesignAssembly) topAssemblyWorkspace.getOwnedDesignLocal();

			// Units are copied to the top assembly from the first shape representation that gets
			// this far, and from no other.
			bool unitsHaveBeenSet = false;
			// Resets the per-import maps, so unique names and product checks start fresh for this
			// call.
			this.initializeMaps();
			for(int i = 0; i < workspaceShapeDefReps.getCount(); ++i)
			{
				com.renvonix.rose.RoseObject shapeRep = workspaceShapeDefReps.getObject(i);
				com.renvonix.rose.RoseObject productDefinition;
				// In the automotive_design schema "definition" holds a select, so the object it
				// carries is reached through getAttribute(); other schemas read the product
				// definition directly.
				if (schemaName.ToLower() == "automotive_design")
				{
					com.renvonix.rose.RoseObject shapeDefinition = shapeRep.getObject("definition");
					productDefinition = shapeDefinition.getObject(shapeDefinition.getAttribute());
				}
				else
				{
					productDefinition = shapeRep.getObject("definition");
				}

				// Each getObject in this chain may yield null, and each null drops only the
				// current shape representation.
				if (productDefinition == null)
					continue;

				com.renvonix.rose.RoseObject shapeRepProductDefinition = productDefinition.getObject("definition");

				if (shapeRepProductDefinition == null)
					continue;

				com.renvonix.rose.RoseObject characterizedDefinition = shapeRepProductDefinition.getObject(shapeRepProductDefinition.getAttribute());

				if (characterizedDefinition == null)
					continue;

				com.renvonix.rose.RoseObject definitionProductDefinition = characterizedDefinition.getObject(characterizedDefinition.getAttribute());

				if (definitionProductDefinition == null)
					continue;

				com.renvonix.rose.RoseObject productDefinitionFormation = definitionProductDefinition.getObject("formation");

				if (productDefinitionFormation == null)
					continue;

				com.renvonix.rose.RoseObject product = productDefinitionFormation.getObject("of_product");
				if (product == null)
					continue;

				com.renvonix.rose.RoseObject itemDefinedTransformationItem2 = shapeRep.getObject("used_representation");

				if (itemDefinedTransformationItem2 == null)
					continue;

				// The product data is imported before the workspace exists so that its name can be
				// replaced by the same unique name the workspace gets.
				com.renvonix.design.StepPDM.Product externProduct = converter.getAP203CMConversionHelper().importAP203CMData(product);
				String uniqueName = getUniqueName(com.renvonix.design.rose.APConverter.getWorkspaceName(product));
				if(externProduct != null)
				    externProduct.setName(uniqueName);

				// isPart is false here, so a multi-lump body loaded as an assembly does not get
				// its design members made inside loadPartIntoNewWorkspace; createDesignMembers at
				// the end covers the top assembly's inclusions.
				DesignWorkspace shapeRepWorkspace = loadPartIntoNewWorkspace(itemDefinedTransformationItem2, uniqueName, importFileOptions, userProfile, false);

				// The units go onto the top assembly with override off, so the file's own length
				// unit is used whatever the import options say.
				if (!unitsHaveBeenSet)
				{
					// value coming from Usage Occurence of an Assembly, this is not being converted to the native renvonix engine units in loadPartIntoNewWorkspace
					setLengthUnitProperty(itemDefinedTransformationItem2, topAssemblyWorkspace, false, -1);
					unitsHaveBeenSet = true;
				}

				

				// Keyed by the outer shape representation, not by its used_representation.
				shapeDefRepWorkspaceMap.put(shapeRep, shapeRepWorkspace);
				com.renvonix.rose.RoseObject centroid;
				if (itemDefinedTransformationItem2 != null)
				{
					// Mass properties are attached only when the model holds a centroid for this
					// shape representation; volume and surface area are then read as well.
					centroid = this.ownedDesign.retrieveCentroid(shapeRep);
                    if (centroid != null)
                    {
                        com.renvonix.rose.RoseAggregate centroidPoints = centroid.getAggregate("coordinates");
                        PointXYZ centroidPoint;
                        // A centroid without exactly three coordinates is still recorded, but with
                        // a null point.
                        if (centroidPoints.getCount() != 3)
                            centroidPoint = null;
                        else
                            centroidPoint = new PointXYZ(centroidPoints.getDouble(0), centroidPoints.getDouble(1), centroidPoints.getDouble(2));
                        double volume = this.ownedDesign.retrieveVolume(shapeRep);
                        double surfaceArea = this.ownedDesign.retrieveSurfaceArea(shapeRep);
                        double mass = volume;

                        shapeRepWorkspace.getOwnedDesignLocal().setImportedFileMassProperties(com.renvonix.topology.MassProperties.newImportedFileMassProperties(volume, centroidPoint, surfaceArea, mass));
                    }
				}

				// isProductUnique lets only the first workspace that reaches here with a given
				// Product take it, so one Product object is not set on two designs.
				if (shapeRepWorkspace != null && externProduct != null &&
				    isProductUnique(externProduct)) {
					((Design) shapeRepWorkspace.getOwnedDesign()).setProduct(externProduct);
			    }
				// Each inclusion is appended at the current end, so inclusions follow the order of
				// workspaceShapeDefReps.
				DesignInclusion assemblyPart = new DesignInclusion(assembly, shapeRepWorkspace.getCurrentVersion());
						
				assembly.insertInclusion(assembly.countInclusions(), assemblyPart);
			}

			// Members can only be made now, after every inclusion exists, because
			// initializeMembers looks at each included workspace's design.
			if (topAssemblyWorkspace != null)
				createDesignMembers(topAssemblyWorkspace.getOwnedDesignLocal());


			return topAssemblyWorkspace;
		}

		/// <summary>
		/// Returns true the first time a Product is seen in this import and false every time after,
		/// recording it in uniqueProductVerificationMap on the first call.
		/// </summary>
		private bool isProductUnique(com.renvonix.design.StepPDM.Product product)
		{
			// we only need to check the pointer value, but we need to
			// use a result so that the compiler will insert into our
			// map instead of doing a replace.
			Object result = uniqueProductVerificationMap.@get(product);
			// A null lookup means no entry yet; the product is stored as its own value so that
			// later lookups return non-null.
			if (result == null)
			{
				uniqueProductVerificationMap.put(product, product);
			}
			else
				return false;
			return true;
		}
	

		
		/**
		 * Walk the entire shape rep hierarchy building up and assembly from the
		 * PDM broker.
		 * @param userProfile The user profile
		 */
		public DesignWorkspace getAPAssemblyWorkspace(ImportFileOperationOptions importFileOptions,
                                                      com.renvonix.utils.Profile userProfile,
                                                      com.renvonix.utils.IBusyBodyContextObject busyBodyKey,
                                                      bool mappedItemAssembly)
		{
			// The maps must be cleared before checkForExternalReferences fills
			// shapeRepExternallyReferencedWorkspaceMap; the workspace sets, referencesNeedUpdate,
			// conflicts and numberSolids are not reset here.
			this.initializeMaps();
			this.checkForExternalReferences();
			// Mapped items place representations inside other representations; otherwise the tree
			// comes from next_assembly_usage_occurrence links.
			if (mappedItemAssembly)
			{
				buildUpMappedItemAssembly(importFileOptions, userProfile, busyBodyKey);
			}
			else
			{
                buildUpAssembly(importFileOptions, userProfile, busyBodyKey);
			}

			// The root can only be chosen after the build, because it depends on which workspaces
			// appeared as parents but never as children.
			DesignWorkspace rootWorkspace = this.getRootWorkspace(userProfile);
			// When any part was wrapped in an assembly, old inclusions must be pointed at the
			// wrappers; updateVersionReferences also resolves product conflicts on each workspace
			// it visits, so the else branch is needed only without wrapping.
			if (referencesNeedUpdate)
			{
				this.updateVersionReferences(rootWorkspace, null);
			}
			else
			{
				if (productDefinitionConflictMap.size() > 0)
					this.resolveProductDefinitionConflict(rootWorkspace, true);
			}

			// Members are made from the root down only after references are final, since members
			// copy the inclusions' versions and transforms.
			this.createDesignMembers(rootWorkspace.getOwnedDesignLocal());
            rootWorkspace.getOwnedDesignLocal().setImportedFileSolidCount(numberSolids);
            // A model with no counted solids still returns the root workspace, with a problem
            // reported through the application's problem reporter.
            if (numberSolids == 0)
                ApplicationContext.getSingleton().getProblemReporter().report(new java.lang.Exception("STEP file does not contain supported solid body data."));
			return rootWorkspace;
		}

        /*
        * Ripped off from lower rebuild
        */
		public DesignWorkspace loadAssemblyIntoNewWorkspace(com.renvonix.rose.RoseObject body, String workspaceName, com.renvonix.utils.Profile userProfile)
		{
			// An empty assembly with units taken from body's context; registering it lets later
			// lookups by version, as in initializeMembers, find it.
			DesignWorkspace workspace = DesignWorkspace.newEmptyAssemblyWorkspace(userProfile, converter.newTemporaryVersion(workspaceName), workspaceName);

			// Set length unit property.
			this.setLengthUnitProperty(body, workspace, false, -1);

			converter.registerWorkspace(workspace);

			return workspace;
		}

		/// <summary>
		/// Splits one representation into an assembly holding one part per manifold_solid_brep or
		/// brep_with_voids item; each part imports its own brep, unlike
		/// createAssemblyForShapeRepComponents, and other item types are left out.
		/// </summary>
		private DesignWorkspace createAssemblyForMultiLumpBody(com.renvonix.rose.RoseObject body, ImportFileOperationOptions importFileOptions,
			  com.renvonix.utils.Profile userProfile, System.String shapeRepWorkspaceName)
		{
			// A null items aggregate gives an assembly with no inclusions that is still registered
			// and given units.
			com.renvonix.rose.RoseAggregate shapeRepItems = body.getAggregate("items");
			DesignWorkspace assemblyWorkspace = DesignWorkspace.newEmptyAssemblyWorkspace(userProfile, converter.newTemporaryVersion(shapeRepWorkspaceName), shapeRepWorkspaceName);
			DesignAssembly assembly = (DesignAssembly) assemblyWorkspace.getOwnedDesignLocal();

			if(shapeRepItems != null)
			{
				for(int i = 0; i < shapeRepItems.getCount(); ++i)
				{
					DesignWorkspace memberWorkspace = null;
					com.renvonix.rose.RoseObject manifoldSolidBrep = shapeRepItems.getObject(i);
					System.String entityName = manifoldSolidBrep.name;
					// shapeRepWorkspaceName is usually already in uniqueNameMap, so members get
					// suffixes: for "gear" the parts become "gear_2", "gear_3" and so on.
					System.String workspaceName = getUniqueName(shapeRepWorkspaceName);
					if (entityName.ToLower() == "manifold_solid_brep")
					{
						memberWorkspace =
							DesignWorkspace.newEmptyPartWorkspace(converter.newTemporaryVersion(workspaceName),
								userProfile, workspaceName, false);
						createPartWorkspaceForManifoldSolidBrep(body, manifoldSolidBrep, memberWorkspace, importFileOptions);
					}
					else if (entityName.ToLower() == "brep_with_voids")
					{
						memberWorkspace =
							DesignWorkspace.newEmptyPartWorkspace(converter.newTemporaryVersion(workspaceName),
								userProfile, workspaceName, false);
						createPartWorkspaceForBrepWithVoids(body, manifoldSolidBrep, memberWorkspace, importFileOptions);
					}

					// memberWorkspace stays null for skipped item types, so nothing is registered
					// or included for them.
					if (memberWorkspace != null)
						converter.registerWorkspace(memberWorkspace);

					if (memberWorkspace != null)
					{
						DesignInclusion assemblyPart = new DesignInclusion(assembly, memberWorkspace.getCurrentVersion());
						assembly.insertInclusion(assembly.countInclusions(), assemblyPart);
					}
				}
			}

			// The assembly is registered after its members, so its own entry comes last.
			if (assemblyWorkspace != null)
                converter.registerWorkspace(assemblyWorkspace);


			// Members are made here because this assembly is complete and its parts are
			// registered, which initializeMembers needs to find their designs.
			createDesignMembers(assembly);
			setLengthUnitProperty(body, assemblyWorkspace, false, -1);

			return assemblyWorkspace;
		}

		/// <summary>
		/// Converts all items of body to bodies in one pass, then hands each solid item its body
		/// from that shared container in order; this path imports faceted_brep items too.
		/// </summary>
		private DesignWorkspace createAssemblyForShapeRepComponents(com.renvonix.rose.RoseObject body, ImportFileOperationOptions importFileOptions, com.renvonix.utils.Profile userProfile,					  System.String shapeRepWorkspaceName, bool isPart)
		{
			com.renvonix.rose.RoseAggregate shapeRepItems = body.getAggregate("items");
			DesignWorkspace assemblyWorkspace = DesignWorkspace.newEmptyAssemblyWorkspace(userProfile, converter.newTemporaryVersion(shapeRepWorkspaceName), shapeRepWorkspaceName);
			DesignAssembly assembly = (DesignAssembly) assemblyWorkspace.getOwnedDesignLocal();
			TopologyContext topologyContext = assemblyWorkspace.getTopologyContext();
			// The whole representation is converted once, into the assembly's topology context,
			// rather than once per item.
			TopologyContainer topologyContainer = RoseAcisBodyTranslator.convertShapeRepComponentsToBody(body, topologyContext);

			Array bodyHandles = new Array();
			// bodyIndex is the shared cursor for getNextSolidBody; resetting it makes the first
			// solid item take the first solid body in the container.
			bodyIndex = 0;
			if(shapeRepItems != null)
			{
				for(int i = 0; i < shapeRepItems.getCount(); ++i)
				{
					DesignWorkspace memberWorkspace = null;
					com.renvonix.rose.RoseObject manifoldSolidBrep = shapeRepItems.getObject(i);
					System.String entityName = manifoldSolidBrep.name;
					System.String workspaceName = getUniqueName(shapeRepWorkspaceName);
                    // The pairing between items and bodies holds only if the container lists solid
                    // bodies in the same order as these item types appear in items.
                    if ((entityName.ToLower() == "manifold_solid_brep") ||
                        (entityName.ToLower() == "faceted_brep") ||
                        (entityName.ToLower() == "brep_with_voids"))
					{

						memberWorkspace =
							DesignWorkspace.newEmptyPartWorkspace(converter.newTemporaryVersion(workspaceName),
																  userProfile, workspaceName, false);

						// Each source handle is kept so the source bodies can be disposed of after
						// all members have been built.
						com.renvonix.topology.ISolidBody sourceIBody = getNextSolidBody(topologyContainer);
						java.lang.Integer hdl = sourceIBody.getSourceHandle();
						bodyHandles.@add(hdl);
						((DesignPart)memberWorkspace.getOwnedDesignLocal()).setColorOnActiveConfiguration(-5263441);

						createPartWorkspaceForABREPComponent(body, manifoldSolidBrep, memberWorkspace, importFileOptions, topologyContainer, sourceIBody);
					}

					if (memberWorkspace != null)
						converter.registerWorkspace(memberWorkspace);

					if (memberWorkspace != null)
					{
						DesignInclusion assemblyPart = new DesignInclusion(assembly, memberWorkspace.getCurrentVersion());
						assembly.insertInclusion(assembly.countInclusions(), assemblyPart);
					}
				}
			}

			// Runs only after the loop, once every member has taken its body from the container.
			ForwardIterator iter = bodyHandles.start();
			while (iter.hasMoreElements())
			{
				java.lang.Integer value = (java.lang.Integer)iter.@get();
				ITopologyObject temp = SolidBodyFactory.getSingleton().wrapBodyHandle(value, topologyContext, false);
				HelperXYZ.getSingleton().deleteTopologyNOP(temp);
				iter.advance();
			}

			if (assemblyWorkspace != null)
                converter.registerWorkspace(assemblyWorkspace);

			// Member creation is left to the caller when isPart is false, as in
			// createAssemblyWorkspaceWithPartWorkspaces.
			if (isPart)
				this.createDesignMembers(assembly);
			this.setLengthUnitProperty(body, assemblyWorkspace, false, -1);

			return assemblyWorkspace;
		}

		/// <summary>
		/// Advances bodyIndex past non-solid entries and returns the next ISolidBody, or null once
		/// the container is used up; each call consumes one entry.
		/// </summary>
		private com.renvonix.topology.ISolidBody getNextSolidBody(TopologyContainer container)
		{
			int count = container.countContents();
			while (bodyIndex < count)
			{
				ITopologyObject topologyObject = container.@get(bodyIndex);
				bodyIndex++;
				if (topologyObject is com.renvonix.topology.ISolidBody)
					return (com.renvonix.topology.ISolidBody) topologyObject;
			}
			return null;
		}

		/// <summary>
		/// Gives each inclusion of an assembly its members; a part design has no inclusions and is
		/// left unchanged.
		/// </summary>
		private void createDesignMembers(Design design)
		{
			if (design is DesignAssembly)
			{
				DesignAssembly assembly = (DesignAssembly) design;

				Sequence inclusions = assembly.getInclusions();
				for(int i = 0; i < inclusions.size();++i)
				{
					DesignInclusion inclusion = (DesignInclusion)inclusions.at(i);
					initializeMembers(inclusion);
				}
			}
		}
		/// <summary>
		/// Replaces the inclusion's members: one plain member when the included design is a part,
		/// or one member per existing member of the included assembly, each keeping that member's
		/// GUID as a sub-member GUID and its transform as the local transform.
		/// </summary>
		private void initializeMembers(DesignInclusion inclusion)
		{

			Sequence newMembers = new Array();
			DesignAssembly referingAssembly = inclusion.getAssemblyLocal();

			com.renvonix.rose.RoseObject shapeRep = null;
			DesignMember member = null;

			// The included version must belong to a workspace registered with the converter, or
			// sourceWorkspace is null.
			com.renvonix.design.IDesignWorkspace sourceWorkspace = (com.renvonix.design.IDesignWorkspace)converter.findWorkspaceForVersion(inclusion.getVersion());
			com.renvonix.design.IDesign sourceDesign = sourceWorkspace.getOwnedDesign();

			if (sourceDesign is com.renvonix.design.IDesignPart)
			{
				DesignMember mem = new DesignMember(inclusion); // note that only parts have members.
				newMembers.@add(mem);
			}
			else if (sourceDesign is com.renvonix.design.IDesignAssembly)
			{
				// Example: if the included assembly holds parts P1 and P2, this inclusion gets two
				// members, one mirroring each of P1's and P2's members.
				com.renvonix.design.IDesignAssembly sourceAssembly = (com.renvonix.design.IDesignAssembly) sourceDesign;
				com.fenvovio.jgl.Sequence thisMemberList = getSubAssemblyMembers(sourceAssembly);
				for(int i = thisMemberList.size(), j = 0; j < i; ++j)
				{
					DesignMember existingMember = (DesignMember)thisMemberList.at(j);
					DesignMember mem = new DesignMember(inclusion);

					mem.setSubMemberGuid(existingMember.getGuid());
					mem.setLocalTransform(existingMember.getTransform());
					newMembers.@add(mem);
				}
			}
			else
			{
				// Designs that are neither parts nor assemblies stop the import with an exception.
				throw new LRuntimeException(sourceDesign + ": Unknown type.", false);
			}

			inclusion.setMembers(newMembers);
		}

		// Ok, rather simple. You should only call this on an inclusion you decided to make
		// a aggregate from. If you supply it an inclusion of a part, the default behavior
		// of this method is to return the actual inclusion version in an array. However,
		// what this method is suppossed to do is look up the sub assembly structure for the
		// participants that are MAKE SENSE for an aggregate.
		// if there is an ASSEMBLY in the part workspace's assembly it will expand back out to all
		// the prats in that sub assembly and return them to you.
		private Sequence getSubAssemblyMembers(com.renvonix.design.IDesignAssembly assembly)
		{
			Sequence sequenceToReturn;

			// An assembly whose members are already built is reused as is; otherwise its
			// inclusions are filled first, recursing down until parts are reached.
			com.fenvovio.jgl.Sequence members = assembly.getAllMembers();
			if (members.size() > 0)
			{
				sequenceToReturn = members;
			}
			else
			{
				members = assembly.getInclusions();
				for(int i = 0; i < members.size(); ++i)
				{
					com.renvonix.design.server.DesignInclusion inc = (com.renvonix.design.server.DesignInclusion) members.at(i);
					initializeMembers(inc);
				}
				sequenceToReturn = assembly.getAllMembers();
			}

			return sequenceToReturn;
		}

		/// <summary>
		/// Returns workspaceName on its first use and otherwise a suffixed name that is itself
		/// checked again. Example: "bolt" gives "bolt", then "bolt_2", then "bolt_3"; if "bolt_2"
		/// had already been used as a base name, the second "bolt" would become "bolt_2_2".
		/// </summary>
		private String getUniqueName(String workspaceName)
		{
			java.lang.Integer count = (java.lang.Integer) uniqueNameMap.@get(workspaceName);
			if (count == null)
			{
				uniqueNameMap.put(workspaceName, ONE);
				return workspaceName;
			}

			// The counter is stored under the base name, so the next request for the same base
			// continues from it.
			count = new java.lang.Integer(count.intValue() + 1);
			uniqueNameMap.put(workspaceName, count);
			return getUniqueName(workspaceName + "_" + count);
		}

		/// <summary>
		/// Imports one brep into the given empty part workspace and records the import as the
		/// part's current state, then applies colour and units.
		/// </summary>
		private void createPartWorkspaceForManifoldSolidBrep(com.renvonix.rose.RoseObject shapeRep, com.renvonix.rose.RoseObject manifoldSolidBrep,
					 DesignWorkspace workspace, ImportFileOperationOptions importFileOptions)
		{

			// The body is imported inside a permanent-state transaction on the workspace's
			// topology context, which is closed before the design state is built.
			TopologyTransaction utl = workspace.getTopologyContext().openPermanentStateTransaction();

			DesignPart partentry = (DesignPart) workspace.getOwnedDesignLocal();

			com.renvonix.engineering.ImportFileOperationReport importReport =
				new com.renvonix.engineering.ImportFileOperationReport();
			SolidBody solidBody = APConverter.importBodyFromStepAP203(manifoldSolidBrep, partentry, importFileOptions, importReport);

			if (utl != null)
			    utl.close();

			this.createImportFileOperationSetColorAndUnits(shapeRep, manifoldSolidBrep, solidBody, workspace, importFileOptions, importReport, false);
		}

		/// <summary>
		/// Uses a body already converted into the assembly's topology context, applying the import
		/// options to it here instead of importing again.
		/// </summary>
		private void createPartWorkspaceForABREPComponent(com.renvonix.rose.RoseObject shapeRep, com.renvonix.rose.RoseObject manifoldSolidBrep,
					 DesignWorkspace workspace, ImportFileOperationOptions importFileOptions, TopologyContainer originalContainer, ITopologyObject topologyObject)
		{
			TopologyTransaction utl = workspace.getTopologyContext().openPermanentStateTransaction();

			DesignPart partentry = (DesignPart) workspace.getOwnedDesignLocal();

			// The cast expects the topology object to be a server SolidBody; a null topologyObject
			// gives a null body.
			SolidBody body = (com.renvonix.topology.server.SolidBody)topologyObject;

			com.renvonix.engineering.ImportFileOperationReport importReport = null;
			// Import options and advice run only when both the body and options exist; otherwise
			// the report stays null.
			if (body != null && importFileOptions != null)
			{
				importReport = new com.renvonix.engineering.ImportFileOperationReport();

				body.applyImportOptions(importFileOptions.getHealOnImport(),
							importFileOptions.getMakeTolerantOnImport(),
							importFileOptions.getStitchOnImport(),
							importFileOptions.getUnStitchOnImport(),
							importFileOptions.getDiscardNonSolidFaces(),
							(importFileOptions.getCreateCheckBodyReport() || importFileOptions.getShowImportAdvisor()),
							importFileOptions.getCheckBodyLevel(),
							importFileOptions.getCreateHealingReport(),
							importReport);

				if (importFileOptions.getShowImportAdvisor())
				{
					body.generateImportAdvice(importFileOptions, importReport);
				}
			}

			if (utl != null)
			    utl.close();

			// copyIntoTopologyContext is true because the body lives in the assembly workspace's
			// context, not in this part's.
			this.createImportFileOperationSetColorAndUnits(shapeRep, manifoldSolidBrep, body, workspace, importFileOptions, importReport, true);
		}

		/// <summary>
		/// Same steps as createPartWorkspaceForManifoldSolidBrep, applied to a brep_with_voids
		/// item.
		/// </summary>
		private void createPartWorkspaceForBrepWithVoids(com.renvonix.rose.RoseObject shapeRep, com.renvonix.rose.RoseObject manifoldSolidBrep,
					 DesignWorkspace workspace, ImportFileOperationOptions importFileOptions)
		{
			TopologyTransaction utl = workspace.getTopologyContext().openPermanentStateTransaction();

			DesignPart partentry = (DesignPart) workspace.getOwnedDesignLocal();

			com.renvonix.engineering.ImportFileOperationReport importReport =
				new com.renvonix.engineering.ImportFileOperationReport();
			com.renvonix.topology.server.SolidBody solidBody = APConverter.importBodyFromStepAP203(manifoldSolidBrep, partentry, importFileOptions, importReport);

			if (utl != null)
			    utl.close();

			this.createImportFileOperationSetColorAndUnits(shapeRep, manifoldSolidBrep, solidBody, workspace, importFileOptions, importReport, false /* copyIntoTopologyContext */);
		}

		/// <summary>
		/// Shared last step of the per-item part builders: wraps the body in an import operation,
		/// makes it the part's current state and applies it, then colour and units;
		/// importFileOptions must not be null here because its unit options are read.
		/// </summary>
		private void createImportFileOperationSetColorAndUnits(com.renvonix.rose.RoseObject shapeRep, com.renvonix.rose.RoseObject body, com.renvonix.topology.server.SolidBody solidBody,
					 DesignWorkspace workspace, ImportFileOperationOptions importFileOptions, ImportFileOperationReport importFileReport, bool copyIntoTopologyContext)
		{
			DesignPart partentry = (DesignPart) workspace.getOwnedDesignLocal();

			com.renvonix.design.ops.ImportSTEPFileOperation importFileOperation =
				new ImportSTEPFileOperation(workspace, importFileOptions, importFileReport);

			importFileOperation.setSolidBody(solidBody, copyIntoTopologyContext);

			// The new state is set as current before apply(), and apply() is skipped when no state
			// was made.
			DesignState state = partentry.newCurrentState(importFileOperation,
				LString.getLocalizedString("SERVER_IMPORTED_STEP_FILE"));
			partentry.setCurrentState(state);
			if(state != null)
				state.apply();

			//now set color
			setColor(shapeRep, workspace, body); //the method will determine whether or not it can succeed
			//set length unit
			this.setLengthUnitProperty(shapeRep, workspace, importFileOptions.getOverrideUnits(), importFileOptions.getOverrideUnitsCode());
		}

		#region import file utils
		/**
		 * Sets the color of the given assembly
		 * if the color for the assembly is not found then the colors of the body found
		 * inside are examined. If all the colors are the same then that is used as the overall
		 * color.
		 */
		private void setColor(com.renvonix.rose.RoseObject body, DesignWorkspace workspace, com.renvonix.rose.RoseObject manifoldSolidBrep)
		{

			//if the color map is null or empty or if the two body are not defined then we can't
			//succeed. just return in that case.
			if (manifoldSolidBrepColorMap == null || manifoldSolidBrepColorMap.size() == 0)
				return;

			// With a specific brep, that brep's own colour is used; with none, every
			// manifold_solid_brep in body's items must share one non-zero colour.
			java.lang.Integer color = null;
			if (manifoldSolidBrep != null)
			{
				//get the color and set it
				Object colorObject = manifoldSolidBrepColorMap.@get(manifoldSolidBrep);
				if (colorObject != null)
				{
					color = (java.lang.Integer) colorObject;
				}
			}
			else
			{
				com.renvonix.rose.RoseDesign roseModel = body.getOwnerRoseDesign();

				// Example: breps coloured A, A, A give A; A, B give no colour; any brep without an
				// entry, or with 0, gives no colour. Only manifold_solid_brep items are checked.
				com.renvonix.rose.RoseAggregate items = body.getAggregate("items");
				for(int i = 0; i < items.getCount(); ++i)
				{
					if (items.getObject(i).name.ToLower() == "manifold_solid_brep")
					{
						manifoldSolidBrep = items.getObject(i);
						java.lang.Integer currentColor = (java.lang.Integer) manifoldSolidBrepColorMap.@get(manifoldSolidBrep);
						// The first coloured brep sets the candidate; each later brep must compare
						// equal to it with == or the search stops.
						if (color == null ||
							currentColor == color)
						{
							if (currentColor == null || currentColor.intValue() == 0)
							{
								color = null;
								break;
							}
							else
								color = currentColor;
						}
						else
						{
							color = null;
							break;
						}
					}
				}
			}

			// A colour of 0 is treated as none, so the part keeps its existing colour.
			if (color != null && color.intValue() != 0)
				((DesignPart)workspace.getOwnedDesignLocal()).setColorOnActiveConfiguration(color.intValue());
		}

		/**
		  * This method sets the length of the part to either the units the user set in the dialog OR
		  * the units found in the import file.
		  */
		private void setLengthUnitProperty(com.renvonix.rose.RoseObject shapeRep, DesignWorkspace workspace, bool overrideUnits, int overrideUnitCode)
		{
			// The three arrays run in parallel: index j pairs a file unit spelling, a unit code
			// and a localized unit string; indexes 0 to 4 are length units and 5 and 6 are angles.
			int numStrings = 7;
			String[] unitStrings = new String[]{"milli"+"metre", "centi"+"metre", "metre", "inch", "feet", "DEGREES", "RADIANS"};
			// Codes 0 and 3 appear twice; the override search stops at the first hit, so code 0
			// picks millimetres and code 3 picks inches.
			int[] unitCodes = new int[]{0, 1, 2, 3, 4, 0, 3};
			String[] equivalentLocalizedUnits = new String[]{DelimiterSet.MILLIMETERS_STRING, DelimiterSet.CENTIMETERS_STRING, DelimiterSet.METERS_STRING,
				DelimiterSet.STANDARD_INCHES_STRING, DelimiterSet.STANDARD_FEET_STRING, DelimiterSet.STANDARD_DEGREES_STRING, DelimiterSet.RADIANS_STRING};


			// An override code matching none of the codes turns the override off, and the file's
			// units are used instead.
			int overRideIndex = -1;
			if (overrideUnits)
			{
				for(int i = 0; i < numStrings; ++i)
				{
					if (overrideUnitCode == unitCodes[i])
					{
						overRideIndex = i;
						break;
					}
				}
				// we need to insure that the user option is valid
				if (overRideIndex == -1)
					overrideUnits = false;
			}

			// Units are read from the representation's context_of_items; with no context or no
			// units aggregate, the workspace is left unchanged.
			com.renvonix.rose.RoseObject shapeRepFileFormatCtx = shapeRep.getObject("context_of_items");
			com.renvonix.engineering.MeasurementFactory distanceFactory = workspace.getDistanceFactory();
			com.renvonix.engineering.MeasurementFactory volumeFactory = workspace.getVolumeFactory();
			com.renvonix.engineering.MeasurementFactory angleFactory = workspace.getAngleFactory();
			// Every unit in the context is checked in order, and a later length unit overwrites
			// what an earlier one set.
			com.renvonix.rose.RoseAggregate shapeRepUnits = shapeRepFileFormatCtx != null ? shapeRepFileFormatCtx.getAggregate("units") : null;
			if (shapeRepUnits != null)
			{
				for(int i = 0; i < shapeRepUnits.getCount(); ++i)
				{
					com.renvonix.rose.RoseObject shapeRepUnit = shapeRepUnits.getObject(i);
					com.renvonix.rose.RoseObject lenUnit = shapeRepUnit.getObject(shapeRepUnit.getAttribute());
					// The prefix is joined to the name, so prefix "milli" with name "metre" gives
					// "millimetre" and matches index 0 regardless of case; a unit without a prefix
					// matches on its name alone.
					String prefixAndUnit = lenUnit.getString("prefix")+
						lenUnit.getString("name");
					for(int j = 0; j < unitStrings.Length; ++j)
					{
						if (System.String.Compare(unitStrings[j], prefixAndUnit, StringComparison.OrdinalIgnoreCase) == 0)
							{
								// Example: a file in millimetres with override code 3 matches j =
								// 0 but uses index 3, so the workspace gets inches and code 3.
								int index = (overrideUnits && (j < 5)) ? overRideIndex :j;
								// Angle units match but change nothing; they only end the search
								// for this unit.
								if (j < 5)
								{
									String localizedUnit = equivalentLocalizedUnits[index];
									workspace.synchronizeDensityWithModelUnits(localizedUnit);
									workspace.setProperty("Default Units", localizedUnit);
									int currentSegmentType = distanceFactory.getCurrentSegmentType();
									int currentPrecision = distanceFactory.getCurrentPrecision();
									// this must be executed after the workspace has a document assigned. That will happen after the file is copied
									// from the overlay.
									distanceFactory.setCurrentFormat(com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(equivalentLocalizedUnits[index]),
															 currentSegmentType, currentPrecision);
									volumeFactory.setCurrentFormat(com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(equivalentLocalizedUnits[index]),
															 currentSegmentType, currentPrecision);
									workspace.setProperty("Distance Units", new java.lang.Integer(unitCodes[index]));
									
								}
								// Leaves only the inner loop, so the next unit in the context is
								// still checked.
								break;
							}
					}
				}
			}

		}

		#endregion import file utils
		
		#region AP214 support

		/// <summary>
		/// True when any item is a manifold_solid_brep, brep_with_voids or faceted_brep, or else
		/// when the representation itself is a manifold_surface_shape_representation; a
		/// representation with no items is never a body, whatever its type.
		/// </summary>
		public static bool isBody(com.renvonix.rose.RoseObject shapeRep)
		{
			com.renvonix.rose.RoseAggregate shapeRepItems = shapeRep.getAggregate("items");
			if (shapeRepItems == null ||
				shapeRepItems.getCount() == 0)
				return false;
			else
			{
				for(int i = 0; i < shapeRepItems.getCount(); ++i)
				{
					System.String entityName = shapeRepItems.getObject(i).name;
					if ((entityName.ToLower() == "manifold_solid_brep") ||
						(entityName.ToLower() == "brep_with_voids") ||
						(entityName.ToLower() == "faceted_brep"))
						return true;
				}
				return (shapeRep.name.ToLower() == "manifold_surface_shape_representation");
			}
		}

		/// <summary>
		/// Built on first need from loadColorInformation; keys are lowercase names, and a colour
		/// name is looked up exactly as written.
		/// </summary>
		private static void loadPreDefinedColorMap()
		{
			preDefinedColorMap = new HashMap();
			preDefinedColorMap.put("red", new java.lang.Integer(RED));
			preDefinedColorMap.put("green", new java.lang.Integer(GREEN));
			preDefinedColorMap.put("blue", new java.lang.Integer(BLUE));
			preDefinedColorMap.put("yellow", new java.lang.Integer(YELLOW));
			preDefinedColorMap.put("magenta", new java.lang.Integer(MAGENTA));
			preDefinedColorMap.put("cyan", new java.lang.Integer(CYAN));
			preDefinedColorMap.put("white", new java.lang.Integer(WHITE));
			preDefinedColorMap.put("black", new java.lang.Integer(BLACK));
		}

		/// <summary>
		/// Starts the maps of one import afresh.
		/// </summary>
		private void initializeMaps()
		{
			// Replaces every map that describes one import; the relating and related workspace
			// sets are not among them.
			shapeDefRepProductMap = new HashMap();
			shapeDefRepGeometricRepresentationMap = new HashMap();
			shapeDefRepWorkspaceMap = new HashMap();
			shapeRepBodyRepMap = new HashMap();
			uniqueNameMap = new HashMap();
			productDefinitionConflictMap = new HashMap();
			goodReferenceInclusionMap = new HashMap();
			oldReferenceUpdatedWorkspaceMap = new HashMap();
			shapeRepExternallyReferencedWorkspaceMap = new HashMap();
			uniqueProductVerificationMap = new HashMap();
		}

		/// <summary>
		/// A new workspace for a shape representation, named after it, holding its solids (see
		/// loadPartIntoNewWorkspace).
		/// </summary>
		private DesignWorkspace createWorkspaceForShapeRep(com.renvonix.rose.RoseObject shapeRep, com.renvonix.rose.RoseObject cdsr, ImportFileOperationOptions importFileOptions,
						com.renvonix.utils.Profile userProfile, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			// A missing or empty name falls back to DEFAULT_NAME, and either way the result passes
			// through getUniqueName; isPart is true, so a multi-lump body split into an assembly
			// gets its members made at once.
			System.String name = (shapeRep == null) ? null : shapeRep.getString("name");
			return loadPartIntoNewWorkspace(shapeRep, getUniqueName((name == null || name.Length == 0) ? DEFAULT_NAME : name), importFileOptions, userProfile, true);
		}

		/// <summary>
		/// Records the colour that each styled item gives its brep, following the styles as the
		/// AP214 export writes them: a pre-defined colour by name, or red, green and blue.
		/// </summary>
		private void loadColorInformation(com.renvonix.rose.RoseAggregate styledItems)
		{
			// Only styled items that reach a fill colour and name an item are recorded; any other
			// styled item is skipped.
			for (int i = 0; i < styledItems.getCount(); ++i)
			{
				com.renvonix.rose.RoseObject styledItem = styledItems.getObject(i);
				com.renvonix.rose.RoseObject colour = findFillColour(styledItem);
				// findFillColour copes with a null styled item itself, so the null check can
				// follow it.
				if (styledItem == null || styledItem.getObject("item") == null || colour == null)
					continue;
				java.lang.Integer color;
				// A pre-defined colour whose name is not in the table gives null, and the styled
				// item is then skipped.
				if (System.String.Equals(colour.name, "draughting_pre_defined_colour", StringComparison.OrdinalIgnoreCase))
				{
					if (preDefinedColorMap == null)
						loadPreDefinedColorMap();
					// The pre-defined table is static, shared by all instances and loaded once.
					color = (java.lang.Integer) preDefinedColorMap.@get(colour.getString("name"));
				}
				else
				{
					// The colour int holds red in the low byte and blue above green.
					color = new java.lang.Integer(unchecked((int) 0xff000000) | ((int) (colour.getDouble("blue") * 255 + 0.5) << 16) | ((int) (colour.getDouble("green") * 255 + 0.5) << 8) | (int) (colour.getDouble("red") * 255 + 0.5));
				}
				// Keyed by the styled item's "item" object, which is the brep that setColor later
				// looks up; a later styled item for the same brep replaces the earlier colour.
				if (color != null)
					manifoldSolidBrepColorMap.put(styledItem.getObject("item"), color);
			}
		}

		/// <summary>
		/// Follows the first entry at each level: styles, their styles, style, its styles,
		/// fill_area, fill_styles, then fill_colour, unwrapping selects on the way; any missing
		/// link yields null.
		/// </summary>
		private static com.renvonix.rose.RoseObject findFillColour(com.renvonix.rose.RoseObject styledItem)
		{
			com.renvonix.rose.RoseObject current = (styledItem == null) ? null : first(styledItem.getAggregate("styles"));
			current = (current == null) ? null : unwrap(first(current.getAggregate("styles")));
			current = (current == null) ? null : unwrap(current.getObject("style"));
			current = (current == null) ? null : unwrap(first(current.getAggregate("styles")));
			current = (current == null) ? null : current.getObject("fill_area");
			current = (current == null) ? null : unwrap(first(current.getAggregate("fill_styles")));
			return (current == null) ? null : current.getObject("fill_colour");
		}

		/// <summary>
		/// Null or empty aggregates give null, so callers need no count checks.
		/// </summary>
		private static com.renvonix.rose.RoseObject first(com.renvonix.rose.RoseAggregate aggregate)
		{
			return (aggregate == null || aggregate.getCount() == 0) ? null : aggregate.getObject(0);
		}

		/// <summary>A select (union) object gives the object it holds.</summary>
		private static com.renvonix.rose.RoseObject unwrap(com.renvonix.rose.RoseObject select)
		{
			// An object with no attribute name is not a select and is returned as it is; a null
			// input gives null.
			System.String attribute = (select == null) ? null : select.getAttribute();
			return (attribute == null || attribute.Length == 0) ? select : select.getObject(attribute);
		}

		/// <summary>
		/// Rebuilds the colour map from presentation representations when the design has any, and
		/// otherwise from all styled items in the model.
		/// </summary>
		public void loadColorInformation()
		{
			// A new map each call, so colours from an earlier load are dropped.
			manifoldSolidBrepColorMap = new HashMap();

			// When this aggregate exists, styled items outside these representations are not read,
			// even if none of them yields a colour.
			com.renvonix.rose.RoseAggregate presentationLayerAssigments = converter.getRoseDesign().findAggregate("MECHANICAL_DESIGN_GEOMETRIC_PRESENTATION_REPRESENTATION");
			com.renvonix.rose.RoseAggregate items = null;
			if (presentationLayerAssigments != null)
			{
				for(int i = 0; i < presentationLayerAssigments.getCount(); ++i)
				{
					com.renvonix.rose.RoseObject presentationLayerAssigment = presentationLayerAssigments.getObject(i);


					// Entries that are not this exact entity type, compared without case, or that
					// have no items, are skipped.
					if (presentationLayerAssigment == null || ! System.String.Equals(presentationLayerAssigment.name, "MECHANICAL_DESIGN_GEOMETRIC_PRESENTATION_REPRESENTATION", StringComparison.OrdinalIgnoreCase))
						continue;

					items = presentationLayerAssigment.getAggregate("items");
					if (items == null)
						continue;

					loadColorInformation(items);
				}
			}
			else	if ((items = converter.getRoseDesign().findAggregate("styled_item")) != null)
			{
				// Reached only when the presentation aggregate is null, not when it is empty.
				loadColorInformation(items);
			}
		}

		/// <summary>
		/// Makes the mapped item's source representation a child inclusion of parent's workspace,
		/// placed by the mapping target and then the mapping origin.
		/// </summary>
		private void createParentChildRelationShip(com.renvonix.rose.RoseObject parent, com.renvonix.rose.RoseObject mappedItem, ImportFileOperationOptions importFileOptions, com.renvonix.utils.Profile userProfile,
						com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			// Both lookups go through shapeDefRepGeometricRepresentationMap; a representation with
			// no entry gives null and the later getObject calls fail.
			com.renvonix.rose.RoseObject parentGeometricRep = (com.renvonix.rose.RoseObject) shapeDefRepGeometricRepresentationMap.@get(parent);
			com.renvonix.rose.RoseObject mappingTarget = mappedItem.getObject("mapping_target");
			com.renvonix.rose.RoseObject mappingSource = mappedItem.getObject("mapping_source");
			com.renvonix.rose.RoseObject mappingSourceOrigin = mappingSource.getObject("mapping_origin");
			com.renvonix.rose.RoseObject mappingSourceGeometricRepresentation = mappingSource.getObject("mapped_representation");
			com.renvonix.rose.RoseObject mappingSourceShapeRep = (com.renvonix.rose.RoseObject) shapeDefRepGeometricRepresentationMap.@get(mappingSourceGeometricRepresentation);

			// The order fixes the order in which applyInclusionTransform multiplies the two
			// placements.
			Array transformItems = new Array();
			transformItems.@add(mappingTarget);
			transformItems.@add(mappingSourceOrigin);

			// Get the parent workspace
			DesignWorkspace parentWorkspace = (DesignWorkspace) shapeDefRepWorkspaceMap.@get(parentGeometricRep);
			// Workspaces are made on first use and cached, so a source mapped several times is
			// shared by every parent that maps it.
			if (parentWorkspace == null)
			{
				parentWorkspace = null;
				parentWorkspace = createWorkspaceForShapeRep(parentGeometricRep.getObject("used_representation"), null, importFileOptions, userProfile, busyBodyKey);
				shapeDefRepWorkspaceMap.put(parentGeometricRep, parentWorkspace);
			}

			// Get the shape rep workspace
			DesignWorkspace sourceGeometricRepWorkspace = (DesignWorkspace) shapeDefRepWorkspaceMap.@get(mappingSourceShapeRep);
			if (sourceGeometricRepWorkspace == null)
			{
				sourceGeometricRepWorkspace = null;
				sourceGeometricRepWorkspace = createWorkspaceForShapeRep(mappingSourceShapeRep.getObject("used_representation"), null, importFileOptions, userProfile, busyBodyKey);
				shapeDefRepWorkspaceMap.put(mappingSourceShapeRep, sourceGeometricRepWorkspace);
			}

			DesignAssembly parentAssembly = null;
			// A parent that was built as a part is wrapped in a new assembly, as buildUpAssembly
			// does, because the insert below needs an assembly.
			if (parentWorkspace.getOwnedDesignLocal() is DesignAssembly)
				parentAssembly = (DesignAssembly) parentWorkspace.getOwnedDesignLocal();
			else
			{
				parentWorkspace = wrapPartInAssembly(parentGeometricRep, parentWorkspace, userProfile);
				parentAssembly = (DesignAssembly) parentWorkspace.getOwnedDesignLocal();
			}

			// The inclusion refers to the source workspace's current version at this moment.
			DesignInclusion inclusion = new DesignInclusion(parentAssembly, sourceGeometricRepWorkspace.getCurrentVersion());
			applyInclusionTransform(inclusion, transformItems);

			parentAssembly.insertInclusion(parentAssembly.getInclusions().size(), inclusion);

			// These sets feed getRootWorkspace: a workspace added as a parent but never as a child
			// becomes a root candidate.
			this.relatingWorkspaces.@add(parentWorkspace);
			this.relatedWorkspaces.@add(sourceGeometricRepWorkspace);
		}

		/// <summary>
		/// Visits every mapped_item inside every advanced_brep_shape_representation; other item
		/// types are ignored here.
		/// </summary>
		private void buildUpMappedItemAssembly(ImportFileOperationOptions importFileOptions, com.renvonix.utils.Profile userProfile, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			// A model without this aggregate gives null here, and the loop would fail on it.
			com.renvonix.rose.RoseAggregate advancedBrepShapeRepresentations = ownedDesign.findAggregate("advanced_brep_shape_representation");
			for(int i = 0; i < advancedBrepShapeRepresentations.getCount(); ++i)
			{
				com.renvonix.rose.RoseObject advancedBrepShapeRepresentation = advancedBrepShapeRepresentations.getObject(i);
				com.renvonix.rose.RoseAggregate representationItems = advancedBrepShapeRepresentation.getAggregate("items");
				for(int j = 0; j < representationItems.getCount(); ++j)
				{
					com.renvonix.rose.RoseObject representationItem = representationItems.getObject(j);
					if (representationItem.name.ToLower() == "mapped_item")
					{
						this.createParentChildRelationShip(advancedBrepShapeRepresentation, representationItem, importFileOptions, userProfile, busyBodyKey);
					}
				}
			}
		}

		#endregion AP214 support

		/// <summary>
		/// Picks which side of the representation relation stands for the product definition: rep_2
		/// when isING is true, as for the parent in buildUpAssembly, and rep_1 otherwise; the
		/// result goes through shapeDefRepGeometricRepresentationMap.
		/// </summary>
		private com.renvonix.rose.RoseObject resolveShapeRepConflict(com.renvonix.rose.RoseObject cdsr, com.renvonix.rose.RoseObject productDefinition, bool isING)
		{
			com.renvonix.rose.RoseObject representationRelation = cdsr.getObject("representation_relation");
			com.renvonix.rose.RoseObject representationRelationRep1 = representationRelation.getObject("rep_1");
			com.renvonix.rose.RoseObject representationRelationRep2 = representationRelation.getObject("rep_2");
			com.renvonix.rose.RoseObject modelOwner;

			if (isING)
			{
				modelOwner = (com.renvonix.rose.RoseObject) shapeDefRepGeometricRepresentationMap.@get(representationRelationRep2);
			}
			else
			{
				modelOwner = (com.renvonix.rose.RoseObject) shapeDefRepGeometricRepresentationMap.@get(representationRelationRep1);
			}
			return modelOwner;
		}
		/// <summary>
		/// Gives a design its own copy of its Product when another design already claimed the same
		/// Product; the first design to be checked keeps the original.
		/// </summary>
		private void resolveProductDefinitionConflict(DesignWorkspace rootWorkspace, bool recurse)
		{
			// conflicts is created once and never cleared, so claims from earlier calls still
			// count.
			if (conflicts == null)
				conflicts = new HashMap();

			Design rootDesign = rootWorkspace.getOwnedDesignLocal();
			if (rootDesign is DesignAssembly)
			{
				// Children are checked before their parent, so on a shared Product the deepest
				// first-visited design keeps the original and the parent gets the copy.
				if (recurse)
				{
					com.fenvovio.jgl.Sequence inclusions = ((DesignAssembly) rootDesign).getInclusions();
					for(int i = 0; i < inclusions.size(); ++i)
					{
						DesignInclusion inc = (DesignInclusion) inclusions.at(i);
						DesignWorkspace incWorkspace = (DesignWorkspace) converter.getTargetSession().getSessionBroker().findWorkspaceForVersion(inc.getVersion());
						this.resolveProductDefinitionConflict(incWorkspace, recurse);
					}
				}
			}

			// The design's Product, as set during the build, is the key.
			com.renvonix.design.StepPDM.Product product = rootDesign.getProduct();

			Object mapResult = conflicts.@get(product);
			if (mapResult == null)
			{
				conflicts.put(product, rootDesign);
			}
			else
			{
				// Seeing the same design twice, as when updateVersionReferences revisits it, does
				// not count as a conflict.
				if (mapResult != rootDesign)
				{
					// MemberwiseClone makes a shallow copy, so the clone shares the original's
					// referenced objects; only its name is changed, to the workspace name.
					com.renvonix.design.StepPDM.Product newProduct = (com.renvonix.design.StepPDM.Product)product.MemberwiseClone();
					newProduct.setName(rootDesign.getWorkspace().getName());
					rootDesign.setProduct(newProduct);
				}
			}
		}

		/// <summary>
		/// Reads the two placements of an item defined transformation and applies them in order,
		/// first transform_item_1 then transform_item_2.
		/// </summary>
		private void applyInclusionTransform(DesignInclusion currentInclusion, com.renvonix.rose.RoseObject itemDefinedTransformation)
		{
			com.fenvovio.jgl.Sequence itemDefinedTransformationList = new Array();
			itemDefinedTransformationList.@add(itemDefinedTransformation.getObject("transform_item_1"));
			itemDefinedTransformationList.@add(itemDefinedTransformation.getObject("transform_item_2"));
			applyInclusionTransform(currentInclusion, itemDefinedTransformationList);

		}

		/// <summary>
		/// Builds one rigid transform per placement and multiplies them in list order into a single
		/// transform for the inclusion.
		/// </summary>
		private void applyInclusionTransform(DesignInclusion currentInclusion, Sequence itemDefinedTransformationList)
		{
			TransformXYZ transform = null;
			for(int i = 0; i < itemDefinedTransformationList.size(); ++i)
			{
				com.renvonix.rose.RoseObject itemDefinedTransformation = (com.renvonix.rose.RoseObject) itemDefinedTransformationList.at(i);
				// The location must hold three coordinates, read as the placement's origin.
				com.renvonix.rose.RoseObject itemDefinedTransformationItem1 = itemDefinedTransformation.getObject("location");
				com.renvonix.rose.RoseAggregate itemDefinedTransformationItem1Coordinates = itemDefinedTransformationItem1.getAggregate("coordinates");
				double currentInclusionOriginX = itemDefinedTransformationItem1Coordinates.getDouble(0);
				double currentInclusionOriginY = itemDefinedTransformationItem1Coordinates.getDouble(1);
				double currentInclusionOriginZ = itemDefinedTransformationItem1Coordinates.getDouble(2);
				com.renvonix.geometry.PointXYZ currentInclusionOrigin = new com.renvonix.geometry.PointXYZ(currentInclusionOriginX,
															   currentInclusionOriginY,
															   currentInclusionOriginZ);

				// placement 1 -------

				com.renvonix.rose.RoseObject itemDefinedTransformationItem1ZDirection = itemDefinedTransformation.getObject("axis");
				// ref_direction supplies the X axis and axis the Z axis; without them the defaults
				// are X (1,0,0) and Z (0,0,1).
				com.renvonix.rose.RoseObject itemDefinedTransformationItem1XDirection = itemDefinedTransformation.getObject("ref_direction");
				com.renvonix.rose.RoseAggregate itemDefinedTransformationItem1ZCoordinates = itemDefinedTransformationItem1XDirection != null ? itemDefinedTransformationItem1XDirection.getAggregate("direction_ratios") : null;
				// The aggregate read from ref_direction feeds the X direction, despite its name.
				double currentInclusionXZDirectionX = itemDefinedTransformationItem1ZCoordinates != null ? itemDefinedTransformationItem1ZCoordinates.getDouble(0) : 1.0;
				double currentInclusionXZDirectionY = itemDefinedTransformationItem1ZCoordinates != null ? itemDefinedTransformationItem1ZCoordinates.getDouble(1) : 0.0;
				double currentInclusionXZDirectionZ = itemDefinedTransformationItem1ZCoordinates != null ? itemDefinedTransformationItem1ZCoordinates.getDouble(2) : 0.0;
				com.renvonix.geometry.VectorXYZ currentInclusionXDirection = new com.renvonix.geometry.VectorXYZ(currentInclusionXZDirectionX,
									   currentInclusionXZDirectionY,
									   currentInclusionXZDirectionZ).normalize();

				// The aggregate read from axis feeds the Z direction.
				com.renvonix.rose.RoseAggregate itemDefinedTransformationItem1XCoordinates = itemDefinedTransformationItem1ZDirection != null ? itemDefinedTransformationItem1ZDirection.getAggregate("direction_ratios") : null;
				double currentInclusionZDirectionX = itemDefinedTransformationItem1XCoordinates != null ? itemDefinedTransformationItem1XCoordinates.getDouble(0) : 0.0;
				double currentInclusionZDirectionY = itemDefinedTransformationItem1XCoordinates != null ? itemDefinedTransformationItem1XCoordinates.getDouble(1) : 0.0;
				double currentInclusionZDirectionZ = itemDefinedTransformationItem1XCoordinates != null ? itemDefinedTransformationItem1XCoordinates.getDouble(2) : 1.0;
				com.renvonix.geometry.VectorXYZ currentInclusionZDirection = new com.renvonix.geometry.VectorXYZ(currentInclusionZDirectionX,
									   currentInclusionZDirectionY,
									   currentInclusionZDirectionZ).normalize();
				// With no ref_direction, X is rebuilt to be perpendicular to Z instead of keeping
				// the (1,0,0) default, which may not be.
				if (itemDefinedTransformationItem1XDirection == null)
				{
					// The seed is (0,1,0) when Z lies on the x axis and (1,0,0) otherwise; its
					// projection on Z is then removed. Example: Z = (0.6,0,0.8) gives dot 0.6, X =
					// (0.64,0,-0.48), normalized to (0.8,0,-0.6), which is perpendicular to Z.
					double defaultX = (currentInclusionZDirection.y == 0 && currentInclusionZDirection.z == 0) ? 0.0 : 1.0;
					double defaultY = 1.0 - defaultX;
					double dot = defaultX * currentInclusionZDirection.x + defaultY * currentInclusionZDirection.y;
					currentInclusionXDirection = new com.renvonix.geometry.VectorXYZ(defaultX - dot * currentInclusionZDirection.x,
									   defaultY - dot * currentInclusionZDirection.y,
									   -dot * currentInclusionZDirection.z).normalize();
				}

				// Y is Z cross X, completing a right-handed frame when X and Z are unit and
				// perpendicular.
				com.renvonix.geometry.VectorXYZ currentInclusionYDirection = currentInclusionZDirection.crossProduct(currentInclusionXDirection);
				com.renvonix.geometry.TransformXYZ transform2 = new com.renvonix.geometry.TransformXYZ(currentInclusionXDirection.x,
											currentInclusionXDirection.y, currentInclusionXDirection.z,
											currentInclusionYDirection.x, currentInclusionYDirection.y, currentInclusionYDirection.z,
											currentInclusionZDirection.x, currentInclusionZDirection.y, currentInclusionZDirection.z,
											currentInclusionOriginX, currentInclusionOriginY, currentInclusionOriginZ);

				// The first placement is taken as is; each later one is multiplied onto the
				// running transform.
				if (transform == null)
				{
					transform = transform2;
				}
				else
				{
					transform = transform.multiply(transform2);
				}

			}
			// An empty placement list would leave the transform null here.
			currentInclusion.applyTransform(transform);
		}

		// Walk backwards thru external references and update them, second pass

		private void updateVersionReferences(DesignWorkspace workspace, DesignInclusion currentInclusion)
		{
			// A part that was wrapped in an assembly has the part's old version as key in
			// oldReferenceUpdatedWorkspaceMap and the wrapper as value; any other inclusion of
			// that version is pointed at the wrapper instead.
			Design design = workspace.getOwnedDesignLocal();
			if (design is DesignPart)
			{
				// Reached with a null inclusion when the root is a part, or on the recursive call
				// for a wrapper, so currentInclusion may be null here.
				RepositoryVersionReference cachedReference = currentInclusion.getVersion();
				DesignWorkspace goodWorkspace = (DesignWorkspace)oldReferenceUpdatedWorkspaceMap.@get(cachedReference);

				// The wrapper's own inclusion of the part, stored in goodReferenceInclusionMap,
				// must keep pointing at the part.
				if ((goodWorkspace != null) &&
					(currentInclusion != goodReferenceInclusionMap.@get(cachedReference)) &&
					(currentInclusion != null))
				{
					// Second pass aspects.
					updateVersionReferences(goodWorkspace, null);
					// And replace.
					currentInclusion.setVersion(goodWorkspace.getCurrentVersion());
				}
			}
			else if (design is DesignAssembly)
			{
				DesignAssembly assembly = (DesignAssembly)design;
				Sequence inclusions = assembly.getInclusions();
				for(int i = 0; i < inclusions.size(); ++i)
				{
					DesignInclusion inclusion = (DesignInclusion)inclusions.at(i);
					RepositoryVersionReference cachedReference = inclusion.getVersion();
					DesignWorkspace goodWorkspace = (DesignWorkspace)oldReferenceUpdatedWorkspaceMap.@get(cachedReference);

					// Inclusions with no wrapper, or the wrapper's own inclusion, are followed
					// into their current workspace; the others are followed into the wrapper and
					// then redirected to it.
					if ( (goodWorkspace == null) ||
						(inclusion == goodReferenceInclusionMap.@get(cachedReference)) )
					{
						// The workspace is found through the target session's broker, not through
						// the converter's registry.
						goodWorkspace = (DesignWorkspace)converter.getTargetSession().getSessionBroker().findWorkspaceForVersion(cachedReference);
						updateVersionReferences(goodWorkspace, inclusion);
					}
					else
					{
						// Second pass aspects to children.
						updateVersionReferences(goodWorkspace, inclusion);
						// And replace.
						inclusion.setVersion(goodWorkspace.getCurrentVersion());
					}
				}
			}

			// Perform a cleanup just to make sure we didn't miss something
			resolveProductDefinitionConflict(workspace, false);
		}

		/// <summary>
		/// Wraps the part workspace of parentGeometricRep in a new assembly and returns the
		/// assembly's workspace.
		/// </summary>
		private DesignWorkspace wrapPartInAssembly(com.renvonix.rose.RoseObject parentGeometricRep, DesignWorkspace parentWorkspace, com.renvonix.utils.Profile userProfile)
		{
			// Any wrap means earlier inclusions of this part may now point at the wrong workspace,
			// which getAPAssemblyWorkspace checks to run updateVersionReferences.
			referencesNeedUpdate = true;
			String workspaceName = parentWorkspace.getName();
			// The wrapper is named "assembly"; the part's name is kept under the DEFAULT_NAME
			// property on both workspaces.
			DesignWorkspace newParentWorkspace = loadAssemblyIntoNewWorkspace(parentGeometricRep.getObject("used_representation"),
								   "assembly", userProfile);
			shapeDefRepWorkspaceMap.put(parentGeometricRep, newParentWorkspace);
			// DEFAULT_NAME is the string "name", used here as a property key.
			parentWorkspace.setProperty(DEFAULT_NAME, workspaceName);
			newParentWorkspace.setProperty(DEFAULT_NAME, workspaceName);

			DesignAssembly newCurrentAssembly = (DesignAssembly) newParentWorkspace.getOwnedDesignLocal();
			DesignInclusion oldExisitng = new DesignInclusion(newCurrentAssembly, parentWorkspace.getCurrentVersion());
			// The part goes in at index 0, so it is always the first inclusion of the wrapper.
			newCurrentAssembly.insertInclusion(0, oldExisitng);
			// Records the one inclusion that must keep the part's version when
			// updateVersionReferences redirects the others.
			goodReferenceInclusionMap.put(oldExisitng.getVersion(), oldExisitng);

			// From here on, the part's old version is treated as standing for the wrapper.
			oldReferenceUpdatedWorkspaceMap.put(parentWorkspace.getCurrentVersion(), newParentWorkspace);
			return newParentWorkspace;
		}

		/// <summary>
		/// Builds the product tree from every context_dependent_shape_representation: each
		/// next_assembly_usage_occurrence becomes an inclusion of the child's workspace in the
		/// parent's assembly, placed by the relation's transformation operator; other occurrence
		/// types add nothing.
		/// </summary>
		private void buildUpAssembly(ImportFileOperationOptions importFileOptions, com.renvonix.utils.Profile userProfile, com.renvonix.utils.IBusyBodyContextObject busyBodyKey)
		{
			com.renvonix.rose.RoseAggregate cdsrs = ownedDesign.findAggregate("context_dependent_shape_representation");
			if(cdsrs != null)
			{
				try
				{
					// Progress is counted per shape representation, including ones that add
					// nothing.
					int count = cdsrs.getCount();
					if (busyBodyKey != null)
						BusyBodyManager.start(busyBodyKey, count);
					for(int i = 0; i < count; ++i)
					{
						com.renvonix.rose.RoseObject cdsr = cdsrs.getObject(i);
						// Each link here is a select unwrapped through getAttribute(); a missing
						// link throws, and the finally block still stops progress.
						com.renvonix.rose.RoseObject representationRelationship = cdsr.getObject("represented_product_relation");
						com.renvonix.rose.RoseObject representationRelationshipDefinition = representationRelationship.getObject("definition");
						com.renvonix.rose.RoseObject productDefintionRelationship = representationRelationshipDefinition.getObject(representationRelationshipDefinition.getAttribute());
						com.renvonix.rose.RoseObject nextAssemblyUsageOccurence = productDefintionRelationship.getObject(productDefintionRelationship.getAttribute());

						// we only want to handle assemblies
						if (nextAssemblyUsageOccurence.name.ToLower() == "next_assembly_usage_occurrence")
						{

							DesignAssembly currentAssembly = null;

							com.renvonix.rose.RoseObject relatingProductDefinition = nextAssemblyUsageOccurence.getObject("relating_product_definition");
							// A parent listed in productDefinitionConflictMap is found from the
							// relation's rep_2 through resolveShapeRepConflict; otherwise through
							// shapeDefRepProductMap.
							com.renvonix.rose.RoseObject parentGeometricRep = (productDefinitionConflictMap.@get(relatingProductDefinition) != null) ? resolveShapeRepConflict(cdsr, relatingProductDefinition, true) : (com.renvonix.rose.RoseObject)(shapeDefRepProductMap.@get(relatingProductDefinition));
							// Get the parent workspace
							DesignWorkspace parentWorkspace = (DesignWorkspace) shapeDefRepWorkspaceMap.@get(parentGeometricRep);
							// Workspaces are created on first sight and cached, so one product
							// used under several parents is one shared workspace included several
							// times.
							if (parentWorkspace == null)
							{
								parentWorkspace = createWorkspaceForShapeRep(parentGeometricRep.getObject("used_representation"), cdsr, importFileOptions, userProfile, busyBodyKey);
								shapeDefRepWorkspaceMap.put(parentGeometricRep, parentWorkspace);
							}
							// A parent that was built as a part is replaced by a wrapping
							// assembly, since only assemblies hold inclusions; the wrap is
							// recorded for updateVersionReferences.
							if (parentWorkspace.getOwnedDesignLocal() is DesignAssembly)
							{
								currentAssembly = (DesignAssembly) parentWorkspace.getOwnedDesignLocal();
							}
							else
							{
								parentWorkspace = wrapPartInAssembly(parentGeometricRep, parentWorkspace, userProfile);
								currentAssembly = (DesignAssembly) parentWorkspace.getOwnedDesignLocal();

							}

							com.renvonix.rose.RoseObject relatedProductDefinition = nextAssemblyUsageOccurence.getObject("related_product_definition");


							com.renvonix.rose.RoseObject childGeometricRep = null;
							// A conflicting child is resolved from the relation's rep_1.
							if (productDefinitionConflictMap.@get(relatedProductDefinition) == null)
							{
								childGeometricRep = (com.renvonix.rose.RoseObject)(shapeDefRepProductMap.@get(relatedProductDefinition));
							}
							else
							{
								childGeometricRep = resolveShapeRepConflict(cdsr, relatedProductDefinition, false);
							}

							// Get the child workspace
							DesignWorkspace currentWorkspace = (DesignWorkspace) shapeDefRepWorkspaceMap.@get(childGeometricRep);
							if (currentWorkspace == null)
							{
								currentWorkspace = createWorkspaceForShapeRep(childGeometricRep.getObject("used_representation"), cdsr, importFileOptions, userProfile, busyBodyKey);
								shapeDefRepWorkspaceMap.put(childGeometricRep, currentWorkspace);
							}

							// The inclusion takes the child's current version at this moment,
							// which is why later wraps need updateVersionReferences.
							DesignInclusion currentInclusion = new DesignInclusion(currentAssembly, currentWorkspace.getCurrentVersion());

							// The transformation operator is a select; the object it holds
							// supplies transform_item_1 and transform_item_2.
							com.renvonix.rose.RoseObject representationRelation = cdsr.getObject("representation_relation");
							com.renvonix.rose.RoseObject transformOperator = representationRelation.getObject("transformation_operator");
							com.renvonix.rose.RoseObject itemDefinedTransformation = transformOperator.getObject(transformOperator.getAttribute());

							applyInclusionTransform(currentInclusion, itemDefinedTransformation);

							// Add current inclusion to current assembly
							currentAssembly.insertInclusion(currentAssembly.getInclusions().size(), currentInclusion);

							//the links between shape reps they guarantee are bidirectional
							//which is why we only add them in one direction
							this.relatingWorkspaces.@add(parentWorkspace);
							this.relatedWorkspaces.@add(currentWorkspace);
						}
						// Progress advances for every shape representation, whether or not it was
						// an assembly usage.
						if (busyBodyKey != null)
							BusyBodyManager.consume(busyBodyKey);
					}
				}
				finally
				{
					// Runs even when a shape representation throws, so progress is always stopped.
					if (busyBodyKey != null)
						BusyBodyManager.stop(busyBodyKey);
				}
			}
		}

		// creating top level assembly
		private DesignWorkspace getRootWorkspace(com.renvonix.utils.Profile userProfile)
		{
			// Parents that never appear as children are the roots. Example: A includes B and B
			// includes C gives relating {A,B} minus related {B,C} = {A}.
			HashSet set = relatingWorkspaces.difference(relatedWorkspaces);
			ForwardIterator iterator = set.start();
			DesignWorkspace rootWorkspace;
			// A single root is returned as is; zero or several roots go under a new assembly named
			// DEFAULT_NAME, which stays empty when there are none.
			if (set.size() == 1)
			{
				rootWorkspace = (DesignWorkspace)iterator.@get();
			}
			else
			{
				// Roots are included in the set's iteration order.
				DesignWorkspace newRootWorkspace = DesignWorkspace.newEmptyAssemblyWorkspace(userProfile, converter.newTemporaryVersion(DEFAULT_NAME), DEFAULT_NAME);
				DesignAssembly newRootAssembly = (DesignAssembly) newRootWorkspace.getOwnedDesignLocal();
				while(iterator.hasMoreElements())
				{
					DesignWorkspace orphanWorkspace = (DesignWorkspace)iterator.nextElement();
					DesignInclusion orphanInclusion = new DesignInclusion(newRootAssembly, orphanWorkspace.getCurrentVersion());
					newRootAssembly.insertInclusion(newRootAssembly.countInclusions() ,orphanInclusion);
				}
				rootWorkspace = newRootWorkspace;
			}
			return rootWorkspace;
		}

		/// <summary>
		/// Maps each used representation to a workspace the AP214 converter's external reference
		/// broker already holds; other converters skip this.
		/// </summary>
		private void checkForExternalReferences()
		{
			// Only an AP214Converter has an external reference broker.
			if (!(converter is AP214Converter)) return;

			com.renvonix.rose.RoseAggregate properties = this.ownedDesign.findAggregate("property_definition_representation");

			ExternalReferenceBroker externalReferenceBroker = null;
			// The aggregate must exist and be named property_definition_representation, compared
			// without case, or nothing is recorded.
			if ((null != properties && System.String.Equals(properties.name, "property_definition_representation", StringComparison.OrdinalIgnoreCase)))
			{
				externalReferenceBroker = ((AP214Converter) converter).getExternalReferenceBroker();
			}
			else
			{
				return;
			}


			for(int i = 0; i < properties.getCount(); ++i)
			{
				com.renvonix.rose.RoseObject currentProperty = properties.getObject(i);
				com.renvonix.rose.RoseObject usedRepresentation = currentProperty.getObject("used_representation");

				if (null != currentProperty)
				{
					com.renvonix.rose.RoseObject propertyDefinition = currentProperty.getObject("definition");

					if (null != propertyDefinition)
					{
						// Bring us down one level
						com.renvonix.rose.RoseObject definition = propertyDefinition.getObject(propertyDefinition.getAttribute());
						// Each level below is again a select, reached through getAttribute().
						com.renvonix.rose.RoseObject propertyDefinitionInstanceRelationShip = definition.getObject("definition");
						com.renvonix.rose.RoseObject shapeRepresentationRelationship = propertyDefinitionInstanceRelationShip.getObject(propertyDefinitionInstanceRelationShip.getAttribute());
						// The broker is asked by the shape representation relationship; a null
						// answer records nothing.
						com.renvonix.design.server.DesignWorkspace workspace = externalReferenceBroker.getWorkspace(shapeRepresentationRelationship);
						if (null != workspace)
						{
							this.shapeRepExternallyReferencedWorkspaceMap.put(usedRepresentation, workspace);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a part from one representation, or an assembly of parts when the representation
		/// has more than one solid item and multipleLumpBodiesAsAssemblies is set.
		/// </summary>
		public DesignWorkspace loadPartIntoNewWorkspace(com.renvonix.rose.RoseObject body, System.String workspaceName, ImportFileOperationOptions importFileOptions,
				com.renvonix.utils.Profile userProfile, bool isPart) 
		{
			DesignWorkspace workspace;
			// multiLumpBody is checked first, so a null body still gets a part workspace.
			if (this.multiLumpBody(body) && this.multipleLumpBodiesAsAssemblies)
			{
				workspace = this.createAssemblyForShapeRepComponents(body, importFileOptions, userProfile, workspaceName, isPart);
			}
			else
			{
				workspace = DesignWorkspace.newEmptyPartWorkspace(converter.newTemporaryVersion(workspaceName), userProfile, workspaceName, false);
				// Registering before the null check means a null body still yields a registered,
				// empty part workspace.
				converter.registerWorkspace(workspace);

				if (body == null) return (workspace);
				DesignPart partentry = (DesignPart) workspace.getOwnedDesignLocal();

				// Units are set before the import, using the override from importFileOptions,
				// which must not be null here.
				this.setLengthUnitProperty(body, workspace, importFileOptions.getOverrideUnits(), importFileOptions.getOverrideUnitsCode());

				// The import runs inside a permanent-state transaction that is closed before the
				// design state is made.
				TopologyTransaction utl = workspace.getTopologyContext().openPermanentStateTransaction();

				com.renvonix.engineering.ImportFileOperationReport importReport = new com.renvonix.engineering.ImportFileOperationReport();
				SolidBody solidBody = APConverter.importBodyFromStepAP203(body, partentry, importFileOptions, importReport);

				if (utl != null)
				    utl.close();

				com.renvonix.design.ops.ImportSTEPFileOperation importFileOperation =
												new com.renvonix.design.ops.ImportSTEPFileOperation(workspace, importFileOptions, importReport);
				importFileOperation.setSolidBody(solidBody, false);

				// The state is set as current and then applied, and apply() is skipped when no
				// state was made.
				DesignState state = partentry.newCurrentState(importFileOperation,
					com.renvonix.executive.locale.LString.getLocalizedString("SERVER_IMPORTED_STEP_FILE"));

				partentry.setCurrentState(state);
				if(state != null)
					state.apply();

				//apply the advanced face colors before this happens in the source
				//(bug 3870)
				this.setColor(body, workspace, null);
			}
			return (workspace);
		}

		/// <summary>
		/// True as soon as a second manifold_solid_brep, faceted_brep or brep_with_voids item is
		/// counted; null items are skipped and a null representation gives false.
		/// </summary>
		private bool multiLumpBody(com.renvonix.rose.RoseObject shapeRep)
		{
			if (shapeRep != null)
			{
				com.renvonix.rose.RoseAggregate shapeRepItems = shapeRep.getAggregate("items");
				int count = 0;
				if (shapeRepItems != null)
				{
					for(int i = 0; i < shapeRepItems.getCount(); ++i)
					{
						com.renvonix.rose.RoseObject temp = shapeRepItems.getObject(i);
						if (temp != null)
						{
							System.String entityName = temp.name;
							if ((entityName.ToLower() == "manifold_solid_brep") ||
								(entityName.ToLower() == "faceted_brep") ||
								(entityName.ToLower() == "brep_with_voids"))
								count++;

							// Returns at the second solid, so the rest of the items are not
							// examined.
							if (count > 1)
								return true;
						}
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Used both as a default workspace name and, in wrapPartInAssembly, as a property key.
        /// </summary>
        private static readonly string DEFAULT_NAME = "name";

		// CONSTANT DATA MEMBERS 
		// AP214 Defaults
		private static readonly int BLUE = unchecked((int)0xffff0000);
		/// <summary>
		/// These constants share the layout built in loadColorInformation, with the top byte 0xff
		/// and red lowest, so RED is 0xff0000ff and BLUE is 0xffff0000.
		/// </summary>
		private static readonly int GREEN = unchecked((int)0xff00ff00);
		private static readonly int RED = unchecked((int)0xff0000ff);
		private static readonly int YELLOW = unchecked((int)0xff00ffff);
		private static readonly int MAGENTA = unchecked((int)0xffff00ff);
		private static readonly int CYAN = unchecked((int)0xffffff00);
		private static readonly int BLACK = unchecked((int)0xff010101);
		private static readonly int WHITE = -1;
		/// <summary>
		/// Static and shared by all instances; built the first time a pre-defined colour is met.
		/// </summary>
		private static HashMap preDefinedColorMap;

		// FIELDS

		private RoseDesign ownedDesign;
		/// <summary>
		/// Converts and registers workspaces and gives the RoseDesign that colours are loaded from.
		/// </summary>
		private APConverter converter;
		/// <summary>
		/// Compared without case to "automotive_design" to pick how definitions are reached.
		/// </summary>
		private String schemaName;
		private HashMap shapeDefRepProductMap;
		private HashMap shapeDefRepGeometricRepresentationMap;
		/// <summary>
		/// Caches one workspace per shape representation so that shared children are built once.
		/// </summary>
		private HashMap shapeDefRepWorkspaceMap;
		private HashMap shapeRepBodyRepMap;
		/// <summary>
		/// Workspaces that received a child inclusion; paired with relatedWorkspaces to find roots.
		/// </summary>
		private HashSet relatingWorkspaces;
		/// <summary>
		/// Workspaces that were included as children; any workspace here cannot be a root.
		/// </summary>
		private HashSet relatedWorkspaces;
		private Sequence shapeRepRels;
		/// <summary>
		/// Written to the root design and checked against zero in getAPAssemblyWorkspace.
		/// </summary>
		private int numberSolids = 0;
		/// <summary>
		/// Maps each base name to the count of times it has been requested, for getUniqueName.
		/// </summary>
		private HashMap uniqueNameMap;
		/// <summary>
		/// One shared Integer stored as the first count for every new name.
		/// </summary>
		private java.lang.Integer ONE = new java.lang.Integer(1);
		/// <summary>
		/// Read by buildUpAssembly to decide whether a product definition needs
		/// resolveShapeRepConflict.
		/// </summary>
		private HashMap productDefinitionConflictMap;

		/// <summary>
		/// Maps each brep to its colour Integer; rebuilt by loadColorInformation.
		/// </summary>
		private HashMap manifoldSolidBrepColorMap;
		private bool useExternalReferences;
		/// <summary>
		/// Maps a wrapped part's old version to the wrapper's own inclusion of that part, which
		/// must not be redirected.
		/// </summary>
		private HashMap goodReferenceInclusionMap;
		/// <summary>
		/// Maps a wrapped part's old version to the wrapping assembly workspace.
		/// </summary>
		private HashMap oldReferenceUpdatedWorkspaceMap;
		/// <summary>
		/// Set by wrapPartInAssembly and not cleared by initializeMaps.
		/// </summary>
		private bool referencesNeedUpdate = false;
		/// <summary>
		/// Maps each Product to the first design that claimed it in
		/// resolveProductDefinitionConflict.
		/// </summary>
		private HashMap conflicts;
		private bool multipleLumpBodiesAsAssemblies = true; // This flag controls whether or not multi lumped bodies
		// are represented as Assemblies with Parts as lumps or
		// Parts with lumps converted to compatible lumps.
		private HashMap shapeRepExternallyReferencedWorkspaceMap;
		private int loadedWorkspaces;
		private int shapeDefReps;
		/// <summary>
		/// Holds one entry per Product already given to a design, for isProductUnique.
		/// </summary>
		private HashMap uniqueProductVerificationMap;
		
		/// <summary>
		/// Cursor into the topology container shared by getNextSolidBody; reset per call of
		/// createAssemblyForShapeRepComponents.
		/// </summary>
		private int bodyIndex;
	}
}

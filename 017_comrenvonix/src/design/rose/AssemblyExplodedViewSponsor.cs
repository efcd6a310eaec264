/*
 * Maps assembly design objects to and from the converter's entity model, in which each sponsor
 * writes an object's fields into a RoseObject on export and rebuilds the object from one on
 * import. AssemblyExplodedViewSponsor writes a view's name, id and flags plus three aggregates:
 * members, their info holders and step holders. On import it pairs members with info holders by
 * position, then either restores the saved steps or builds one step for each info holder that has
 * trail segments. The Associate sponsors share AssociateMateOperationSponsor, which routes the
 * mate import hook to a narrower factory that each subclass fills in with its own operation type.
 * AtEdgeParameterPointProducerSponsor and AxisAnglePlaneConstraintOperationSponsor handle a
 * reference-geometry producer and a constraint operation, and like the Associate sponsors they
 * take the workspace from the sponsor registered as "DesignWorkspace" at import time.
 */
using System;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	
	/// <summary>
	/// Converts AssemblyExplodedView objects to and from "AssemblyExplodedView" entities. The
	/// attribute and aggregate names written in exportObject must match the ones read back in
	/// importObject, or a round trip loses data.
	/// </summary>
	public class AssemblyExplodedViewSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		/// <summary>
		/// Registers this sponsor with the converter for the AssemblyExplodedView type under the
		/// entity name "AssemblyExplodedView".
		/// </summary>
		public AssemblyExplodedViewSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.server.AssemblyExplodedView)),
				"AssemblyExplodedView")
		{
		}
		
		/// <summary>
		/// Writes the view's scalar fields first and then its three collections as typed
		/// aggregates, which importObject reads back by the same names.
		/// </summary>
		[JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The cast assumes the converter only passes AssemblyExplodedView instances here; any
			// other type throws InvalidCastException.
			com.renvonix.design.server.AssemblyExplodedView viewDef = (com.renvonix.design.server.AssemblyExplodedView) source;
			
			entity.putString(viewDef.getName(), "name");
			// The Guid is stored as its string form, and importObject parses it back with the Guid
			// string constructor.
			entity.putString(viewDef.getId().ToString(), "guid");
			entity.putBoolean(viewDef.getGlobalTrailVisibility(), "trailVisibility");
			entity.putBoolean(viewDef.isAutoExploded(), "isAutoExploded");
			
			// cleanupMembers runs before the members and info holders are enumerated, so the
			// exported lists show the view as it is after that call.
			viewDef.cleanupMembers();
			// The two enumerations are drained into SLists below because newExportAggregate is
			// given sequences. The step holders already come back as a Sequence and are passed on
			// as they are.
			Enumeration memberInfoHoldersEnum = viewDef.getAllMemberInfoHolders();
			Enumeration memberEnum = viewDef.getAllMembers();
			SList memberInfoHoldersList = new SList();
			SList memberList = new SList();
			Sequence sEHoldersList = null;
			sEHoldersList = viewDef.getAllStepInfoHolders();
			// Add member info holders to the list from enumeration
			while (memberInfoHoldersEnum.hasMoreElements() == true)
			{
				// importObject pairs the i-th member with the i-th info holder, so this list and
				// the member list are expected to line up by position.
				memberInfoHoldersList.add(memberInfoHoldersEnum.nextElement());
			}
			// Add members to the list from enumeration
			while (memberEnum.hasMoreElements() == true)
			{
				// Keeps the enumeration order, which is the order the members are written and
				// later re-added to the view.
				memberList.add(memberEnum.nextElement());
			}

			// Save out the member in a aggregate
			entity.putAggregate(this.newExportAggregate("DesignMember", memberList), "membersInMap");
			// Info holders go out as "DesignMemberExplodedViewInfoHolder" entities, in the same
			// order as the members.
			entity.putAggregate(this.newExportAggregate("DesignMemberExplodedViewInfoHolder", memberInfoHoldersList), 
				"memberInfoHoldersInMap");
			// The step holders are written last. importObject treats a missing
			// "explodedStepInfoHolderList" as a signal to build steps from the trails instead.
			entity.putAggregate(this.newExportAggregate("ExplodedStepInfoHolder", sEHoldersList), 
				"explodedStepInfoHolderList");
		}
		
		/// <summary>
		/// Rebuilds the view in three stages: scalar fields, then member and info-holder pairs,
		/// then steps. The steps must come last, because step restoration looks up info holders by
		/// member in the view.
		/// </summary>
		[JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			bool trailVisibility = entity.getBoolean("trailVisibility");
			bool isAutoExploded = entity.getBoolean("isAutoExploded");
			// Parses the Guid back from the string written by exportObject.
			com.renvonix.utils.Guid guid = new com.renvonix.utils.Guid(entity.getString("guid"));
			System.String name = entity.getString("name");
			
			// retrieves from the teh entity the member list
			com.renvonix.rose.RoseAggregate memberList = entity.getAggregate("membersInMap");
			// Holder aggregates are read under the same names used in exportObject.
			com.renvonix.rose.RoseAggregate memberInfoHoldersList = entity.getAggregate("memberInfoHoldersInMap");
			// This aggregate may be absent, in which case it is null here and the fallback branch
			// below builds the steps.
			com.renvonix.rose.RoseAggregate sEHoldersList = entity.getAggregate("explodedStepInfoHolderList");
			// Create AssemblyExplodedView
			com.renvonix.design.server.AssemblyExplodedView viewDef = 
				new com.renvonix.design.server.AssemblyExplodedView(null);
			// The view is constructed with null and then filled in through setters with the stored
			// name, id and flags.
			viewDef.setName(name);
			viewDef.setId(guid);
			viewDef.setAutoExploded(isAutoExploded);
			viewDef.setGlobalTrailVisibility(trailVisibility);
			
			// reinserts each member and its info holder
			int count = memberList.getCount();
			// Holds the info-holder count; the loop below is bounded by the member count.
			int size = memberInfoHoldersList.getCount();
			// Walks both aggregates with one index, so the holder aggregate needs at least as many
			// entries as the member aggregate. For example, 3 members and 3 holders give the pairs
			// (0,0), (1,1) and (2,2).
			for (int i = 0; i < count; i++)
			{
				// getImportObject resolves the nested entity to its imported object, so the same
				// entity gives back the same instance that other references use.
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)
						getImportObject(memberList.getObject(i));
				com.renvonix.design.server.DesignMemberExplodedViewInfoHolder designMemberInfoHolder = 
					(com.renvonix.design.server.DesignMemberExplodedViewInfoHolder)
						getImportObject(memberInfoHoldersList.getObject(i));
				// update the member in the info holder, we saved the single reference so that the info
				// holder and the map can reference the member		
				designMemberInfoHolder.setMember(designMember);
				// Registers the pair, which makes getMemberInfoHolder(designMember) work for the
				// step loop further down.
				viewDef.addMember(designMember, designMemberInfoHolder);
			}
			
		
			// If we have exploded step info holders read them and add to
			// the view
			if (sEHoldersList != null)
			{
				// Restores each saved step and re-links it to the view and to the info holders of
				// its members.
				int size2 = sEHoldersList.getCount();
				// Steps are added in aggregate order, which keeps the saved sequence of steps.
				for (int i = 0; i < size2; i++)
				{
					com.renvonix.design.server.ExplodedStepInfoHolder sEHolder = (com.renvonix.design.server.ExplodedStepInfoHolder)
						getImportObject(sEHoldersList.getObject(i));
					
					int designMemCount = 0;
					// The step holder arrives with its DesignMember list filled in, but not its
					// info-holder links, which are rebuilt here.
					Sequence designMemList = sEHolder.getDesignMembers();
					designMemCount = designMemList.size();
					for (int j = 0; j < designMemCount; j++)
					{
						// Each element is cast to DesignMember; a non-member entry throws
						// InvalidCastException.
						com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)designMemList.at(j);
						// Looks the member up in the view filled by the first loop, so this works
						// only for members that were added there.
						sEHolder.addDesignMemberExplodedViewInfoHolder(viewDef.getMemberInfoHolder(designMember));
					}
					
					// The step is added to the view and the view is set as its owner, so the link
					// exists in both directions.
					viewDef.addStep(sEHolder);
					sEHolder.setOwnerView(viewDef);
				}
			}
			
			// Else we should create exploded steps from the loaded up DesignMemberExplodedViewInfoHolders
			else
			{
				// Used when the file has no step aggregate: every info holder whose trail has
				// segments gets its own step. For example, holders A (trail with 2 segments), B
				// (no trail) and C (0 segments) produce a single step, for A.
				Enumeration memberInfoHoldersEnum = viewDef.getAllMemberInfoHolders();
				
				// Verify we havea good set of member info holders, if not we have a problem to look at
				if (memberInfoHoldersEnum != null)
				{
					// Enumerates the info holders registered during the member loop, in the order
					// the view returns them.
					while (memberInfoHoldersEnum.hasMoreElements())
					{
						// Loop through the member info holders and get the trail definitions and
						// create new explodedStepInfoHolders
						com.renvonix.design.server.DesignMemberExplodedViewInfoHolder designMemInfoHolder = 
							(com.renvonix.design.server.DesignMemberExplodedViewInfoHolder)memberInfoHoldersEnum.nextElement();
						
						// Null entries are skipped rather than causing a failure.
						if (designMemInfoHolder != null)
						{
							// Only the local trail definition is checked; a step is built only
							// when it exists and has at least one segment.
							TrailDefinition trailDef = designMemInfoHolder.getTrailDefinitionLocal();
							
							if (trailDef != null && trailDef.getSegments() != null 
								&& trailDef.getSegments().size() > 0)
							{
								// Create a new list
								SList designMemList = new SList();
								// The new step's list holds just this one info holder.
								designMemList.pushBack(designMemInfoHolder);
								
								// Create a new step info hodler
								ExplodedStepInfoHolder stepHolder = new ExplodedStepInfoHolder(designMemList, 
									viewDef.getNextDefaultStepName(), null);
								
								// Links the step to the view, the view to the step, and the holder
								// back to its step. getNextDefaultStepName is called once per
								// created step, so each step is named when it is built.
								stepHolder.setOwnerView(viewDef);
								viewDef.addStep(stepHolder);
								designMemInfoHolder.setOwnerStep(stepHolder);
							}
						}
					}
				}
			}
			// Returns the rebuilt view. The null passed to its constructor is left unchanged here.
			return viewDef;
		}
	}
	
	
	/// <summary>
	/// Imports "AssociateAlongEdgePointOperation" entities; export uses the shared mate format from
	/// the base classes.
	/// </summary>
	public sealed class AssociateAlongEdgePointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateAlongEdgePointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateAlongEdgePointOperation)),
				"AssociateAlongEdgePointOperation")
		{
		}
		
		
		/// <summary>
		/// Builds the operation from the first proxy and the current import workspace only; the
		/// entity parameter is not read.
		/// </summary>
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			// Finds the workspace sponsor by its registered name; if that sponsor is not a
			// DesignWorkspaceSponsor, the cast throws.
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateAlongEdgePointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateAxisAnglePlaneOperation" entities using the first target proxy and the
	/// import workspace.
	/// </summary>
	public sealed class AssociateAxisAnglePlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateAxisAnglePlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateAxisAnglePlaneOperation)),
				"AssociateAxisAnglePlaneOperation")
		{
		}
		
		
		/// <summary>
		/// Like the other Associate factories, ignores the entity and passes only the first proxy
		/// on.
		/// </summary>
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateAxisAnglePlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateAxisPlaneAxisOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateAxisPlaneAxisOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateAxisPlaneAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateAxisPlaneAxisOperation)),
				"AssociateAxisPlaneAxisOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateAxisPlaneAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateCenterPointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateCenterPointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateCenterPointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateCenterPointOperation)),
				"AssociateCenterPointOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateCenterPointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateEdgeEndPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateEdgeEndPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateEdgeEndPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateEdgeEndPlaneOperation)),
				"AssociateEdgeEndPlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateEdgeEndPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Shared base for the Associate sponsors. Export is left to MateOperationSponsor, and import
	/// is narrowed to a factory that takes only the first target proxy.
	/// </summary>
	public abstract class AssociateMateOperationSponsor : MateOperationSponsor
	{
		/// <summary>
		/// Each subclass returns its own concrete operation from the entity and the first proxy.
		/// </summary>
		[JavaFlags(1028)]
		abstract public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy);
		
		/// <summary>
		/// Passes the converter, the handled class and the entity name through to
		/// MateOperationSponsor.
		/// </summary>
		public AssociateMateOperationSponsor(com.renvonix.rose.STEPConverter converter, Class SponsorClass, System.String entityName) : 
				base(converter, SponsorClass, entityName)
		{
		}
		
		/// <summary>
		/// Adds nothing to the base export, so Associate operations are written in the
		/// MateOperationSponsor format.
		/// </summary>
		[JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
		}
		
		/// <summary>
		/// secondProxyList is dropped here, so an Associate operation is rebuilt from the first
		/// proxy alone.
		/// </summary>
		[JavaFlags(4)]
		override public com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity, com.renvonix.design.ops.OperationTargetProxy firstProxy, Sequence secondProxyList)
		{
			return newImportAssociateMateOperation(entity, firstProxy);
		}
	}
	
	/// <summary>
	/// Imports "AssociateOffsetPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateOffsetPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateOffsetPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateOffsetPlaneOperation)),
				"AssociateOffsetPlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateOffsetPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateOffsetPointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateOffsetPointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateOffsetPointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateOffsetPointOperation)),
				"AssociateOffsetPointOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateOffsetPointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateOffsetPointPlaneOperation" entities from the first proxy and the
	/// workspace.
	/// </summary>
	public sealed class AssociateOffsetPointPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateOffsetPointPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateOffsetPointPlaneOperation)),
				"AssociateOffsetPointPlaneOperation")
		{
		}
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateOffsetPointPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateOneEdgeAxisOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateOneEdgeAxisOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateOneEdgeAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateOneEdgeAxisOperation)),
				"AssociateOneEdgeAxisOperation")
		{
		}
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateOneEdgeAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociatePlaneAxisPointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociatePlaneAxisPointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociatePlaneAxisPointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociatePlaneAxisPointOperation)),
				"AssociatePlaneAxisPointOperation")
		{
		}
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociatePlaneAxisPointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociatePointAxisPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociatePointAxisPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociatePointAxisPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociatePointAxisPlaneOperation)),
				"AssociatePointAxisPlaneOperation")
		{
		}
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociatePointAxisPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociatePointPlaneAxisOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociatePointPlaneAxisOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociatePointPlaneAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociatePointPlaneAxisOperation)),
				"AssociatePointPlaneAxisOperation")
		{
		}
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociatePointPlaneAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateRevolvedFaceAxisOperation" entities from the first proxy and the
	/// workspace.
	/// </summary>
	public sealed class AssociateRevolvedFaceAxisOperationSponsor : AssociateMateOperationSponsor
	{
		
		public AssociateRevolvedFaceAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateRevolvedFaceAxisOperation)),
				"AssociateRevolvedFaceAxisOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateRevolvedFaceAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTangentPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateTangentPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateTangentPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTangentPlaneOperation)),
				"AssociateTangentPlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTangentPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTangentSlopePlaneOperation" entities from the first proxy and the
	/// workspace.
	/// </summary>
	public sealed class AssociateTangentSlopePlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateTangentSlopePlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTangentSlopePlaneOperation)),
				"AssociateTangentSlopePlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTangentSlopePlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateThreePlanePointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateThreePlanePointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateThreePlanePointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateThreePlanePointOperation)),
				"AssociateThreePlanePointOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateThreePlanePointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateThreePointPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateThreePointPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateThreePointPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateThreePointPlaneOperation)),
				"AssociateThreePointPlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateThreePointPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateToroidPointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateToroidPointOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateToroidPointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateToroidPointOperation)),
				"AssociateToroidPointOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateToroidPointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTwoAxesPlaneOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateTwoAxesPlaneOperationSponsor : AssociateMateOperationSponsor
	{
		
		public AssociateTwoAxesPlaneOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTwoAxesPlaneOperation)),
				"AssociateTwoAxesPlaneOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTwoAxesPlaneOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTwoAxisPointOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateTwoAxisPointOperationSponsor : AssociateMateOperationSponsor
	{
		
		public AssociateTwoAxisPointOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTwoAxisPointOperation)),
				"AssociateTwoAxisPointOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTwoAxisPointOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTwoPlaneAxisOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateTwoPlaneAxisOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateTwoPlaneAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTwoPlaneAxisOperation)),
				"AssociateTwoPlaneAxisOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTwoPlaneAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Imports "AssociateTwoPointAxisOperation" entities from the first proxy and the workspace.
	/// </summary>
	public sealed class AssociateTwoPointAxisOperationSponsor : AssociateMateOperationSponsor
	{
		public AssociateTwoPointAxisOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AssociateTwoPointAxisOperation)),
				"AssociateTwoPointAxisOperation")
		{
		}
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.AssociateMateOperation newImportAssociateMateOperation(com.renvonix.rose.RoseObject entity, 
			com.renvonix.design.ops.OperationTargetProxy firstProxy)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.AssociateMateOperation op = 
				new com.renvonix.design.ops.AssociateTwoPointAxisOperation(firstProxy, designWorkspaceSponsor.getCurrentImportWorkspace());
			return op;
		}
	}
	
	/// <summary>
	/// Stores a point producer as an edge proxy plus a ratio, and on import rebuilds it and
	/// attaches it to the current import workspace.
	/// </summary>
	public class AtEdgeParameterPointProducerSponsor : ReferenceGeometryProducerSponsor
	{
		[JavaFlags(0)]
		public AtEdgeParameterPointProducerSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.server.AtEdgeParameterPointProducer)),
				"AtEdgeParameterPointProducer")
		{
		}
		
		[JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			// The cast assumes the converter only passes AtEdgeParameterPointProducer instances
			// here.
			com.renvonix.design.server.AtEdgeParameterPointProducer rgp = (com.renvonix.design.server.AtEdgeParameterPointProducer) source;
			
			com.renvonix.design.ops.OperationTargetProxy edgeProxy = rgp.getEdgeProxy();
			// The proxy is written as a nested entity under "edgeProxy1", the name importObject
			// reads back.
			entity.putObject(this.getExportObject(edgeProxy), "edgeProxy1");        
			// The ratio is stored as a raw double and restored unchanged.
			entity.putDouble(rgp.getRatio(), "ratio");
		}
		
		/// <summary>
		/// Sealed, so subclasses cannot change how this producer is rebuilt.
		/// </summary>
		[JavaFlags(16 | 4)]
		sealed override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
   			// The workspace comes from the DesignWorkspace sponsor, not from the entity.
   			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
			
			// Resolves the nested proxy entity back to its imported OperationTargetProxy.
			com.renvonix.design.ops.OperationTargetProxy edgeProxy = (com.renvonix.design.ops.OperationTargetProxy) this.getImportObject(entity.getObject("edgeProxy1"));
			double ratio = entity.getDouble("ratio");
			
			com.renvonix.design.server.ReferenceGeometryProducer rgp = new com.renvonix.design.server.AtEdgeParameterPointProducer(edgeProxy, ratio);
			// The workspace is set after construction because the constructor takes only the proxy
			// and the ratio.
			rgp.setWorkspace(workspace);
			return (rgp);
		}
	}
	
	/// <summary>
	/// Imports "AxisAnglePlaneConstraintOperation" entities; the shared InterDesignOperationSponsor
	/// fields arrive already decoded as parameters.
	/// </summary>
	public sealed class AxisAnglePlaneConstraintOperationSponsor : InterDesignOperationSponsor
	{
		[JavaFlags(0)]
		public AxisAnglePlaneConstraintOperationSponsor(com.renvonix.rose.STEPConverter converter) : 
				base(converter, Class.FromType(typeof(com.renvonix.design.ops.AxisAnglePlaneConstraintOperation)), 
				"AxisAnglePlaneConstraintOperation")
		{
		}
		
		/// <summary>
		/// Builds the constraint from the decoded flags, the proxies, the inclusions and the slave
		/// Guid, using the current import workspace.
		/// </summary>
		[JavaFlags(4)]
		override public com.renvonix.design.ops.InterDesignOperation newImportInterDesignOperation(com.renvonix.rose.RoseObject entity, 
			int type,
			bool aligned,
			bool oriented,
			bool unspecified,
			bool preferAxis,
			com.renvonix.design.ops.OperationTargetProxy firstProxy,
			com.renvonix.design.ops.OperationTargetProxy secondProxy,
			com.renvonix.design.server.DesignInclusion firstInclusion,
			com.renvonix.design.server.DesignInclusion secondInclusion,
			com.renvonix.utils.Guid currentSlaveGuid)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			// The argument order here differs from the parameter order: the workspace and type
			// come first, then the proxies and inclusions, then the four flags and the Guid.
			com.renvonix.design.ops.AxisAnglePlaneConstraintOperation op = 
				new com.renvonix.design.ops.AxisAnglePlaneConstraintOperation(designWorkspaceSponsor.getCurrentImportWorkspace(),
				type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, 
				currentSlaveGuid);
			// preferAxis is passed to the constructor and then also applied through
			// setPreferTargetAxis, so the returned operation holds that value whatever the
			// constructor does with it.
			op.setPreferTargetAxis(preferAxis);
			return op;
		}
	}
}

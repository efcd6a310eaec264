/*
 * Holds one assembly's ordered inclusions and matings and answers geometric, configuration and
 * bookkeeping questions by walking those two lists. Most queries gather DesignMembers from the
 * inclusions, through getAllMembers, the nested collector classes or the drawing variants. They
 * then pair each member's solid body with a transform and hand the aligned lists to the workspace
 * TopologyContext for export, mass properties, projection or interference tests. Matings feed the
 * assembly's own ConstraintContextXYZ: evaluateMatings solves the whole context once and then lets
 * each listed mating check its status, and regenerate drives the unapply, update, reapply and
 * evaluate passes. Removal methods return the nested Restorer objects, which put inclusions,
 * matings and exploded views back when restore is called.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design;
using com.renvonix.design.ops;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server {
	/// <summary> An DesignAssembly is contained in a DesignWorkspace, and may include
	/// both DesignParts and DesignAssemblies (thus DesignAssemblies
	/// recursively include more DesignAssemblies and DesignParts).
	/// <br>
	/// Both Parts and Assemblies are contained by a
	/// DesignInclusion, which maintains the Transform for the
	/// contained DesignPart or DesignAssembly, which is applied to any
	/// solidBodies in the contained DesignPart, or to all included Parts and
	/// Assemblies in a contained DesignAssembly. Thus, each part or assembly
	/// contained in an DesignAssembly may have a different Transform applied
	/// to its solidBody(ies), and therefore may be at a different position
	/// than the part or the assembly's template definition.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAssembly;")]
	public class DesignAssembly : Design, IDesignAssembly
	{
		/// <summary>
		/// Sub-assembly members created on demand by getDesignSubAssemblyMember and later matched
		/// by their guid path in findDesignSubAssemblyMember and
		/// findNearestAvailableDesignSubAssemblyMember.
		/// </summary>
		private Sequence designSubAssemblyMembers;
		
		/// <summary>
		/// Cache from inclusion guid to inclusion. insertInclusion adds an entry, findInclusion
		/// fills a missing entry after a linear search, and removeInclusion drops it, so a cache
		/// miss falls back to scanning the inclusions.
		/// </summary>
		private HashMap guidInclusionMap;
		
		private bool isObselete;
		
		/// <summary>
		/// Constraint solver context for this assembly's matings, created from the factory
		/// singleton in the constructor; terminate terminates it and sets the field to null.
		/// </summary>
		private com.renvonix.constraint.server.ConstraintContextXYZ constraintContext;
		/// <summary>
		/// Ordered list of DesignInclusion objects. Order matters: newVersionInclusion fixes
		/// whichever inclusion lands at index 0, and replaceVersionOfBlankInclusions falls back to
		/// the first entry.
		/// </summary>
		private DList inclusions;
		/// <summary>
		/// Ordered list of Mating objects. regenerate walks it front to back and, once one
		/// inter-design mating is found out of date, unapplies every mating after it, so a mating's
		/// position decides when it is re-solved.
		/// </summary>
		private DList matings;

		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private bool regenerationInProgress;
		/// <summary>
		/// Exploded views in the order they were added or inserted; removeAssemblyExplodedView
		/// records a view's index so ExplodedViewRemovalRestorer can put it back at the same place.
		/// </summary>
		private Array assemblyExplodedViewList;
		/// <summary>
		/// Exploded view whose member transforms saveToSATFile writes out; when null, members are
		/// written with their own transforms.
		/// </summary>
		private AssemblyExplodedView currentAssemblyExplodedView;
		
		/// <summary>
		/// Set once by setIsDedicatedAssembly; nothing in this class clears it again.
		/// </summary>
		private bool dedicatedAssembly;
		
		/// <summary>
		/// Optional member-to-guid table, null until setDesignMemberToUniqueGuidMap is called. When
		/// set, the public getSolidBodyTransformations reports the mapped guid for a member and
		/// falls back to the member's own guid when the table has no entry.
		/// </summary>
		private HashMap memberToUniqueGuidMap;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int DELETE_CONFIGURATION = 0;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int ADD_CONFIGURAITON = 1;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int RENAME_CONFIGURAION = 2;
		
		/// <summary> Default Constructor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignAssembly(DesignWorkspace workspace):base(workspace)
		{
			isObselete = false;
			designSubAssemblyMembers = new Array();
			guidInclusionMap = new HashMap();

			constraintContext = com.renvonix.constraint.server.ConstraintContextFactory.getSingleton().newInstanceXYZ();

			inclusions = new DList();
			matings = new DList();
			regenerationInProgress = false;
			
			assemblyExplodedViewList = new Array();
			currentAssemblyExplodedView = null;
			
			dedicatedAssembly = false;
			memberToUniqueGuidMap = null;
			
			// Every assembly gets its own DesignAssemblyConfigurationContext;
			// updateInclusionConfigurationInfo later casts getConfigurationContext to this type,
			// and the removal methods call its onDelete.
			setDesignConfigurationContext(new DesignAssemblyConfigurationContext(this));
		}
		
		public virtual Sequence addAutoExplosionToExplodedView(AssemblyExplodedView inputExplodedView)
		{
			// The helper computes the auto explosion for the given view; the view is flagged
			// auto-exploded only after autoExplode returns. removeAutoExplosionFromExplodedView
			// clears the flag and the member trails again.
			AssemblyExplosionHelper autoExploder = new AssemblyExplosionHelper(this, inputExplodedView);
			Sequence returnValue = autoExploder.autoExplode();
			inputExplodedView.setAutoExploded(true);
			return returnValue;
		}
		
		public virtual void  addAssemblyExplodedView(AssemblyExplodedView inputExplodedView)
		{
			assemblyExplodedViewList.add(inputExplodedView);
		}
		
		public virtual void  addDesignSubAssemblyMember(DesignSubAssemblyMember newMember)
		{
			designSubAssemblyMembers.add(newMember);
		}

		public virtual bool checkIfConnected(com.renvonix.constraint.IReferenceSetXYZ firstSet, com.renvonix.constraint.IReferenceSetXYZ secondSet, IDesignMateOperation operationToBeIgnored)
		{
			// The interface argument is cast to the concrete DesignMateOperation so its
			// constraints can be read; with a null operation, null is passed as the list of
			// constraints to ignore.
			com.renvonix.design.ops.DesignMateOperation designMateOperationToIgnore = (com.renvonix.design.ops.DesignMateOperation) operationToBeIgnored;
			
			Sequence constraintsToIgnore = (designMateOperationToIgnore != null?designMateOperationToIgnore.getConstraints():null);
			
			bool returnValue = getConstraintContext().checkIfConnected(firstSet, secondSet, constraintsToIgnore);
			
			return returnValue;
		}

		public virtual int countInclusions()
		{
			return inclusions.size();
		}
		
		public virtual int countMatings()
		{
			return matings.size();
		}
		
		/// <summary>
		/// Writes a diagnostic table to standard output: first every inclusion's transform followed
		/// by the transforms of its members, a member line ending in XXX when that member has an
		/// independent transform, then one row per inclusion with its default configuration id,
		/// name and member count.
		/// </summary>
		public override void  dump(bool forFutureUse)
		{
			System.Console.Out.WriteLine("\n-------------------------------------------------------");
			System.Console.Out.WriteLine("                 DesignAssembly.dump() ---> BEGIN");
			System.Console.Out.WriteLine("-------------------------------------------------------");
			
			System.Console.Out.WriteLine(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			
			System.Console.Out.WriteLine("Name = " + this.getName());
			System.Console.Out.WriteLine("Active configuration = " + this.getActiveConfiguration().getName() + " ID = " + this.getActiveConfiguration().getId());
			
			System.Console.Out.WriteLine("number of inclusions = " + inclusions.size());
			System.Console.Out.WriteLine("Inclusion and member Transforms...");
			System.Console.Out.WriteLine("             An XXX indicates an independent transform");
			System.Console.Out.WriteLine(com.renvonix.geometry.TransformXYZ.getDataStringHeader("                              ", 4, 6));
			
			ForwardIterator iter = inclusions.start();
			DesignInclusion inclusion;
			while (iter.hasMoreElements())
			{
				inclusion = (DesignInclusion) iter.get();
				
				com.renvonix.geometry.TransformXYZ transform = inclusion.getTransform();
				String id = com.renvonix.utils.ApplicationContext.padString(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(inclusion), 30);
				String dataString = transform.getDataString(id, 4, 6);
				
				System.Console.Out.WriteLine(dataString);
				
				ForwardIterator iter2 = inclusion.getMembers().start();
				DesignMember member;
				while (iter2.hasMoreElements())
				{
					member = (DesignMember) iter2.get();
					com.renvonix.geometry.TransformXYZ memberTransform = member.getTransform();
					String memberID = "  " + com.renvonix.utils.ApplicationContext.padString(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(member), 28);
					String memberDataString = memberTransform.getDataString(memberID, 4, 6);
					
					if (member.getIndependentTransform() != null)
						memberDataString = memberDataString + "   XXX";
					
					System.Console.Out.WriteLine(memberDataString);
					
					iter2.advance();
				}
				
				iter.advance();
			}
			
			System.Console.Out.WriteLine("");
			System.Console.Out.WriteLine("                           default    defautl         total");
			System.Console.Out.WriteLine("        Inclusion         ConfigID   Config Name     Members");
			System.Console.Out.WriteLine("------------------------ ---------- -------------- ----------");
			
			ForwardIterator iter3 = inclusions.start();
			
			while (iter3.hasMoreElements())
			{
				DesignInclusion currentInclusion = (DesignInclusion) iter3.get();
				
				String inclusionID = com.renvonix.utils.ApplicationContext.padString(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(currentInclusion), 25);
				java.lang.Integer configID = currentInclusion.getDefaultDesignConfigurationId();
				String designConfigName = currentInclusion.getDefaultDesignConfigurationName();
				// The column headed total Members holds the inclusion's member count, read from
				// getMembers().size().
				int totalConfigs = currentInclusion.getMembers().size();
				
				System.Console.Out.WriteLine(inclusionID + com.renvonix.utils.ApplicationContext.padString(configID, 11) + com.renvonix.utils.ApplicationContext.padString(designConfigName, 15) + com.renvonix.utils.ApplicationContext.padString(totalConfigs, 10));
				
				iter3.advance();
			}
			
			System.Console.Out.WriteLine("-------------------------------------------------------");
			System.Console.Out.WriteLine("                 DesignAssembly.dump() ---> END ");
			System.Console.Out.WriteLine("-------------------------------------------------------\n");
		}

		/// <summary>
		/// Adds one per mating whose hasErrors is true; there is no suppression or applied filter,
		/// so every mating in the list is asked.
		/// </summary>
		public virtual int countMatingsWithErrors()
		{
			int errorCount = 0;
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				errorCount += (mating.hasErrors()?1:0);
			}
			return errorCount;
		}
		
		public virtual void  evaluateConstraintContext()
		{
			// The figures collected from pattern matings by getSoftReferenceGeometry are passed to
			// evaluateAll as the soft references.
			Sequence softReferences = getSoftReferenceGeometry();
			getConstraintContext().evaluateAll(softReferences);
		}
		
		public virtual void  evaluateConstraintContext(Sequence softGeometries)
		{
			// A null argument behaves like the no-argument overload. Otherwise the pattern figures
			// are appended to the caller's own sequence before evaluation, so that sequence grows
			// by the number of pattern figures on every call.
			if (softGeometries == null)
			{
				evaluateConstraintContext();
			}
			else
			{
				Sequence matingIncludedGeometries = getSoftReferenceGeometry();
				ForwardIterator matingIncludedGeometriesIterator = matingIncludedGeometries.start();
				while (!matingIncludedGeometriesIterator.atEnd())
				{
					System.Object figure = matingIncludedGeometriesIterator.nextElement();
					softGeometries.add(figure);
				}
				getConstraintContext().evaluateAll(softGeometries);
			}
		}
		
		public virtual void  evaluateConstraintContextRelaxation()
		{
			Sequence softReferences = getSoftReferenceGeometry();
			getConstraintContext().evaluateAllRelaxation(softReferences);
		}
		
		public override Sequence getDimensions()
		{
			// Starts from the base design's dimensions and appends those of each mating that is
			// both unsuppressed and applied; suppressed or unapplied matings contribute nothing.
			Sequence returnValue = base.getDimensions();
			
			ForwardIterator iter = matings.start();
			
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				
				if (!mating.isSuppressed() && mating.isApplied())
					Copying.copy(mating.getOperation().getDimensions(), returnValue);
			}
			
			return returnValue;
		}
		
		/// <summary> Returns whether the object is being regenerated.
		///
		/// </summary>
		public virtual bool isRegenerating()
		{
			bool returnValue;

			if (regenerationInProgress)
				returnValue = true;
			else
				returnValue = false;

			return returnValue;
		}
		
		/// <summary>
		/// Projects each member's transformed box into the plane's UV space and unions the results.
		/// A null plane returns the empty UV extent without looking at members. An override body
		/// wins over the member's solid body, members with neither are skipped, and a non-null
		/// exploded view supplies the transform instead of the member's own.
		/// </summary>
		public virtual com.renvonix.geometry.ExtentUV getExtents(com.renvonix.geometry.PlaneXYZ projectionPlane, IAssemblyExplodedView explodedView)
		{
			com.renvonix.geometry.ExtentUV returnValue = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			
			if (projectionPlane != null)
			{
				Sequence designMembers = getAllMembers();
				ForwardIterator iter = designMembers.start();
				while (!iter.atEnd())
				{
					DesignMember member = (DesignMember)iter.nextElement();
					
					com.renvonix.topology.ISolidBody solidBody = member.getOverride();
					
					if (solidBody == null)
						solidBody = member.getSolidBody();
					
					if (solidBody != null)
					{
						com.renvonix.geometry.ExtentXYZ solidBodyExtent = solidBody.getExtents();
						
						com.renvonix.geometry.TransformXYZ transform = (explodedView == null?member.getTransform():explodedView.getTransform(member));
						com.renvonix.geometry.ExtentXYZ transformedExtent = transform.transform(solidBodyExtent);
						
						com.renvonix.geometry.ExtentUV memberUVExtent = projectionPlane.mapXYZtoUV(transformedExtent);
						
						returnValue = returnValue.add(memberUVExtent);
					}
				}
			}
			
			return returnValue;
		}
		
		/// <summary>
		/// Extents in the assembled positions, with no exploded view applied.
		/// </summary>
		public override com.renvonix.geometry.ExtentXYZ getExtents()
		{
			return getExtents(null);
		}
		
		/// <summary>
		/// Unions the transformed boxes of members from unsuppressed inclusions, starting from
		/// EMPTY_XYZ, so an assembly with no bodies returns the empty extent. The override body is
		/// preferred, and an exploded view, when given, supplies each member's transform.
		/// </summary>
		public virtual com.renvonix.geometry.ExtentXYZ getExtents(IAssemblyExplodedView explodedView)
		{
			com.renvonix.geometry.ExtentXYZ returnValue = com.renvonix.geometry.ExtentXYZ.EMPTY_XYZ;
			
			Sequence designMembers = getAllMembers();
			ForwardIterator iter = designMembers.start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				
				com.renvonix.topology.ISolidBody solidBody = member.getOverride();
				
				if (solidBody == null)
					solidBody = member.getSolidBody();
				
				if (solidBody != null)
				{
					com.renvonix.geometry.ExtentXYZ solidBodyExtent = solidBody.getExtents();
					
					com.renvonix.geometry.TransformXYZ transform = (explodedView == null?member.getTransform():explodedView.getTransform(member));
					com.renvonix.geometry.ExtentXYZ transformedExtent = transform.transform(solidBodyExtent);
					
					returnValue = returnValue.add(transformedExtent);
				}
			}
			
			return returnValue;
		}
		
		public virtual void  saveToSATFile(System.String filename, int version, bool isText, bool saveAttributes)
		{
			// Writes color attributes by default.
			saveToSATFile(filename, version, isText, saveAttributes, true);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void  saveToSATFile(System.String filename, int version, bool isText, bool saveAttributes, bool saveColorAttribute)
		{
			// Bodies come from members of unsuppressed inclusions that are available and
			// unsuppressed in the active configuration, positioned by currentAssemblyExplodedView
			// when one is set, with member colors in the third list. With no bodies the method
			// returns without writing a file. The unit code handed to the writer is mapped from
			// the workspace's default unit string.
			DesignAssembly thisAssembly = this;
			
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			Sequence colorsSequence = new Array();
			
			thisAssembly.getSolidBodyTransformations(solidBodiesSequence, transformationSequence, colorsSequence, null, currentAssemblyExplodedView, null);
			if (solidBodiesSequence.size() <= 0)
				return ;

			// getSolidBodyTransformations adds a body and its transform together, so the two lists
			// are expected to have the same length.
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));

			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			System.String unitOption = getWorkspace().getDefaultUnitString();
			int unitsCode = com.renvonix.engineering.UnitOptions.mapDistanceDelimiterSetToUnitOptions(unitOption);
			context.saveToSATFile(solidBodiesSequence, transformationSequence, colorsSequence, filename, version, isText, saveAttributes, unitsCode);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void  saveToSTLFile(System.String filename, double maxCellSize, double normalDeviation, double surfaceDeviation, double scaleFactor)
		{
			// Same body collection as saveToSATFile, but without colors and without any exploded
			// view, so members are written in their assembled positions. No file is written when
			// there are no bodies.
			DesignAssembly thisAssembly = this;
			
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			
			thisAssembly.getSolidBodyTransformations(solidBodiesSequence, transformationSequence, null, null, null, null);
			if (solidBodiesSequence.size() <= 0)
				return ;

			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));

			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			context.saveToSTLFile(solidBodiesSequence, transformationSequence, filename, maxCellSize, normalDeviation, surfaceDeviation, scaleFactor);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.renvonix.topology.MassProperties getMassProperties(double accuracy, java.lang.Integer configID)
		{
			// Unlike the export methods this does not return early on an empty body list. Bodies
			// are taken in configID, or the active configuration when it is null, while
			// getDensities always queries the active configuration.
			DesignAssembly thisAssembly = this;
			
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			
			thisAssembly.getSolidBodyTransformations(solidBodiesSequence, transformationSequence, null, null, null, configID);
			
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));
			
			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			return context.getMassProperties(solidBodiesSequence, accuracy, transformationSequence, thisAssembly.getDensities());
		}
		
		public virtual Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB)
		{
			// Both figures go through the Orb singleton's narrow call before the constraint
			// context searches for constraints linking them.
			figureA = (com.renvonix.constraint.IReferenceFigureXYZ)com.renvonix.net.Orb.getSingleton().narrow(figureA);
			figureB = (com.renvonix.constraint.IReferenceFigureXYZ)com.renvonix.net.Orb.getSingleton().narrow(figureB);
			
			return constraintContext.findConstraints(figureA, figureB);
		}
		
		public virtual IAssemblyExplodedView findAssemblyExplodedView(com.renvonix.utils.Guid inputGuid)
		{
			// A null guid returns null at once; otherwise the first view in
			// getAssemblyExplodedViews whose id equals the guid is returned, or null when none
			// matches.
			if (inputGuid != null)
			{
				ForwardIterator iter = getAssemblyExplodedViews().start();
				while (!iter.atEnd())
				{
					IAssemblyExplodedView currentExplodedView = (IAssemblyExplodedView)iter.nextElement();
					if (currentExplodedView.getId().Equals(inputGuid))
					{
						return currentExplodedView;
					}
				}
			}

			return null;
		}
		
		public virtual IDesignInclusion findInclusion(com.renvonix.utils.Guid inputGuid)
		{
			// Checks the guid cache first. On a miss it scans getInclusions in order and caches
			// the first inclusion with that guid, so a second lookup is a map hit. A guid that
			// matches nothing is not cached and triggers the scan on every call.
			IDesignInclusion returnValue = (IDesignInclusion) guidInclusionMap.get(inputGuid);

			if (returnValue == null)
			{
				ForwardIterator iter = getInclusions().start();
				while (!iter.atEnd())
				{
					IDesignInclusion candidate = (IDesignInclusion)iter.nextElement();
					if (candidate.getGuid().Equals(inputGuid))
					{
						guidInclusionMap.put(inputGuid, candidate);
						return candidate;
					}
				}
			}

			return returnValue;
        }

        public virtual Sequence findInteferingMembers()
        {
            // Tests each unordered pair of members from unsuppressed inclusions once: n members
            // give n*(n-1)/2 checks, six for four members. Each hit is recorded as a Pair of the
            // earlier and the later member. Pairs where either member has no solid body are
            // skipped, and a TopologyException on one pair is logged while the scan continues.
            Sequence allParts = getAllMembers();

            int numParts = allParts.size();

            DesignMember[] members = new DesignMember[numParts];
            com.renvonix.topology.ISolidBody[] solidBodies = new com.renvonix.topology.ISolidBody[numParts];
            com.renvonix.geometry.TransformXYZ[] transformations = new com.renvonix.geometry.TransformXYZ[numParts];

            for (int i = 0; i < numParts; i++)
            {
                members[i] = (DesignMember)allParts.at(i);
                solidBodies[i] = members[i].getSolidBody();
                transformations[i] = members[i].getTransform();
            }

            Sequence returnValue = new Array();
            for (int i = 0; i < numParts; i++)
            {
                for (int j = i + 1; j < numParts; j++)
                {
                    try
                    {
                        if (solidBodies[i] != null && solidBodies[j] != null)
                        {
                            // When the later body is an ILightTopology the test is called on it
                            // with the earlier body as argument; otherwise the earlier body runs
                            // the test. The recorded pair is ordered the same way in both cases.
                            if (solidBodies[j] is com.renvonix.topology.ILightTopology)
                            {
                                if (solidBodies[j].isInterfering(transformations[j], solidBodies[i], transformations[i]))
                                    returnValue.add(new Pair(members[i], members[j]));
                            }
                            else if (solidBodies[i].isInterfering(transformations[i], solidBodies[j], transformations[j]))
                                returnValue.add(new Pair(members[i], members[j]));
                        }
                    }
                    catch (com.renvonix.topology.TopologyException e)
                    {
                        com.renvonix.utils.ApplicationContext.log(e.ToString());
                    }
                }
            }

            return returnValue;
        }

        public virtual Sequence findInterferences(Sequence membersGroup)
        {
            // Same pairwise walk as findInteferingMembers but over the caller's list, returning
            // InterferenceData objects stamped with member i as the first member and member j as
            // the second. Every element must be a DesignMember, or the cast throws.
            int numParts = membersGroup.size();
            
            DesignMember[] members = new DesignMember[numParts];
            com.renvonix.topology.ISolidBody[] solidBodies = new com.renvonix.topology.ISolidBody[numParts];
            com.renvonix.geometry.TransformXYZ[] transformations = new com.renvonix.geometry.TransformXYZ[numParts];
            
            for (int i = 0; i < numParts; i++)
            {
                members[i] = (DesignMember) membersGroup.at(i);
                solidBodies[i] = members[i].getSolidBody();
                transformations[i] = members[i].getTransform();
            }
            
            Sequence returnValue = new Array();
            for (int i = 0; i < numParts; i++)
            {
                for (int j = i + 1; j < numParts; j++)
                {
                    try
                    {
                        if (solidBodies[i] != null && solidBodies[j] != null)
                        {
                            com.renvonix.topology.InterferenceData interferenceData = null;
                            if (solidBodies[j] is com.renvonix.topology.ILightTopology)
                            {
                                interferenceData = solidBodies[j].getInterferenceData(transformations[j], solidBodies[i], transformations[i]);
                            }
                            else
                            {
                                interferenceData = solidBodies[i].getInterferenceData(transformations[i], solidBodies[j], transformations[j]);
                            }
                            if (interferenceData != null)
                            {
                                interferenceData.setDesignMember1(members[i]);
                                interferenceData.setDesignMember2(members[j]);
                                returnValue.add(interferenceData);
                            }
                        }
                    }
                    catch (com.renvonix.topology.TopologyException e)
                    {
                        com.renvonix.utils.ApplicationContext.log(e.ToString());
                    }
                }
            }
            
            return returnValue;
        }

		public virtual Sequence findInterferences(Sequence membersGroup1, Sequence membersGroup2)
		{
			// Tests every member of the first group against every member of the second, m*n
			// candidates, skipping a member paired with itself and members without bodies. When
			// two members sit in both groups, they are tested in both orders, so the same two
			// members can be reported twice, once per order.
			Sequence returnValue = new Array();

			int numParts1 = membersGroup1.size();
			int numParts2 = membersGroup2.size();
			
			DesignMember[] members1 = new DesignMember[numParts1];
			com.renvonix.topology.ISolidBody[] solidBodies1 = new com.renvonix.topology.ISolidBody[numParts1];
			com.renvonix.geometry.TransformXYZ[] transformations1 = new com.renvonix.geometry.TransformXYZ[numParts1];
			
			for (int i = 0; i < numParts1; i++)
			{
				members1[i] = (DesignMember) membersGroup1.at(i);
				solidBodies1[i] = members1[i].getSolidBody();
				transformations1[i] = members1[i].getTransform();
			}
			
			DesignMember[] members2 = new DesignMember[numParts2];
			com.renvonix.topology.ISolidBody[] solidBodies2 = new com.renvonix.topology.ISolidBody[numParts2];
			com.renvonix.geometry.TransformXYZ[] transformations2 = new com.renvonix.geometry.TransformXYZ[numParts2];
			
			for (int j = 0; j < numParts2; j++)
			{
				members2[j] = (DesignMember) membersGroup2.at(j);
				solidBodies2[j] = members2[j].getSolidBody();
				transformations2[j] = members2[j].getTransform();
			}
			
			for (int i = 0; i < numParts1; i++)
			{
				for (int j = 0; j < numParts2; j++)
				{
					try
					{
						if (members1[i].Equals(members2[j]) || solidBodies1[i] == null || solidBodies2[j] == null)
						{
							continue;
						}

						com.renvonix.topology.InterferenceData interferenceData = null;
						if (solidBodies2[j] is com.renvonix.topology.ILightTopology)
						{
							interferenceData = solidBodies2[j].getInterferenceData(transformations2[j], solidBodies1[i], transformations1[i]);
						}
						else
						{
							interferenceData = solidBodies1[i].getInterferenceData(transformations1[i], solidBodies2[j], transformations2[j]);
						}
						if (interferenceData != null)
						{
							interferenceData.setDesignMember1(members1[i]);
							interferenceData.setDesignMember2(members2[j]);
							returnValue.add(interferenceData);
						}
					}
					catch (com.renvonix.topology.TopologyException e)
					{
						com.renvonix.utils.ApplicationContext.log(e.ToString());
					}
				}
			}
			
			return returnValue;
		}
		
		public virtual Sequence getAllMasters()
		{
			// Concatenates the masters of every inclusion in inclusion order, suppressed
			// inclusions included.
			Sequence returnValue = new Array();
			
			ForwardIterator inclusionsIter = inclusions.start();
			while (!inclusionsIter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)inclusionsIter.nextElement();
				
				Sequence masters = inclusion.getMasters();

				ForwardIterator mastersIter = masters.start();
				while (!mastersIter.atEnd())
				{
					returnValue.add((DesignMaster)mastersIter.nextElement());
				}
			}
			
			return returnValue;
		}

		public virtual Sequence getDesignSubAssemblyMembers()
		{
			return (Sequence) designSubAssemblyMembers.MemberwiseClone();
		}

		private HashSet getAllSubDesigns()
		{
			// Starts the recursive walk with an empty set; the result also contains this assembly
			// itself.
			DesignAssembly thisAssembly = this;
			HashSet returnValue = new HashSet();
			returnValue = thisAssembly.getAllSubDesigns(returnValue);
			return returnValue;
		}
		
		private HashSet getAllSubDesigns(HashSet processedSubDesignsSet)
		{
			// The set doubles as a visited marker: an assembly already in it is not walked again,
			// so an assembly reached through two inclusions is expanded once. Parts are added
			// directly, while sub-assemblies add themselves when their own call runs.
			if (processedSubDesignsSet.get(this) == null)
			{
				processedSubDesignsSet.add(this);
				java.util.Enumeration iter = inclusions.elements();
				
				while (iter.hasMoreElements())
				{
					DesignInclusion inclusion = (DesignInclusion) iter.nextElement();
					IDesign subDesign = inclusion.getIncludedDesign();
					
					if (subDesign is DesignPart)
					{
						processedSubDesignsSet.add(subDesign);
					}
					else if (subDesign is DesignAssembly)
					{
						((DesignAssembly) subDesign).getAllSubDesigns(processedSubDesignsSet);
					}
				}
			}
			
			return processedSubDesignsSet;
		}

		public virtual bool hasMultipleConfigsWithInterDesignRelations()
		{
			// Looks at this assembly and every nested assembly, and answers true as soon as one of
			// them both has masters in its inclusions and more than one configuration. Parts in
			// the set are passed over.
			DesignAssembly thisAssembly = this;
			
			HashSet subDesigns = thisAssembly.getAllSubDesigns();
			java.util.Enumeration iter = subDesigns.elements();
			
			while (iter.hasMoreElements())
			{
				System.Object subDesign = iter.nextElement();
				if (subDesign is DesignAssembly)
				{
					DesignAssembly subAssembly = (DesignAssembly) subDesign;
					bool hasInterDesignRelations = subAssembly.hasInterDesignRelations();
					bool hasMultipleConfigs = (subAssembly.getConfigurationCount() > 1?true:false);
					
					if (hasInterDesignRelations)
					{
						if (hasMultipleConfigs)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
		
		public virtual Sequence getNonConstraintMatings()
		{
			// Keeps, in list order, every mating that is not a ConstraintMating, suppressed or
			// not.
			Sequence returnValue = new Array();
			
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				
				if (!(mating is ConstraintMating))
					returnValue.add(mating);
			}
			
			return returnValue;
		}
		
		public virtual int getIndexOfMating(IMating inputMating)
		{
			// The interface reference is narrowed to the local Mating first; the result is its
			// position in the full mating list, counting matings that getMatings would hide.
			Mating mating = (Mating)com.renvonix.net.Orb.getSingleton().narrow(inputMating);
			return matings.indexOf(mating);
		}
		
		public virtual int getNumberOfAssemblyExplodedViews()
		{
			return assemblyExplodedViewList.size();
		}
		
		public virtual int getNumberOfMatings()
		{
			return matings.size();
		}
		
		public virtual AssemblyExplodedView getCurrentAssemblyExplodedView()
		{
			return currentAssemblyExplodedView;
		}
		
		public virtual Sequence getAssemblyExplodedViews()
		{
			return (Sequence) assemblyExplodedViewList.MemberwiseClone();
		}
		
		public virtual Sequence getAssociatedMatings(IDesignAssociatedGeometry inputGeometry)
		{
			// Returns matings whose local operation is an AssociateMateOperation tied to geometry
			// equal to the argument; a mating whose associated geometry is null never matches.
			Sequence returnValue = new Array();
			
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating curMating = (Mating)iter.nextElement();
				DesignAssemblyOperation curOp = curMating.getOperationLocal();
				if (curOp is AssociateMateOperation)
				{
					IDesignAssociatedGeometry currentGeometry = ((AssociateMateOperation) curOp).getAssociatedGeometry();
					if (currentGeometry != null && currentGeometry.Equals(inputGeometry))
						returnValue.add(curMating);
				}
			}
			
			return returnValue;
		}
		
		public virtual IDesignMember getMemberByGuid(com.renvonix.utils.Guid guid)
		{
			IDesignMember returnValue = getMemberByGuid(guid, false); // By default don't consider suppressed inclusion
			return returnValue;
		}

		public virtual IDesignMember getMemberByGuid(com.renvonix.utils.Guid guid, bool includeSuppressedInclusions)
		{
			// Searches inclusions in order and stops at the first whose getMemberByGuid returns a
			// member. Suppressed inclusions, tested without a configuration id, are skipped unless
			// asked for, so by default a member inside a suppressed inclusion gives null.
			IDesignMember returnValue = null;
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements() && returnValue == null)
			{
				DesignInclusion inclusion = (DesignInclusion) iter.nextElement();
				if (!includeSuppressedInclusions && inclusion.isSuppressed())
					continue;

				returnValue = inclusion.getMemberByGuid(guid);
			}

			return returnValue;
		}
		
		public virtual Sequence getAllMembersForConfiguration(java.lang.Integer assemblyConfigurationID)
		{
			Sequence returnData = new Array();
			
			// The collector keeps members whose inclusion and member are both unsuppressed in the
			// given configuration; see ConfigurationMembersCollector.
			this.processInclusions(new DesignAssembly.ConfigurationMembersCollector(this, assemblyConfigurationID, returnData));
			
			return returnData;
		}
		
		public virtual int getNumberOfUniqueParts()
		{
			// Counts distinct IDesignPart objects referenced by any member. The collector applies
			// no suppression test, so suppressed inclusions count too, and two members of one part
			// count once.
			HashSet partSet = new HashSet();
			
			this.processInclusions(new DesignAssembly.UniquePartsCollector(this, partSet));
			
			int returnValue = partSet.size();
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.server.ProjectionContext getExplodedProjection(bool needOccluded, com.renvonix.geometry.PointXYZ eyePosition, com.renvonix.geometry.PointXYZ targetPosition, bool needPerspective, bool needHiddenLines, bool needTangentEdges, double projectedExplosionDistance, Sequence excludedMembers, int configurationID, com.renvonix.geometry.PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// Builds a fresh DesignExplosion at the given distance and auto-explodes it, so the
			// projection uses that explosion's member transforms rather than any stored exploded
			// view. excludedMembers must not be null, since each member is tested against it.
			// Returns null when no body is left to project.
			DesignAssembly thisAssembly = this;
			
			IDesignExplosion designExplosion = this.newExplosion(projectedExplosionDistance);
			designExplosion.autoExplode();
			
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			Sequence colorsSequence = new Array();
			
			thisAssembly.getSolidBodyTransformationsFromExplosion(solidBodiesSequence, transformationSequence, colorsSequence, excludedMembers, configurationID, designExplosion);
			if (solidBodiesSequence.size() <= 0)
				return null;
			
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));
			
			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			com.renvonix.topology.server.ProjectionContext returnValue = context.getProjection(solidBodiesSequence, transformationSequence, colorsSequence, needOccluded, eyePosition, targetPosition, needPerspective, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, busyBodyContextObject);
			
			return returnValue;
		}
		
		public virtual double getExplosionDistance()
		{
			DesignWorkspace workspace = getWorkspace();
			// The stored distance is scaled by the current model unit conversion factor; a
			// property of 2.0 with a factor of 25.4 gives 50.8. The property must hold a
			// java.lang.Double, or the cast throws.
			return ((java.lang.Double) workspace.getProperty("Auto Explode Distance")).doubleValue() * workspace.getDistanceFactory().getCurrentModelUnitConversionFactor();
		}
		
		public override com.renvonix.geometry.ExtentXYZ getExtentsAll(IAssemblyExplodedView assemblyExplodedView)
		{
			// Starts from null rather than an empty extent, so the result stays null when there
			// are no bodies, no part surface extents and no sketch extents. Members come from
			// unsuppressed inclusions, each checked for availability in the active configuration.
			com.renvonix.geometry.ExtentXYZ returnValue = null;

			Sequence members = this.getAllMembers(false, false);
			java.lang.Integer actConfigID = getActiveConfiguration().getId();

			ForwardIterator iter = members.start();
			while (!iter.atEnd())
			{
				com.renvonix.design.server.DesignMember member = (com.renvonix.design.server.DesignMember)iter.nextElement();

				com.renvonix.geometry.TransformXYZ transform = null;
				// An exploded view may return no transform for a member; then the member's
				// transform in the active configuration is used.
				if (assemblyExplodedView != null)
				{
					transform = assemblyExplodedView.getTransform(member);
				}
				if (transform == null)
				{
					transform = member.getTransform(actConfigID);
				}

				com.renvonix.topology.ISolidBody solidBody = member.getOverride();
				if (solidBody == null)
				{
					solidBody = member.getSolidBody(this, actConfigID);
				}
				if (solidBody != null)
				{
					com.renvonix.geometry.ExtentXYZ solidBodyExtent = solidBody.getExtents();
					com.renvonix.geometry.ExtentXYZ transformedExtent = transform.transform(solidBodyExtent);

					if (returnValue == null)
					{
						returnValue = transformedExtent;
					}
					else
					{
						returnValue = returnValue.add(transformedExtent);
					}
				}

				// A part's surface extents are added on their own, with the same transform as the
				// body, so surfaces outside the solid still widen the box.
				com.renvonix.geometry.ExtentXYZ designPartExtent = null;
				IDesignPart subPart = member.getPart();
				if (subPart != null)
				{
					designPartExtent = subPart.getSurfaceExtents();
				}
				if (designPartExtent != null)
				{
					com.renvonix.geometry.ExtentXYZ transformedExtent = transform.transform(designPartExtent);

					if (returnValue == null)
					{
						returnValue = transformedExtent;
					}
					else
					{
						returnValue = returnValue.add(transformedExtent);
					}
				}
			}

			com.renvonix.geometry.ExtentXYZ sketchExtents = getExtentForSketchesNoOrigin(false, true, true, true);
			if (sketchExtents != null)
			{
				if (returnValue == null)
				{
					returnValue = sketchExtents;
				}
				else
				{
					returnValue = returnValue.add(sketchExtents);
				}
			}

			return returnValue;
		}

		public override FaceOperationAssociator getFaceOperationPairs(java.lang.Class operationClassType, java.lang.Integer configId)
		{
			// For each member in the configuration, getPart is called with the configuration id
			// and fills partIds; its first entry is the part configuration passed on. Members
			// whose part is null add nothing, and append receives the member together with the
			// part's pairs.
			FaceOperationAssociator faceOperationAssociator = new FaceOperationAssociator();
			Sequence member = getAllMembersForConfiguration(configId);
			ForwardIterator iter = member.start();
			while (!iter.atEnd())
			{
				DesignMember curMember = (DesignMember)iter.nextElement();
				Array partIds = new Array();
				DesignPart curPart = (DesignPart) curMember.getPart(configId, partIds);
				if (curPart != null)
				{
					FaceOperationAssociator.append(curPart.getFaceOperationPairs(operationClassType, (java.lang.Integer) partIds.at(0)), faceOperationAssociator, curMember);
				}
			}
			return faceOperationAssociator;
		}

		public virtual Sequence getSoftReferenceGeometry()
		{
			// Collects, in mating order, the included figures of the reference set of every
			// PatternMating's ComponentPatternOperation; other matings add nothing, so an assembly
			// without patterns yields an empty sequence.
			Sequence returnValue = new Array();
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				DesignAssemblyOperation operation;
				Mating mating = (Mating)iter.nextElement();
				if (!(mating is PatternMating))
				{
					continue;
				}
				operation = ((PatternMating) mating).getOperationLocal();
				Sequence includedFigures = (((com.renvonix.design.ops.ComponentPatternOperation) operation).getReferenceSet().getIncludedFigures());
				ForwardIterator iterator1 = includedFigures.start();
				while (!iterator1.atEnd())
				{
					returnValue.add(iterator1.nextElement());
				}
			}
			return returnValue;
		}
		
		public override void  getTopologyData(java.lang.Integer configID, int[] parts, int[] faces, int[] edges, int[] verticies, int[] uniqueParts)
		{
			// Fills the one-element out arrays with totals over members of unsuppressed inclusions
			// that pass the availability and member suppression check in configID. parts counts
			// members that have a body, so two members sharing one body count twice, while
			// uniqueParts counts distinct body hash codes.
			DesignAssembly thisassy = this;
			
			// Initialize variables...
			parts[0] = 0;
			faces[0] = 0;
			edges[0] = 0;
			uniqueParts[0] = 0;
			
			Sequence allMembers = thisassy.getAllMembers(false, false, configID, true);
			OrderedSet toolSet = new OrderedSet();
			ForwardIterator iter = allMembers.start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				com.renvonix.topology.ISolidBody solidBody = member.getOverride();
				
				if (solidBody == null)
					solidBody = member.getSolidBody(null, configID);
				
				if (solidBody != null)
				{
					int[] localFaces = new int[1];
					int[] localEdges = new int[1];
					int[] localVerticies = new int[1];
					solidBody.getTopologyData(localFaces, localEdges, localVerticies);
					parts[0] += 1;
					faces[0] += localFaces[0];
					edges[0] += localEdges[0];
					verticies[0] += localVerticies[0];
					// An add result of null is treated as a new value, so a repeated body adds
					// nothing; three members sharing one body give parts 3 and uniqueParts 1.
					int uniqueCode = solidBody.GetHashCode();
					
					if (toolSet.add(new java.lang.Integer(uniqueCode)) == null)
						uniqueParts[0] += 1;
				}
			}
		}
		
		public virtual Sequence getInclusions()
		{
			return getVisibleDesignInhabitants(inclusions);
		}
		
		public override Container getAllToolVersions()
		{
			// Collects the versions of non-blank inclusions into a HashSet, so a version used by
			// several inclusions appears once.
			HashSet versions = new HashSet();
			
			ForwardIterator iter = getAllInclusions().start();
			while (!iter.atEnd())
			{
				DesignInclusion inc = (DesignInclusion)iter.nextElement();
				if (!inc.isBlankPart())
				{
					versions.add(inc.getVersion());
				}
			}
			
			return versions;
		}
		
		public virtual Sequence getMatings()
		{
			return getVisibleDesignInhabitants(matings);
		}
		
		public virtual Sequence getMatingsToDisplay()
		{
			// Includes user-suppressed matings by default.
			return getMatingsToDisplay(true);
		}

		public virtual Sequence getMatingsToDisplay(bool includeUserSuppressed)
		{
			DesignAssembly thisAssembly = this;

			// Filters getMatings through showMating, keeping list order.
			Sequence returnValue = new Array();

			ForwardIterator iter = thisAssembly.getMatings().start();
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				if (thisAssembly.showMating(mating, includeUserSuppressed))
				{
					returnValue.add(mating);
				}
			}

			return returnValue;
		}

		public override bool hasComponentLayerNames()
		{
			// True when any inclusion has a layer name or its included design reports one,
			// searching depth-first and stopping at the first hit.
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.get();
				if (inclusion.getLayerName() != null)
				{
					return true;
				}

				IDesign subDesign = inclusion.getIncludedDesign();
				if (subDesign != null && subDesign.hasComponentLayerNames())
				{
					return true;
				}
				iter.advance();
			}

			return false;
		}

		public virtual bool hasInterDesignRelations()
		{
			// True exactly when at least one inclusion holds a master.
			Sequence masters = getAllMasters();
			bool returnValue;

			if (masters != null && !masters.isEmpty())
				returnValue = true;
			else
				returnValue = false;

			return returnValue;
		}

		public virtual bool isInclusionInUse(IDesignInclusion inclusion)
		{
			// True when any mating in the list, suppressed or not, uses the inclusion.
			DesignInclusion inputInclusion = (DesignInclusion) com.renvonix.net.Orb.getSingleton().narrow(inclusion);

			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating currentMating = (Mating)iter.nextElement();
				if (currentMating.usesInclusion(inputInclusion))
                    return true;

			}

			return false;
		}
		
		public virtual bool isDependentOnMember(IDesignMember member)
		{
			bool returnValue = false;
			// Two cases. If the member's inclusion belongs to this assembly, the answer is whether
			// some other inclusion here holds a master whose member is this member. Otherwise the
			// member sits deeper: the first inclusion here that maps it to one of its own members
			// is used, and the question is asked again for that member.
			DesignAssembly inclusionAssemblyOwner = (DesignAssembly) member.getInclusion().getAssembly();
			
			if (inclusionAssemblyOwner == this)
				returnValue = true;
			
			if (returnValue == true)
			{
				// member is a part of inclusion which exists in this assembly
				DesignInclusion memberInclusion = (DesignInclusion) member.getInclusion();
				ForwardIterator iter = getInclusions().start();
				while (!iter.atEnd())
				{
					DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
					// The member's own inclusion is passed over; only masters held by other
					// inclusions count.
					if (inclusion == memberInclusion)
						continue;
					
					ForwardIterator iter2 = inclusion.getMasters().start();
					while (!iter2.atEnd())
					{
						DesignMaster current = (DesignMaster)iter2.nextElement();
						if (current.getMember() == member)
							return true;
					}
				}
			}
			else
			{
				// member is a part of an a subAssembly inside this assembly
				ForwardIterator thisInclusionIter = getInclusions().start();
				while (!thisInclusionIter.atEnd())
				{
					DesignInclusion currentSubAssyInclusion = (DesignInclusion)thisInclusionIter.nextElement();
					IDesignMember currentSubAssyMember = currentSubAssyInclusion.getMemberFromSubMember(member);
					if (currentSubAssyMember != null)
						return isDependentOnMember(currentSubAssyMember);
				}
			}
			
			return false;
		}

		public virtual bool isMemberDependent(IDesignMember member)
		{
			// Only members of inclusions owned directly by this assembly can be dependent. Such a
			// member counts when its inclusion has masters and some inter-design mating here uses
			// one of them.
			DesignAssembly inclusionAssemblyOwner = (DesignAssembly) member.getInclusion().getAssembly();
			
			if (inclusionAssemblyOwner == this)
			{
				DesignInclusion inclusion = (DesignInclusion) member.getInclusion();
				Sequence inclusionMasters = inclusion.getMasters();
				
				if (inclusionMasters != null && !inclusionMasters.isEmpty())
				{
					ForwardIterator iter = matings.start();
					while (!iter.atEnd())
					{
						Mating mating = (Mating)iter.nextElement();
                        if (mating.isInterDesignMating())
                        {
                            DesignMaster m = ((InterDesignMating)mating).getMaster();
                            if (m != null && inclusionMasters.contains(m))
                                return true;
                        }
					}
				}
			}
			
			return false;
		}

		public virtual bool isMemberInAPattern(IDesignMember member)
		{
			bool returnValue = false;

            // A member with no inclusion is never in a pattern.
            if (member.getInclusion() == null)
                return false;

			DesignAssembly inclusionAssemblyOwner = (DesignAssembly) member.getInclusion().getAssembly();
			
			// Members of nested assemblies give false; only direct inclusions are checked. A
			// member qualifies when its inclusion is a pattern inclusion or is the seed of some
			// PatternMating, suppressed matings included.
			if (inclusionAssemblyOwner == this)
			{
				if (((DesignInclusion) member.getInclusion()).isPatternInclusion())
					return true;
				
				ForwardIterator iter = getAllMatings().start();
				while (!iter.atEnd())
				{
					Mating mating = (Mating)iter.nextElement();
					if (mating is PatternMating)
					{
						DesignInclusion patternSeedInclusion = (DesignInclusion) ((com.renvonix.design.ops.ComponentPatternOperation) ((PatternMating) mating).getOperationLocal()).getSeedInclusion();
						DesignInclusion memberInclusion = (DesignInclusion) member.getInclusion();
						if (memberInclusion == patternSeedInclusion)
							return true;
					}
				}
			}
			return returnValue;
		}

		public virtual IDesignExplosion newExplosion(double distance)
		{
			return new DesignExplosion(this, distance);
		}
		
		public override Design copyIntoWorkspace(DesignWorkspace workspace)
		{
			// Copies only the inclusions' versions, each placed at the identity transform;
			// transforms, matings and exploded views are not carried over. Because
			// newVersionInclusion fixes the first inclusion, the copy's first inclusion is fixed.
			DesignAssembly returnValue = new DesignAssembly(workspace);
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inc = (DesignInclusion) iter.get();
				returnValue.newVersionInclusion(inc.getVersion(), com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
				iter.advance();
			}
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int findIndexOfAssociatedMating(IDesignAssociatedGeometry geometry)
		{
			// The index counts every mating, so it is a position in the full list; -1 when no
			// AssociateMateOperation has geometry equal to the argument. geometry must not be null
			// because Equals is called on it.
			int returnValue = 0;
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				DesignAssemblyOperation operation = ((Mating)iter.nextElement()).getOperationLocal();
				if (operation is AssociateMateOperation && geometry.Equals(((AssociateMateOperation) operation).getAssociatedGeometry()))
					return returnValue;
				
				returnValue++;
			}
			return - 1;
		}
		
		public virtual void  forceEvaluation()
		{
			// Unapplies every applied mating and does nothing more; a later pass such as
			// regenerate's checkMating step applies unsuppressed matings that are not applied.
			ForwardIterator matIterator = matings.start();
			while (!matIterator.atEnd())
			{
				Mating mat = (Mating)matIterator.nextElement();
				if (mat.isApplied())
					mat.unApply();
			}
		}
		
		public virtual Sequence getAllInclusions()
		{
			return (Sequence) inclusions.MemberwiseClone();
		}
		
		public virtual void  getAllRecursiveInclusions(Sequence allInclusions, bool onlySubAssemblyInclusions)
		{
			// Depth-first: each inclusion is added before the inclusions of the assembly it
			// includes. With onlySubAssemblyInclusions set, part inclusions are skipped but
			// assemblies are still expanded, so every nested assembly inclusion ends up in the
			// list.
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
				
				IDesign includedDesign = inclusion.getIncludedDesign();
				
				if (onlySubAssemblyInclusions && includedDesign is DesignPart)
					continue;
				
				allInclusions.add(inclusion);
				
				if (includedDesign is DesignAssembly)
					((DesignAssembly) includedDesign).getAllRecursiveInclusions(allInclusions, onlySubAssemblyInclusions);
			}
		}

		public virtual Sequence getAllMatings()
		{
			return (Sequence) matings.MemberwiseClone();
		}
		
		public virtual Sequence getAllMembers()
		{
			// Excludes suppressed inclusions.
			return getAllMembers(false);
		}
		
		public virtual Sequence getAllMembers(bool includeSuppressedInclusions)
		{
			// Unlike the configuration-aware overloads, this tests inclusion suppression without a
			// configuration id and copies every member of each kept inclusion with no member test.
			Sequence returnData = new Array();
			
			this.processInclusions(new DesignAssembly.MembersCollector(this, includeSuppressedInclusions, returnData));
			
			return returnData;
		}
		
		public virtual Sequence getAllMembers(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig)
		{
			return getAllMembers(includeSuppressedInclusions, includedInclusionsWithMissingConfig, null);
		}
		
		public virtual Sequence getAllMembers(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, java.lang.Integer configurationID)
		{
			DesignAssembly thisAssembly = this;
			// The public overloads never ask for member suppression checks; the private overload
			// is called with true only by the body, topology and density helpers.
			return thisAssembly.getAllMembers(includeSuppressedInclusions, includedInclusionsWithMissingConfig, configurationID, false);
		}
		
		private Sequence getAllMembers(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, java.lang.Integer configurationID, bool checkMemberSuppression)
		{
			Sequence returnData = new Array();
			
			// A null configuration means the active one.
			if (configurationID == null)
				configurationID = getActiveConfiguration().getId();
			
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				if (inclusion != null)
				{
					if (includeSuppressedInclusions || !inclusion.isSuppressed(configurationID))
					{
						Sequence members = inclusion.getMembers();

						ForwardIterator iter2 = members.start();
						while (iter2.hasMoreElements())
						{
							DesignMember member = (DesignMember) iter2.get();
							// A member is kept without a check only when missing configurations
							// are allowed and member suppression is not checked. In every other
							// case the member must report its configuration as available, with
							// suppression tested when checkMemberSuppression is true;
							// getTopologyData passes false and true, so each of its members is
							// tested including suppression.
							if (includedInclusionsWithMissingConfig && !checkMemberSuppression)
							{
								returnData.add(member);
							}
							else if (member.getMemberConfigurationIsAvailable(configurationID, checkMemberSuppression))
							{
								returnData.add(member);
							}
							iter2.advance();
						}
					}
				}
				iter.advance();
			}
			
			return returnData;
		}
		
		public virtual Sequence getAllMembersForDrawings(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, java.lang.Integer configurationID)
		{
			// Drawing queries test member suppression by default.
			return getAllMembersForDrawings(includeSuppressedInclusions, includedInclusionsWithMissingConfig, true, configurationID);
		}
		
		public virtual Sequence getAllMembersForDrawings(bool includeSuppressedInclusions, bool includedInclusionsWithMissingConfig, bool checkForSuppressed, java.lang.Integer configurationID)
		{
			Sequence returnData = new Array();
			
			if (configurationID == null)
				configurationID = getActiveConfiguration().getId();
			
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				if (inclusion != null)
				{
					if (includeSuppressedInclusions || !inclusion.isSuppressed(configurationID))
					{
						Sequence members = inclusion.getMembers();
						ForwardIterator iter2 = members.start();
						while (iter2.hasMoreElements())
						{
							DesignMember member = (DesignMember) iter2.get();
							// Here the missing-configuration flag alone admits a member even when
							// checkForSuppressed is true, unlike the private getAllMembers.
							if (includedInclusionsWithMissingConfig || member.getMemberConfigurationIsAvailable(configurationID, checkForSuppressed))
							{
								returnData.add(member);
							}
							iter2.advance();
						}
					}
				}
				iter.advance();
			}
			
			return returnData;
		}
		
		public override Container getAllVersions()
		{
			// Adds each inclusion's version to whatever container the base class returns.
			Container returnValue = base.getAllVersions();
			
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
				returnValue.add(inclusion.getVersion());
			}
			
			return returnValue;
		}
		
		public override bool hasInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies)
		{
			// An inclusion overridden in this configuration is judged only by that override; one
			// without an override is judged by its default configuration availability. Either way
			// a hit returns true at once.
			if (assemblyConfigID == null)
				assemblyConfigID = getActiveConfiguration().getId();
			
			DesignAssemblyConfiguration assyConfig = (DesignAssemblyConfiguration) getConfigurationById(assemblyConfigID);
			
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				
				// check for an override...
				if (assyConfig.isInclusionOverriden(inclusion))
				{
					if (assyConfig.inclusionHasMissingConfigOverride(inclusion))
					{
						return true;
					}
				}
				else if (inclusion.getDefaultDesignConfigurationAvailability().Equals(IDesignConfiguration.NOT_AVAILABLE))
				{
					return true;
				}
				
				// Sub-assemblies are checked in the configuration this assembly configuration
				// selects for their inclusion, and the nested call recurses further down.
				if (recurseIntoSubAssemblies)
				{
					IDesign subDesign = inclusion.getIncludedDesign();
					if (subDesign is DesignAssembly)
					{
						DesignAssembly subAssembly = (DesignAssembly) subDesign;
						
						java.lang.Integer subAssemblyConfigID = assyConfig.getInclusionConfiguration(inclusion);
						bool hasMissingConfigID = false;
						
						hasMissingConfigID = subAssembly.hasInclusionsWithMissingConfig(subAssemblyConfigID, true);
						
						if (hasMissingConfigID)
						{
							return true;
						}
					}
				}
				
				iter.advance();
			}
			
			return false;
		}
		
		public virtual Container getMembersForSectionView(DesignSectionView sectionView)
		{
			Container returnValue = new HashSet();
			
			if (sectionView != null)
			{
				Sequence viewMembers = sectionView.getMemberList();
				if (viewMembers == null || viewMembers.isEmpty())
				{
					Sequence allMembers = getAllMembersForConfiguration(getActiveConfiguration().getId());
					ForwardIterator allMembersIter = allMembers.start();
					while (!allMembersIter.atEnd())
					{
						returnValue.add(allMembersIter.nextElement());
					}
				}
				else
				{
					ForwardIterator viewMembersIter = viewMembers.start();
					while (!viewMembersIter.atEnd())
					{
						IMember currentSelectedMember = (IMember)viewMembersIter.nextElement();
						if (currentSelectedMember is IDesignMember)
						{
							returnValue.add(currentSelectedMember);
						}
						else if (currentSelectedMember is IDesignSubAssemblyMember)
						{
							Sequence subParts = ((DesignSubAssemblyMember) currentSelectedMember).getRelatedDesignMembers();
							ForwardIterator iter = subParts.start();
							while (!iter.atEnd())
							{
								returnValue.add(iter.nextElement());
							}
						}
					}
				}
			}
			
			return returnValue;
		}

		public override Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies)
		{
			// Starts with no parent path and checks every inclusion.
			return getInclusionsWithMissingConfig(assemblyConfigID, recurseIntoSubAssemblies, null);
		}
		
		public virtual Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies, Array parentInclusionPath)
		{
			return getInclusionsWithMissingConfig(assemblyConfigID, recurseIntoSubAssemblies, parentInclusionPath, inclusions);
		}
		
		public virtual Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies, Array parentInclusionPath, Sequence inclusionsToCheck)
		{
			// Returns a list of paths. Each path is an Array of Pair(inclusion, configuration
			// name) leading from an inclusion here down to the inclusion whose configuration is
			// missing. If inclusion A selects sub-assembly configuration C1 and, inside it,
			// inclusion B's default configuration X is not available, the result holds [(A, C1),
			// (B, X)].
			if (assemblyConfigID == null)
				assemblyConfigID = getActiveConfiguration().getId();
			
			DesignAssemblyConfiguration assyConfig = (DesignAssemblyConfiguration) getConfigurationById(assemblyConfigID);
			
			Array returnValue = new Array();
			
			ForwardIterator iter = inclusionsToCheck.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				
				if (inclusion.isBlankPart())
				{
					// Skip all blank parts... 
					iter.advance();
					continue;
				}
				
				// check for an override...
				if (assyConfig.isInclusionOverriden(inclusion))
				{
					System.Object overridingData = assyConfig.getInclusionOverrideConfigData(inclusion);
					
					// Override data is read as a Pair whose second element is a Pair of
					// configuration name and availability.
					Pair overrideAvailabilityPair = (Pair) ((Pair)overridingData).second;
					
					java.lang.Integer overrideConfigAvailability = (java.lang.Integer) overrideAvailabilityPair.second;
					
					// An overridden inclusion whose configuration is available falls through to
					// the recursion below; a missing one ends its own branch.
					if (overrideConfigAvailability.Equals(IDesignConfiguration.NOT_AVAILABLE))
					{
						// MissingConfigData should be a pair of (InclusionObject, Pair of inclusionName inclusionConfigName)
						
						System.String overrideConfigName = ((System.String) overrideAvailabilityPair.first);
						
						Array newList = null;
						
						if (parentInclusionPath != null)
						{
							// Each branch builds its own new Array from the parent path before
							// adding its step, so sibling branches do not add to one shared list.
							newList = new Array(parentInclusionPath);
						}
						else
						{
							newList = new Array();
						}
						newList.add(new Pair(inclusion, overrideConfigName));
						
						returnValue.add(newList);
						
						iter.advance();
						continue;
					}
				}
				else if (inclusion.getDefaultDesignConfigurationAvailability().Equals(IDesignConfiguration.NOT_AVAILABLE))
				{
					System.String inclusionConfigName = inclusion.getDefaultDesignConfigurationName();
					
					Array newList = null;
					
					if (parentInclusionPath != null)
					{
						newList = new Array(parentInclusionPath);
					}
					else
					{
						newList = new Array();
					}
					newList.add(new Pair(inclusion, inclusionConfigName));
					
					returnValue.add(newList);
					
					iter.advance();
					continue;
				}
				
				//      (AssemblyInclusionName, AssemblyInclusionData, AssemblyConfigIDWithMissingConfig)
				//      (AssemblyInclusionName, AssemblyInclusionData, SubAssemblyInclusionName, AssemblyInclusionData, SubAssemblyConfigIDWithMissingConfig)
				//      (AssemblyInclusionName, AssemblyInclusionData, SubAssemblyInclusionName, AssemblyInclusionData, SubSubAssemblyName, AssemblyInclusionData, SubSubAssemblyConfigIDWithMissingConfig)
				
				if (recurseIntoSubAssemblies)
				{
					IDesign subDesign = inclusion.getIncludedDesign();
					if (subDesign != null)
					{
						if (subDesign is DesignAssembly)
						{
							DesignAssembly subAssembly = (DesignAssembly) subDesign;
							
							// The configuration name put in the path is the one this assembly
							// configuration selects for the inclusion, and the nested call checks
							// in that same configuration.
							java.lang.Integer inclusionConfig = assyConfig.getInclusionConfiguration(inclusion);
							
							System.String subAssemblyConfigName = subAssembly.getConfigurationById(inclusionConfig).getName();
							
							Array newList = null;
							
							if (parentInclusionPath != null)
							{
								newList = new Array(parentInclusionPath);
							}
							else
							{
								newList = new Array();
							}
							newList.add(new Pair(inclusion, subAssemblyConfigName));
							
							Sequence subAssemblyInclusionsWithMissingConfig = null;

							subAssemblyInclusionsWithMissingConfig = subAssembly.getInclusionsWithMissingConfig(inclusionConfig, true, newList);
							Copying.copy(subAssemblyInclusionsWithMissingConfig, returnValue);
						}
						else
						{
							// Any included design that is not an assembly is cast to DesignPart
							// and asked the same question with the path extended.
							DesignPart subPart = (DesignPart) subDesign;
							
							java.lang.Integer inclusionConfig = assyConfig.getInclusionConfiguration(inclusion);
							
							System.String subPartConfigName = subPart.getConfigurationById(inclusionConfig).getName();
							
							Array newList = null;
							
							if (parentInclusionPath != null)
							{
								newList = new Array(parentInclusionPath);
							}
							else
							{
								newList = new Array();
							}
							newList.add(new Pair(inclusion, subPartConfigName));
							
							Sequence subPartInclusionsWithMissingConfig = null;
							
							subPartInclusionsWithMissingConfig = subPart.getInclusionsWithMissingConfig(inclusionConfig, true, newList);
							Copying.copy(subPartInclusionsWithMissingConfig, returnValue);
						}
					}
				}
				
				iter.advance();
			}
			
			return returnValue;
		}
		
		public virtual void getSolidBodyTransformations(Sequence solidBodies, Sequence transformations, Sequence instanceGUIDs, bool discardHiddenOrSuppressedMembers, bool considerOnlyTools)
		{
			// Fills three aligned lists with one entry each per kept member: body, transform and
			// instance guid. Members come from unsuppressed inclusions with no configuration
			// filter. Hidden or suppressed members are dropped only when
			// discardHiddenOrSuppressedMembers is set, and members of blank-part inclusions only
			// when considerOnlyTools is set.
			ForwardIterator iter = getAllMembers().start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				bool visible = member.isVisible();
				bool suppressed = member.isSuppressed();
				
				if (!discardHiddenOrSuppressedMembers || (visible && (!suppressed)))
				{
					DesignInclusion inclusion = (DesignInclusion) member.getInclusion();
					
					// The blank-part marker is read as an inclusion property; a missing property
					// counts as not blank.
					java.lang.Boolean isBlankPart = (java.lang.Boolean) inclusion.getProperty("IsBlankPart");
					if (considerOnlyTools && isBlankPart != null && isBlankPart.booleanValue())
					{
						// Skip all members whose associated inclusions
						// are marked as blank parts if the caller
						// only wants tools.
						continue;
					}
					else
					{
						// An override body replaces the member's own body, a light body is swapped
						// for its loaded body, and a null result leaves the member out of all
						// three lists.
						com.renvonix.topology.ISolidBody solidBody = (member.hasOverride()?member.getOverride():member.getSolidBody());
						if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody)
						{
							solidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody) solidBody).getLoadedSolidBody();
						}
						if (solidBody != null)
						{
							solidBodies.add(solidBody);
							transformations.add(member.getTransform());
							com.renvonix.utils.Guid instanceGuid = member.getGuid();
							if (memberToUniqueGuidMap != null)
							{
								instanceGuid = (com.renvonix.utils.Guid)memberToUniqueGuidMap.get(member);
								if (instanceGuid == null)
								{
									instanceGuid = member.getGuid();
								}
							}
							instanceGUIDs.add(instanceGuid);
						}
					}
				}
			}
		}
		
		public virtual com.renvonix.constraint.server.ConstraintContextXYZ getConstraintContext()
		{
			return constraintContext;
		}
		
		public virtual bool getObselete()
		{
			return isObselete;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.server.ProjectionContext getProjection(bool needOccluded, com.renvonix.geometry.PointXYZ eyePosition, com.renvonix.geometry.PointXYZ targetPosition, bool needPerspective, bool needHiddenLines, bool needTangentEdges, Sequence excludedMembers, int configurationID, com.renvonix.utils.Guid selectedExplodedViewId, com.renvonix.geometry.PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// Looks up the exploded view by id; a null or unknown id gives null, so members are
			// projected in their own positions. excludedMembers must not be null. Returns null
			// when nothing is left to draw.
			DesignAssembly thisAssembly = this;
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			Sequence colorsSequence = new Array();
			IAssemblyExplodedView selectedExplodedView = findAssemblyExplodedView(selectedExplodedViewId);
			thisAssembly.getSolidBodyTransformationsExcludeMembers(solidBodiesSequence, transformationSequence, colorsSequence, excludedMembers, configurationID, selectedExplodedView);
			if (solidBodiesSequence.size() <= 0)
				return null;
			// The helper adds to the third list in step with the bodies, which this second assert
			// checks.
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == colorsSequence.size()));
			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			return context.getProjection(solidBodiesSequence, transformationSequence, colorsSequence, needOccluded, eyePosition, targetPosition, needPerspective, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, busyBodyContextObject);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.server.ProjectionContext getSectionProjection(int reasonForCallIndicator, bool needOccluded, com.renvonix.geometry.PlaneXYZ selectedViewPlane, com.renvonix.geometry.FigureUV sectionFigure, com.renvonix.geometry.VectorXYZ sectionDirection, Sequence uncutMembers, bool needHiddenLines, bool needTangentEdges, Sequence excludedMembers, int configurationID, com.renvonix.utils.Guid selectedExplodedViewId, com.renvonix.geometry.PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread, HashMap sectionedFaceOutlineSegmentMap)
		{
			// Collects bodies as getProjection does, builds a wire on the XY plane from the
			// section figure, and hands everything to the topology context with the view plane as
			// a transform. The view direction is the negated plane normal. A TopologyException
			// goes to ErrorHandling.assert with false; if that returns, the method returns null.
			DesignAssembly thisAssembly = this;
			
			com.renvonix.topology.server.ProjectionContext returnValue = null;
			
			Sequence solidBodiesSequence = new Array();
			Sequence transformationSequence = new Array();
			Sequence colorsSequence = new Array();
			
			IAssemblyExplodedView selectedExplodedView = findAssemblyExplodedView(selectedExplodedViewId);
			
			thisAssembly.getSolidBodyTransformationsExcludeMembers(solidBodiesSequence, transformationSequence, colorsSequence, excludedMembers, configurationID, selectedExplodedView);
			
			if (solidBodiesSequence.size() <= 0)
				return null;
			
			com.renvonix.utils.ErrorHandling.assert((solidBodiesSequence.size() == transformationSequence.size()));
			
			com.renvonix.geometry.VectorXYZ viewDirection = selectedViewPlane.normal.negate();
			
			com.renvonix.topology.server.TopologyContext context = getWorkspace().getTopologyContext();
			
			com.renvonix.topology.server.TopologyTransaction callingTransaction = null;
			
			try
			{
				com.renvonix.topology.IWire wire = com.renvonix.topology.server.WireFactory.getSingleton().newInstance(callingTransaction, com.renvonix.geometry.PlaneXYZ.PLANE_XY, sectionFigure);
				
				returnValue = getWorkspace().getTopologyContext().getSectionProjection(solidBodiesSequence, transformationSequence, colorsSequence, uncutMembers, new java.lang.Integer(configurationID), selectedViewPlane.asTransform(), reasonForCallIndicator, needOccluded, wire, viewDirection, sectionDirection, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, sectionedFaceOutlineSegmentMap);
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				com.renvonix.utils.ErrorHandling.assert(false, e.ToString());
			}
			return returnValue;
		}
		
		public virtual AssemblyExplodedView newAssemblyExplodedView(System.String name, AssemblyExplodedView sourceExplodedView)
		{
			AssemblyExplodedView theNewAssemblyExplodedView = null;
			
			// With no source view, the new view is built over the members of unsuppressed
			// inclusions; otherwise it is built from the source view. Either way it is appended to
			// the list and not made current.
			if (sourceExplodedView == null)
				theNewAssemblyExplodedView = new AssemblyExplodedView((DesignWorkspace) getOwner(), getAllMembers(), name);
			else
				theNewAssemblyExplodedView = new AssemblyExplodedView((DesignWorkspace) getOwner(), sourceExplodedView);
			
			assemblyExplodedViewList.add(theNewAssemblyExplodedView);
			
			return theNewAssemblyExplodedView;
		}
		
		public virtual void  insertAssemblyExplodedView(int index, AssemblyExplodedView inputExplodedView)
		{
			assemblyExplodedViewList.insert(index, inputExplodedView);
		}
		
		public virtual void  insertInclusion(int index, DesignInclusion inclusion)
		{
			// Keeps the guid cache in step with the list, so findInclusion finds the new inclusion
			// without a scan.
			inclusions.insert(index, inclusion);
            guidInclusionMap.add(inclusion.getGuid(), inclusion);
		}
		
		public virtual void  insertInclusionPreview(int index, DesignInclusion inclusion)
		{
			insertInclusion(index, inclusion);
		}
		
		public virtual void  insertMating(int index, Mating mating)
		{
			matings.insert(index, mating);
		}
		
		public virtual bool internalConstraintsSuspended()
		{
			// True while any inter-design mating is unapplied, which is the state
			// suspendInternalConstraints leaves. A suppressed inter-design mating that is not
			// applied also makes this true, and restoreInternalConstraints leaves such a mating
			// unapplied.
			ForwardIterator iter = matings.start();
			
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				
				if ((mating.isInterDesignMating()) && (!mating.isApplied()))
					return true;
			}
			
			return false;
		}
		
		public virtual Mating newMating(DesignAssemblyOperation operation, System.String name, bool evaluate, DesignMaster matingMaster)
		{
			// Appends the new mating at the end of the list.
			return newMating(operation, name, evaluate, matingMaster, matings.size());
		}
		
		public virtual Mating newMating(DesignAssemblyOperation operation, System.String name, bool evaluate, DesignMaster matingMaster, int index)
		{
			Mating addedMating = null;
			
			// Only MateOperation and ComponentPatternOperation produce a mating here. A mate with
			// a master becomes an InterDesignMating, one without a master a DesignMating. For a
			// pattern, the operation is also registered as transform listener on its pattern seed.
			if (operation is MateOperation)
			{
				if (matingMaster == null)
					addedMating = new DesignMating(this, (MateOperation) operation);
				else
					addedMating = new InterDesignMating(this, (MateOperation) operation, matingMaster);
			}
			else if (operation is ComponentPatternOperation)
			{
				addedMating = new PatternMating(this, operation);
				ComponentPatternOperation cpo = (ComponentPatternOperation) operation;
				cpo.getPatternSeed().registerTransformListener(cpo);
			}

            addedMating.setName(name);
			
			// The mating is inserted before it is applied, so it is already in the list when apply
			// runs; evaluate is passed straight to apply.
			insertMating(index, addedMating);
			
			addedMating.apply(evaluate);
			
			return addedMating;
		}
		
		public virtual com.renvonix.constraint.IReferenceFigureXYZ newReferenceFigureForTarget(com.renvonix.geometry.TransformXYZ transform, System.Object target, bool preferTargetAxis, java.lang.Integer configurationID)
		{
			com.renvonix.geometry.PointXYZ point = null;
			com.renvonix.geometry.PointXYZ center = null;
			com.renvonix.geometry.AxisXYZ axis = null;
			com.renvonix.geometry.PlaneXYZ plane = null;
			com.renvonix.geometry.CylinderXYZ cylinder = null;
			com.renvonix.geometry.SphereXYZ sphere = null;
			com.renvonix.geometry.ConeXYZ cone = null;
			com.renvonix.geometry.ToroidXYZ toroid = null;
			
			// First reads every shape the target can offer into the local variables, then picks
			// one by the fixed priority below, moving it by transform first. A target of none of
			// the listed types leaves every shape null and yields null.
			if (target is DesignAxis)
			{
				if (configurationID != null)
					axis = ((DesignAxis) target).getAxis(configurationID);
				else
					axis = ((DesignAxis) target).getAxis();
			}
			else if (target is DesignPlane)
			{
				if (configurationID != null)
					plane = ((DesignPlane) target).getPlane(configurationID);
				else
					plane = ((DesignPlane) target).getPlane();
			}
			else if (target is DesignSketch)
				plane = ((DesignSketch) target).getPlane();
			else if (target is com.renvonix.topology.IVertex)
				point = ((com.renvonix.topology.IVertex) target).getPoint();
			else if (target is DesignPoint)
			{
				if (configurationID != null)
					point = ((DesignPoint) target).getPoint(configurationID);
				else
					point = ((DesignPoint) target).getPoint();
			}
			else if (target is com.renvonix.topology.IGeometrySource)
			{
				com.renvonix.topology.IGeometrySource gs = (com.renvonix.topology.IGeometrySource) target;
				
				if (gs.hasNormalPlane())
					plane = gs.getNormalPlane();
				
				// For circular geometry: a sphere takes the absolute major radius; a cone that is
				// not also cylindrical is used as a cone; otherwise the target is a cylinder only
				// when the radius ratio is within 1e-9 of 1, so 1.0000000005 qualifies and 1.001
				// does not.
				if (gs.isCircular())
				{
					double r = 0;
					if (gs.isSpherical())
					{
						r = System.Math.Abs(gs.getMajorRadius());
						center = gs.getCenter();
						sphere = new com.renvonix.geometry.SphereXYZ(center, r);
					}
					else if (gs.isConical() && !gs.isCylindrical())
					{
						cone = gs.getCone();
					}
					else if (System.Math.Abs(gs.getRadiusRatio() - 1.0) < 0.000000001)
					{
						r = System.Math.Abs(gs.getMajorRadius());
						com.renvonix.geometry.AxisXYZ symAxis = gs.getSymmetryAxis();
						cylinder = new com.renvonix.geometry.CylinderXYZ(symAxis, r);
					}
				}
				else if (gs.isToroidal())
				{
					toroid = gs.getToroid();
				}
				// A symmetry axis is read even when a cylinder, cone or sphere was found, so
				// preferTargetAxis can choose the axis instead.
				if (gs.hasSymmetryAxis())
					axis = gs.getSymmetryAxis();
			}
			
			com.renvonix.constraint.server.ConstraintContextXYZ constraintContext = getConstraintContext();
			
			com.renvonix.constraint.IReferenceFigureXYZ returnValue;
			if (constraintContext != null)
			{
				// Priority: point, then cylinder, cone and toroid unless the axis is preferred,
				// then sphere (its center point when the axis is preferred), then axis when
				// preferred or when there is no plane, then plane. A cylindrical target with
				// preferTargetAxis true gives an axis; with it false, a cylinder.
				if (point != null)
				{
					returnValue = constraintContext.newReferencePoint(transform.transform(point));
				}
				else if (cylinder != null && !preferTargetAxis)
				{
					returnValue = constraintContext.newReferenceCylinder(transform.transform(cylinder));
				}
				else if (cone != null && !preferTargetAxis)
				{
					returnValue = constraintContext.newReferenceCone(transform.transform(cone));
				}
				else if (toroid != null && !preferTargetAxis)
				{
					returnValue = constraintContext.newReferenceToroid(transform.transform(toroid));
				}
				else if (sphere != null)
				{
					if (!preferTargetAxis)
					{
						returnValue = constraintContext.newReferenceSphere(transform.transform(sphere));
					}
					else
					{
						returnValue = constraintContext.newReferencePoint(transform.transform(center));
					}
				}
				else if (axis != null && (preferTargetAxis || plane == null))
				{
					returnValue = constraintContext.newReferenceAxis(transform.transform(axis));
				}
				else if (plane != null)
				{
					returnValue = constraintContext.newReferencePlane(transform.transform(plane));
				}
				else
				{
					returnValue = null;
				}
			}
			else
			{
				returnValue = null;
			}
			
			return returnValue;
		}
		
		public virtual DesignInclusion newVersionInclusion(com.renvonix.repository.RepositoryVersionReference version, com.renvonix.geometry.TransformXYZ transformMatrix)
		{
			return newVersionInclusion(version, transformMatrix, null);
		}
		
		public virtual DesignInclusion newVersionInclusion(com.renvonix.repository.RepositoryVersionReference version, com.renvonix.geometry.TransformXYZ transformMatrix, java.lang.Integer seedConfigID)
		{
			// Members are initialized before the inclusion is inserted, and the first inclusion of
			// an assembly is fixed. An identity transform is not set, leaving the inclusion's
			// initial transform as it is.
			DesignInclusion returnValue = new DesignInclusion(this, version, seedConfigID);
			returnValue.initializeMembers();
			int index = inclusions.size();
			
			if (index == 0)
				returnValue.setFixed(true);
			
			insertInclusion(index, returnValue);
			
			if (!transformMatrix.isIdentity())
				returnValue.setTransform(transformMatrix);
			
			return returnValue;
		}
		
		public virtual PreviewInclusion newVersionInclusionPreview(com.renvonix.repository.RepositoryVersionReference version, com.renvonix.geometry.PointXYZ insertPoint)
		{
			DesignAssembly thisAssembly = this;
			
			// Added like a normal inclusion but never fixed, then translated so the origin moves
			// to insertPoint.
			PreviewInclusion returnValue = new PreviewInclusion(this, version);
			returnValue.initializeMembers();
			int index = inclusions.size();
			insertInclusion(index, returnValue);
			
			thisAssembly.moveNewInclusion(returnValue, insertPoint);
			
			return returnValue;
		}
		
		public virtual void  processInclusions(DesignInclusionFunction function)
		{
			// Runs the function over every inclusion, suppressed ones included; any filtering is
			// left to the function.
			Applying.forEach(inclusions, function);
		}

		public override bool processInclusions(UnaryPredicate predicate)
		{
			// Stops at the first inclusion for which the predicate returns false and returns
			// false; returns true when all pass or when there are no inclusions.
			bool result = true;

			ForwardIterator iter = getAllInclusions().start();
			while (!iter.atEnd())
			{
				result = predicate.execute(iter.nextElement());
				if (!result)
					break;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void regenerate(DesignSession session, bool bWantSilentUpdate, Sequence softGeometries)
		{
			// No forced mating evaluation.
			regenerate(session, bWantSilentUpdate, false, softGeometries);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public override void regenerate(DesignSession session, bool bWantSilentUpdate)
		{
			regenerate(session, bWantSilentUpdate, false, null);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void regenerate(DesignSession session, bool bWantSilentUpdate, bool bForceEvaluateMatings, Sequence softGeometries)
		{
			// Synchronized, and regenerationInProgress is set throughout, so updateInclusions does
			// nothing meanwhile. Observation notes are collected only with a session and a
			// non-silent update. The finally block stops observing, clears the flag and calls
			// setIsInSyncWithActiveConfig on the active configuration even when a step throws.
			DesignAssembly thisAssembly = this;

			if ((session != null) && !bWantSilentUpdate)
					session.getObservationContext().startObserving();

			try
			{
				regenerationInProgress = true;

				updateDependencies(true);

				// Step 1: Unapply any changed matings because of inter-design references
				bool changedOne = false;
				bool calledEvaluate = true;
				Sequence tempList = new Array();
				Mating firstChanged = null;

				// Walks matings in order until the first out-of-date inter-design mating; that
				// mating and every one after it are unapplied. Before the first inter-design
				// mating is tested, the constraint context is evaluated once over the matings
				// collected so far. With matings M1, I2 (out of date), M3, both I2 and M3 end up
				// unapplied.
				ForwardIterator iter = matings.start();
				while (!iter.atEnd())
				{
					Mating mating = (Mating)iter.nextElement();
					if (firstChanged == null)
					{
						if (mating.isInterDesignMating())
						{
							InterDesignMating interMating = (InterDesignMating) mating;
							if (calledEvaluate)
							{
								thisAssembly.evaluateMatings(softGeometries, tempList);
								calledEvaluate = false;
							}
							if (interMating.isOutOfDate())
							{
								firstChanged = mating;
								mating.unApply();
							}
							else
							{
								tempList.add(mating);
							}
						}
						else if (mating.isApplied())
						{
							tempList.add(mating);
						}
					}
					else
					{
						mating.unApply();
					}
				}

				// Step 2: Re-apply matings checking for changing inter-design references (restart at first bad) while regenerating...
				bool changed = false;
				calledEvaluate = false;
				tempList.clear();
				ForwardIterator iter2 = matings.start();
				while (!iter2.atEnd())
				{
					Mating mating = (Mating)iter2.nextElement();
					if (mating.isInterDesignMating())
					{
						InterDesignMating interMating = (InterDesignMating) mating;
						// Until the first changed mating is reached, inter-design matings are
						// simply reapplied; the changed one is updated first and gets a modify
						// note. After it, the context is evaluated before the next out-of-date
						// test whenever an ordinary mating was applied since the last evaluation,
						// so later inter-design matings are tested against solved positions.
						if (!changedOne)
						{
							if (mating == firstChanged)
							{
								interMating.update(bWantSilentUpdate);
								if ((session != null) && !bWantSilentUpdate)
									session.getObservationContext().newModifyNote(mating, this);
								changedOne = true;
								changed = true;
							}
							interMating.apply(false);
						}
						else
						{
							if (calledEvaluate)
							{
								thisAssembly.evaluateMatings(softGeometries, tempList);
								calledEvaluate = false;
							}
							if (interMating.isOutOfDate())
							{
								interMating.update(bWantSilentUpdate);
								if ((session != null) && !bWantSilentUpdate)
									session.getObservationContext().newModifyNote(mating, this);
							}
							interMating.apply(false);
						}
					}
					else
					{
						// checkMating resolves a mismatch between suppression and applied state or
						// reports errors; either counts as a change, but only constraint matings
						// get a modify note.
						if (thisAssembly.checkMating(mating))
						{
							changed = true;
							if ((session != null) && !bWantSilentUpdate && (mating is ConstraintMating))
								session.getObservationContext().newModifyNote(mating, this);
						}
						if (mating.isApplied())
						{
							calledEvaluate = true;
						}
					}
					
					if (mating.isApplied())
					{
						tempList.add(mating);
					}
				}
				
				// Step 3: Evaluate remaining matings...
				if (changed || bForceEvaluateMatings)
				{
					// Every mating, not only the changed ones, is evaluated when anything changed
					// or the caller forces it.
					thisAssembly.evaluateMatings(softGeometries, matings);
				}

				// Master and mating proxy caches are refreshed after the matings are solved and
				// before the base regeneration runs.
				thisAssembly.updateMasterProxies();
				thisAssembly.updateMatingProxies();
				
				base.regenerate(null, bWantSilentUpdate);
			}
			finally
			{
				if ((session != null) && !bWantSilentUpdate)
						session.getObservationContext().stopObserving();

				regenerationInProgress = false;
				configurations.getActiveConfiguration().setIsInSyncWithActiveConfig(1);
			}
		}

		/// <summary>
		/// Collector for getAllMembersForConfiguration: a member is added when its inclusion is not
		/// null, the inclusion is not suppressed in configurationID, and the member is not
		/// suppressed there either. Results go into the shared returnData sequence.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class ConfigurationMembersCollector : DesignInclusionFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly java.lang.Integer configurationID;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence returnData;

			public override void  executeInclusion(DesignInclusion inclusion)
			{
				if (inclusion != null && !inclusion.isSuppressed(configurationID))
				{
					ForwardIterator iter = inclusion.getMembers().start();
					while (iter.hasMoreElements())
					{
						DesignMember member = (DesignMember)iter.nextElement();
						if (!member.isSuppressed(configurationID))
						{
							returnData.add(member);
						}
					}
				}
			}
			
			public ConfigurationMembersCollector(DesignAssembly assembly, java.lang.Integer configurationID, Sequence returnData)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.configurationID = configurationID;
				this.returnData = returnData;
			}
		}


		/// <summary>
		/// Adds each member's part to the shared set unless it is already present; members without
		/// a part are ignored.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class UniquePartsCollector : DesignInclusionFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly HashSet partSet;

			public override void  executeInclusion(DesignInclusion inclusion)
			{
				if (inclusion != null)
				{
					ForwardIterator iter = inclusion.getMembers().start();
					while (!iter.atEnd())
					{
						DesignMember member = (DesignMember)iter.nextElement();
						IDesignPart subPart = member.getPart();
						
						if (subPart != null && partSet.get(subPart) == null)
						{
							partSet.add(subPart);
						}
					}
				}
			}
			
			public UniquePartsCollector(DesignAssembly assembly, HashSet partSet)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.partSet = partSet;
			}
		}


		/// <summary>
		/// Copies every member of each inclusion that passes the suppression filter, with no
		/// per-member test; suppression is checked without a configuration id.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class MembersCollector : DesignInclusionFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool includeSuppressedInclusions;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence returnData;

			public override void  executeInclusion(DesignInclusion inclusion)
			{
				if (inclusion != null)
				{
					if (includeSuppressedInclusions || (!inclusion.isSuppressed()))
						Copying.copy(inclusion.getMembers(), returnData);
				}
			}
			
			public MembersCollector(DesignAssembly assembly, bool includeSuppressedInclusions, Sequence returnData)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.includeSuppressedInclusions = includeSuppressedInclusions;
				this.returnData = returnData;
			}
		}

		/// <summary>
		/// Undo record for removeAutoExplosionFromExplodedView: restore sets the view back to
		/// auto-exploded and then runs each member restorer in list order.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class AutoExplosionRestorer : com.renvonix.utils.Restorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly AssemblyExplodedView explodedView;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence memberRestorers;

			public override void  restore()
			{
				explodedView.setAutoExploded(true);
				
				ForwardIterator currentIter = memberRestorers.start();
				while (!currentIter.atEnd())
				{
					com.renvonix.utils.Restorer memberInfoResetter = (com.renvonix.utils.Restorer)currentIter.nextElement();
					memberInfoResetter.restore();
				}
			}
			
			public AutoExplosionRestorer(DesignAssembly assembly, AssemblyExplodedView explodedView, Sequence memberRestorers)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.explodedView = explodedView;
				this.memberRestorers = memberRestorers;
			}
		}

		/// <summary>
		/// Undo record for removeInclusion, whose base restorer is built over the inclusion list
		/// and the inclusion. restore runs the base restorer first, then puts back the fixed flag,
		/// lets the inclusion rejoin the assembly, and finally restores and reapplies the matings
		/// removed with it.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public  class InclusionRemovalRestorer : com.renvonix.utils.DListRemovalRestorer
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence matingRestorers;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignInclusion inclusion;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool wasFixed;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence removedMatings;

			/// <summary>
			/// The inclusion comes back before its matings, since restoreMatings reapplies matings
			/// that use it.
			/// </summary>
			public override void  restore()
			{
				base.restore();
				
				inclusion.setFixed(wasFixed);
				inclusion.onRestoreInAssembly();
				
				outerAssembly.restoreMatings(removedMatings, matingRestorers);
			}
			
			public InclusionRemovalRestorer(DesignAssembly assembly, DList dummy0, System.Object dummy1, DesignInclusion inclusion, bool wasFixed, Sequence removedMatings, Sequence matingRestorers):base(dummy0, dummy1)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.inclusion = inclusion;
				this.wasFixed = wasFixed;
				this.removedMatings = removedMatings;
				this.matingRestorers = matingRestorers;
			}
		}

		/// <summary>
		/// Runs the per-inclusion restorers in list order; removeInclusions builds that list
		/// front-first, so inclusions come back in reverse of their removal order.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class InclusionsRemovalRestorer : com.renvonix.utils.Restorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Sequence inclusionRestorers;

			public override void  restore()
			{
				ForwardIterator currentIter = inclusionRestorers.start();
				while (!currentIter.atEnd())
				{
					com.renvonix.utils.Restorer matingRestorer = (com.renvonix.utils.Restorer)currentIter.nextElement();
					matingRestorer.restore();
				}
			}
			
			public InclusionsRemovalRestorer(DesignAssembly assembly, Sequence inclusionRestorers)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.inclusionRestorers = inclusionRestorers;
			}
		}

		/// <summary>
		/// Puts the view back at its former index, then restores the configuration data removed
		/// with it.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public  class ExplodedViewRemovalRestorer : com.renvonix.utils.Restorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.Restorer configurationRestorer;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int index;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly AssemblyExplodedView explodedView;

			public override void  restore()
			{
				outerAssembly.insertAssemblyExplodedView(index, explodedView);
				configurationRestorer.restore();
			}
			
			public ExplodedViewRemovalRestorer(DesignAssembly assembly, int index, AssemblyExplodedView explodedView, com.renvonix.utils.Restorer configurationRestorer)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.index = index;
				this.explodedView = explodedView;
				this.configurationRestorer = configurationRestorer;
			}
		}

		/// <summary>
		/// Undo record for removeMating. restore runs the base list restore, then the mating's own
		/// restorer, then the associativity restorer for an inter-design mating whose operation is
		/// not a NullMateOperation and whose removal broke associativity, and last the
		/// configuration restorer when there is one.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public  class MatingRemovalRestorer : com.renvonix.utils.DListRemovalRestorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignAssembly outerAssembly;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.Restorer associativeRestorer;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly bool breakAssociativity;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.Restorer configurationRestorer;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.utils.Restorer matingRestorer;

			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Mating mating;

			public override void  restore()
			{
				base.restore();
				
				matingRestorer.restore();
				
				if (mating.isInterDesignMating() && !(mating.getOperation() is NullMateOperation) && breakAssociativity)
				{
					associativeRestorer.restore();
				}
				
				if (configurationRestorer != null)
				{
					configurationRestorer.restore();
				}
			}
			
			public MatingRemovalRestorer(DesignAssembly assembly, DList dummy0, System.Object dummy1, com.renvonix.utils.Restorer matingRestorer, Mating mating, bool breakAssociativity, com.renvonix.utils.Restorer associativeRestorer, com.renvonix.utils.Restorer configurationRestorer):base(dummy0, dummy1)
			{
				outerAssembly = assembly;
				if (assembly == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(assembly);
				}
				this.matingRestorer = matingRestorer;
				this.mating = mating;
				this.breakAssociativity = breakAssociativity;
				this.associativeRestorer = associativeRestorer;
				this.configurationRestorer = configurationRestorer;
			}
		}
		
		/// <summary>
		/// Clears the auto-exploded flag and removes the trail definition of each listed member,
		/// keeping each returned restorer. A restorer is returned in every case; with a null view
		/// or list it holds no member restorers.
		/// </summary>
		public virtual com.renvonix.utils.Restorer removeAutoExplosionFromExplodedView(Sequence explodedMemberList, AssemblyExplodedView inputExplodedView)
		{
			Sequence returnValue = new Array();
			
			if (inputExplodedView != null && explodedMemberList != null)
			{
				inputExplodedView.setAutoExploded(false);
				
				ForwardIterator iter = explodedMemberList.start();
				while (!iter.atEnd())
				{
					DesignMember member = (DesignMember)iter.nextElement();
					DesignMemberExplodedViewInfoHolder memberExplodedInfoHolder = inputExplodedView.getMemberInfoHolder(member);
					returnValue.add(memberExplodedInfoHolder.removeTrailDefinition());
				}
			}

			return new DesignAssembly.AutoExplosionRestorer(this, inputExplodedView, returnValue);
		}
		
		/// <summary>
		/// Returns null when the inclusion is not in the list. Matings that use it are removed
		/// first through removeMatings with resetToOldPosition false and breakAssociativity true,
		/// which also evaluates the remaining matings. A fixed inclusion is unfixed before
		/// onRemoveFromAssembly, and its old flag is kept in the restorer.
		/// </summary>
		public virtual com.renvonix.utils.Restorer removeInclusion(DesignInclusion inclusion)
		{
			int index = inclusions.indexOf(inclusion);
			
			if (index < 0)
				return null;
			
			Sequence matingRestorer = null;
			Sequence removedMatings = null;
			
			removedMatings = new Array();

			if (isInclusionInUse(inclusion))
			{
				ForwardIterator matesIter = matings.start();
				while (!matesIter.atEnd())
				{
					Mating curMating = (Mating)matesIter.nextElement();
					if (curMating.usesInclusion(inclusion))
						removedMatings.add(curMating);
				}
				matingRestorer = removeMatings(removedMatings, false, true);
			}
			
			Sequence removedMatingRestorer = matingRestorer;

			bool fix = inclusion.isFixed();
			if (fix)
				inclusion.setFixed(false);
			
			inclusion.onRemoveFromAssembly();
			// Dropping the cache entry means findInclusion no longer returns this inclusion from
			// the map.
			guidInclusionMap.remove(inclusion.getGuid());
			
			return new DesignAssembly.InclusionRemovalRestorer(this, inclusions, inclusion, inclusion, fix, removedMatings, removedMatingRestorer);
		}
		
		public virtual com.renvonix.utils.Restorer removeInclusions(Sequence inclusionsToRemove)
		{
			Sequence removersList = new Array();

			if (inclusionsToRemove != null)
			{
				ForwardIterator iter = inclusionsToRemove.start();
				
				while (!iter.atEnd())
				{
					// pushFront puts the restorer of the last listed inclusion first, so restoring
					// undoes the removals in reverse order.
					removersList.pushFront(removeInclusion((DesignInclusion)iter.nextElement()));
				}
			}

			Sequence removersListForRestoring = (Sequence) removersList.MemberwiseClone();

			return new DesignAssembly.InclusionsRemovalRestorer(this, removersListForRestoring);
		}
		
		public virtual void  restoreMatings(Sequence matingList, Sequence matingRestorerList)
		{
			restoreMatings(null, matingList, matingRestorerList);
		}
		
		public virtual void  restoreMatings(Sequence fixedFigures, Sequence matingList, Sequence matingRestorerList)
		{
			DesignAssembly thisAssembly = this;

			// Returns without change when either list is null.
			if (matingList == null || matingRestorerList == null)
				return ;
			
			ForwardIterator matingIter = matingList.start();
			ForwardIterator matingRestorerIter = matingRestorerList.start();
			
			// Both lists are reversed with pushFront on singly linked lists, so the last mating in
			// the list is restored first. Matings and restorers are paired by position; if the
			// lists differ in length, the extra entries are ignored.
			Sequence reverseMatingList = new SList();
			Sequence reverseMatingRestorerList = new SList();
            
			matingIter = matingList.start();
            while (!matingIter.atEnd())
                reverseMatingList.pushFront(matingIter.nextElement());
            
            matingRestorerIter = matingRestorerList.start();
            while (!matingRestorerIter.atEnd())
                reverseMatingRestorerList.pushFront(matingRestorerIter.nextElement());
            
            matingIter = reverseMatingList.start();
            matingRestorerIter = reverseMatingRestorerList.start();
			
			// restore sequentially...
            Mating currentMating = null;
            com.renvonix.utils.Restorer currentRestorer = null;
            
            while (!matingIter.atEnd() && !matingRestorerIter.atEnd())
            {
                currentMating = (Mating)matingIter.nextElement();
                currentRestorer = (com.renvonix.utils.Restorer)matingRestorerIter.nextElement();
                
                // Each restorer runs before its mating is applied; suppressed matings are restored
                // but left unapplied.
                currentRestorer.restore();
                
                if (!currentMating.isSuppressed())
                    currentMating.apply(false);
            }
			
			// One evaluation over all matings follows, with fixedFigures passed as soft
			// references; null means only the pattern figures are used.
			thisAssembly.evaluateMatings(fixedFigures, matings);
		}
		
		public virtual bool refreshMemberConstraints(Sequence unlockedMemberList, DesignSession session, bool bWantSilentUpdate)
		{
			// Returns true only when there were members to process and the helper calls completed.
			// With a null list it gathers unsuppressed members of flexible inclusions that are
			// unsuppressed in the active configuration. The helper makes those members rigid and
			// then flexible again. Any exception is reported, and the result stays false when it
			// occurred before madeChanges was set.
			bool madeChanges = false;
			
			try
			{
				Sequence membersToUnlock = null;
				
				if (unlockedMemberList == null)
				{
					// Go through the members of all flexible inclusions...
					java.lang.Integer activeConfigID = getActiveConfiguration().getId();
					
					membersToUnlock = new Array();
					ForwardIterator iter = inclusions.start();
					while (!iter.atEnd())
					{
						DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
						if (!inclusion.isSuppressed(activeConfigID) && inclusion.isFlexible())
						{
							ForwardIterator inclusionMembersIter = inclusion.getMembers().start();
							while (!inclusionMembersIter.atEnd())
							{
								DesignMember currentMember = (DesignMember)inclusionMembersIter.nextElement();
								if (!currentMember.isSuppressed(activeConfigID))
								{
									membersToUnlock.add(currentMember);
								}
							}
						}
					}
				}
				else
				{
					membersToUnlock = unlockedMemberList;
				}
				
				if (membersToUnlock != null && !membersToUnlock.isEmpty())
				{
					AssemblyHelper myAssyHelper = new AssemblyHelper(membersToUnlock);
					myAssyHelper.initializeStructure(true, false);
					
					myAssyHelper.makeMembersRigid();
					myAssyHelper.makeMembersFlexible();
					
					madeChanges = true;
					
					// The modify note names only the first member.
					if ((session != null) && !bWantSilentUpdate)
						session.getObservationContext().newModifyNote(membersToUnlock.at(0), this);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				
				com.renvonix.utils.ApplicationContext.report(t);
			}
			
			return madeChanges;
		}
		
		public override void  replaceVersion(com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion)
		{
			// Every inclusion that references the old version is repointed to the new one before
			// the base class does its own replacement.
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
				if (inclusion.getVersion().Equals(oldVersion))
					inclusion.setVersion(newVersion);
			}
			
			base.replaceVersion(oldVersion, newVersion);
		}

		public virtual void  replaceVersionOfBlankInclusions(com.renvonix.repository.RepositoryVersionReference version, IDesignConfiguration blankActiveConfig)
		{
			// Every blank-part inclusion gets the version, plus the given configuration marked
			// available when one is passed. With no blank inclusion, the first inclusion gets the
			// version with no configuration change; an assembly with no inclusions is left as it
			// is.
			bool isBlank = true;				
			bool doneIt = false;
			
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
				
				if (inclusion.isBlankPart() == isBlank)
				{
					doneIt = true;

					inclusion.setVersion(version);
					if (blankActiveConfig != null)
					{
						inclusion.setConfigurationId(blankActiveConfig.getId(), blankActiveConfig.getName(), IDesignConfiguration.AVAILABLE);
					}
				}
			}
			
			if ((!doneIt) && inclusions.size() > 0)
			{
				DesignInclusion inclusion = (DesignInclusion) inclusions.at(0);
				inclusion.setVersion(version);
			}
		}

		public virtual void setBlankConfiguration(IDesignConfiguration blankActiveConfig)
		{
			// Only the first blank-part inclusion is updated, since the loop stops there.
			// blankActiveConfig must not be null.
			bool isBlank = true;
			
			ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)iter.nextElement();

				if (inclusion.isBlankPart() == isBlank)
				{
					inclusion.setConfigurationId(blankActiveConfig.getId(), blankActiveConfig.getName(), IDesignConfiguration.AVAILABLE);
					break;
				}
			}
		}

		public virtual void  setFlexible(Sequence inputInclusionList, bool flexibleFlag)
		{
			// Sets the flag on each listed inclusion, then picks members for AssemblyHelper.
			// Turning flexibility on gathers members of every flexible inclusion in the active
			// configuration, not only the listed ones, and makes them rigid then flexible; turning
			// it off gathers unsuppressed members of the listed inclusions and makes them rigid.
			// Helper exceptions are reported, not thrown.
			ForwardIterator iter = inputInclusionList.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion currentInclusion = (DesignInclusion) iter.get();
				currentInclusion.setFlexible(flexibleFlag);
				iter.advance();
			}
			
			Sequence membersToUnlock = new Array();
			if (flexibleFlag == true)
			{
				Sequence allMembers = getAllMembersForConfiguration(getActiveConfiguration().getId());
				ForwardIterator iter2 = allMembers.start();
				while (iter2.hasMoreElements())
				{
					DesignMember currentMember = (DesignMember) iter2.get();
					IDesignInclusion inclusion = currentMember.getInclusion();
					if (inclusion != null && inclusion.isFlexible())
					{
						membersToUnlock.add(currentMember);
					}
					iter2.advance();
				}
			}
			else
			{
				ForwardIterator iter2 = inputInclusionList.start();
				while (iter2.hasMoreElements())
				{
					DesignInclusion currentInclusion = (DesignInclusion) iter2.get();
					Sequence members = currentInclusion.getMembers();
					ForwardIterator iter3 = members.start();
					while (!iter3.atEnd())
					{
						DesignMember currentMember = (DesignMember)iter3.nextElement();
						if (!currentMember.isSuppressed(getActiveConfiguration().getId()))
						{
							membersToUnlock.add(currentMember);
						}
					}
					iter2.advance();
				}
			}

			try
			{
				AssemblyHelper myAssyHelper = new AssemblyHelper(membersToUnlock);
				myAssyHelper.initializeStructure(true, false);
				if (flexibleFlag)
				{
					myAssyHelper.makeMembersRigid();
					myAssyHelper.makeMembersFlexible();
				}
				else
				{
					myAssyHelper.makeMembersRigid();
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				
				com.renvonix.utils.ApplicationContext.report(t);
			}
		}
		
		public virtual void  setObselete(bool isObselete)
		{
			this.isObselete = isObselete;
		}
		
		public override void  terminate()
		{
			// Matings are terminated and cleared first, since they use inclusions; then each
			// inclusion, then the constraint context, which is set to null, and last the base
			// design.
			ForwardIterator matIterator = matings.start();
			while (!matIterator.atEnd())
			{
				((Mating)matIterator.nextElement()).terminate();
			}
			
			matings.clear();
			ForwardIterator inclIterator = inclusions.start();
			while (!inclIterator.atEnd())
			{
				((DesignInclusion)inclIterator.nextElement()).terminate();
			}
			
			inclusions.clear();
			
			constraintContext.terminate();
			constraintContext = null;
			
			base.terminate();
		}
		
		public override void  updateAllVersions(bool deepUpdate)
		{
			updateAllVersions(deepUpdate, null, null, null);
		}
		
		public override void  updateAllVersions(bool deepUpdate, com.renvonix.repository.RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap, java.lang.Integer assemblyConfigID)
		{
			// For each non-blank inclusion, asks the root session what the original version has
			// been replaced with, relative to the given parent version or the assembly's current
			// version. A different item is switched in and marks a session dirty; an unchanged
			// item marks this session dirty when the root session reports a constituent change.
			// Then configuration info is refreshed, unsuppressed matings reapplied and evaluated,
			// and exploded views updated.
			DesignAssembly thisAssembly = this;
			com.renvonix.engineering.server.EngineeringSession session = getWorkspace().getEngineeringSession();
			com.renvonix.engineering.server.EngineeringSession masterSession = (com.renvonix.engineering.server.EngineeringSession) session.getRootSession();
			com.renvonix.repository.RepositoryVersionReference currentAssemblyVersion = getWorkspace().getCurrentVersion();
			
			if (assemblyConfigID == null)
				assemblyConfigID = getActiveConfiguration().getId();
			
			bool oldConsState = false;
			// In a dedicated assembly session the root session's constituents-changed flag is
			// saved and cleared, so after the loop it reflects only this assembly; that result is
			// copied to this session and the saved value put back.
			if (((DesignSession) session).isDedicatedAssemblySession() == true)
			{
				oldConsState = masterSession.areAnyConstituentsChanged();

				masterSession.setAnyConstituentsChanged(false);
			}
			
			ForwardIterator inclusionsIter = inclusions.start();
			while (!inclusionsIter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)inclusionsIter.nextElement();
				if (inclusion != null)
				{
					// Don't process blank part inclusion!
					if (inclusion.isBlankPart() == true)
					{
						continue;
					}
					
					com.renvonix.repository.RepositoryVersionReference originalReference = inclusion.getOriginalVersion();

					com.renvonix.repository.RepositoryVersionReference parentRVR = (overRidingParentRvr != null?overRidingParentRvr:currentAssemblyVersion);
					
					com.renvonix.repository.RepositoryVersionReference replacedVersion = null;
					// A caller-supplied replacement map takes the place of the session's own
					// replacement lookup.
					if (inputReplacedReferencesMap == null)
						replacedVersion = masterSession.getReplacedReference(parentRVR, originalReference);
					else
						replacedVersion = masterSession.getReplacedReferenceFromMap(inputReplacedReferencesMap, parentRVR, originalReference);
					
					if (!replacedVersion.isSameItem(originalReference))
					{
						inclusion.setVersion(replacedVersion);
						
						inclusion.getWorkspace().getEngineeringSession().makeDirty();
						
						// A replacement that is not an equivalent file version counts as a
						// constituent change.
						if (!replacedVersion.isEquivalentFileVersion(originalReference))
						{
							masterSession.setAnyConstituentsChanged(true);
						}
					}
					else
					{
						bool isDirty = masterSession.getConstituentChange(originalReference, currentAssemblyVersion);
						if (isDirty)
						{
							session.makeDirty();

							masterSession.setAnyConstituentsChanged(true);
						}
					}
					
					// We need to update the dependent sub-design of the inclusions ... the following call handles that...
					inclusion.updateDesign(null, deepUpdate, assemblyConfigID);

					IDesign includedDesign = inclusion.getIncludedDesign();
					// A dirty part session marks this session dirty; an inclusion whose design is
					// null after the update counts as a constituent change.
					if (includedDesign != null && includedDesign is IDesignPart && ((IDesignPart)includedDesign).getOwner().getDesignSession().isDirty() == true)
						session.makeDirty();
					
					if (includedDesign == null)
					{
						masterSession.setAnyConstituentsChanged(true);
					}
				}
			}
			
			// Update inclusion constituents (configuration info)
			thisAssembly.updateInclusionConfigurationInfo();
			
			if (((DesignSession) session).isDedicatedAssemblySession() == true)
			{
				session.setAnyConstituentsChanged(masterSession.areAnyConstituentsChanged());

				masterSession.setAnyConstituentsChanged(oldConsState);
			}
			
			ForwardIterator matingIter = matings.start();
			while (!matingIter.atEnd())
			{
				Mating mating = (Mating)matingIter.nextElement();
				if (!mating.isSuppressed())
				{
					mating.reApply();
				}
			}

			evaluateMatings();
			updateExplodedViews();

			base.updateAllVersions(deepUpdate);
		}
		
		private void  updateInclusionConfigurationInfo()
		{
			DesignAssembly thisAssembly = this;
			
			// Gathers the configurations of every included design, lets the configuration context
			// update its inclusion overrides from them, then asks DesignAssemblyConfiguration for
			// each inclusion's updated default configuration. Inclusions whose included design is
			// null are skipped.
			HashMap configMap = thisAssembly.getAvailableConfigInfoForAllInclusions();
			((DesignAssemblyConfigurationContext) getConfigurationContext()).updateInclusionOverrides(configMap);

			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				
				IDesign includedDesign = inclusion.getIncludedDesign();
				if (includedDesign != null)
				{
					Pair currentConfigInfo = new Pair(inclusion.getDefaultDesignConfigurationId(), new Pair(inclusion.getDefaultDesignConfigurationName(), inclusion.getDefaultDesignConfigurationAvailability()));

					Pair newConfigInfo = null;

					newConfigInfo = DesignAssemblyConfiguration.getUpdatedConfigIDAndName(includedDesign, currentConfigInfo, configMap);

					// Compared by reference: the setter runs only when a different Pair object
					// comes back.
					if (newConfigInfo != currentConfigInfo)
					{
						Pair entry = (Pair)newConfigInfo.second;
						inclusion.setConfigurationId((java.lang.Integer)newConfigInfo.first, (System.String)entry.first, (java.lang.Integer)entry.second);
					}
				}

				iter.advance();
			}
		}
		
		public virtual void  updateInclusionConfigurationInfo(IDesign modifiedDesign, IDesignConfiguration targetConfig, int actionCode)
		{
			// Touches only inclusions whose included design is exactly modifiedDesign. Delete: an
			// inclusion pointing at targetConfig's id keeps the id, takes its name and is marked
			// not available. Add: a not-available inclusion whose stored name or id matches is
			// re-pointed and marked available. Rename: a name or id match is re-pointed and marked
			// available. The configuration context then gets the same change with the affected
			// inclusions.
			Sequence inclusionsList = new Array();
			
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				IDesign includedDesign = inclusion.getIncludedDesign();
				
				if (includedDesign == modifiedDesign)
				{
					inclusionsList.add(inclusion);
					
					if (actionCode == DELETE_CONFIGURATION)
					{
                        // There was a conficlit with the 'targetConfig'. The 'targetConfig'
                        // is going to be removed...
                        
						java.lang.Integer inclusionConfigID = inclusion.getDefaultDesignConfigurationId();
						
                        if (targetConfig.getId().Equals(inclusionConfigID))
                            inclusion.setConfigurationId(inclusionConfigID, targetConfig.getName(), IDesignConfiguration.NOT_AVAILABLE);
						
					}
					else if (actionCode == ADD_CONFIGURAITON)
					{
                        // A new configuration was added to 'includedDesign'. I should
                        // make sure that this inclusion config are pointing to the
                        // new added configuration
						
						if (inclusion.getDefaultDesignConfigurationAvailability().Equals(IDesignConfiguration.NOT_AVAILABLE))
						{
							if (com.ms.vjsharp.lang.StringImpl.equals(targetConfig.getName(), inclusion.getDefaultDesignConfigurationName()) || targetConfig.getId().Equals(inclusion.getDefaultDesignConfigurationId()))
							{
								inclusion.setConfigurationId(targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
							}
							
						}
					}
					else if (actionCode == RENAME_CONFIGURAION)
					{
						
						if (com.ms.vjsharp.lang.StringImpl.equals(targetConfig.getName(), inclusion.getDefaultDesignConfigurationName()))
						{
							inclusion.setConfigurationId(targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
						}
						else if (targetConfig.getId().Equals(inclusion.getDefaultDesignConfigurationId()))
						{
							inclusion.setConfigurationId(targetConfig.getId(), targetConfig.getName(), IDesignConfiguration.AVAILABLE);
						}
					}
				}
				
				iter.advance();
			}
			
			DesignAssemblyConfigurationContext configContext = (DesignAssemblyConfigurationContext) getConfigurationContext();
			configContext.updateInclusionConfigurationInfo(modifiedDesign, targetConfig, actionCode, inclusionsList);
		}
		
		private HashMap getAvailableConfigInfoForAllInclusions()
		{
			// Each included design is visited once, tracked in currentDesigns, and one (id, name)
			// Pair is added per configuration under that design's key, so a design with three
			// configurations adds three entries.
			HashMap returnValue = new HashMap(true); // compare by identity
			HashSet currentDesigns = new HashSet();
			
			ForwardIterator iter = inclusions.start();
			while (iter.hasMoreElements())
			{
				DesignInclusion inclusion = (DesignInclusion) iter.get();
				
				IDesign includedDesign = inclusion.getIncludedDesign();
				if (includedDesign != null && currentDesigns.get(includedDesign) == null)
				{
					currentDesigns.add(includedDesign);
					
					Sequence configurations = includedDesign.getConfigurations();
					ForwardIterator configIter = configurations.start();
					while (configIter.hasMoreElements())
					{
						DesignConfiguration config = (DesignConfiguration) configIter.get();
						returnValue.add(includedDesign, new Pair(config.getId(), config.getName()));
						configIter.advance();
					}
				}
				
				iter.advance();
			}
			
			return returnValue;
		}
		
		public virtual void  reApplyMatings()
		{
			// Each unsuppressed mating is unapplied and applied again with evaluation requested,
			// then all matings are evaluated once more.
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating curMating = (Mating)iter.nextElement();
				if (!curMating.isSuppressed())
				{
					curMating.unApply();
					curMating.apply(true);
				}
			}
			evaluateMatings();
		}
		
		public virtual void  updateExplodedViews()
		{
			// Each exploded view is given the current members of unsuppressed inclusions; with no
			// views the member list is not built.
			Sequence explodedViews = getAssemblyExplodedViews();

			if (explodedViews != null && !explodedViews.isEmpty())
			{
				Sequence allMembers = getAllMembers();
				
				ForwardIterator iter = explodedViews.start();
				while (!iter.atEnd())
				{
					AssemblyExplodedView curExplodedView = (AssemblyExplodedView)iter.nextElement();
					curExplodedView.updateExplodedView(allMembers);
				}
			}
		}
		
		public virtual void  updateInclusions(DesignSession session)
		{
			// Skipped during regeneration. Matings whose target is out of date are unapplied
			// before any inclusion updates its design, and they are not reapplied here.
			if (isRegenerating())
				return ;
			
			ForwardIterator matingIter = matings.start();
			while (!matingIter.atEnd())
			{
				Mating tempMating = (Mating)matingIter.nextElement();
				if (tempMating.targetOutOfDate())
					tempMating.unApply();
			}

            ForwardIterator iter = inclusions.start();
            while (!iter.atEnd())
            {
                DesignInclusion inclusion = (DesignInclusion)iter.nextElement();
                inclusion.updateDesign(session);
            }
        }
            
        public virtual void  refreshMemberConstraintsAfterCheck(bool forceUpdate, Sequence changedMatings)
        {
            // Collects unsuppressed members of flexible, unsuppressed inclusions in the active
            // configuration, then refreshes them when forced or when a changed mating with a
            // MateOperation has one of them as its first or second member. Other mating kinds
            // never trigger a refresh, and the refresh is called without a session, so no modify
            // note is recorded.
            Sequence unlockedList = new Array();
            java.lang.Integer activeConfigID = getActiveConfiguration().getId();
            // 1) =================================================================
            //    Check to get the list of constraints that are flexible...
            
            ForwardIterator inclusionIter = inclusions.start();
            while (!inclusionIter.atEnd())
            {
                DesignInclusion currentInclusion = (DesignInclusion)inclusionIter.nextElement();
                if (!currentInclusion.isSuppressed(activeConfigID) && currentInclusion.isFlexible())
                {
                    ForwardIterator memberIter = currentInclusion.getMembers().start();
                    while (!memberIter.atEnd())
                    {
                        DesignMember curMember = (DesignMember)memberIter.nextElement();
                        if (!curMember.isSuppressed(activeConfigID))
                        {
                            unlockedList.add(curMember);
                        }
                    }
                }
            }
            
            // 2) =================================================================
            //    check to see if any of the changed matings are attached to any
            //    of these flexible constraints and update the constraints if required
            
            bool updateNeeded = false;
            if (!unlockedList.isEmpty() && changedMatings != null && !changedMatings.isEmpty())
            {
                // for each mating that has changed...
                ForwardIterator matingIter = changedMatings.start();
                while (!matingIter.atEnd())
                {
                    Mating curMating = (Mating)matingIter.nextElement();
                    DesignAssemblyOperation op = curMating.getOperationLocal();
                    if (op is MateOperation)
                    {
                        MateOperation mateOp = (MateOperation) op;
                        // see if it is attached to any of the flexible members...
                        ForwardIterator unlockedMemberIter = unlockedList.start();
                        while (!unlockedMemberIter.atEnd())
                        {
                            DesignMember curUnlockMember = (DesignMember)unlockedMemberIter.nextElement();
                            if (curUnlockMember.Equals(mateOp.getFirstMemberLocal()) || curUnlockMember.Equals(mateOp.getSecondMemberLocal()))
                            {
                                // Someone has edited a flexible mating and thus requires updating...
                                updateNeeded = true;
                                // break leaves only the member scan; the outer loop still goes on
                                // through the remaining changed matings.
                                break;
                            }
                        }
                    }
                }
            }
            
            // 3) choose to update if required
            if (forceUpdate || updateNeeded)
            {
                // the following will 'refresh' the constraints properly.
                refreshMemberConstraints(unlockedList, null, false);
            }
        }
        
        public override void  updateSectionViewBodies(DesignSectionView sectionView)
        {
            if (sectionView == null)
                return ;
            
            // Works on the view's selected members, or on all members of the active configuration
            // when none are selected. Invisible members are skipped, so a member hidden by an
            // earlier pass stays hidden and is not cut again.
            Container memberList = getMembersForSectionView(sectionView);
            Sequence hiddenDesignMemberGUIDList = new Array();
            
            ForwardIterator iter = memberList.start();
            while (!iter.atEnd())
            {
                DesignMember currentDesignMember = (DesignMember) com.renvonix.net.Orb.getSingleton().narrow((IDesignMember)iter.nextElement());
                if (!currentDesignMember.isVisible())
                    continue;
                
                com.renvonix.topology.ISolidBody memberBody = currentDesignMember.getOverride();
                if (memberBody == null)
                    memberBody = currentDesignMember.getSolidBody();

                if (memberBody != null)
                {
                    // The section plane is carried into the body's own coordinates with the
                    // inverse of the member transform, so the body is tested and cut where it was
                    // modelled.
                    com.renvonix.geometry.PlaneXYZ tempPlane = currentDesignMember.getTransform().invert().transform(sectionView.getPlane());
                    int sideCode = memberBody.getExtents().side(tempPlane);
                    // A side code of 0 sends the body to sectionView; a negative code, the
                    // opposite side of the plane, hides the member and records its guid; a
                    // positive code leaves the member as it is.
                    if (sideCode == 0)
                    {
                        // need to do the sectionView on the body
                        int[] sectionedCode = new int[1];
                        int[] error = new int[1];
                        com.renvonix.topology.ISolidBody cutResult = memberBody.sectionView(tempPlane, sectionedCode, error);
                        // When the cut reports an error the member is left untouched.
                        if (error[0] == 0) // no error...
                        {
                            if (cutResult != null)
                            {
                                currentDesignMember.setSectionBody(cutResult, sectionedCode[0]);
                            }
                            else
                            {
                                // Then the sectionView on the body return a (null, 0)
                                currentDesignMember.setVisibility(false);
                                hiddenDesignMemberGUIDList.add(currentDesignMember.getGuid());
                            }
                        }
                    }
                    else if (sideCode < 0)
                    {
                        // the body is on the opposite side of the cut plane
                        currentDesignMember.setVisibility(false);
                        hiddenDesignMemberGUIDList.add(currentDesignMember.getGuid());
                    }
                }
            }
            
            // put a COPY of it in the data structure...
            sectionView.setHiddenMembers((Sequence) hiddenDesignMemberGUIDList.MemberwiseClone());
        }
        
        public override bool updateSlave(DesignSlave slave)
        {
            // An inter-design mating is affected when its master's proxy targets a DesignSlave
            // with this slave's guid and the mating is out of date. Another mating is affected
            // when its operation uses the slave, and is unapplied at once if the slave has
            // changed. The method answers true itself only when something is affected and the
            // slave has changed; otherwise the base class decides.
            bool needsUpdate = false;
            
            ForwardIterator iter = matings.start();
            while (!iter.atEnd())
            {
                Mating mating = (Mating)iter.nextElement();
                if (mating.isInterDesignMating())
                {
                    DesignMaster master = ((InterDesignMating) mating).getMaster();
                    Object o = master.getProxy().getProxiedTarget();
                    if (o is DesignSlave)
                    {
                        DesignSlave target = (DesignSlave) o;
                        if (slave.getGuid().Equals(target.getGuid()))
                        {
                            if (((InterDesignMating) mating).isOutOfDate())
                            {
                                needsUpdate = true;
                            }
                        }
                    }
                }
                else
                {
                    com.renvonix.design.ops.DesignAssemblyOperation op = mating.getOperationLocal();
                    if (op != null && op.usesProxiedObject(slave))
                    {
                        needsUpdate = true;
                        if (slave.hasChanged())
                            mating.unApply();
                    }
                }
            }

            bool returnValue;
            if (needsUpdate && slave.hasChanged())
            {
                returnValue = true;
            }
            else
            {
                returnValue = base.updateSlave(slave);
            }
            return returnValue;
        }
        
        public virtual void  setIsDedicatedAssembly()
        {
            dedicatedAssembly = true;
        }
        
        public virtual bool isDedicatedAssembly()
        {
            return dedicatedAssembly;
        }
        
        public virtual void  setDesignMemberToUniqueGuidMap(HashMap memberToUniqueGuidMap)
        {
            this.memberToUniqueGuidMap = memberToUniqueGuidMap;
        }

        public override bool isInUse(System.Object @object)
        {
            // Besides the base check, design points, axes, planes and slaves count as in use when
            // any mating proxies them or any inclusion master's proxy targets an equal object.
            if (base.isInUse(@object) == true)
                return true;
            
            if (((@object is DesignPoint) || (@object is DesignAxis) || (@object is DesignPlane) || (@object is DesignSlave)) == true)
            {
                ForwardIterator iter = matings.start();
                
                while (!iter.atEnd())
                {
                    Mating mating = (Mating)iter.nextElement();
                    if (mating.usesProxiedObject(@object) == true)
                        return true;
                }
                
                iter = getAllMasters().start();
                
                while (!iter.atEnd())
                {
                    DesignMaster master = (DesignMaster)iter.nextElement();
                    System.Object proxiedObject = master.getProxy().getProxiedTarget();
                    if (@object.Equals(proxiedObject) == true)
                        return true;
                }
            }
            
            return false;
        }
        
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  evaluateMatings()
		{
			// Evaluates with only the pattern figures as soft references.
			DesignAssembly thisAssembly = this;
			thisAssembly.evaluateMatings(matings);
		}
        
        public virtual DesignSubAssemblyMember findDesignSubAssemblyMember(Sequence inputGuidPath)
        {
            // Linear search for a member whose path has the same length and equal guids at every
            // position; a null guid on either side never matches. [A, B] matches [A, B] but not
            // [A] or [A, B, C].
            ForwardIterator iter = designSubAssemblyMembers.start();

            while (!iter.atEnd())
            {
                DesignSubAssemblyMember current = (DesignSubAssemblyMember)iter.nextElement();
                Sequence sequence = current.getPath();
                if (sequence.size() == inputGuidPath.size())
                {
                    ForwardIterator enumeration1 = inputGuidPath.start();
                    ForwardIterator enumeration2 = sequence.start();
                    bool isTheSame = true;

                    while (isTheSame && !enumeration1.atEnd() && !enumeration2.atEnd())
                    {
                        com.renvonix.utils.Guid path1 = (com.renvonix.utils.Guid)enumeration1.nextElement();
                        com.renvonix.utils.Guid path2 = (com.renvonix.utils.Guid)enumeration2.nextElement();
                        if (path1 != null && path2 != null)
                        {
                            if (!path1.Equals(path2))
                                isTheSame = false;
                        }
                        else
                        {
                            isTheSame = false;
                        }
                    }

                    if (isTheSame)
                        return current;
                }
            }

            return null;
        }
        
        public virtual DesignSubAssemblyMember findNearestAvailableDesignSubAssemblyMember(Sequence inputGuidPath)
        {
            // Tries the full path, then drops its last guid and tries again until something
            // matches or the path is empty. The caller's sequence is shortened in place: for [A,
            // B, C] with only [A] stored, the caller is left holding [A], and with no match at all
            // it is left empty.
            while (inputGuidPath.size() > 0)
            {
                ForwardIterator iter = designSubAssemblyMembers.start();
                while (!iter.atEnd())
                {
                    DesignSubAssemblyMember current = (DesignSubAssemblyMember)iter.nextElement();
                    Sequence sequence = current.getPath();

                    if (sequence.size() == inputGuidPath.size())
                    {
                        ForwardIterator enumeration1 = inputGuidPath.start();
                        ForwardIterator enumeration2 = sequence.start();
                        bool isTheSame = true;

                        while (isTheSame && !enumeration1.atEnd() && !enumeration2.atEnd())
                        {
                            com.renvonix.utils.Guid path1 = (com.renvonix.utils.Guid)enumeration1.nextElement();
                            com.renvonix.utils.Guid path2 = (com.renvonix.utils.Guid)enumeration2.nextElement();
                            if (path1 != null && path2 != null)
                            {
                                if (!path1.Equals(path2))
                                    isTheSame = false;
                            }
                            else
                            {
                                isTheSame = false;
                            }
                        }

                        if (isTheSame)
                            return current;
                    }
                }
                inputGuidPath.popBack();
            }
            return null;
        }

        public virtual void fixTransformErrors(DesignMember member)
		{
			// Acts only when the member transform reports errors. A member without an independent
			// transform has its inclusion transform repaired and then its sub-member handled; a
			// member with an independent transform has that transform made orthogonal and stored
			// back.
			if (member == null)
				return;
			
			DesignInclusion parentInclusion = member.getInclusionLocal();
			
			com.renvonix.geometry.TransformXYZ memberTransform = member.getTransform();
			
			if (memberTransform.hasErrors())
			{
				if (member.getIndependentTransform() == null)
				{
					fixTransformErrors(parentInclusion);
					
					// traverse one level deep into the subAssembly (if it exists).
					DesignMember subMember = (DesignMember) member.getSubMember();
					if (subMember != null)
						fixTransformErrors(subMember);
				}
                else
                {
                    com.renvonix.geometry.TransformXYZ repairedTransform =
                        memberTransform.makeOrthogonal();
                    member.setIndependentTransform(repairedTransform);
                }
			}
		}

        public virtual void fixTransformErrors(DesignInclusion inclusion)
		{
			// An inclusion transform with errors is replaced by its orthogonalized form; a
			// transform without errors is left as it is.
			if (inclusion == null)
				return; 
			
			com.renvonix.geometry.TransformXYZ trans = inclusion.getTransform();
			
			if (trans.hasErrors())
			{
				com.renvonix.geometry.TransformXYZ repairedTransform = trans.makeOrthogonal();
				inclusion.setTransform(repairedTransform);
			}
        }

		/// <summary>
		/// A missing sub-assembly member is created from the inclusion named by the first guid of
		/// the path. When that inclusion is not found, nothing is added to the member list and
		/// null is returned.
		/// </summary>
		public virtual DesignSubAssemblyMember getDesignSubAssemblyMember(Sequence guidPath)
		{
			DesignSubAssemblyMember returnValue = findDesignSubAssemblyMember(guidPath);
			
			if (returnValue == null)
			{
				DesignInclusion inc = (DesignInclusion) findInclusion((com.renvonix.utils.Guid) guidPath.front());
				returnValue = (inc == null?null:new DesignSubAssemblyMember(inc, guidPath));
				if (returnValue != null)
					addDesignSubAssemblyMember(returnValue);

				return returnValue;
			}
			else
			{
				return returnValue;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual Sequence removeAssemblyExplodedViews(Sequence configList)
		{
			// Restorers come back in the order of the input list, with null for views not found in
			// this assembly.
			Sequence returnValue = new Array();
			
			ForwardIterator iter = configList.start();
			while (!iter.atEnd())
			{
				AssemblyExplodedView curExplosion = (AssemblyExplodedView)iter.nextElement();
				returnValue.add(removeAssemblyExplodedView(curExplosion));
			}
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.Restorer removeAssemblyExplodedView(AssemblyExplodedView inputExplodedView)
		{
			// The index is taken before removal so the restorer can reinsert at the same position.
			// The configuration context's onDelete runs whether or not the view was found, but its
			// restorer is kept only when the view was in the list.
			int index = assemblyExplodedViewList.indexOf(inputExplodedView);
			
			assemblyExplodedViewList.remove(inputExplodedView);
			
			com.renvonix.utils.Restorer nestedConfigurationRestorer = getConfigurationContext().onDelete(inputExplodedView);
			
			com.renvonix.utils.Restorer returnValue = null;
			
			if (index < 0)
				returnValue = null;
			else
				returnValue = new DesignAssembly.ExplodedViewRemovalRestorer(this, index, inputExplodedView, nestedConfigurationRestorer);
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  removeInclusionPreview(DesignInclusion inclusion)
		{
			// The restorer from removeInclusion is discarded here.
			removeInclusion(inclusion);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  removeMaster(com.renvonix.utils.Guid guid, DesignInclusion inputInclusion)
		{
			// Inter-design matings whose master has the guid are gathered first and taken out
			// afterwards, so the list is not changed while it is being walked. They are removed
			// from the list directly, with no restorer and no evaluation, and then the inclusion
			// drops the master.
			Sequence removedMatings = new Array();
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating current = (Mating)iter.nextElement();
				if (current is InterDesignMating && ((InterDesignMating) current).getMaster().getGuid().Equals(guid))
					removedMatings.add(current);
			}
			
			ForwardIterator removeIter = removedMatings.start();
			while (!removeIter.atEnd())
			{
				matings.remove(removeIter.nextElement());
			}
			
			inputInclusion.removeMaster(guid);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual Sequence removeMatings(Sequence matingList, bool resetToOldPosition, bool breakAssociativity)
		{
			// Restorers are returned in input order, null for matings not in the list; the
			// remaining matings are evaluated once after all removals.
			Sequence returnValue = new Array();
			
			ForwardIterator iter = matingList.start();
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				returnValue.add(removeMating(mating, resetToOldPosition, breakAssociativity));
			}
			
			evaluateMatings();
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.Restorer removeMating(Mating mating, bool resetToOldPosition, bool breakAssociativity)
		{
			// A mating not in the list gives null and nothing is touched. The configuration
			// context is told first, then the mating removes itself; a constraint mating is told
			// whether to reset members to their old positions. Associativity is broken only when
			// asked, and only for inter-design matings whose operation is not a NullMateOperation.
			int index = matings.indexOf(mating);
			if (index < 0)
				return null;
			
			com.renvonix.utils.Restorer nestedConfigRestorer = getConfigurationContext().onDelete(mating);
			
			com.renvonix.utils.Restorer matingRestorer = (!mating.isConstraintMating()) ? mating.removeFromAssembly() : ((ConstraintMating) mating).removeFromAssembly(resetToOldPosition);
			
			com.renvonix.utils.Restorer associativeRestorer = null;
			if (mating.isInterDesignMating() && !(mating.getOperation() is NullMateOperation))
			{
				if (breakAssociativity)
				{
					associativeRestorer = ((InterDesignMating) mating).removeDependentAssociativity();
				}
			}
			
			com.renvonix.utils.Restorer returnValue = new DesignAssembly.MatingRemovalRestorer(this, matings, mating, matingRestorer, mating, breakAssociativity, associativeRestorer, nestedConfigRestorer);
			
			return returnValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  restoreInternalConstraints()
		{
			// Applies, without evaluation, every inter-design mating that is neither suppressed
			// nor applied; no evaluation pass follows in this method.
			ForwardIterator iter = matings.start();
			
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				if (mating.isInterDesignMating() && !mating.isSuppressed() && !mating.isApplied())
				{
					mating.apply(false);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setCurrentAssemblyExplodedView(AssemblyExplodedView inputExplodedView)
		{
			currentAssemblyExplodedView = inputExplodedView;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool suspendInternalConstraints()
		{
			// Unapplies every applied inter-design mating and returns true when at least one was
			// unapplied.
			bool returnValue = false;
			
			ForwardIterator iter = matings.start();
			
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				if (mating.isInterDesignMating() && mating.isApplied())
				{
					mating.unApply();
					returnValue = true;
				}
			}
			
			return returnValue;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override DesignState newState(DesignOperation operation, int designStateID)
		{
			return new DesignAssemblyState(this, operation, designStateID);
		}
		
		private bool checkMating(Mating mating)
		{
			bool returnValue;
			// Equal applied and suppressed flags mark an inconsistent mating. Suppressed but
			// applied: unapply and hide. Neither suppressed nor applied: apply without evaluation
			// and unhide. Either change returns true, as does a consistent mating with errors, so
			// regenerate counts it as changed.
			if (mating.isApplied() == mating.isSuppressed()) // notApplied != notSuppressed
			{
				if (mating.isApplied()) // if not suppressed, we want it applied...
				{
					mating.unApply();
					mating.hideMating(); // hide suppressed = need to suppress even if error
				}
				else
				{
					mating.apply(false);
					mating.unhideMating();
				}
				returnValue = true;
			}
			else if (mating.hasErrors()) // reapply errors...
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			
			return returnValue;
		}
		
		private void  evaluateMatings(Sequence matings)
		{
			DesignAssembly thisAssembly = this;
			thisAssembly.evaluateMatings(null, matings);
		}
		
		private void  evaluateMatings(Sequence softReferences, Sequence matings)
		{
			// The constraint context is solved once for all matings; the list only decides which
			// matings then check their status against the result.
			evaluateConstraintContext(softReferences);
			ForwardIterator iter = matings.start();
			while (!iter.atEnd())
			{
				Mating mating = (Mating)iter.nextElement();
				mating.checkStatus();
			}
		}
		
		private void  getSolidBodyTransformations(Sequence solidBodies, Sequence transformations, Sequence colors, Sequence members, IAssemblyExplodedView selectedExplodedView, java.lang.Integer configID)
		{
			// Uses members of unsuppressed inclusions that are available and unsuppressed in
			// configID, or in the active configuration when it is null. Bodies come from the
			// override or from the member in that configuration, light bodies are replaced by
			// their loaded body, and members without a body are left out of every list. The colors
			// and members lists are optional.
			DesignAssembly thisAssembly = this;
			Sequence returnData = thisAssembly.getAllMembers(false, false, configID, true);
			ForwardIterator iter = returnData.start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				com.renvonix.topology.ISolidBody solidBody = (member.hasOverride()?member.getOverride():member.getSolidBody(null, configID));
				if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody)
				{
					solidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody) solidBody).getLoadedSolidBody();
				}
				if (solidBody != null)
				{
					solidBodies.add(solidBody);
					transformations.add((selectedExplodedView == null?member.getTransform():selectedExplodedView.getTransform(member)));
					if (members != null)
						members.add(member);
					if (colors != null)
					{
						// A member color of 0 falls back to the part's color.
						int spareColor = member.getMemberColor().intValue();
						if (spareColor == 0)
						{
							spareColor = member.getPart().getColor();
						}
						colors.add(new java.lang.Integer(spareColor));
					}
				}
			}
		}
		
		private void  getSolidBodyTransformationsExcludeMembers(Sequence solidBodies, Sequence transformations, Sequence members, Sequence excludedMembers, int configurationID, IAssemblyExplodedView selectedExplodedView)
		{
			// Uses the drawing member query, which tests member suppression, in the given
			// configuration and then drops excluded members. Bodies are read without a
			// configuration id here, unlike the private getSolidBodyTransformations.
			Sequence returnData = getAllMembersForDrawings(false, false, new java.lang.Integer(configurationID));
			ForwardIterator iter = returnData.start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				if (excludedMembers.contains(member))
					continue;

				com.renvonix.topology.ISolidBody solidBody = (member.hasOverride()?member.getOverride():member.getSolidBody());
				if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody)
				{
					solidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody) solidBody).getLoadedSolidBody();
				}
				if (solidBody != null)
				{
					solidBodies.add(solidBody);
					transformations.add((selectedExplodedView == null?member.getTransform():selectedExplodedView.getTransform(member)));
					if (members != null)
						members.add(member);
				}
			}
		}
		
		private void  getSolidBodyTransformationsFromExplosion(Sequence solidBodies, Sequence transformations, Sequence members, Sequence excludedMembers, int configurationID, IDesignExplosion selectedExplosion)
		{
			// Same member selection as getSolidBodyTransformationsExcludeMembers, but transforms
			// come from the explosion's per-member transform when an explosion is given.
			Sequence returnData = getAllMembersForDrawings(false, false, new java.lang.Integer(configurationID));
			ForwardIterator iter = returnData.start();
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				if (!excludedMembers.contains(member))
				{
					com.renvonix.topology.ISolidBody solidBody = (member.hasOverride()?member.getOverride():member.getSolidBody());
					if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody)
					{
						solidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody) solidBody).getLoadedSolidBody();
					}
					if (solidBody != null)
					{
						solidBodies.add(solidBody);
						transformations.add((selectedExplosion == null?member.getTransform():selectedExplosion.getMemberTransform(member)));
						if (members != null)
							members.add(member);
					}
				}
			}
		}
		
		private bool showMating(Mating inputMating, bool includeUserSuppressed)
		{
			// Only matings with a DesignMateOperation can be shown. Suppress state 0 is shown,
			// states 2 and 3 never are, and any other state is shown only when
			// includeUserSuppressed is true.
			DesignAssemblyOperation op = inputMating.getOperationLocal();
			
			if (op is DesignMateOperation)
			{
				const int NOT_SUPPRESSED = 0;
				const int INVALID_PATTERN_SUGGESTION = 2;
				const int INVALID_KINEMATIC_RELATION = 3;
				
				int suppressState = inputMating.getSuppressState();
				if (suppressState == NOT_SUPPRESSED)
				{
					return true;
				}
				else if (suppressState == INVALID_PATTERN_SUGGESTION || suppressState == INVALID_KINEMATIC_RELATION)
				{
					return false;
				}
				else if (includeUserSuppressed)
					return true;
				else
					return false;
			}
			
			return false;
		}
		
		private double[] getDensities()
		{
			// One slot per member from the active configuration's member query. Slots are filled
			// in order for members whose part has a workspace: 1 by default, or that workspace's
			// Density property when it holds a java.lang.Double.
			DesignAssembly thisAssembly = this;
			Sequence members = thisAssembly.getAllMembers(false, false, null, true);
			double[] returnValue = new double[members.size()];
			ForwardIterator iter = members.start();
			int currentCount = 0;
			while (!iter.atEnd())
			{
				DesignMember member = (DesignMember)iter.nextElement();
				
				IDesignPart part = member.getPart();
				if (part != null)
				{
					IDesignWorkspace ws = part.getOwner();
					if (ws != null)
					{
						returnValue[currentCount] = 1;
						
						// use a value if there is one...
						System.Object o = ws.getProperty("Density");
						if (o is java.lang.Double)
						{
							returnValue[currentCount] = ((java.lang.Double) o).doubleValue();
						}
						
						currentCount++;
					}
				}
			}

			return returnValue;
		}

		private void updateInclusionMasters(DesignSession masterSession, bool bWantSilentUpdate)
		{
			Sequence changedMasters = new Array();
			
			// go through regenerating all sub designs... any changed designs needs to be re-evaluated
			ForwardIterator inclusionsIter = inclusions.start();
			
			while (!inclusionsIter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)inclusionsIter.nextElement();
				ForwardIterator mastersIter = inclusion.getMasters().start();
				
				while (!mastersIter.atEnd())
				{
					DesignMaster master = (DesignMaster)mastersIter.nextElement();
					bool found = false;
					
					ForwardIterator matingsIter = matings.start();
					while (!matingsIter.atEnd())
					{
						Mating mating = (Mating)matingsIter.nextElement();
						if (mating.isInterDesignMating() && ((InterDesignMating) mating).getMaster().getGuid().Equals(master.getGuid()))
						{
							found = true;
							break;
						}
					}
					if (!found)
						changedMasters.add(master);
				}
				
				if (changedMasters.isEmpty())
					continue;

				IDesignSessionServerOnly designSession = ((IDesignSessionServerOnly) getWorkspace().getDesignSessionForVersion(inclusion.getVersion(), true));

				if (designSession.updateSlaves(changedMasters))
				{
					designSession.beginIntermediateUpdate();
					designSession.regenerateForInterDesignMating(bWantSilentUpdate);
                    designSession.makeDirtyInternal();
					designSession.endIntermediateUpdate();
					
					if ((masterSession != null) && !bWantSilentUpdate)
						masterSession.getObservationContext().newModifyNote(designSession.getWorkspace().getOwnedDesign(), null);
				}
				
				changedMasters.clear();
			}
		}
		
		private void  updateMasterProxies()
		{
			// Refreshes the proxy cache of every master in every inclusion, suppressed inclusions
			// included.
			ForwardIterator inclusionsIter = inclusions.start();
			while (!inclusionsIter.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion)inclusionsIter.nextElement();
				ForwardIterator mastersIter = inclusion.getMasters().start();
				while (!mastersIter.atEnd())
				{
					DesignMaster master = (DesignMaster)mastersIter.nextElement();
					master.getProxy().updateCache();
				}
			}
		}
		
		private void  updateMatingProxies()
		{
			// Refreshes the target proxy caches of the matings returned by getMatings; each such
			// mating's local operation must not be null.
			ForwardIterator iterator = getMatings().start();
			while (!iterator.atEnd())
			{
				Mating mating = (Mating)iterator.nextElement();
				com.renvonix.design.ops.DesignAssemblyOperation op = mating.getOperationLocal();
				Sequence opTargets = op.getTargetProxies();
				ForwardIterator targetIter = opTargets.start();
				while (!targetIter.atEnd())
				{
					com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy)targetIter.nextElement();
					proxy.updateCache();
				}
			}
		}
		
		private void  moveNewInclusion(DesignInclusion inclusion, com.renvonix.geometry.PointXYZ point)
		{
			// A point at the origin leaves the transform alone. Otherwise a translation from the
			// origin to the point is multiplied onto the current transform; for a point (10, 0, 0)
			// the translation vector is (10, 0, 0), combined as current.multiply(translation).
			if (!point.Equals(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ))
			{
				com.renvonix.geometry.VectorXYZ vector = new com.renvonix.geometry.VectorXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, point);
				com.renvonix.geometry.TransformXYZ trans = com.renvonix.geometry.TransformXYZ.newTranslation(vector);
				com.renvonix.geometry.TransformXYZ result = inclusion.getTransform();
				inclusion.setTransform(result.multiply(trans));
			}
		}
	}

}

namespace com.renvonix.engineering.server
{
    
    
	/// <summary>  Abstract class to encapsulate <b>IBlockDefinitionSession</b> protocol
	/// in a implementation-dependent manner.
	/// <p>
	/// To use a block, an object needs to establish a <b>BlockDefinitionSession</b>.  This
	/// is done via <b>IBlockAccess</b>, usually through an <b>IExecutiveSession</b>.
	/// This interface is fairly straightforward, since most functionality is implemented
	/// in the <b>BlockDefinition</b> itself.
	/// </summary>
	/// <version>  1.0
	/// 
	/// </version>
	/// <seealso cref="IBlockDefinitionSession">
	/// </seealso>
	/// <seealso cref="IBlockAccess">
	/// </seealso>
	/// <seealso cref="IExecutiveSession">
	/// </seealso>
	/// <seealso cref="BlockDefinition">
	/// 
	/// </seealso>
	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession, com.renvonix.engineering.server.IModifyDimensionSessionInternal
	{
		public virtual com.renvonix.engineering.ITaggedFieldDefinition newTaggedFieldDefinition(bool isPreset, System.String defaultValue, com.renvonix.geometry.PointUV positionPoint, System.String prompt, System.String tag, System.String designTag, int designTagType, com.renvonix.utils.TextBundle textBundle, com.renvonix.geometry.AngleUV rotationAngle, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			TaggedFieldDefinition result = null;
			openChangeTransaction();
			result = new TaggedFieldDefinition(getHeaderProperties(), isPreset, defaultValue, positionPoint, prompt, tag, designTag, designTagType, textBundle, rotationAngle);
			recordAddTaggedFieldDefinition(result);
			closeChangeTransaction();
			// The message is posted only after the transaction has closed.
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_33"));
			return result;
		}
		public virtual void  changeTaggedFieldDefinition(com.renvonix.engineering.ITaggedFieldDefinition taggedDefinition, bool isPreset, System.String defaultValue, com.renvonix.geometry.PointUV positionPoint, System.String prompt, System.String tag, System.String designTag, int designTagType, com.renvonix.utils.TextBundle textBundle, com.renvonix.geometry.AngleUV rotationAngle)
		{
			com.fenvovio.jgl.Array oldTaggedFieldDefinition = new com.fenvovio.jgl.Array();
			// Remove old definition.
			oldTaggedFieldDefinition.add((TaggedFieldDefinition) orb.narrow(taggedDefinition));
			// Remove/add the tagged field definition.
			openChangeTransaction();
			removeTaggedFieldDefinitions(oldTaggedFieldDefinition);
			// The new field keeps the header properties of the one it replaces. This call opens
			// and closes its own nested transaction and also posts its own "new" message, inside
			// the outer transaction.
			newTaggedFieldDefinition(isPreset, defaultValue, positionPoint, prompt, tag, designTag, designTagType, textBundle, rotationAngle, taggedDefinition.getHeaderProperties());
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__MODIFY_11"));
		}
		public virtual com.renvonix.constraint.IReferencePointUV pasteSketch(System.Object @object, com.renvonix.geometry.TransformUV transform, com.renvonix.constraint.IReferencePointUV clickedPoint, double conversionFactor)
		{
			com.renvonix.constraint.IReferencePointUV result = null;
			if (@object is BlockClipboardWorkspace)
			{
				BlockClipboardWorkspace blockClipboardWorkspace = (BlockClipboardWorkspace) @object;
				BlockDefinition blockDefinition = blockClipboardWorkspace.getOwnedBlockLocal();
				BlockCopier blockPaster = new BlockPaster(this, blockDefinition);
				openChangeTransaction();
				// 3. Paste the block
				com.fenvovio.jgl.Array primitivesToCopy = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.algorithms.Copying.copy(blockDefinition.getDisplayPrimitives(), primitivesToCopy);
				com.fenvovio.jgl.algorithms.Copying.copy(blockDefinition.getGuidePrimitives(), primitivesToCopy);
				com.fenvovio.jgl.algorithms.Copying.copy(blockDefinition.getTaggedFieldDefinitions(), primitivesToCopy);
				com.fenvovio.jgl.algorithms.Copying.copy(blockDefinition.getInstances(), primitivesToCopy);
				// see bug 4772, ok to ask for conversion factor on 
				// server-side block since we should have blocks in 
				// the model unit system.
				double factor = (conversionFactor == - 1)?getModelUnitConversionFactor():conversionFactor;
				com.renvonix.geometry.ScaleFactor scaleFactor = new com.renvonix.geometry.ScaleFactor(factor);
				com.fenvovio.jgl.Sequence copiedPrimitives = blockPaster.copyPrimitives(primitivesToCopy, scaleFactor, true, true, true);
				// Rebuild the ref figures where necessary, and re-scale 
				// the resulting primitives if needed.
				if (!copiedPrimitives.isEmpty())
				{
					com.fenvovio.jgl.Sequence pastedPrimitives = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator itor = copiedPrimitives.start();
					while (!itor.atEnd())
					{
						System.Object element = itor.nextElement();
						// Only pasted primitives without reference figures get new ones. They are
						// then rescaled, since building the figures happens after the copy has
						// scaled them.
						if (element is BlockPrimitive && !((BlockPrimitive) element).hasReferenceFigures())
						{
							BlockPrimitive tempBlockPrimitive = (BlockPrimitive) element;
							buildPrimitiveReferenceFigures(tempBlockPrimitive);
							blockPaster.scalePrimitive(tempBlockPrimitive);
						}
					}
					// Ends are joined before the group transform is recorded, so connected
					// endpoints move together.
					connectDisjointEnds(copiedPrimitives, false);
					recordDefinitionSnapshotBeforeChange();
					recordGroupTransform(copiedPrimitives, transform, 1);
					// The first copied element decides the returned point. Its figure's reference
					// point is made coincident with the clicked point so the paste snaps where the
					// user clicked.
					System.Object tempObj = copiedPrimitives.front();
					if (clickedPoint != null && tempObj is BlockPrimitive)
					{
						BlockPrimitive tempPrimitive = (BlockPrimitive) tempObj;
						result = tempPrimitive.getReferencePoint(tempPrimitive.getFigure().getReferencePoint());
						recordConstrainCoincident((com.renvonix.constraint.server.ReferencePointUV) clickedPoint, (com.renvonix.constraint.server.ReferencePointUV) result);
					}
					evaluateMinimumDefinition();
					recordDefinitionSnapshotAfterChange();
				}
				closeChangeTransaction();
				// Observers are told only when something was pasted. An object that is not a
				// clipboard workspace pastes nothing and returns null.
				if (!copiedPrimitives.isEmpty())
				{
					setChanged();
					notifyObservers();
				}
			}
			return result;
		}
		public virtual void  removeConstraint(com.renvonix.constraint.IConstraintUV constraint)
		{
			{
				com.renvonix.constraint.server.ConstraintUV constraintUV = (com.renvonix.constraint.server.ConstraintUV) orb.narrow(constraint);
				recordRemoveConstraint(constraintUV);
			}
		}
		public virtual void  removeDimensions(com.fenvovio.jgl.Container dimensions)
		{
			{
				com.fenvovio.jgl.Container dimensionsArray = orb.narrowContainer(dimensions);
				
				openChangeTransaction();
				recordRemoveDimensions(dimensionsArray);
				closeChangeTransaction();
			}
		}
		public virtual void  removeHatches(com.fenvovio.jgl.Container hatches)
		{
			{
				com.fenvovio.jgl.Container hatchArray = orb.narrowContainer(hatches);
				
				openChangeTransaction();
				com.fenvovio.jgl.ForwardIterator itor = hatchArray.start();
				while (!itor.atEnd())
				{
					Hatch hatch = (Hatch) itor.nextElement();
					
					recordRemoveHatch(hatch);
				}
				closeChangeTransaction();
			}
		}
		public virtual void  removeInstances(com.fenvovio.jgl.Container instances)
		{
			{
				com.fenvovio.jgl.Container instanceArray = orb.narrowContainer(instances);
				
				openChangeTransaction();
				com.fenvovio.jgl.ForwardIterator itor = instanceArray.start();
				while (!itor.atEnd())
				{
					BlockInstance instance = (BlockInstance) itor.nextElement();
					
					recordRemoveInstance(instance);
				}
				closeChangeTransaction();
			}
		}
		public virtual void  getDimensionsFromPrimitives(com.fenvovio.jgl.Container primitives, com.fenvovio.jgl.Sequence dimensions, com.fenvovio.jgl.Sequence constraints)
		{
			// This only reads the definition and records nothing. The results are appended to the
			// caller's sequences, and an empty input adds nothing.
			if (!primitives.isEmpty())
			{
				// get all the assoc ref figures for the primitives.
				com.fenvovio.jgl.OrderedSet refFigs = getAllRefFigures(primitives);
				// get all the constraints from the assoc ref figures.
				com.fenvovio.jgl.OrderedSet assocConstraints = getAllConstraints(refFigs);
				
				// Get the affected constraints.  This doesn't iterate- it's 
				// a recursive method.
				com.fenvovio.jgl.Sequence affectedConstraints = getRemovedConstraints(primitives, assocConstraints, refFigs);
				
				// Get the affected dimensions from the primitives.
				com.fenvovio.jgl.Sequence affectedDimensions = getRemovedDimensions(primitives, affectedConstraints);
				
				if (affectedDimensions != null)
				{
					com.fenvovio.jgl.algorithms.Copying.copy(affectedDimensions, dimensions);
				}
				if (affectedConstraints != null)
				{
					com.fenvovio.jgl.algorithms.Copying.copy(affectedConstraints, constraints);
				}
			}
		}
		public virtual void  removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool notifyObservers)
		{
			// The shorter overloads fill in the defaults: outdated primitives are not removed, no
			// dimensions are collected for the caller, and driver constraints of dimensions are
			// filtered out.
			removePrimitives(primitives, removeDimensions, notifyObservers, null);
		}
		public virtual void  removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool removeDimensionConstraints, com.fenvovio.jgl.Sequence affectedDimensions, bool notifyObservers)
		{
			removePrimitives(primitives, removeDimensions, false, affectedDimensions, removeDimensionConstraints, notifyObservers, null);
		}
		public virtual void  removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool notifyObservers, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj)
		{
			removePrimitives(primitives, removeDimensions, false, null, notifyObservers, busyBodyContextObj);
		}
		public virtual void  removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool removeOutdatedPrimitives, com.fenvovio.jgl.Sequence affectedDimensions, bool notifyObservers, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj)
		{
			removePrimitives(primitives, removeDimensions, removeOutdatedPrimitives, affectedDimensions, true, notifyObservers, busyBodyContextObj);
		}
		public virtual void  removePrimitives(com.fenvovio.jgl.Container primitives, bool removeDimensions, bool removeOutdatedPrimitives, com.fenvovio.jgl.Sequence affectedDimensions, bool removeDimensionConstraints, bool notifyObservers, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj)
		{
			// An empty container does nothing: no transaction is opened, nothing is evaluated and
			// no observers are notified.
			if (!primitives.isEmpty())
			{
				// Make a temp array. (for binary compatibility)
				com.fenvovio.jgl.Container primitivesArray = orb.narrowContainer(primitives);
				// open a change session transaction
				com.fenvovio.jgl.Container allPrimitives = new com.fenvovio.jgl.Array();
				openChangeTransaction();
				// Evaluation is suppressed while the removals are recorded, so each record call
				// does not re-solve a partly removed sketch.
				setSuppressEvaluation(true);
				// remove the primitives
				recordRemovePrimitives(primitivesArray, removeOutdatedPrimitives, busyBodyContextObj);
				
				// get all the assoc ref figures for the primitives.
				com.fenvovio.jgl.OrderedSet refFigs = getAllRefFigures(primitivesArray);
				// get all the constraints from the assoc ref figures.
				com.fenvovio.jgl.OrderedSet assocConstraints = getAllConstraints(refFigs);
				
				// Get the affected constraints.  This doesn't iterate- it's 
				// a recursive method.
				com.fenvovio.jgl.Sequence affectedConstraints = getRemovedConstraints(primitives, assocConstraints, refFigs);
				
				// Get the affected dimensions from the primitives.
				com.fenvovio.jgl.Sequence affectedDimensions2 = getRemovedDimensions(primitivesArray, affectedConstraints);
				
				// The primitives which were annotated with dimensions
				// could be constrained to other primitives.  Get the constraints
				// which involved those annotated primitives and annotations.
				if (removeDimensionConstraints)
				{
					com.fenvovio.jgl.ForwardIterator itor;
					BlockDimension dimension;
					System.Object driver;
					
					// Iterate through all the block dimensions removed.
					// Find any dimensions in the dimension constraint set and remove
					// it.
					for (itor = affectedDimensions2.start(); !itor.atEnd(); itor.advance())
					{
						dimension = (BlockDimension) itor.@get();
						driver = dimension.getDimension().getDriver();
						
						if (driver != null)
						{
							if (affectedConstraints.contains(driver))
							{
								affectedConstraints.remove(driver);
							}
						}
					}
				}
				
				// get a list of all the changed objects for the update
				// first add the primitives all the ref figures.
				com.fenvovio.jgl.ForwardIterator iter = refFigs.start();
				while (!iter.atEnd())
				{
					com.renvonix.constraint.server.ReferenceFigureUV refFig = (com.renvonix.constraint.server.ReferenceFigureUV) iter.@get();
					// Is the ref fig a curve ?
					{
						if (refFig is com.renvonix.constraint.server.ReferenceBSplineCurveUV)
						{
							// Find if there is a parameter constraint associated with
							// this curve and destroy it if thats the case.
							com.fenvovio.jgl.ForwardIterator refFigItor;
							// A parameter constraint that matches a removed curve is unfixed
							// before the constraints are removed. Only constraints already in the
							// affected list are checked.
							for (refFigItor = affectedConstraints.start(); !refFigItor.atEnd(); refFigItor.advance())
							{
								System.Object refObj = refFigItor.@get();
								// Is the associated constraint a paramter constraint ?
								if (refObj is com.renvonix.constraint.server.ConstraintPairUV)
								{
									com.renvonix.constraint.server.ConstraintPairUV pairConstr = (com.renvonix.constraint.server.ConstraintPairUV) refObj;
									if (pairConstr.matches(refFig))
									{
										recordUnfixParameter(refFig, pairConstr);
									}
								}
							}
						}
					}
					iter.advance();
				}
				// This runs after the driver constraints were filtered out and the curve
				// parameters unfixed. Both of those steps rely on the list still holding every
				// affected constraint.
				recordRemoveConstraints(affectedConstraints);
				if (removeDimensions)
				{
					recordRemoveDimensions(affectedDimensions2);
					recordRemoveParameters(primitives);
				}
				else if (affectedDimensions != null)
				{
					com.fenvovio.jgl.algorithms.Copying.copy(affectedDimensions2, affectedDimensions);
				}
				com.renvonix.constraint.server.ReferenceAxisUV referenceAxix = definition.getSystemHorizontalReferenceAxis();
				com.renvonix.constraint.server.ReferenceAxisUV referenceAxiy = definition.getSystemVerticalReferenceAxis();
				com.renvonix.constraint.server.ReferencePointUV origin = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(definition.getSnapReferencePoint());
				// Then unset all the datum ranks for each datum that is
				// NOT the humble origin point nor the humble X or Y reference axii
				com.fenvovio.jgl.ForwardIterator iter2 = refFigs.start();
				while (!iter2.atEnd())
				{
					com.renvonix.constraint.server.ReferenceFigureUV refAssoc = (com.renvonix.constraint.server.ReferenceFigureUV) iter2.nextElement();
					
					// The system horizontal axis, the system vertical axis and the snap origin
					// keep their fixed and forced state. Every other associated figure is unfixed,
					// released from forced solution, and removed if it is a reference set.
					if (!refAssoc.isEqual(referenceAxix) && !refAssoc.isEqual(referenceAxiy) && !refAssoc.isEqual(origin))
					{
						if (refAssoc.isFixed())
						{
							recordUnfixGeometry(refAssoc);
						}
						// Revert all fixed ref figures back to unfixed.
						if (refAssoc.isForcedInSolution())
						{
							recordRemoveForcedGeometryFromSolution(refAssoc);
						}
						if (refAssoc is com.renvonix.constraint.server.ReferenceSetUV)
						{
							recordRemoveReferenceSet((com.renvonix.constraint.server.ReferenceSetUV) refAssoc);
						}
					}
				}
				// This must be re-enabled before evaluateDefinition, because that method does
				// nothing while suppression is on.
				setSuppressEvaluation(false);
				
				evaluateDefinition();
				
				closeChangeTransaction();
				
				// Callers that batch several removals can pass false here and notify once
				// themselves.
				if (notifyObservers)
				{
					setChanged();
					this.notifyObservers();
				}
			}
		}
		public virtual void  removeTaggedFieldDefinitions(com.fenvovio.jgl.Container taggedFieldDefinitions)
		{
			{
				com.fenvovio.jgl.Container taggedFieldDefinitionsArray = orb.narrowContainer(taggedFieldDefinitions);
				
				openChangeTransaction();
				com.fenvovio.jgl.ForwardIterator itor = taggedFieldDefinitionsArray.start();
				while (!itor.atEnd())
				{
					TaggedFieldDefinition taggedFieldDefinition = (TaggedFieldDefinition) itor.nextElement();
					
					recordRemoveTaggedFieldDefinition(taggedFieldDefinition);
				}
				closeChangeTransaction();
			}
		}
		public virtual void  setShowDOFCallouts(bool showDOFCallouts)
		{
			this.showDOFCallouts = showDOFCallouts;
			updateDOFStatus();
			
			// remove the dof callouts
			if ((showDOFCallouts == false) && (definition != null))
			{
				definition.clearAnnotationHolders();
			}
		}
		public virtual void  setShowDOFColor(bool showDOFColor)
		{
			this.showDOFColor = showDOFColor;
			updateDOFStatus();
		}
		public virtual void  setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}
		public virtual void  setPrimitiveSource(IBlockPrimitive primitive, System.Object source, bool rememberAssociation, bool isHelper)
		{
			{
				BlockPrimitive blockPrimitive = (BlockPrimitive) com.renvonix.net.Orb.getSingleton().narrow(primitive);
				System.Object sourceNarrowed = source;
				
				// A source that is not remote is stored as given.
				if (source is com.renvonix.net.IRemote)
				{
					sourceNarrowed = com.renvonix.net.Orb.getSingleton().narrow((com.renvonix.net.IRemote) source);
				}
				// The helper flag is always set, but the source is stored only when
				// rememberAssociation is true.
				if (rememberAssociation)
				{
					blockPrimitive.setSource(sourceNarrowed);
				}
				blockPrimitive.setIsHelper(isHelper);
			}
		}
		public virtual void  setReferencePoint(com.renvonix.constraint.IReferencePointUV refPoint, com.renvonix.geometry.PointUV point)
		{
			{
				// Only the point is set here. That marks the reference point dirty, so the next
				// evaluation uses it even if the session is committed before the primitive
				// updates.
				com.renvonix.constraint.server.ReferencePointUV referencePoint = (com.renvonix.constraint.server.ReferencePointUV) orb.narrow(refPoint);
				
				// Remember the point on the definition by directly setting the point, which
				// will trigger 'dirty' flag on the ref point for the next evaluation.
				// Previously this would update the parent primitive, however the structure was 
				// setup to allow us to remember the point prior to the primitive update, 
				// and then directly set the point after.  This makes the system behave better
				// with scenarios where you might be dragging a ref point around and then reset/commit
				// the block session before update - editing the block definition was ignoring the last drag update value.
				referencePoint.setPoint(point);
			}
		}
		public virtual bool switchBlockReferenceFigure(IBlockPrimitive primitive, com.renvonix.constraint.IReferenceFigureUV oldFigure, com.renvonix.constraint.IReferenceFigureUV newFigure)
		{
			com.renvonix.constraint.server.ReferenceFigureUV refFigOld = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(oldFigure);
			com.renvonix.constraint.server.ReferenceFigureUV refFigNew = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(newFigure);
			BlockPrimitive blockPrimitive = (BlockPrimitive) orb.narrow(primitive);
			
			bool existsPrimitive = false;
			bool existsOldRefFigure = false;
			
			// Find if the primitive belongs to the definition
			com.fenvovio.jgl.Sequence primitives = definition.getDisplayPrimitives();
			com.fenvovio.jgl.ForwardIterator itor = primitives.start();
			while (!itor.atEnd())
			{
				// This compares references, not values: a primitive only counts if it is the very
				// object held by the definition.
				if ((BlockPrimitive)itor.@get() == blockPrimitive)
				{
					existsPrimitive = true;
				}
				itor.advance();
			}
			
			// Find if the primitive belongs to the definition
			com.renvonix.utils.ErrorHandling.assert(existsPrimitive, "The given block primitive does not exist!");
			
			existsPrimitive = false;
			itor = blockPrimitive.getReferenceFigures().start();
			while (!itor.atEnd())
			{
				if ((com.renvonix.constraint.IReferenceFigureUV)itor.@get() == refFigOld)
				{
					existsOldRefFigure = true;
				}
				itor.advance();
			}
			
			// If the old figure is not found, this returns false without changing the primitive or
			// the constraint graph.
			if (!existsOldRefFigure)
			{
				return false;
			}
			
			/***************  Modify the ref fig under the primitive *************/
			blockPrimitive.removeReferenceFigure(refFigOld);
			blockPrimitive.addReferenceFigure(refFigNew);
			/***************  Modify the ref fig under the primitive *************/
			
			/***************  Modify the old ref fig in the constraint graph  *************/
			definition.getConstraintContext().switchReferenceFigure(refFigOld, refFigNew);
			/***************  Modify the old ref fig in the constraint graph  *************/
			
			return true;
		}
		public virtual void  startChangingSession()
		{
			// This must be paired with stopChangingSession, which closes the transaction opened
			// here.
			openChangeTransaction();
		}
		
		public virtual void  startRecordingDefinitionSnapshot()
		{
			// This must be paired with stopRecordingDefinitionSnapshot so the before and after
			// snapshots form one change.
			recordDefinitionSnapshotBeforeChange();
		}
		public virtual void  startReferenceFigureTransform(com.renvonix.constraint.IReferenceFigureUV refFigure, com.renvonix.geometry.PointUV startPoint)
		{
			//  Start recording a transform on a reference figure.  When
			//  the block definition is evaluated for drag movement the
			//  provided reference figure will be transformed according to
			//  subsequent calls to <b>updateReferenceFigureTransform</b> 
			//  until <b>stopReferenceFigureTransform</b> is called.
			//  
			//  Note that this should not be called while another transform
			//  is progress (A transform should always be stopped prior to
			//  a subsequent start()).
			
			com.renvonix.utils.ErrorHandling.assert(pendingRefFigure == null, "Too many calls...");
			com.renvonix.constraint.server.ReferenceFigureUV refFig = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(refFigure);
			// Always start and stop transform in transaction/openSession transaction.
			openChangeTransaction();
			recordDefinitionSnapshotBeforeChange();
			recordStartReferenceFigureTransform(refFig, startPoint);
		}
		public virtual void  stopChangingSession()
		{
			closeChangeTransaction();
		}
		
		/// <summary>  Recording is done, collect the elements after the change
		/// for the transaction element collection.
		/// </summary>
		public virtual void  stopRecordingDefinitionSnapshot()
		{
			recordDefinitionSnapshotAfterChange();
		}
		public virtual void  stopReferenceFigureTransform()
		{
			//  Stop the transform being recorded for this definition.
			
			// Always only stop a transform if one is started.
			if (pendingRefFigure != null)
			{
				recordStopReferenceFigureTransform();
				
				// Only the minimum evaluation is run at the end of a drag, before the after-change
				// snapshot is taken.
				evaluateMinimumDefinition();
				recordDefinitionSnapshotAfterChange();
				closeChangeTransaction();
				
				getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__MOVE_2"));
			}
		}
		
		/// <summary>  Intended to be used by the <b>BlockDefinitionSession</b>
		/// interface, execute the consume-based transformation logic.
		/// <p>
		/// Returns a boolean value, true if the primitive is outdated and 
		/// has a new solid representation- false otherwise.
		/// 
		/// </summary>
		/// <param name="primitives">    Primitives to apply the transform to. (<b>com.fenvovio.jgl.Sequence</b>)
		/// </param>
		/// <param name="transform">     Transform to apply to the primitives. (<b>com.renvonix.geometry.TransformUV</b>)
		/// </param>
		/// <returns>          Whether or not new solids are available after
		/// the transform (<b>boolean</b>)
		/// </returns>
		public virtual bool transformPrimitivesGeneral(com.fenvovio.jgl.Sequence primitives, com.renvonix.geometry.TransformUV transform)
		{
			bool result = false;
			
			openChangeTransaction();
			// This should always be general- see the special drag method
			// below for transform with translation only situations.
			result = recordGroupTransform(primitives, transform, 0);
			
			evaluateDefinition();
			
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__ROTATE"));
			
			return result;
		}
		
		/// <summary>  Intended to be used by the <b>BlockDefinitionSession</b>
		/// interface, execute the consume-based transformation logic.
		/// This is currently being used mainly for transformation which
		/// involves translation where the geometry is fixed.  We want
		/// to give an advantage to the constraint solver in not being
		/// bothered with changing in the chain the primitive is attached or
		/// assoc'ed to.  For a translation transform with geometry to be
		/// moved attached to points which are being referenced elsewhere,
		/// this removes difficulties (not attempting to judge if geometry
		/// is fixed).  The geometry is being checked in the default
		/// mode method to merely provide a transform which would work with
		/// the DIRECTION solver consumer to evaluate a forced-feature drag
		/// direction geometric solution.
		/// <p>
		/// Returns a boolean value, true if the primitive is outdated and 
		/// has a new solid representation- false otherwise.
		/// 
		/// </summary>
		/// <param name="primitives">    Primitives to apply the transform to. (<b>com.fenvovio.jgl.Sequence</b>)
		/// </param>
		/// <param name="transform">     Transform to apply to the primitives. (<b>com.renvonix.geometry.TransformUV</b>)
		/// </param>
		/// <returns>          Whether or not new solids are available after
		/// the transform (<b>boolean</b>)
		/// </returns>
		public virtual bool transformPrimitivesTranslation(com.fenvovio.jgl.Sequence primitives, com.renvonix.geometry.TransformUV transform, bool isDraggingTextOnly, bool isDraggingAnnotationOnly, bool transformOnlyShoulderEnd)
		{
			bool result = false;
			// Text-only and annotation-only drags are recorded without their own transaction and
			// without a constraint evaluation.
			if (isDraggingTextOnly)
			{
				recordGroupTextTransform(primitives, transform);
				result = true;
			}
			else if (isDraggingAnnotationOnly)
			{
				recordGroupAnnotationTransform(primitives, transform, transformOnlyShoulderEnd);
				result = true;
			}
			else
			{
				openChangeTransaction();
				
				// The translation path is used for drags of fixed geometry. It spares the solver
				// from reworking the chain the primitive is attached to.
				result = recordGroupTransform(primitives, transform, transformOnlyShoulderEnd, 1);
				
				evaluateDefinition();
				
				closeChangeTransaction();
			}
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__MOVE_3"));
			
			return result;
		}
		public virtual void  undoEvaluation(int undoMode)
		{
			definition.getConstraintContext().undoEvaluation(undoMode);
		}
		public virtual void  unfixReferenceFigure(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			com.renvonix.constraint.server.ReferenceFigureUV refFig = (com.renvonix.constraint.server.ReferenceFigureUV) orb.narrow(refFigure);
			
			// This only really should happen if the SKETCH OPERATION is "transform"...
			if (refFig.isFixed())
			{
				recordUnfixGeometry(refFig);
			}
		}
		public virtual void  updateReferenceFigureTransform(com.renvonix.geometry.PointUV stopPoint)
		{
			//  Update the transform from the reference figure to the provided
			//  point.  This simulates mouse drag and merely dynamically
			//  evaluates the transform against the original start point for
			//  the transform.
			//  
			//  If provided the same stop point as the last, this call
			//  has no effect.
			
			// Always check for active transform.
			if (pendingRefFigure != null)
			{
				// Check for no change.
				if (this.stopPoint == null || !this.stopPoint.Equals(stopPoint))
				{
					// The stop point is stored before the drag is evaluated, so a repeated call
					// with the same point is skipped even if the previous evaluation failed and
					// was undone.
					this.stopPoint = stopPoint;
					// Evaluate with a drag.
					com.renvonix.constraint.server.ConstraintContextUV constraintContext = definition.getConstraintContext();
					// An axis being dragged is always moved itself. Any other figure is moved
					// through the helper reference point when one exists, and directly otherwise.
					com.renvonix.constraint.server.ReferenceFigureUV refFigToTransform = (helperRefPoint == null || pendingRefFigure is com.renvonix.constraint.server.ReferenceAxisUV)?pendingRefFigure:helperRefPoint;
					// The translation always runs from the original start point to the latest stop
					// point, not from the previous stop point. For example, start (1,2) and stop
					// (4,6) give a translation of (3,4) each time that stop point is evaluated.
					com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.newTranslation(stopPoint.subtract(startPoint));
					
					// A failed drag is rolled back one step so the definition returns to its last
					// solved state. Other callers may be viewing the geometry, so it must not be
					// left half-evaluated.
					if (!constraintContext.evaluateDrag(refFigToTransform, transform, 1, 0))
					{
						// On failure, undo the evaluation.  This will put the definition back
						// to its representation before the evaluation, which will regenerate
						// all the stuff being currently examined or acted upon by other
						// callers (such as geometry being viewed for primitives).
						constraintContext.undoEvaluation(1);
					}
				}
			}
		}
		public virtual void  addHatch(Hatch hatch)
		{
			// add the hatch to the definition.
			definition.addHatch(hatch);
		}
		public virtual void  connectAdjacentEnds(IBlockPrimitive blockPrimitive, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObj, bool updateOnlyReferenceNodes)
		{
			// The three progress steps match the three consume calls below.
			com.renvonix.utils.BusyBodyManager.start(busyBodyContextObj, 3);
			com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObj, com.renvonix.executive.locale.LString.getLocalizedString("FINDING_ADJ_PRIMITIVES"));
			try
			{
				//  primitives we have found so far that may be adjacent.
				com.fenvovio.jgl.HashSet currentGroupOfPrimitives = new com.fenvovio.jgl.HashSet(false);
				findAdjacentPrimitives(blockPrimitive, currentGroupOfPrimitives);
				
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObj);
				com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObj, com.renvonix.executive.locale.LString.getLocalizedString("BUILDING_REF_FIGURES"));
				
				com.fenvovio.jgl.Sequence primitives = new com.fenvovio.jgl.Array();
				
				//  build circular copy to pass to connectDisjointEnds
				//  which doesn't like HashSet.
				com.fenvovio.jgl.ForwardIterator iter = currentGroupOfPrimitives.start();
				while (!iter.atEnd())
				{
					primitives.add(iter.nextElement());
				}
				
				openChangeTransaction();
				com.fenvovio.jgl.ForwardIterator itor = primitives.start();
				while (!itor.atEnd())
				{
					buildPrimitiveReferenceFigures((IBlockPrimitive) itor.nextElement());
				}
				
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObj);
				com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObj, com.renvonix.executive.locale.LString.getLocalizedString("CONN_DISJOINT_ENDS"));
				
				// connect any disjoint ends so that sketching into a dimension 
				// callout usually just works without the user having to 
				// explicitly connect endpoints
				connectDisjointEnds(primitives, false);
				
				// This note tells observers that only reference nodes changed, so they can update
				// less.
				if (updateOnlyReferenceNodes)
				{
					getObservationContext().newModifyNote(null, null, IBlockDefinitionSession.UPDATE_REFERENCE_NODES);
				}
				
				closeChangeTransaction();
				com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObj);
			}
			finally
			{
				// Progress is always stopped, even if finding or connecting the primitives throws.
				com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObj);
			}
		}
		public virtual void  connectAdjacentPrimitives(com.fenvovio.jgl.Sequence primitives)
		{
			// create ref figs on the primitives
			openChangeTransaction();
			
			// connect any disjoint ends so that sketching into a dimension 
			// callout usually just works without the user having to 
			// explicitly connect endpoints
			com.fenvovio.jgl.Sequence validPrimitives = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator itor = primitives.start();
			while (!itor.atEnd())
			{
				System.Object element = itor.nextElement();
				// Primitives that already have reference figures are left out, so only newly built
				// ones are joined.
				if (element is IBlockPrimitive && !((BlockPrimitive) element).hasReferenceFigures())
				{
					buildPrimitiveReferenceFigures((IBlockPrimitive) element);
					validPrimitives.add(element);
				}
			}
			connectDisjointEnds(validPrimitives, false);
			
			closeChangeTransaction();
		}
		
		/// <summary>  Tells the block definition context to evaluate all current constraints.</summary>
		public virtual void  evaluateDefinition()
		{
			// This does nothing while evaluation is suppressed, or when there is no definition or
			// constraint context.
			if (!suppressEvaluation && definition != null && definition.getConstraintContext() != null)
			{
				definition.getConstraintContext().evaluateAll();
				
				updateDOFStatus();
			}
		}
		public virtual void  evaluateMinimumDefinition()
		{
			// Like evaluateDefinition, this is skipped while evaluation is suppressed. The DOF
			// status is refreshed only when an evaluation actually runs.
			if (!suppressEvaluation)
			{
				definition.getConstraintContext().evaluateAllMinimum();
				updateDOFStatus();
			}
		}
		/// <summary>  Return the definition for this block definition session.</summary>
		/// <returns><b>BlockDefinition</b>
		/// </returns>
		public BlockDefinition getDefinitionLocal()
		{
			return definition;
		}
		/// <summary>  Returns a new ref axis with with the specified endpoints.
		/// 
		/// </summary>
		/// <param name="start">         Start point of axis. (<b>com.renvonix.geometry.PointUV</b>)
		/// </param>
		/// <param name="end">           End point of axis. (<b>com.renvonix.geometry.PointUV</b>)
		/// </param>
		/// <returns><b>ReferenceAxisUV</b>
		/// <br>If it was not created successfully then this method will return a <b>null</b>
		/// object.
		/// </returns>
		public virtual com.renvonix.constraint.server.ReferenceAxisUV newReferenceAxisLocal(com.renvonix.geometry.PointUV start, com.renvonix.geometry.PointUV end)
		{
			return definition.getConstraintContext().newReferenceAxis(start, end);
		}
		/// <summary>  Returns a new ref axis with with the specified definition.
		/// 
		/// </summary>
		/// <param name="axis">          Axis definition. (<b>com.renvonix.geometry.AxisUV</b>)
		/// </param>
		/// <returns><b>ReferenceAxisUV</b>
		/// <br>If it was not created successfully then this method will return a <b>null</b>
		/// object.
		/// </returns>
		public virtual com.renvonix.constraint.server.ReferenceAxisUV newReferenceAxisLocal(com.renvonix.geometry.AxisUV axis)
		{
			return definition.getConstraintContext().newReferenceAxis(axis);
		}
		/// <summary>  Returns a new ref point with the specified definition.
		/// 
		/// </summary>
		/// <param name="point">         Location of point. (<b>com.renvonix.geometry.PointUV</b>)
		/// </param>
		/// <returns><b>ReferencePointUV</b>
		/// <br>If it was not created successfully then this method will return a <b>null</b>
		/// object.
		/// </returns>
		public virtual com.renvonix.constraint.server.ReferencePointUV newReferencePointLocal(com.renvonix.geometry.PointUV point)
		{
			return definition.getConstraintContext().newReferencePoint(point);
		}
		public void  updateDefinition()
		{
			// The constraint context is reset before the multi-point primitives are updated and
			// everything is re-evaluated.
			definition.getConstraintContext().reset();
			
			// forcefully update the reference point assoc with a user primitive with a secondary ref point.
			updateMultipleRefPointUserPrimitives();
			
			evaluateDefinition();
			
			setChanged();
			notifyObservers();
		}
	}
}

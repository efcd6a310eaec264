/*
 * Editing commands for a block definition session. Most public commands turn remote references
 * into local objects through the orb. They then group their edits between openChangeTransaction
 * and closeChangeTransaction, recording each edit as a session change or a record call, and many
 * finish by posting a localized operation message to the collaboration session agent. The B-spline
 * commands change a copy of the curve, push it through modifyBSplineGeometryInternal, read the
 * result back to check it, and may retry with the extra true argument. When such an edit fails,
 * the transaction is cancelled and the definition is re-evaluated.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.drawing;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.engineering.server
{
	public abstract partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Sets the session header properties before recording. It narrows the four corner points
		/// to local ReferencePointUV objects, records a constrained rectangle through them and
		/// returns the Sequence that the record call produced.
		/// </summary>
		public virtual Sequence addRectangle(IReferencePointUV refPoint0, IReferencePointUV refPoint1, IReferencePointUV refPoint2, IReferencePointUV refPoint3, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			Sequence returnValue = null;
			this.setHeaderProperties(headerProperties);
			returnValue = recordConstrainRectangleFigure((ReferencePointUV) this.orb.narrow(refPoint0), (ReferencePointUV) this.orb.narrow(refPoint1), (ReferencePointUV) this.orb.narrow(refPoint2), (ReferencePointUV) this.orb.narrow(refPoint3), display, @fixed);
			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_22"));
			return returnValue;
		}
		/// <summary>
		/// Casts each element of intersections to Pair and adds its second member to a list after
		/// the source primitive. Adjacent primitives in that list are connected before the trim
		/// consort performs the trim, and both steps share one change transaction.
		/// </summary>
		public virtual void addTrim(IBlockPrimitive source, Sequence intersections, Sequence indexes, Sequence parameters, PointUV indicator, int caseNumber)
		{
			openChangeTransaction();
			Sequence primitives = new Array();
			primitives.add(source);
			ForwardIterator i = intersections.start();
			while (!i.atEnd())
			{
				primitives.add(((Pair)i.nextElement()).second);
			}
			connectAdjacentPrimitives(primitives);
			getTrimConsort().addTrim((BlockPrimitive) source, intersections, indexes, parameters, indicator, caseNumber);
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_23"));
		}
		/// <summary>
		/// Checks dimensions in the definition's order and returns true at the first one that fails
		/// checkDimensionStatus. It returns false when no dimension fails, including when there are
		/// none.
		/// </summary>
		public virtual bool areAnyDimensionsInvalid()
		{
			ForwardIterator e = this.definition.getDimensions().start();
			BlockDimension dim;
			while (!e.atEnd())
			{
				dim = (BlockDimension)e.nextElement();
				if (!this.checkDimensionStatus(dim))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// evaluateAll runs first so that the geometry statuses read below are current. Items that
		/// are not IReferencePointUV are ignored.
		/// </summary>
		public virtual bool areAnyReferenceNodesOverDefined(Sequence items, bool checkAllDisplayPrimitives)
		{
			this.definition.getConstraintContext().evaluateAll();
			ForwardIterator e = items.start();
			System.Object item;
			while (!e.atEnd())
			{
				item = e.nextElement();
				if ((item is IReferencePointUV) && (this.getGeometryStatusType((IReferencePointUV) item) == com.renvonix.dcm.IDCM2Constants.G_OVER_DEFINED))
				{
					return true;
				}
			}
			// The optional second pass looks at the reference figures of every display primitive,
			// but only point figures can make the result true.
			if (checkAllDisplayPrimitives)
			{
				ForwardIterator f = this.definition.getDisplayPrimitives().start();
				IBlockPrimitive prim;
				Sequence refFigures;
				ForwardIterator g;
				IReferenceFigureUV figure;
				while (!f.atEnd())
				{
					prim = (IBlockPrimitive)f.nextElement();
					refFigures = prim.getReferenceFigures();
					g = refFigures.start();
					while (!g.atEnd())
					{
						figure = (IReferenceFigureUV)g.nextElement();
						if ((figure is IReferencePointUV) && (this.getGeometryStatusType(figure) == com.renvonix.dcm.IDCM2Constants.G_OVER_DEFINED))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Does nothing unless a reference figure transform is pending. Otherwise it stops
		/// recording the transform and then discards the current change transaction.
		/// </summary>
		public virtual void cancelReferenceFigureTransform()
		{
			if (this.pendingRefFigure != null)
			{
				this.recordStopReferenceFigureTransform();
				this.cancelChangeTransaction();
			}
		}
		/// <summary>
		/// Runs its scan only once per session, because importChecked is set after the first call.
		/// A later call returns false without looking at any primitive. Observer notifications are
		/// suppressed while it runs.
		/// </summary>
		public virtual bool checkImportedPrimitives()
		{
			bool returnValue;
			this.setSuppressObserverNotification(true);
			bool wasModified = false;
			if (!this.importChecked)
			{
				ForwardIterator f = this.definition.getDisplayPrimitives().start();
				BlockPrimitive bp;
				while (!f.atEnd())
				{
					bp = (BlockPrimitive)f.nextElement();
					if (bp.getPrimaryReferenceFigure() == null)
					{
						// The transaction is opened only when the first primitive without a
						// primary reference figure is found, so a definition that needs no change
						// never opens one.
						if (!wasModified)
						{
							wasModified = true;
							openChangeTransaction();
						}
						buildPrimitiveReferenceFigures(bp);
					}
				}
			}
			if (wasModified)
			{
				// The minimum-definition evaluation runs inside the same transaction as the
				// reference figures just built.
				evaluateMinimumDefinition();
				closeChangeTransaction();
			}
			importChecked = true;
			setSuppressObserverNotification(false);
			returnValue = wasModified;
			return returnValue;
		}
		/// <summary>
		/// Works like checkImportedPrimitives, but it scans on every call, ignores importChecked
		/// and returns nothing.
		/// </summary>
		public virtual void addReferenceFiguresToImportedPrimitives()
		{
			this.setSuppressObserverNotification(true);
			bool wasModified = false;
			ForwardIterator f = this.definition.getDisplayPrimitives().start();
			BlockPrimitive bp;
			while (!f.atEnd())
			{
				bp = (BlockPrimitive)f.nextElement();
				if (bp.getPrimaryReferenceFigure() == null)
				{
					if (!wasModified)
					{
						wasModified = true;
						openChangeTransaction();
					}
					buildPrimitiveReferenceFigures(bp);
				}
			}
			if (wasModified)
			{
				evaluateMinimumDefinition();
				closeChangeTransaction();
			}
			setSuppressObserverNotification(false);
		}
		/// <summary>
		/// Builds reference figures for each element, all inside one change transaction. Every
		/// element is cast to BlockPrimitive.
		/// </summary>
		public virtual void buildPrimitiveReferenceFigures(Sequence primitives)
		{
			openChangeTransaction();
			ForwardIterator e = primitives.start();
			while (!e.atEnd())
			{
				buildPrimitiveReferenceFigures((BlockPrimitive)e.nextElement());
			}
			closeChangeTransaction();
		}
		/// <summary>
		/// Uses the default, which keeps coincidences that already exist between constrained
		/// points.
		/// </summary>
		public virtual void connectDisjointEnds(Sequence primitives)
		{
			connectDisjointEnds(primitives, true);
		}
		/// <summary>
		/// First collects the distinct start and end reference points of every BlockPrimitive. It
		/// then records a coincident constraint for each pair of points that lie within 1e-6 of
		/// each other.
		/// </summary>
		public virtual void connectDisjointEnds(Sequence primitives, bool checkForExternalConstraints)
		{
			Sequence metaRefPoints = new Array();
			ForwardIterator primIter = primitives.start();
			BlockPrimitive curPrim;
			PointUV start;
			PointUV end;
			ReferencePointUV startRef;
			ReferencePointUV endRef;
			System.Object next;
			while (!primIter.atEnd())
			{
				next = primIter.nextElement();
				// Elements that are not BlockPrimitive are skipped silently.
				if (!(next is BlockPrimitive))
				{
					continue;
				}
				curPrim = (BlockPrimitive) next;
				start = curPrim.getFigure().getStart();
				end = curPrim.getFigure().getEnd();
				if (start == null)
				{
					startRef = null;
				}
				else
				{
					startRef = curPrim.getReferencePointLocal(start);
				}
				if (end == null)
				{
					endRef = null;
				}
				else
				{
					endRef = curPrim.getReferencePointLocal(end);
				}
				// contains keeps shared endpoints from being listed twice, for example the end of
				// one line and the start of the next when both use the same reference point.
				if (startRef != null && !metaRefPoints.contains(startRef))
				{
					metaRefPoints.add(startRef);
				}
				if (endRef != null && !metaRefPoints.contains(endRef))
				{
					metaRefPoints.add(endRef);
				}
			}
			openChangeTransaction();
			ReferencePointUV p0;
			ReferencePointUV p1;
			bool constrain;
			// Compares each unordered pair once. For n = 4 points the loops test 6 pairs.
			int n = metaRefPoints.size();
			for (int i = 0;i < n;i++)
			{
				p0 = (ReferencePointUV) metaRefPoints.at(i);
				for (int j = i + 1;j < n;j++)
				{
					p1 = (ReferencePointUV) metaRefPoints.at(j);
					if (p0.getPoint().equals(p1.getPoint(), 0.000001))
					{
						// Despite its name, constrain set to true means that a matching
						// coincidence already exists and nothing is recorded. When
						// checkForExternalConstraints is false, every coincident pair gets a new
						// constraint.
						constrain = false;
						if (checkForExternalConstraints)
						{
							// If either point is unconstrained, no existing coincidence is looked
							// for and the constraint is always recorded.
							if ((!p0.isConstrained()) || (!p1.isConstrained()))
							{
								constrain = false;
							}
							else
							{
								// Searches only p0's external constraints for a COINCIDENT
								// constraint that matches p1.
								Sequence intConstraints = findExternalConstraints(p0);
								ForwardIterator iter = intConstraints.start();
								ConstraintUV c;
								while (!iter.atEnd())
								{
									c = (ConstraintUV)iter.nextElement();
									if ((c.getType() == com.renvonix.constraint.IConstraintTypesUV.COINCIDENT) && (c.matches(p1)))
									{
										constrain = true;
										break;
									}
								}
							}
						}
						if (!constrain)
						{
							recordConstrainCoincident(p0, p1);
						}
					}
				}
			}
			// The definition is evaluated before the transaction closes, so the new coincidences
			// are solved as part of it.
			evaluateDefinition();
			closeChangeTransaction();
		}
		public virtual void convertBlockPrimitives(Sequence selectedElements, int conversionType)
		{
			openChangeTransaction();
			Sequence displayPrims = this.definition.getDisplayPrimitives();
			Sequence guidePrims = this.definition.getGuidePrimitives();
			ForwardIterator iter = selectedElements.start();
			while (!iter.atEnd())
			{
				System.Object item = iter.nextElement();
				// An item is converted only if it currently sits in the list opposite to the
				// target. Items already of the target kind, or found in neither list, are skipped.
				bool fromDisplayToGuide = (conversionType == BlockPrimitive.CONVERT_TO_GUIDE_PRIMITIVE) && displayPrims.contains(item);
				bool fromGuideToDisplay = (conversionType == BlockPrimitive.CONVERT_TO_DISPLAY_PRIMITIVE) && guidePrims.contains(item);
				if (fromDisplayToGuide || fromGuideToDisplay)
				{
					BlockPrimitive bPrim = (BlockPrimitive) item;
					int primID = bPrim.getID();
					recordSessionChange(new BlockDefinitionSession.ChangeInstanceVisibility(this, fromDisplayToGuide, bPrim, fromGuideToDisplay, primID));
				}
			}
			closeChangeTransaction();
			this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__CONVERT"));
		}
		public virtual void deleteBlockRelations(int constraintType, Sequence items)
		{
			this.openChangeTransaction();
			// The container is narrowed to a local copy before it is handed to the relations
			// consort.
			Sequence localCopy = (Sequence) orb.narrowContainer(items);
			this.getBlockRelationsConsort().deleteRelations(constraintType, localCopy);
			this.evaluateDefinition();
			this.closeChangeTransaction();
		}
		/// <summary>
		/// Replaces one block instance with its contents. The definition's display and guide
		/// primitives are copied in through the instance transform, and each tagged field becomes a
		/// new tagged field definition. Each nested instance becomes a top-level instance with the
		/// combined transform, and the exploded instance is then removed. All of this happens in
		/// one transaction.
		/// </summary>
		public virtual void explodeBlock(IBlockInstance blockInstance)
		{
			BlockInstance localBlockInst = (BlockInstance) orb.narrow(blockInstance);
			AngleUV instRotAngle = localBlockInst.getRotationAngle();
			TransformUV instXform = localBlockInst.getInstanceTransform();
			BlockDefinition instBlockDef = localBlockInst.getDefinitionLocal();
			openChangeTransaction();
			this.addTransformedPrimitives(localBlockInst.getDefinition().getDisplayPrimitives(), instXform, true, false);
			this.addTransformedPrimitives(localBlockInst.getDefinition().getGuidePrimitives(), instXform, false, false);
			java.util.Enumeration instTafEnum = localBlockInst.getTaggedFieldInstances().elements();
			TaggedFieldInstance instTInst;
			ITaggedFieldDefinition sourceTFDef;
			while (instTafEnum.hasMoreElements())
			{
				instTInst = (TaggedFieldInstance) instTafEnum.nextElement();
				sourceTFDef = instTInst.getBlockInstance().getDefinition().getTaggedFieldDefinition(instTInst.getTag());
				// The position point is mapped through the instance transform, and the rotation
				// becomes the field's own angle plus the instance's rotation angle.
				this.newTaggedFieldDefinition(sourceTFDef.isPreset(), sourceTFDef.getDefaultValue(), instXform.transform(sourceTFDef.getPositionPoint()), sourceTFDef.getPrompt(), sourceTFDef.getTag(), sourceTFDef.getDesignTag(), sourceTFDef.getDesignTagType(), sourceTFDef.getTextBundle(), sourceTFDef.getRotationAngle().add(instRotAngle), sourceTFDef.getHeaderProperties());
			}
			java.util.Enumeration instEnum = localBlockInst.getDefinition().getInstances().elements();
			// Slot 0 holds the nested instance's transform and slot 1 the outer instance's
			// transform, in the order that newConcatenation combines them.
			TransformUV[] nestedTransformList = new TransformUV[2];
			nestedTransformList[1] = localBlockInst.getInstanceTransform();
			while (instEnum.hasMoreElements())
			{
				BlockInstance nestedBlockInst = (BlockInstance) instEnum.nextElement();
				nestedTransformList[0] = nestedBlockInst.getInstanceTransform();
				TransformUV compTransform = TransformUV.newConcatenation(nestedTransformList);
				// Dot product of the first two matrix rows. A non-zero value means the combined
				// axes are not perpendicular. The error is reported, but the loop still goes on to
				// build the instance.
				double compMetric = compTransform.m00 * compTransform.m10 + compTransform.m01 * compTransform.m11;
				if (Math.Abs(compMetric) > 0.000001)
				{
					ApplicationContext.getSingleton();
					ApplicationContext.report(new java.lang.Throwable(LString.getLocalizedString("SERVER_THIS_OBJECT_CANNOT")));
				}
				double xt = compTransform.m20;
				double yt = compTransform.m21;
				// scaleX is the length of row 0. scaleY is the determinant divided by scaleX, so a
				// mirrored transform gives a negative Y scale.
				double compScaleX = Math.Sqrt(compTransform.m00 * compTransform.m00 + compTransform.m01 * compTransform.m01);
				double compScaleY = (compTransform.m00 * compTransform.m11 - compTransform.m10 * compTransform.m01) / compScaleX;
				double cosTheta = compTransform.m01 / compScaleX;
				double sinTheta = compTransform.m00 / compScaleX;
				// Dividing by the positive scaleX leaves the direction unchanged, so the angle
				// equals atan2(m01, m00). For a pure scale of 2 by 3 (m00 = 2, m01 = 0, m11 = 3),
				// the results are scaleX 2, scaleY 6/2 = 3 and angle 0.
				double compAngle = System.Math.Atan2(cosTheta, sinTheta);
				AngleUV compRot = AngleUV.fromRadians(compAngle);
				PointUV compPoint = new PointUV(xt, yt);
				// The nested instance keeps its own definition and a MemberwiseClone of its tagged
				// field list, but takes its header properties from the exploded instance.
				BlockInstance newBlockInst = new BlockInstance(nestedBlockInst.getDefinitionLocal(), compPoint, compScaleX, compScaleY, compRot, (Sequence) nestedBlockInst.getTaggedFieldInstances().MemberwiseClone(), localBlockInst.getHeaderProperties());
				this.recordAddBlockInstance(newBlockInst);
			}
			Array removalList = new Array();
			removalList.add(localBlockInst);
			this.removeInstances(removalList);
			// A modify note for the removed instance is posted with null before the transaction
			// closes.
			this.getObservationContext().newModifyNote(blockInstance, null);
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_24"));
		}
		public virtual void fixReferenceFigure(IReferenceFigureUV refFigure)
		{
			ReferenceFigureUV localRefFigure = (ReferenceFigureUV) orb.narrow(refFigure);
			// Records a fix only when the figure is not already fixed, so a repeated call adds no
			// change.
			if (!localRefFigure.isFixed())
			{
				recordFixGeometry(localRefFigure);
			}
		}
		public virtual void modifyHeaderProperties(Container collection, EntityHeaderPropertiesDelta headerPropertiesDelta)
		{
			// Items without header properties are skipped, and the change for every remaining item
			// falls in one transaction.
			collection = this.orb.narrowContainer(collection);
			openChangeTransaction();
			ForwardIterator iter = collection.start();
			System.Object item;
			while (!iter.atEnd())
			{
				item = iter.nextElement();
				if (item is IHeaderPropertiesOwner)
				{
					this.modifyHeaderProperties((IHeaderPropertiesOwner) item, headerPropertiesDelta);
				}
			}
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_4"));
		}
		/// <summary>
		/// Records a change that holds both the delta and the owner's current properties.
		/// </summary>
		private void modifyHeaderProperties(IHeaderPropertiesOwner headerPropertiesOwner, EntityHeaderPropertiesDelta headerPropertiesDelta)
		{
			IHeaderPropertiesOwner localHeaderPropertiesOwner = (IHeaderPropertiesOwner) orb.narrow(headerPropertiesOwner);
			EntityHeaderProperties oldHeaderProperties = localHeaderPropertiesOwner.getHeaderProperties();
			recordSessionChange(new BlockDefinitionSession.ChangeHeaderProperties(this, localHeaderPropertiesOwner, headerPropertiesDelta, oldHeaderProperties));
		}
		public virtual void modifyDimensionTextPoint(IBlockDimension blockDimension, PointUV oldTextPoint, PointUV newTextPoint, bool forDrawings)
		{
			// Records one change for the dimension's text point without opening a transaction
			// here. The message is posted after the change is recorded.
			BlockDimension localBlockDimension = (BlockDimension) orb.narrow(blockDimension);
			DimensionUV dim = localBlockDimension.getDimension();
			recordSessionChange(new BlockDefinitionSession.ChangeDimensionTextPoint(this, dim, newTextPoint, blockDimension, forDrawings, oldTextPoint));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_5"));
		}
		public virtual void modifyDimension(Sequence editedBlockDimensions, Sequence newPrimaryAnnotations, Sequence newDualAnnotations, Sequence newDimensionStyles, Sequence newSuppressLineBits, OrderedMap addedDimensionStyles)
		{
			// Hands the work to EngineeringSession, passing this session and the workspace of the
			// parent parameter session, which is cast to IEngineeringSession.
			EngineeringSession.modifyDimension(editedBlockDimensions, newPrimaryAnnotations, newDualAnnotations, newDimensionStyles, newSuppressLineBits, addedDimensionStyles, this, (EngineeringWorkspace) ((IEngineeringSession) this.parameterSession).getEngineeringWorkspace());
		}
		/// <summary>
		/// Records scale, rotation and tagged field values together as one change inside its own
		/// transaction.
		/// </summary>
		public virtual void modifyBlockInstance(IBlockInstance blockInstance, double xScale, double yScale, AngleUV rotationAngle, Sequence taggedFieldInstances)
		{
			BlockInstance localBlockInstance = (BlockInstance) orb.narrow(blockInstance);
			openChangeTransaction();
			recordSessionChange(new BlockDefinitionSession.ChangeInstanceRotation(this, localBlockInstance, xScale, yScale, rotationAngle, taggedFieldInstances));
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_7"));
		}
		public virtual void modifyBlockInstancePositionPoint(IBlockInstance blockInstance, PointUV newPositionPoint)
		{
			BlockInstance localBlockInstance = (BlockInstance) orb.narrow(blockInstance);
			// The current position point is captured before the change is recorded, so the change
			// holds both the old and the new origin.
			PointUV oldPositionPoint = localBlockInstance.getPositionPoint();
			openChangeTransaction();
			recordSessionChange(new BlockDefinitionSession.ChangeInstanceOrigin(this, localBlockInstance, newPositionPoint, oldPositionPoint));
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_8"));
		}
		public virtual void modifyBlockInstanceTaggedFields(IBlockInstance blockInstance, Sequence newTaggedFieldInstances, IDraftingComponent blockInstanceOwner)
		{
			BlockInstance localBlockInstance = (BlockInstance) orb.narrow(blockInstance);
			// A MemberwiseClone of the current tagged field list is taken before the change and
			// passed in as the old value.
			Sequence oldTaggedFieldInstances = (Sequence) localBlockInstance.getTaggedFieldInstances().MemberwiseClone();
			openChangeTransaction();
			recordSessionChange(new BlockDefinitionSession.ChangeInstancceFieldValue(this, localBlockInstance, newTaggedFieldInstances, blockInstanceOwner, oldTaggedFieldInstances));
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__MODIFY_9"));
		}
		/// <summary>
		/// controlPointIndex is 1-based. A value outside 1 to getControlPolygonSize() returns false
		/// before any transaction is opened. The edit is made on a copy, so the primitive's figure
		/// changes only through modifyBSplineGeometryInternal.
		/// </summary>
		public virtual bool modifyBSplineControlPoint(IBlockPrimitive bsplinePrimitive, int controlPointIndex, PointUV newPoint)
		{
			bool returnValue;
			BlockPrimitive blockPrim = (BlockPrimitive) orb.narrow(bsplinePrimitive);
			BSplineCurveUV origBSpline = (BSplineCurveUV) blockPrim.getFigure();
			// check index bounds
			if (controlPointIndex < 1 || controlPointIndex > origBSpline.getControlPolygonSize())
			{
				returnValue = false;
			}
			else
			{
				BSplineCurveUV bsplineGeom = (BSplineCurveUV) origBSpline.copy();
				double[] controlPoints = bsplineGeom.getControlPoints();
				int controlPointIndexNormalized = controlPointIndex - 1;
				// move the appropriate control point
				controlPoints[2 * controlPointIndexNormalized] = newPoint.u;
				controlPoints[2 * controlPointIndexNormalized + 1] = newPoint.v;
				bsplineGeom.setControlPoints(controlPoints);

				// now insert into the BSpline figure, re-evaluate or cancel if over defined
				bool succeeded = false;
				openChangeTransaction();

				try
				{
					succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom);

					// check to make sure the control point moved correctly
					// if not, cancel
					if (succeeded)
					{
						controlPoints = ((BSplineCurveUV) blockPrim.getFigure()).getControlPoints();
						PointUV test = new PointUV(controlPoints[2 * controlPointIndexNormalized], controlPoints[2 * controlPointIndexNormalized + 1]);
						// The point is read back from the figure now stored in the primitive. If
						// the solve moved it anywhere other than the requested point, the edit
						// counts as a failure.
						if (!test.Equals(newPoint))
						{
							succeeded = false;
						}
					}

					// The second attempt, with the true argument, is made only for interior
					// control points. The first and last points never get it.
					if (!succeeded && controlPointIndex > 1 && controlPointIndex < origBSpline.getControlPolygonSize())
					{
						succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom, true);

						if (succeeded)
						{
							// check to make sure the control point moved correctly
							// if not, cancel
							bsplineGeom = (BSplineCurveUV) blockPrim.getFigure();
							controlPoints = bsplineGeom.getControlPoints();
							PointUV test = new PointUV(controlPoints[2 * controlPointIndexNormalized], controlPoints[2 * controlPointIndexNormalized + 1]);
							if (!test.Equals(newPoint))
							{
								succeeded = false;
							}
						}
					}
				}
				finally
				{
					if (succeeded)
					{
						closeChangeTransaction();
					}
					else
					{
						// On failure the transaction is cancelled. The definition is then
						// re-evaluated with the primary reference figure fixed for the duration,
						// and a figure that was not fixed before is unfixed afterwards.
						cancelChangeTransaction();

						// re-evaluate if bspline was over defined
						bool @fixed;
						@fixed = blockPrim.getPrimaryReferenceFigure().isFixed();
						if (!@fixed)
						{
							((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).fix();
						}

						reEvaluateDefinition();

						if (!@fixed)
						{
							((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).unfix();
						}
					}
				}

				returnValue = succeeded;
			}
			return returnValue;
		}
		/// <summary>
		/// Moves the curve point at curveParameter on a copy. An exception from movePoint returns
		/// false before any transaction is opened.
		/// </summary>
		public virtual bool modifyBSplineCurvePoint(IBlockPrimitive bsplinePrimitive, double curveParameter, PointUV newPoint)
		{
			BlockPrimitive blockPrim = (BlockPrimitive) orb.narrow(bsplinePrimitive);
			BSplineCurveUV origBSpline = (BSplineCurveUV) blockPrim.getFigure();
			BSplineCurveUV bsplineGeom = (BSplineCurveUV) origBSpline.copy();
			PointUV dragPt = newPoint;
			try
			{
				bsplineGeom.movePoint(curveParameter, dragPt);
			}
			catch (Exception)
			{
				java.lang.System.@out.println("BlockDefinitionSession.modifyBSplineCurvePoint () : Caught exception in BSplineCurveUV.movePoint () !");
				return false;
			}
			bool succeeded = false;
			openChangeTransaction();
			try
			{
				succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom);
				if (succeeded)
				{
					BSplineCurveUV insertedBSpline = (BSplineCurveUV) blockPrim.getFigure();
					double[] evaluated = new double[2];
					// Evaluates position only (derivative order 0) into two values and compares
					// the result with the requested point.
					if (!insertedBSpline.evaluate(curveParameter, 0, false, evaluated) || (!newPoint.Equals(new PointUV(evaluated[0], evaluated[1]))))
					{
						succeeded = false;
					}
				}
				if (!succeeded)
				{
					double[] knots = origBSpline.getNodes();
					// Each bound is the midpoint of the two outermost knots at its end. For knots
					// {0, 0, 0, 1, 2, 2, 2} the bounds are 0 and 2, so only parameters strictly
					// between them get the second attempt.
					double beginParam = (knots[0] + knots[1]) / 2.0;
					double endParam = (knots[knots.Length - 1] + knots[knots.Length - 2]) / 2.0;
					if (curveParameter > beginParam && curveParameter < endParam)
					{
						succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom, true);
						if (succeeded)
						{
							bsplineGeom = (BSplineCurveUV) blockPrim.getFigure();
							double[] evaluated = new double[2];
							if (!bsplineGeom.evaluate(curveParameter, 0, false, evaluated) || (!newPoint.Equals(new PointUV(evaluated[0], evaluated[1]))))
							{
								succeeded = false;
							}
						}
					}
				}
			}
			finally
			{
				if (succeeded)
				{
					closeChangeTransaction();
				}
				else
				{
					// The failure path is the same as in modifyBSplineControlPoint: cancel, then
					// re-evaluate with the primary figure fixed for the duration.
					cancelChangeTransaction();
					bool @fixed;
					@fixed = blockPrim.getPrimaryReferenceFigure().isFixed();
					if (!@fixed)
					{
						((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).fix();
					}
					reEvaluateDefinition();
					if (!@fixed)
					{
						((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).unfix();
					}
				}
			}
			return succeeded;
		}
		/// <summary>
		/// Changes the slope on a copy through CalculatorUV. An exception, or a false result from
		/// that calculation, returns false before any transaction is opened. Unlike the other two
		/// B-spline edits, this one makes no second attempt with the true argument.
		/// </summary>
		public virtual bool modifyBSplineSlope(IBlockPrimitive bsplinePrimitive, double curveParameter, VectorUV slopeVector)
		{
			bool succeeded = true;
			BlockPrimitive blockPrim = (BlockPrimitive) orb.narrow(bsplinePrimitive);
			BSplineCurveUV newBSpline = (BSplineCurveUV) blockPrim.getFigure().copy();
			try
			{
				succeeded = CalculatorUV.getSingleton().changeBSplineSlopeAtParameter(newBSpline, curveParameter, slopeVector);
			}
			catch (Exception)
			{
				java.lang.System.@out.println("BlockDefinitionSession.modifyBSplineSlope () : Caught exception in CalculatorUV.changeBSplineSlopeAtParameter () !");
				return false;
			}
			if (!succeeded)
			{
				return false;
			}
			openChangeTransaction();
			try
			{
				succeeded = modifyBSplineGeometryInternal(blockPrim, newBSpline);
				if (succeeded)
				{
					BSplineCurveUV insertedBSpline = (BSplineCurveUV) blockPrim.getFigure();
					// Order 1 fills four values. Indices 2 and 3 hold the first derivative, which
					// is compared with the slope vector as a point.
					double[] evaluated = new double[4];
					if (!insertedBSpline.evaluate(curveParameter, 1, false, evaluated) || (!slopeVector.asPoint().Equals(new PointUV(evaluated[2], evaluated[3]))))
					{
						succeeded = false;
					}
				}
			}
			finally
			{
				if (succeeded)
				{
					closeChangeTransaction();
				}
				else
				{
					cancelChangeTransaction();
					bool @fixed;
					@fixed = blockPrim.getPrimaryReferenceFigure().isFixed();
					if (!@fixed)
					{
						((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).fix();
					}
					reEvaluateDefinition();
					if (!@fixed)
					{
						((ReferenceFigureUV) blockPrim.getPrimaryReferenceFigure()).unfix();
					}
				}
			}
			return succeeded;
		}
		/// <summary>
		/// Returns false when knots and multiplicities differ in length. Otherwise it inserts each
		/// knot as many times as its multiplicity. This method opens no change transaction, does
		/// not read the result back, and on failure retries once with the true argument.
		/// </summary>
		public virtual bool insertBSplineKnots(IBlockPrimitive bsplinePrimitive, double[] knots, int[] multiplicities)
		{
			bool returnValue;
			BlockPrimitive blockPrim = (BlockPrimitive) orb.narrow(bsplinePrimitive);
			BSplineCurveUV origBSpline = (BSplineCurveUV) blockPrim.getFigure();
			if (knots.Length != multiplicities.Length)
			{
				returnValue = false;
			}
			else
			{
				BSplineCurveUV bsplineGeom = (BSplineCurveUV) origBSpline.copy();
				int numKnots = knots.Length;
				int size = 0;
				int i = 0;
				while (i < numKnots)
				{
					size += multiplicities[i];
					i++;
				}
				// For knots {0.5, 0.7} with multiplicities {2, 1}, size is 3 and newKnots becomes
				// {0.5, 0.5, 0.7}.
				double[] newKnots = new double[size];
				int index = 0;
				int knotCounter = 0;
				while (knotCounter < numKnots)
				{
					double curKnot = knots[knotCounter];
					int multiples = multiplicities[knotCounter];
					while (multiples > 0)
					{
						newKnots[index] = curKnot;
						index++;
						multiples--;
					}
					knotCounter++;
				}
				bsplineGeom.insertKnots(size, newKnots);
				bool succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom);
				if (!succeeded)
				{
					succeeded = modifyBSplineGeometryInternal(blockPrim, bsplineGeom, true);
				}
				returnValue = succeeded;
			}
			return returnValue;
		}
	}
}

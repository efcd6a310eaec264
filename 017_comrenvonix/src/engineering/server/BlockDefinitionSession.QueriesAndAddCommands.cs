/*
 * Serves a block-definition editing session: read-only queries over the current definition and its
 * constraint context, plus commands that add constraints, arrays, fillets, chamfers, mirrors,
 * patterns, text and shapes. Most commands run the same way: open a change transaction, optionally
 * record a definition snapshot, delegate the geometric work to a consort or recorder helper,
 * re-evaluate, then close the transaction and post a localized session message to collaborators.
 * When a command's result is rejected, it cancels the transaction instead of closing it. Several
 * queries read this.definition directly, so they expect a definition to be loaded. Only
 * getConstraints and getConstraintBalance fall back to defaults when it is absent.
 */
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.net;

namespace com.renvonix.engineering.server
{
	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		/// <summary>
		/// Adds the matching constraint only for a center mark, or for a decorator with no
		/// reference figures. A center line and a bend center are constrained from the decorator's
		/// locator cast to LineUV. A center mark uses pickedPoint. The same decorator object is
		/// returned in every case, so callers get back what they passed in.
		/// </summary>
		public virtual IDecoratorPrimitive getConstrainedDecoratorPrimitive(IDecoratorPrimitive decoratorPrimitive, PointUV pickedPoint)
		{
			// A center mark enters this branch even when it already has reference figures. The
			// other kinds do so only when they have none.
			if (decoratorPrimitive.isCenterMark() || decoratorPrimitive.getReferenceFigures() == null || decoratorPrimitive.getReferenceFigures().isEmpty())
			{
				DecoratorPrimitive decorator = (DecoratorPrimitive)decoratorPrimitive;
				{
					if (decoratorPrimitive.isCenterLine())
						this.createCenterLineConstraint((LineUV)decorator.getLocator(), decorator);
					else if (decoratorPrimitive.isCenterMark())
						this.createCenterMarkConstraint(decorator, pickedPoint);
					else if (decoratorPrimitive.isBendCenter())
						this.createBendCenterConstraint((LineUV)decorator.getLocator(), decorator);
				}
			}
			return decoratorPrimitive;
		}

		public virtual Sequence getConstraints()
		{
			// With no definition or no constraint context, a new empty Array is returned rather
			// than null, so callers can iterate without checking.
			return this.definition == null || this.definition.getConstraintContext() == null ? new com.fenvovio.jgl.Array() : this.definition.getConstraintContext().getConstraints();
		}

		public virtual int getConstraintBalance()
		{
			// Reports 0 when there is no definition or constraint context. Elsewhere a value of at
			// least 0 is treated as not over-constrained.
			return this.definition == null || this.definition.getConstraintContext() == null ? 0 : this.definition.getConstraintContext().getConstraintBalance();
		}

		public virtual IBlockDefinition getDefinition()
		{
			return this.definition;
		}

		/// <summary>
		/// Runs a four-step pipeline. It gathers every reference figure of the given dimension
		/// primitives, then every constraint on those figures. From these it works out which
		/// constraints would be removed, and finally which dimensions depend on those removed
		/// constraints.
		/// </summary>
		public virtual Sequence getDissociatedDimensions(Container blockDimensionPrimitives)
		{
			OrderedSet allRefFigures = this.getAllRefFigures(blockDimensionPrimitives);
			OrderedSet constraints = this.getAllConstraints(allRefFigures);
			Sequence removedConstraints = this.getRemovedConstraints(blockDimensionPrimitives, constraints, allRefFigures);
			return this.getRemovedDimensions(blockDimensionPrimitives, removedConstraints);
		}

		public virtual DimensionStyle getDimensionStyle()
		{
			return getParameterSession().getDefaultDimensionStyle();
		}

		public virtual Sequence getDisplayPrimitives()
		{
			return this.getBlockDefinition().getDisplayPrimitives();
		}

		public virtual IReferencePointUV getSnapReferencePoint()
		{
			return this.definition.getSnapReferencePoint();
		}

		public virtual EntityLayerManager getEntityLayerManager()
		{
			return null;
		}

		/// <summary>
		/// Returns -1 when the definition has no display primitives. It returns 5 as soon as any
		/// reference figure of any display primitive is underdefined, and 0 otherwise.
		/// </summary>
		public virtual int getGeometryStatus()
		{
			ConstraintContextUV constraintContext = this.definition.getConstraintContext();
			Sequence displayPrimitives = this.definition.getDisplayPrimitives();
			if (displayPrimitives.isEmpty())
				return -1;
			// Evaluation runs before the scan, so isUnderdefined is asked only after the
			// constraint context has been evaluated.
			constraintContext.evaluateAllMinimum();
			ForwardIterator piter = displayPrimitives.start();
			while (!piter.atEnd())
			{
				BlockPrimitive p = (BlockPrimitive)piter.nextElement();
				ForwardIterator iter = p.getReferenceFigures().start();
				while (!iter.atEnd())
				{
					if (constraintContext.isUnderdefined((com.renvonix.constraint.server.ReferenceFigureUV)iter.nextElement()))
						return 5;
				}
			}
			return 0;
		}

		public virtual string getGeometryStatus(IReferenceFigureUV figure)
		{
			return this.getGeometryStatusString(figure);
		}

		public virtual Sequence getGuidePrimitives()
		{
			return this.getBlockDefinition().getGuidePrimitives();
		}

		/// <summary>
		/// Created lazily once with code -4 and then reused for every dimension this session
		/// creates, such as the fillet radius dimension.
		/// </summary>
		private EntityHeaderProperties getDimensionHeaderProperties()
		{
			if (dimensionHeaderProperties == null)
			{
				dimensionHeaderProperties = new EntityHeaderProperties(-4, null);
			}
			return dimensionHeaderProperties;
		}

		/// <summary>
		/// Created lazily once with code 0. setHeaderProperties may replace it before a command
		/// builds new primitives.
		/// </summary>
		public virtual EntityHeaderProperties getHeaderProperties()
		{
			if (headerProperties == null)
			{
				headerProperties = new EntityHeaderProperties(0, null);
			}
			return headerProperties;
		}

		public virtual IEngineeringSession getParameterSession()
		{
			return this.parameterSession;
		}

		/// <summary>
		/// The dimension only decides between null and the shared session. Any non-null dimension
		/// gets the same parameterSession.
		/// </summary>
		public virtual IEngineeringSession getParameterSession(IBlockDimension dimension)
		{
			return dimension == null ? null : this.parameterSession;
		}

		/// <summary>
		/// Scans the context's reference points linearly and returns the first one whose point
		/// Equals the given point, or null if none match.
		/// </summary>
		public virtual IReferencePointUV getReferencePoint(PointUV point)
		{
			Sequence ptList = this.definition.getConstraintContext().getReferencePoints();
			ForwardIterator it = ptList.start();
			while (!it.atEnd())
			{
				IReferencePointUV refPoint = (IReferencePointUV)it.nextElement();
				if (refPoint.getPoint().Equals(point))
				{
					return refPoint;
				}
			}
			return null;
		}

		/// <summary>
		/// centerRefPoint and helperRefPoint are excluded from the result whenever they are set, so
		/// only the remaining reference points are exposed.
		/// </summary>
		public virtual Sequence getReferencePoints()
		{
			Sequence referencePoints = this.definition.getConstraintContext().getReferencePoints();
			if (centerRefPoint != null)
			{
				referencePoints.remove(centerRefPoint);
			}
			if (helperRefPoint != null)
			{
				referencePoints.remove(helperRefPoint);
			}
			return referencePoints;
		}

		/// <summary>
		/// Applies the same exclusion of centerRefPoint and helperRefPoint to the display node
		/// reference points.
		/// </summary>
		public virtual Sequence getNodeReferencePoints()
		{
			Sequence referencePoints = this.definition.getDisplayNodeReferencePoints();
			if (centerRefPoint != null)
			{
				referencePoints.remove(centerRefPoint);
			}
			if (helperRefPoint != null)
			{
				referencePoints.remove(helperRefPoint);
			}
			return referencePoints;
		}

		public virtual BlockDefinition getBlockDefinition()
		{
			return this.definition;
		}

		public virtual Sequence getHatches()
		{
			return this.definition.getHatches();
		}

		public virtual IReferenceAxisUV getSystemHorizontalReferenceAxis()
		{
			return this.definition.getSystemHorizontalReferenceAxis();
		}

		public virtual IReferenceAxisUV getSystemVerticalReferenceAxis()
		{
			return this.definition.getSystemVerticalReferenceAxis();
		}

		public virtual UnitOptions getUnitOptions()
		{
			return parameterSession.getUnitOptions();
		}

		public virtual IBlockWorkspace getWorkspace()
		{
			return this.workspace;
		}

		/// <summary>
		/// index addresses the definition's display primitives. The answer is whether that
		/// primitive's figure had its cached data reset.
		/// </summary>
		public virtual bool hasDisplayPrimitiveChanged(int index)
		{
			return ((BlockPrimitive)definition.getDisplayPrimitives().at(index)).getFigure().isCachedDataReset();
		}

		/// <summary>
		/// Looks only at external constraints and stops at the first one with type code 13.
		/// </summary>
		public virtual bool hasEqualSizeConstraint(IBlockPrimitive blockPrimitive)
		{
			Sequence externalConstraints = this.findExternalConstraints(blockPrimitive);
			bool seen = false;
			{
				ForwardIterator iter = externalConstraints.start();
				while (!iter.atEnd())
				{
					ConstraintUV constraint = (ConstraintUV)iter.nextElement();
					if (constraint.getType() == 13)
					{
						seen = true;
						break;
					}
				}
			}
			return seen;
		}

		/// <summary>
		/// Returns true only when constraints of both type code 14 and type code 6 occur among the
		/// external constraints, in any order. For example, a list with types 6, 2 and 14 gives
		/// true, while 14 alone gives false.
		/// </summary>
		public virtual bool hasMidPointConstraint(IBlockPrimitive blockPrimitive)
		{
			Sequence externalConstraints = this.findExternalConstraints(blockPrimitive);
			bool our = false;
			bool their = false;
			{
				ForwardIterator iter = externalConstraints.start();
				while (!iter.atEnd())
				{
					ConstraintUV constraint = (ConstraintUV)iter.nextElement();
					if (constraint.getType() == 14)
					{
						their = true;
					}
					else if (constraint.getType() == 6)
					{
						our = true;
					}
				}
			}
			return our && their;
		}

		public virtual IReferenceAxisUV newReferenceAxis(PointUV start, PointUV end)
		{
			return this.newReferenceAxisLocal(start, end);
		}

		public virtual IReferenceAxisUV newReferenceAxis(AxisUV axis)
		{
			return this.newReferenceAxisLocal(axis);
		}

		public virtual IReferencePointUV newReferencePoint(PointUV point)
		{
			return this.newReferencePointLocal(point);
		}

		/// <summary>
		/// Any exception during serialization is swallowed and null is returned.
		/// </summary>
		public virtual ISerializedWorkspace newSerializedWorkspace()
		{
			try
			{
				return SerializedWorkspaceFactory.newInstance(workspace, 0);
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Builds a fresh workspace, copies the chosen primitives and definitions into its owned
		/// block, and serializes it. Any failure along the way yields null.
		/// </summary>
		public virtual ISerializedWorkspace newSerializedWorkspaceForPrimitives(Container primitives, Container definitions, PointUV snapPoint)
		{
			try
			{
				BlockWorkspace newWorkspace = com.renvonix.engineering.server.BlockWorkspace.newBlockWorkspace();
				BlockDefinition newDefinition = newWorkspace.getOwnedBlockLocal();
				BlockCopier copyProcessor = new BlockCopier(this.definition, newDefinition);
				copyProcessor.copyPrimitives(orb.narrowContainer(primitives), true, true, true);
				Container defObjects = orb.narrowContainer(definitions);
				deepCopyDefinitionsAndAdd(newDefinition, defObjects);
				newDefinition.setSnapPoint(snapPoint);
				// The new workspace records this session's model units index under
				// "customSymbolUnits".
				newWorkspace.setProperty("customSymbolUnits", new java.lang.Integer(this.getModelUnitsIndex()));
				return SerializedWorkspaceFactory.newInstance(newWorkspace, 0);
			}
			catch (System.Exception)
			{
				// fall thru to null below.
			}
			return null;
		}

		/// <summary>
		/// Collects every primitive on the given layers and deletes their block relations of type
		/// 8192.
		/// </summary>
		public virtual void unFixPrimitivesOnLayers(Sequence layers)
		{
			com.fenvovio.jgl.Sequence layerPrimitives = this.getBlockDefinition().getPrimitivesByLayers(layers);
			deleteBlockRelations(8192, layerPrimitives);
		}

		public virtual bool addBlockRelations(int type, Sequence items, bool checkFirst)
		{
			return this.addBlockRelations(type, items, null, false, checkFirst);
		}

		/// <summary>
		/// Succeeds only when addConstraint reports 32. Any other code, including the 16 it returns
		/// on rejection, maps to false.
		/// </summary>
		public virtual bool addBlockRelations(int type, Sequence items, Sequence helpPoints, bool fixHelpParam, bool checkFirst)
		{
			int result = addConstraint(type, items, helpPoints, fixHelpParam, checkFirst);
			return (result == 32);
		}

		/// <summary>
		/// Returns 16 without opening a transaction when checkFirst is set and the relation check
		/// fails. Otherwise it returns the consort's result, downgraded to 16 when the add would
		/// break a constraint state that held beforehand.
		/// </summary>
		public virtual int addConstraint(int type, Sequence items, Sequence helpPoints, bool fixHelpParam, bool checkFirst)
		{
			if (checkFirst && !checkBlockRelations(type, items, helpPoints))
			{
				return 16;
			}
			bool addSucceeded = true;
			openChangeTransaction();
			this.recordDefinitionSnapshotBeforeChange();
			// Captured before the add: the definition counts as constrained when the balance is at
			// least 0 and the items pass checkStatus.
			bool constrained = getConstraintBalance() >= 0 && getBlockRelationsConsort().checkStatus(items);
			int ret = getBlockRelationsConsort().addRelations(type, items, helpPoints, fixHelpParam);
			if (ret == 32)
			{
				addSucceeded = true;
				// An add that succeeds is still rolled back if it turns a constrained state into
				// an unconstrained one. For example, balance 0 before and -1 after gives 16 and a
				// cancel. If the balance was already -2 beforehand, constrained is false and the
				// add is kept.
				if (constrained && (getConstraintBalance() < 0 || !getBlockRelationsConsort().checkStatus(items)))
				{
					addSucceeded = false;
				}
				if (addSucceeded)
				{
					// The after-snapshot is recorded only for an accepted add, and must come
					// before the transaction is closed.
					this.recordDefinitionSnapshotAfterChange();
					closeChangeTransaction();
					getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_14"));
				}
				else
				{
					ret = 16;
					cancelChangeTransaction();
				}
			}
			else
			{
				cancelChangeTransaction();
			}
			return ret;
		}

		/// <summary>
		/// Builds a chamfer of the given distance between the two primitives inside one change
		/// transaction, without recording definition snapshots.
		/// </summary>
		public virtual void addChamfer(IBlockPrimitive primitive1, IBlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, double distance, EntityHeaderProperties headerProperties)
		{
			this.setHeaderProperties(headerProperties);
			BlockPrimitive primitive1_2 = (BlockPrimitive)orb.narrow(primitive1);
			BlockPrimitive primitive2_2 = (BlockPrimitive)orb.narrow(primitive2);
			openChangeTransaction();
			// A missing indicator defaults to the centroid of that primitive's figure.
			if (indicator1 == null)
			{
				indicator1 = primitive1_2.getFigure().getCentroid();
			}
			if (indicator2 == null)
			{
				indicator2 = primitive2_2.getFigure().getCentroid();
			}
			getChamferConsort().addChamfer(primitive1_2, primitive2_2, intersections, indicator1, indicator2, distance);
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_15"));
		}

		/// <summary>
		/// Creates a pattern primitive and either adds it or, when primitiveID is given, records it
		/// as an edit. Constraints carried over from a previous version are then reapplied and the
		/// listed dimensions removed, before a full evaluation.
		/// </summary>
		public virtual void addBlockPattern(Standard2DShapePattern pattern, HashMap parameters, java.lang.Integer primitiveID, bool addAsGuidePrimitive, HashMap existingRefFigures, Sequence existingExternalConstraints, Sequence existingDimensionsToRemove)
		{
			bool isGuidePrimitive = true;
			this.setHeaderProperties(headerProperties);
			openChangeTransaction();
			BlockPatternPrimitive primitive = new BlockPatternPrimitive(pattern, parameters, this.getHeaderProperties());
			this.recordMulipleRefPointUser(pattern.getPatternPointHolder().getPoint(), primitive, existingRefFigures);
			pattern.setOwner(primitive);
			primitive.setDefinition(definition);
			if (primitiveID == null)
			{
				// XOR with true inverts the flag, so addAsGuidePrimitive false passes true here,
				// and true passes false.
				recordAddPrimitive(primitive, addAsGuidePrimitive ^ isGuidePrimitive, false);
			}
			else
			{
				// The primitive carries ID -1 only during recordEditPrimitive and gets primitiveID
				// right after it.
				primitive.setID(-1);
				recordEditPrimitive(primitive, addAsGuidePrimitive ^ isGuidePrimitive, false);
				primitive.setID(primitiveID.intValue());
			}
			// Set after recording so later operations know reference points may be shared by more
			// than one primitive.
			this.mayHaveMultipleRefPointUsers = true;
			reapplyConstraints(primitive, existingExternalConstraints);
			this.removeDimensions(existingDimensionsToRemove);
			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_34"));
		}

		/// <summary>
		/// Follows the same add-or-edit flow as addBlockPattern, using the text location point as
		/// the shared reference point, with no owner assignment and no dimension removal.
		/// </summary>
		public virtual void addTextPrimitive(PointUV textLocationPoint, IAngleParameter textAngleParam, IDoubleParameter lineSpacingParam, IDoubleParameter charHeightParam, TextFigureUV textFigure, java.lang.Integer primitiveID, bool addAsGuidePrimitive, HashMap existingRefFigures, Sequence existingExternalConstraints)
		{
			bool isGuidePrimitive = true;
			this.setHeaderProperties(headerProperties);
			openChangeTransaction();
			TextPrimitive primitive = new TextPrimitive(textFigure, textAngleParam, lineSpacingParam, charHeightParam, this.getHeaderProperties());
			this.recordMulipleRefPointUser(textLocationPoint, primitive, existingRefFigures);
			primitive.setDefinition(definition);
			if (primitiveID == null)
			{
				recordAddPrimitive(primitive, addAsGuidePrimitive ^ isGuidePrimitive, false);
			}
			else
			{
				primitive.setID(-1);
				recordEditPrimitive(primitive, addAsGuidePrimitive ^ isGuidePrimitive, false);
				primitive.setID(primitiveID.intValue());
			}
			this.mayHaveMultipleRefPointUsers = true;
			reapplyConstraints(primitive, existingExternalConstraints);
			evaluateDefinition();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_34"));
		}

		/// <summary>
		/// Makes number - 1 rotated copies, since the originals count as the first instance. For
		/// example, number 4 with 90 degrees gives copies at 90, 180 and 270 degrees.
		/// </summary>
		public virtual void addCircularArray(Sequence primitives, int number, AngleUV angle, PointUV centerPoint)
		{
			BlockDefinitionSession.BlockPaster processor = new BlockDefinitionSession.BlockPaster(this, definition);
			openChangeTransaction();
			this.recordDefinitionSnapshotBeforeChange();
			this.connectAdjacentPrimitives(primitives);
			for (int ii = 1; ii < number; ii++)
			{
				double angleInRad = (angle.getRadians() * ii);
				double cosAngle = java.lang.Math.cos(angleInRad);
				double sinAngle = java.lang.Math.sin(angleInRad);
				// The last two arguments are centerPoint minus centerPoint rotated by angleInRad.
				// This turns a rotation about the origin into one about centerPoint.
				TransformUV transform = new TransformUV(cosAngle, sinAngle, -sinAngle, cosAngle, -cosAngle * centerPoint.u + sinAngle * centerPoint.v + centerPoint.u, -sinAngle * centerPoint.u - cosAngle * centerPoint.v + centerPoint.v);
				Sequence group = processor.copyPrimitives(primitives, false, false, false);
				recordGroupTransform(group, transform, 0);
			}
			// Only a minimum evaluation runs here, not evaluateDefinition.
			this.evaluateMinimumDefinition();
			this.recordDefinitionSnapshotAfterChange();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_16"));
		}

		public virtual void addDecoratorPrimitive(IDecoratorPrimitive decorator)
		{
			DecoratorPrimitive newDecorator = (DecoratorPrimitive)Orb.getSingleton().narrow(decorator);
			recordAddDecoratorPrimitive(newDecorator);
		}

		public virtual void addExtension(IBlockPrimitive source, IBlockPrimitive target, PointUV intersection, int indicator)
		{
			openChangeTransaction();
			connectAdjacentPrimitives(new com.fenvovio.jgl.Array(1, target));
			getExtensionConsort().addExtension((BlockPrimitive)source, (BlockPrimitive)target, intersection, indicator);
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_17"));
		}

		/// <summary>
		/// Creates a fillet of the parameter's radius and gives it a radius-driven dimension tied
		/// to its arc. It returns the new primitive only when the radius constraint is applied, and
		/// otherwise cancels the transaction and returns null.
		/// </summary>
		public virtual IBlockPrimitive addFirstFillet(IBlockPrimitive primitive1, IBlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, IDoubleParameter radius, DimensionAnnotation measurementAnnotation, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			openChangeTransaction();
			com.renvonix.parametrics.server.DoubleParameter radiusParam = (com.renvonix.parametrics.server.DoubleParameter)radius;
			double radiusValue = radiusParam.getDoubleValue();
			BlockPrimitive newPrimitive = getFilletConsort().addFillet((BlockPrimitive)primitive1, (BlockPrimitive)primitive2, intersections, indicator1, indicator2, radiusValue);
			CircularArcUV arcFig = (CircularArcUV)newPrimitive.getFigure();
			ReferenceCircleUV refFigure = (ReferenceCircleUV)newPrimitive.getPrimaryReferenceFigureLocal();
			PointUV center = refFigure.getCenter();
			ReferencePointUV refCenter = newPrimitive.getReferencePointLocal(center);
			DimensionStyle dimensionStyle = getParameterSession().getDefaultDimensionStyle();
			CircularDimensionUV dimension = null;
			// The dimension style picks the kind. Options 0 and 3 give a radial dimension, 2 gives
			// a linear diametric one at 0 degrees, and any other value gives a circular diametric
			// one.
			if (dimensionStyle.diametricDimensionOption == 0 || dimensionStyle.diametricDimensionOption == 3)
			{
				dimension = CircularDimensionUV.newRadialDimension(dimensionStyle, measurementAnnotation, getDimensionHeaderProperties(), center, radiusValue, center, newPrimitive);
			}
			else if (dimensionStyle.diametricDimensionOption == 2)
			{
				dimension = CircularDimensionUV.newLinearDiametricDimension(dimensionStyle, measurementAnnotation, getDimensionHeaderProperties(), center, radiusValue, center, AngleUV.fromDegrees(0));
			}
			else
			{
				dimension = CircularDimensionUV.newCircularDiametricDimension(dimensionStyle, measurementAnnotation, getDimensionHeaderProperties(), center, radiusValue, center);
			}
			DimensionAnnotation dualMeasurementAnnotation = null;
			if (getParameterSession().getDefaultDimensionStyle().showDualDimensions)
			{
				dualMeasurementAnnotation = measurementAnnotation.createDualDimensionAnnotation(measurementAnnotation.getUnitOptions(), dimension);
				dimension.setDualAnnotation(dualMeasurementAnnotation);
				dualMeasurementAnnotation.updateForModifiedDimensionStyle(dimension);
			}
			// The radius parameter drives the dimension. The next two calls make the dimension's
			// center and radius follow the fillet's reference center and circle.
			dimension.setDriver(radiusParam, false);
			// setup dependencies
			recordAddDependentPoint(refCenter, dimension.getCenterHolder());
			recordAddDependentValue(refFigure, dimension.getRadiusHolder());
			ConstraintCircularUV constraint = recordConstrainRadius(refFigure, radiusValue);
			if (constraint.isApplied())
			{
				recordAddDimension(dimension, radiusParam, constraint, true);
				// The text sits on the arc's bisector at twice the radius from the center. For
				// example, radius 5 with start 0 and included angle 90 degrees places it 10 units
				// out at 45 degrees.
				AngleUV startAng = arcFig.getIncludedAngle().divideBy(2.0).add(arcFig.getStartAngle());
				double extend = radiusValue * 2.0;
				dimension.setTextPoint(new PointUV(center.u + startAng.getCosine() * extend, center.v + startAng.getSine() * extend));
				evaluateDefinition();
				closeChangeTransaction();
				getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_18"));
				return newPrimitive;
			}
			cancelChangeTransaction();
			return null;
		}

		/// <summary>
		/// Copies the primitives onto a grid of firstPatternNo by secondPatternNo positions, offset
		/// by ii times the first vector plus jj times the second.
		/// </summary>
		public virtual void addLinearArray(Sequence primitives, int firstPatternNo, int secondPatternNo, VectorUV firstDirVector, VectorUV secondDirVector)
		{
			BlockDefinitionSession.BlockPaster processor = new BlockDefinitionSession.BlockPaster(this, definition);
			openChangeTransaction();
			this.recordDefinitionSnapshotBeforeChange();
			this.connectAdjacentPrimitives(primitives);
			for (int jj = 0; jj < secondPatternNo; jj++)
			{
				for (int ii = 0; ii < firstPatternNo; ii++)
				{
					// Position (0,0) is the source itself, so a 3 by 2 grid makes 5 copies.
					if (!(ii == 0 && jj == 0))
					{
						TransformUV transform = TransformUV.newTranslation(firstDirVector.u * ii + secondDirVector.u * jj, firstDirVector.v * ii + secondDirVector.v * jj);
						Sequence group = processor.copyPrimitives(primitives, true, false, false);
						recordGroupTransform(group, transform, 1);
					}
				}
			}
			this.evaluateMinimumDefinition();
			this.recordDefinitionSnapshotAfterChange();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_19"));
		}

		/// <summary>
		/// Copies each source primitive on its own, so destinationPrimitives lines up index by
		/// index with sourcePrimitives. The mirror relation then pairs them across the axis, and
		/// connectDisjointEnds joins the copies' ends.
		/// </summary>
		public virtual void addMirror(IBlockPrimitive mirrorAxis, Sequence sourcePrimitives)
		{
			BlockDefinitionSession.BlockPaster processor = new BlockDefinitionSession.BlockPaster(this, definition);
			openChangeTransaction();
			this.recordDefinitionSnapshotBeforeChange();
			this.connectAdjacentPrimitives(sourcePrimitives);
			Sequence destinationPrimitives = new com.fenvovio.jgl.Array();
			java.util.Enumeration iter = sourcePrimitives.elements();
			while (iter.hasMoreElements())
			{
				object item = iter.nextElement();
				Sequence group = processor.copyPrimitives(new com.fenvovio.jgl.Array(1, item), false, false, false);
				destinationPrimitives.add(group.front());
			}
			getBlockRelationsConsort().addMirror(sourcePrimitives, destinationPrimitives, (BlockPrimitive)mirrorAxis);
			this.connectDisjointEnds(destinationPrimitives);
			this.recordDefinitionSnapshotAfterChange();
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_20"));
		}

		/// <summary>
		/// Sizes the new fillet from the previous circle's radius, then adds relation type 512
		/// between the new and previous circles without the pre-check.
		/// </summary>
		public virtual IBlockPrimitive addNextFillet(IBlockPrimitive primitive1, IBlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, IReferenceCircleUV previousCircle, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			BlockPrimitive primitive1_2 = (BlockPrimitive)orb.narrow(primitive1);
			BlockPrimitive primitive2_2 = (BlockPrimitive)orb.narrow(primitive2);
			previousCircle = (IReferenceCircleUV)orb.narrow(previousCircle);
			openChangeTransaction();
			IBlockPrimitive newFillet = getFilletConsort().addFillet(primitive1_2, primitive2_2, intersections, indicator1, indicator2, previousCircle.getRadius());
			IReferenceCircleUV refFigure = (IReferenceCircleUV)newFillet.getPrimaryReferenceFigure();
			com.fenvovio.jgl.Array equalPair = new com.fenvovio.jgl.Array();
			equalPair.add((IReferenceCircleUV)orb.narrow(refFigure));
			equalPair.add((IReferenceCircleUV)orb.narrow(previousCircle));
			this.addBlockRelations(512, equalPair, false);
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_18"));
			return newFillet;
		}

		/// <summary>
		/// Generates offsets for the narrowed figures in one transaction, without snapshots.
		/// </summary>
		public virtual void addOffset(Sequence offsetFigures, EntityHeaderProperties headerProperties)
		{
			setHeaderProperties(headerProperties);
			openChangeTransaction();
			getOffsetConsort().generateOffset((Sequence)orb.narrowContainer(offsetFigures));
			closeChangeTransaction();
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_21"));
		}

		/// <summary>
		/// Builds a polygon only when the center and radius points are at least 0.000001 apart and
		/// there are at least 3 sides. Otherwise it returns null, and the session message is posted
		/// in both cases.
		/// </summary>
		public virtual IBlockPrimitive addPolygon(IReferencePointUV refCenter, IReferencePointUV refRadius, int sides, bool circumscribed, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			IBlockPrimitive ret = null;
			if (refCenter.distance(refRadius) >= 0.000001d && sides >= 3)
			{
				setHeaderProperties(headerProperties);
				ret = recordConstrainPolygonFigure((ReferencePointUV)refCenter, (ReferencePointUV)refRadius, sides, circumscribed, display, @fixed);
			}
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_10"));
			return ret;
		}

		/// <summary>
		/// Builds a rectangle only when the two points differ in both u and v, so it has nonzero
		/// width and height. Otherwise it returns null, and the session message is posted in both
		/// cases.
		/// </summary>
		public virtual Sequence addRectangle(IReferencePointUV refPoint0, IReferencePointUV refPoint1, bool display, bool @fixed, EntityHeaderProperties headerProperties)
		{
			Sequence ret = null;
			if (refPoint0.getPoint().u != refPoint1.getPoint().u && refPoint0.getPoint().v != refPoint1.getPoint().v)
			{
				setHeaderProperties(headerProperties);
				ret = recordConstrainRectangleFigure((ReferencePointUV)orb.narrow(refPoint0), (ReferencePointUV)orb.narrow(refPoint1), display, @fixed);
			}
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_22"));
			return ret;
		}
	}
}

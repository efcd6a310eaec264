/*
 * Turns UV figures into new session-local primitives and defines undoable change records that add
 * primitives, decorators, tagged field definitions, block instances, reference figures and
 * dependent holders to a block definition. NewPatternPrimitiveImpl picks a primitive kind by
 * figure type, copying each figure point into a fresh local reference point, while
 * CompositePrimitiveImpl sends each figure of a composite back through the session. The
 * StandardNewItem subclasses run a new, remove and restore cycle in which remove hands back a
 * Restorer that restore later replays. The ChangeItem subclasses pair apply with unapply. Every
 * step also posts an add or remove note to the session's observation context after the model
 * changes.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
	public abstract partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		public partial class NewPatternPrimitiveImpl
			: FigureRouter
		{
			/// <summary>
			/// Builds a spline primitive from a spline figure. Each point holder's point becomes a
			/// new local reference point, in iteration order, so the figure's own reference points
			/// are never shared with the new primitive. When an end-point map was supplied, the
			/// first and last local points are recorded in it before the spline is created.
			/// </summary>
			public override object execute(SplineUV polyPoints)
			{
				// A spline with zero or one point yields null: no local points are made, nothing
				// is recorded in endPointMap and no primitive is created.
				if (polyPoints.countPoints() < 2)
				{
					return null;
				}

				// The order of this sequence follows the holders, so front() and back() below are
				// the spline's first and last points.
				Sequence localPoints = new Array();
				ForwardIterator forward = polyPoints.getPointHolders().start();
				while (forward.atEnd() == false)
				{
					IPointHolderUV holderUV = (IPointHolderUV)(forward.nextElement());
					localPoints.add(session.newReferencePointLocal(holderUV.getPoint()));
				}

				if (endPointMap != null)
				{
					// The casts assume newReferencePointLocal returns a ReferencePointUV; any
					// other type throws InvalidCastException here.
					addEndPoint((ReferencePointUV) localPoints.front());
					addEndPoint((ReferencePointUV) localPoints.back());
				}

				return session.newSplinePrimitive(localPoints, primaryFlag, secondaryFlag, headerProperties);
			}

			/// <summary>
			/// Builds a line or polyline primitive from a polyline figure, copying its points into
			/// new local reference points as the spline case does. Unlike the spline case, it
			/// records no end points in endPointMap.
			/// </summary>
			public override object execute(PolyLineUV polyPoints)
			{
				if (polyPoints.countPoints() < 2)
				{
					return null;
				}

				Sequence localPoints = new Array();
				ForwardIterator forward = polyPoints.getPointHolders().start();
				while (forward.atEnd() == false)
				{
					IPointHolderUV holderUV = (IPointHolderUV)(forward.nextElement());
					localPoints.add(session.newReferencePointLocal(holderUV.getPoint()));
				}

				// Exactly two points become a simple line, for example (0,0) and (5,0) give one
				// newLinePrimitive. Three or more points, for example (0,0), (5,0), (5,5), give a
				// newPolyLinePrimitive holding all three.
				if (localPoints.size() == 2)
				{
					return session.newLinePrimitive((IReferencePointUV) localPoints.at(0), (IReferencePointUV) localPoints.at(1), primaryFlag, secondaryFlag, headerProperties);
				}
				return session.newPolyLinePrimitive(localPoints, primaryFlag, secondaryFlag, headerProperties);
			}

			/// <summary>
			/// A node becomes a node primitive on one new local point at the node's start. Only the
			/// two flags are passed, not headerProperties.
			/// </summary>
			public override object execute(NodeUV node)
			{
				IReferencePointUV localPoint = session.newReferencePointLocal((node.getStart()));
				return session.newNodePrimitive(localPoint, primaryFlag, secondaryFlag);
			}

			/// <summary>
			/// Pairs figure ends that meet at the same coordinate, with the map keyed by the point
			/// returned by getPoint(). The first reference point seen at a coordinate stores
			/// Pair(refPoint, null), and the second fills pair.second. Any third or later point at
			/// that coordinate is ignored. For example, two splines sharing an end at (3,4) leave
			/// one pair holding both local points. A closed spline whose front and back coincide
			/// fills both slots of one pair by itself.
			/// </summary>
			private void addEndPoint(IReferencePointUV refPoint)
			{
				Pair pair = (Pair)(endPointMap.get(refPoint.getPoint()));
				if (pair == null)
				{
					endPointMap.add(refPoint.getPoint(), new Pair(refPoint, null));
				}
				else if ((pair != null) && (pair.first != null) && (pair.second == null))
				{
					pair.second = refPoint;
				}
			}

			/// <summary>
			/// endPointMap may be null, in which case spline end points are not tracked at all.
			/// </summary>
			public NewPatternPrimitiveImpl(BlockDefinitionSession this_, HashMap constructionFigureEndPoints, bool isConstruction, 
				bool supportsConstraints, EntityHeaderProperties entityHeaderProperties)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				endPointMap = constructionFigureEndPoints;
				// primaryFlag carries the construction setting and secondaryFlag the
				// constraint-support setting; every primitive made through this router receives
				// them in that order.
				primaryFlag = isConstruction;
				secondaryFlag = supportsConstraints;
				headerProperties = entityHeaderProperties;
			}

			/// <summary>
			/// Handles each figure of a composite. It calls the session's internalNewPrimitive with
			/// the router's construction flag, constraint flag, header properties and the same
			/// endPointMap, so the ends of all pieces collect in one shared map. It always returns
			/// null, and whatever primitive is created is not passed back.
			/// </summary>
			public class CompositePrimitiveImpl
				: IFigureFunctionUV
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private NewPatternPrimitiveImpl router;

				public virtual object execute(FigureUV argument)
				{
					router.session.internalNewPrimitive(argument, router.primaryFlag, router.secondaryFlag, router.headerProperties, router.endPointMap);
					return null;
				}

				public CompositePrimitiveImpl(NewPatternPrimitiveImpl this_)
				{
					router = this_;
					if (this_ == null) {ObjectImpl.getClass(this_);}
				}
			} //end of inner class object
		} //end of inner class object

		/// <summary>
		/// Undo record for adding a decorator primitive. implementNew adds it to the definition,
		/// and implementRemove takes it out and returns the definition's Restorer. implementRestore
		/// replays that Restorer rather than calling addDecoratorPrimitive again.
		/// </summary>
		public class AddDecoratorPrimitiveItem 
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly DecoratorPrimitive m_decorator;

			public override void implementNew()
			{
				session.definition.addDecoratorPrimitive(m_decorator);
				session.getObservationContext().newAddNote(m_decorator, session.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				Restorer restorer = session.definition.removeDecoratorPrimitive(m_decorator);
				session.getObservationContext().newRemoveNote(m_decorator, session.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				// The add note follows restorer.restore(), matching implementNew where the
				// decorator is added before the note is posted.
				restorer.restore();
				session.getObservationContext().newAddNote(m_decorator, session.getObservationNoteParent());
			}

			public AddDecoratorPrimitiveItem(BlockDefinitionSession this_, DecoratorPrimitive decorator)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_decorator = decorator;
			}
		} //end of inner class object

		/// <summary>
		/// Apply registers the axis holder as a dependent of the reference axis, and unapply
		/// removes it again. Both notes are posted for the reference axis, not for the holder.
		/// </summary>
		public class AddDependentAxisItem
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly IAxisHolderUV m_axisHolder;

			public readonly ReferenceAxisUV m_referenceAxisUV;

			public override object implementApply()
			{
				m_referenceAxisUV.addDependentAxis(m_axisHolder);
				session.getObservationContext().newAddNote(m_referenceAxisUV, session.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referenceAxisUV.removeDependentAxis(m_axisHolder);
				session.getObservationContext().newRemoveNote(m_referenceAxisUV, session.getObservationNoteParent());
				return null;
			}

			public AddDependentAxisItem(BlockDefinitionSession this_, ReferenceAxisUV referenceAxisUV, IAxisHolderUV axisHolder)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referenceAxisUV = referenceAxisUV;
				m_axisHolder = axisHolder;
			}
		} //end of inner class object

		/// <summary>
		/// Same apply and unapply pairing as the axis item, registering a point holder as a
		/// dependent of a reference point.
		/// </summary>
		public class AddDependentPointItem
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly IPointHolderUV m_pointHolder;

			public readonly ReferencePointUV m_referencePointUV;

			public override object implementApply()
			{
				m_referencePointUV.addDependentPoint(m_pointHolder);
				session.getObservationContext().newAddNote(m_referencePointUV, session.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referencePointUV.removeDependentPoint(m_pointHolder);
				session.getObservationContext().newRemoveNote(m_referencePointUV, session.getObservationNoteParent());
				return null;
			}

			public AddDependentPointItem(BlockDefinitionSession this_, ReferencePointUV referencePointUV, IPointHolderUV pointHolder)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referencePointUV = referencePointUV;
				m_pointHolder = pointHolder;
			}
		} //end of inner class object

		/// <summary>
		/// The radius dependency is held as an IDoubleValueHolder registered as a dependent value
		/// of the reference circle. Apply adds it and unapply removes it.
		/// </summary>
		public class AddDependentRadiusItem
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly IDoubleValueHolder m_valueHolder;

			public readonly ReferenceCircleUV m_referenceCircleUV;

			public override object implementApply()
			{
				m_referenceCircleUV.addDependentValue(m_valueHolder);
				session.getObservationContext().newAddNote(m_referenceCircleUV, session.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referenceCircleUV.removeDependentValue(m_valueHolder);
				session.getObservationContext().newRemoveNote(m_referenceCircleUV, session.getObservationNoteParent());
				return null;
			}

			public AddDependentRadiusItem(BlockDefinitionSession this_, ReferenceCircleUV referenceCircleUV, IDoubleValueHolder valueHolder)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referenceCircleUV = referenceCircleUV;
				m_valueHolder = valueHolder;
			}
		} //end of inner class object

		/// <summary>
		/// Undo record for adding a primitive to one of the definition's lists. It also fixes a
		/// construction primitive's reference figures on add and unfixes them on remove. For a
		/// parameter-owning primitive, remove and restore toggle the session's parameter editing.
		/// </summary>
		public class AddPrimitiveItem
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly bool m_isDisplayPrimitive;

			public readonly bool m_isConstruction;

			public readonly Primitive m_primitive;

			public override void implementNew()
			{
				// The decorator test comes first, so a decorator goes to the decorator list
				// whatever m_isDisplayPrimitive says. Any other primitive is cast to
				// BlockPrimitive for the display or guide list, which throws if it is not one.
				if (m_primitive is DecoratorPrimitive)
				{
					session.definition.addDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					session.definition.addDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					session.definition.addGuidePrimitive((BlockPrimitive) m_primitive);
				}

				// Construction primitives fix each of their reference figures here.
				// implementRemove unfixes them and implementRestore fixes them again, so fix and
				// unfix stay paired across undo and redo.
				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV)iterator.nextElement();
						referenceFigure.fix();
					}
				}

				session.getObservationContext().newAddNote(m_primitive, session.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV)iterator.nextElement();
						referenceFigure.unfix();
					}
				}

				Restorer restorer;
				// Branch order decides the removal call. A display primitive that owns block
				// parameters goes through removeEditParameterOwningPrimtive with the session,
				// ahead of the decorator and display branches. A non-display parameter owner falls
				// through to the decorator or guide removal.
				if (m_isDisplayPrimitive && m_primitive is IBlockParameterOwningPrimitive)
				{
					restorer = session.definition.removeEditParameterOwningPrimtive(session, (IBlockParameterOwningPrimitive) m_primitive);
				}
				else if (m_primitive is DecoratorPrimitive)
				{
					restorer = session.definition.removeDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					restorer = session.definition.removeDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					restorer = session.definition.removeGuidePrimitive((BlockPrimitive) m_primitive);
				}

				// This runs for any parameter-owning primitive, display or not, after it is
				// removed. implementRestore makes the matching call with false.
				if (m_primitive is IBlockParameterOwningPrimitive)
				{
					session.editPrimitiveParameters((IBlockParameterOwningPrimitive) m_primitive, true);
				}

				session.getObservationContext().newRemoveNote(m_primitive, session.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV)iterator.nextElement();
						referenceFigure.fix();
					}
				}

				// Parameter editing is switched back with false before restorer.restore(), so the
				// primitive is re-added only after its parameters are handled. The add note comes
				// last.
				if (m_primitive is IBlockParameterOwningPrimitive)
				{
					session.editPrimitiveParameters((IBlockParameterOwningPrimitive) m_primitive, false);
				}

				restorer.restore();
				session.getObservationContext().newAddNote(m_primitive, session.getObservationNoteParent());
			}

			public AddPrimitiveItem(BlockDefinitionSession this_, Primitive primitive, bool isDisplayPrimitive, bool isConstruction)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_isDisplayPrimitive = isDisplayPrimitive;
				m_isConstruction = isConstruction;
			}
		} //end of inner class object

		/// <summary>
		/// Uses the same add routing and the same removal branches as AddPrimitiveItem. Remove and
		/// restore never call editPrimitiveParameters. The iteration uses get and advance rather
		/// than nextElement.
		/// </summary>
		public class EditPrimitiveItem
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly bool m_isDisplayPrimitive;

			public readonly bool m_isConstruction;

			public readonly Primitive m_primitive;

			public override void implementNew()
			{
				if (m_primitive is DecoratorPrimitive)
				{
					session.definition.addDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					session.definition.addDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					session.definition.addGuidePrimitive((BlockPrimitive) m_primitive);
				}

				if (m_isConstruction)
				{
					Sequence sequence = m_primitive.getReferenceFigures();
					ForwardIterator iterator = sequence.start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) iterator.get();
						referenceFigure.fix();
						iterator.advance();
					}
				}

				session.getObservationContext().newAddNote(m_primitive, session.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				if (m_isConstruction)
				{
					Sequence sequence = m_primitive.getReferenceFigures();
					ForwardIterator iterator = sequence.start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) iterator.get();
						referenceFigure.unfix();
						iterator.advance();
					}
				}

				Restorer restorer;
				if (m_isDisplayPrimitive && m_primitive is IBlockParameterOwningPrimitive)
				{
					restorer = session.definition.removeEditParameterOwningPrimtive(session, (IBlockParameterOwningPrimitive) m_primitive);
				}
				else if (m_primitive is DecoratorPrimitive)
				{
					restorer = session.definition.removeDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					restorer = session.definition.removeDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					restorer = session.definition.removeGuidePrimitive((BlockPrimitive) m_primitive);
				}

				session.getObservationContext().newRemoveNote(m_primitive, session.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				if (m_isConstruction)
				{
					Sequence sequence = m_primitive.getReferenceFigures();
					ForwardIterator iterator = sequence.start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) iterator.get();
						referenceFigure.fix();
						iterator.advance();
					}
				}

				restorer.restore();
				session.getObservationContext().newAddNote(m_primitive, session.getObservationNoteParent());
			}

			public EditPrimitiveItem(BlockDefinitionSession this_, Primitive primitive, bool isDisplayPrimitive, bool isConstruction)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_isDisplayPrimitive = isDisplayPrimitive;
				m_isConstruction = isConstruction;
			}
		} //end of inner class object

		/// <summary>
		/// Adds a tagged field definition to the definition. Remove returns the definition's
		/// Restorer, and restore replays it before re-posting the add note.
		/// </summary>
		public class AddTaggedFieldDefinitionItem
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly TaggedFieldDefinition m_taggedFieldDefinition;

			public override void implementNew()
			{
				session.definition.addTaggedFieldDefinition(m_taggedFieldDefinition);

				session.getObservationContext().newAddNote(m_taggedFieldDefinition, session.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				Restorer restorer = session.definition.removeTaggedFieldDefinition(m_taggedFieldDefinition);
				session.getObservationContext().newRemoveNote(m_taggedFieldDefinition, session.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				session.getObservationContext().newAddNote(m_taggedFieldDefinition, session.getObservationNoteParent());
			}

			public AddTaggedFieldDefinitionItem(BlockDefinitionSession this_, TaggedFieldDefinition taggedFieldDefinition)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_taggedFieldDefinition = taggedFieldDefinition;
			}
		} //end of inner class object

		/// <summary>
		/// Adds a block instance to the definition with the same new, remove and restore pattern.
		/// Re-adding after removal goes through the returned Restorer, not addInstance.
		/// </summary>
		public class AddBlockInstanceItem
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly BlockInstance m_blockInstance;

			public override void implementNew()
			{
				session.definition.addInstance(m_blockInstance);

				session.getObservationContext().newAddNote(m_blockInstance, session.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				Restorer restorer = session.definition.removeInstance(m_blockInstance);
				session.getObservationContext().newRemoveNote(m_blockInstance, session.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				session.getObservationContext().newAddNote(m_blockInstance, session.getObservationNoteParent());
			}

			public AddBlockInstanceItem(BlockDefinitionSession this_, BlockInstance blockInstance)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_blockInstance = blockInstance;
			}
		} //end of inner class object

		/// <summary>
		/// Attaches a reference figure to a primitive. Unlike the other items, its notes are
		/// parented to m_primitive instead of session.getObservationNoteParent().
		/// </summary>
		public class AddReferenceFigureItem
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession session;

			public readonly Primitive m_primitive;

			public readonly ReferenceFigureUV m_referenceFigureUV;

			public override object implementApply()
			{
				m_primitive.addReferenceFigure(m_referenceFigureUV);
				session.getObservationContext().newAddNote(m_referenceFigureUV, m_primitive);
				return null;
			}

			public override object implementUnapply()
			{
				m_primitive.removeReferenceFigure(m_referenceFigureUV);
				session.getObservationContext().newRemoveNote(m_referenceFigureUV, m_primitive);
				return null;
			}

			public AddReferenceFigureItem(BlockDefinitionSession this_, Primitive primitive, ReferenceFigureUV referenceFigureUV)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_referenceFigureUV = referenceFigureUV;
			}
		} //end of inner class object

		public partial class AddReferenceSetItem
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abh_outer;

			/// <summary>
			/// These fields are readonly, so the primitive, its reference-figure sequence and the
			/// reference set stay fixed once the item is constructed.
			/// </summary>
			public readonly Primitive m_primitive;

			public readonly Sequence m_referenceFigures;

			public readonly ReferenceSetUV m_referenceSetUV;
		} //end of inner class object
	} //end of class BlockDefinitionSession
}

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
			/// Turns a sketch figure into a block primitive, using the session, construction flag,
			/// constraint flag and header properties captured when the router was built.
			/// </summary>
			public override object execute(SplineUV polyPoints)
			{
				// A spline with fewer than two points yields no primitive; the caller gets null.
				if (polyPoints.countPoints() < 2)
				{
					return null;
				}

				Sequence localPoints = new Array();
				ForwardIterator forward = polyPoints.getPointHolders().start();
				while (forward.atEnd() == false)
				{
					// nextElement both returns the current holder and moves the iterator on, so
					// the loop needs no separate advance.
					IPointHolderUV holderUV = (IPointHolderUV)(((java.util.Enumeration)forward).nextElement());
					// Each holder's point becomes a new local reference point, so the primitive
					// keeps its own points rather than the sketch figure's holders.
					localPoints.add(session.newReferencePointLocal(holderUV.getPoint()));
				}

				if (endPointMap != null)
				{
					// Endpoints are recorded only when a construction endpoint map was given. Only
					// the first and last points count, so interior spline points never join.
					addEndPoint((ReferencePointUV) localPoints.front());
					addEndPoint((ReferencePointUV) localPoints.back());
				}

				return session.newSplinePrimitive(localPoints, primaryFlag, secondaryFlag, headerProperties);
			}

			public override object execute(PolyLineUV polyPoints)
			{
				// Fewer than two points yields null, as for splines.
				if (polyPoints.countPoints() < 2)
				{
					return null;
				}

				Sequence localPoints = new Array();
				ForwardIterator forward = polyPoints.getPointHolders().start();
				while (forward.atEnd() == false)
				{
					IPointHolderUV holderUV = (IPointHolderUV)(((java.util.Enumeration)forward).nextElement());
					localPoints.add(session.newReferencePointLocal(holderUV.getPoint()));
				}

				// Exactly two points give a line primitive and three or more give a polyline.
				// Polyline ends are not recorded in the endpoint map.
				if (localPoints.size() == 2)
				{
					return session.newLinePrimitive((IReferencePointUV) localPoints.at(0), (IReferencePointUV) localPoints.at(1), primaryFlag, secondaryFlag, headerProperties);
				}
				return session.newPolyLinePrimitive(localPoints, primaryFlag, secondaryFlag, headerProperties);
			}

			public override object execute(NodeUV node)
			{
				IReferencePointUV localPoint = session.newReferencePointLocal((node.getStart()));
				// A node primitive takes only the construction and constraint flags; the header
				// properties are not passed.
				return session.newNodePrimitive(localPoint, primaryFlag, secondaryFlag);
			}

			private void addEndPoint(IReferencePointUV refPoint)
			{
				// The map is keyed by point position, so ends of different figures that meet share
				// one entry. The first end stored goes in first and the second fills second; a
				// third or later end at the same position is dropped.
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

			public NewPatternPrimitiveImpl(BlockDefinitionSession this_, HashMap constructionFigureEndPoints, bool isConstruction, 
				bool supportsConstraints, EntityHeaderProperties entityHeaderProperties)
			{
				session = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				endPointMap = constructionFigureEndPoints;
				primaryFlag = isConstruction;
				secondaryFlag = supportsConstraints;
				headerProperties = entityHeaderProperties;
			}

			public class CompositePrimitiveImpl
				: IFigureFunctionUV
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private NewPatternPrimitiveImpl aax_outer;

				public virtual object execute(FigureUV argument)
				{
					// Each figure goes back to the session with the same flags and endpoint map as
					// the outer router, so all figures in one pass share endpoint matching. The
					// return value is not used.
					aax_outer.session.internalNewPrimitive(argument, aax_outer.primaryFlag, aax_outer.secondaryFlag, aax_outer.headerProperties, aax_outer.endPointMap);
					return null;
				}

				public CompositePrimitiveImpl(NewPatternPrimitiveImpl this_)
				{
					aax_outer = this_;
					if (this_ == null) {ObjectImpl.getClass(this_);}
				}
			} //end of inner class object
		} //end of inner class object

		public class aay 
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession aay_outer;

			public readonly DecoratorPrimitive m_decorator;

			public override void implementNew()
			{
				aay_outer.definition.addDecoratorPrimitive(m_decorator);
				aay_outer.getObservationContext().newAddNote(m_decorator, aay_outer.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				// The restorer comes from the definition before the remove note is posted;
				// implementRestore replays it and posts a matching add note.
				Restorer restorer = aay_outer.definition.removeDecoratorPrimitive(m_decorator);
				aay_outer.getObservationContext().newRemoveNote(m_decorator, aay_outer.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				// The definition is restored before the add note so observers see the item already
				// present.
				restorer.restore();
				aay_outer.getObservationContext().newAddNote(m_decorator, aay_outer.getObservationNoteParent());
			}

			public aay(BlockDefinitionSession this_, DecoratorPrimitive decorator)
			{
				aay_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_decorator = decorator;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable link of an axis holder to a reference axis. Apply and unapply are exact
		/// inverses, and the notes are posted on the reference axis, not on the holder.
		/// </summary>
		public class aaz
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession aaz_outer;

			public readonly IAxisHolderUV m_axisHolder;

			public readonly ReferenceAxisUV m_referenceAxisUV;

			public override object implementApply()
			{
				m_referenceAxisUV.addDependentAxis(m_axisHolder);
				aaz_outer.getObservationContext().newAddNote(m_referenceAxisUV, aaz_outer.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referenceAxisUV.removeDependentAxis(m_axisHolder);
				aaz_outer.getObservationContext().newRemoveNote(m_referenceAxisUV, aaz_outer.getObservationNoteParent());
				return null;
			}

			public aaz(BlockDefinitionSession this_, ReferenceAxisUV referenceAxisUV, IAxisHolderUV axisHolder)
			{
				aaz_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referenceAxisUV = referenceAxisUV;
				m_axisHolder = axisHolder;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable link of a point holder to a reference point; notes go on the reference point.
		/// </summary>
		public class aba
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession aba_outer;

			public readonly IPointHolderUV m_pointHolder;

			public readonly ReferencePointUV m_referencePointUV;

			public override object implementApply()
			{
				m_referencePointUV.addDependentPoint(m_pointHolder);
				aba_outer.getObservationContext().newAddNote((object)m_referencePointUV, aba_outer.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referencePointUV.removeDependentPoint(m_pointHolder);
				aba_outer.getObservationContext().newRemoveNote((object)m_referencePointUV, aba_outer.getObservationNoteParent());
				return null;
			}

			public aba(BlockDefinitionSession this_, ReferencePointUV referencePointUV, IPointHolderUV pointHolder)
			{
				aba_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referencePointUV = referencePointUV;
				m_pointHolder = pointHolder;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable link of a value holder to a reference circle; notes go on the reference circle.
		/// </summary>
		public class abb
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abb_outer;

			public readonly IDoubleValueHolder m_valueHolder;

			public readonly ReferenceCircleUV m_referenceCircleUV;

			public override object implementApply()
			{
				m_referenceCircleUV.addDependentValue(m_valueHolder);
				abb_outer.getObservationContext().newAddNote((object)m_referenceCircleUV, abb_outer.getObservationNoteParent());
				return null;
			}

			public override object implementUnapply()
			{
				m_referenceCircleUV.removeDependentValue(m_valueHolder);
				abb_outer.getObservationContext().newRemoveNote((object)m_referenceCircleUV, abb_outer.getObservationNoteParent());
				return null;
			}

			public abb(BlockDefinitionSession this_, ReferenceCircleUV referenceCircleUV, IDoubleValueHolder valueHolder)
			{
				abb_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_referenceCircleUV = referenceCircleUV;
				m_valueHolder = valueHolder;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable addition of a primitive to the definition as decorator, display or guide, with
		/// parameter editing switched off on removal and on again on restore.
		/// </summary>
		public class abc
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abc_outer;

			public readonly bool m_isDisplayPrimitive;

			public readonly bool m_isConstruction;

			public readonly Primitive m_primitive;

			public override void implementNew()
			{
				// The decorator check comes first, so the display flag is ignored for decorators
				// when adding.
				if (m_primitive is DecoratorPrimitive)
				{
					abc_outer.definition.addDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					abc_outer.definition.addDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					abc_outer.definition.addGuidePrimitive((BlockPrimitive) m_primitive);
				}

				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) ((java.util.Enumeration)iterator).nextElement();
						referenceFigure.fix();
					}
				}

				abc_outer.getObservationContext().newAddNote(m_primitive, abc_outer.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				// Construction primitives hold their reference figures fixed while in the
				// definition, so they are unfixed before removal and fixed again on new and
				// restore.
				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) ((java.util.Enumeration)iterator).nextElement();
						referenceFigure.unfix();
					}
				}

				Restorer restorer;
				if (m_isDisplayPrimitive && m_primitive is IBlockParameterOwningPrimitive)
				{
					// A display primitive that owns block parameters is removed through this path
					// even when it is also a decorator; implementNew has no such branch and adds
					// it by type alone.
					restorer = abc_outer.definition.removeEditParameterOwningPrimtive(abc_outer, (IBlockParameterOwningPrimitive) m_primitive);
				}
				else if (m_primitive is DecoratorPrimitive)
				{
					restorer = abc_outer.definition.removeDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					restorer = abc_outer.definition.removeDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					restorer = abc_outer.definition.removeGuidePrimitive((BlockPrimitive) m_primitive);
				}

				if (m_primitive is IBlockParameterOwningPrimitive)
				{
					// Parameter editing for the primitive is switched with true only after it has
					// left the definition, for every parameter-owning primitive, display or not.
					abc_outer.editPrimitiveParameters((IBlockParameterOwningPrimitive) m_primitive, true);
				}

				abc_outer.getObservationContext().newRemoveNote(m_primitive, abc_outer.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				if (m_isConstruction)
				{
					ForwardIterator iterator = m_primitive.getReferenceFigures().start();
					while (iterator.atEnd() == false)
					{
						ReferenceFigureUV referenceFigure = (ReferenceFigureUV) ((java.util.Enumeration)iterator).nextElement();
						referenceFigure.fix();
					}
				}

				if (m_primitive is IBlockParameterOwningPrimitive)
				{
					// Restore runs the steps of implementRemove in reverse: fix, then re-enable
					// parameter editing with false, then restore the definition and post the add
					// note.
					abc_outer.editPrimitiveParameters((IBlockParameterOwningPrimitive) m_primitive, false);
				}

				restorer.restore();
				abc_outer.getObservationContext().newAddNote(m_primitive, abc_outer.getObservationNoteParent());
			}

			public abc(BlockDefinitionSession this_, Primitive primitive, bool isDisplayPrimitive, bool isConstruction)
			{
				abc_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_isDisplayPrimitive = isDisplayPrimitive;
				m_isConstruction = isConstruction;
			}
		} //end of inner class object

		/// <summary>
		/// Same as the class above but without switching parameter editing. The iterator here is
		/// moved with get and advance instead of nextElement.
		/// </summary>
		public class abd
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abd_outer;

			public readonly bool m_isDisplayPrimitive;

			public readonly bool m_isConstruction;

			public readonly Primitive m_primitive;

			public override void implementNew()
			{
				if (m_primitive is DecoratorPrimitive)
				{
					abd_outer.definition.addDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					abd_outer.definition.addDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					abd_outer.definition.addGuidePrimitive((BlockPrimitive) m_primitive);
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

				abd_outer.getObservationContext().newAddNote(m_primitive, abd_outer.getObservationNoteParent());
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
					restorer = abd_outer.definition.removeEditParameterOwningPrimtive(abd_outer, (IBlockParameterOwningPrimitive) m_primitive);
				}
				else if (m_primitive is DecoratorPrimitive)
				{
					restorer = abd_outer.definition.removeDecoratorPrimitive((DecoratorPrimitive) m_primitive);
				}
				else if (m_isDisplayPrimitive)
				{
					restorer = abd_outer.definition.removeDisplayPrimitive((BlockPrimitive) m_primitive);
				}
				else
				{
					restorer = abd_outer.definition.removeGuidePrimitive((BlockPrimitive) m_primitive);
				}

				abd_outer.getObservationContext().newRemoveNote(m_primitive, abd_outer.getObservationNoteParent());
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
				abd_outer.getObservationContext().newAddNote(m_primitive, abd_outer.getObservationNoteParent());
			}

			public abd(BlockDefinitionSession this_, Primitive primitive, bool isDisplayPrimitive, bool isConstruction)
			{
				abd_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_isDisplayPrimitive = isDisplayPrimitive;
				m_isConstruction = isConstruction;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable addition of a tagged field definition; the restorer from removal is what
		/// implementRestore replays.
		/// </summary>
		public class abe
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abe_outer;

			public readonly TaggedFieldDefinition m_taggedFieldDefinition;

			public override void implementNew()
			{
				abe_outer.definition.addTaggedFieldDefinition(m_taggedFieldDefinition);

				abe_outer.getObservationContext().newAddNote(m_taggedFieldDefinition, abe_outer.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				Restorer restorer = abe_outer.definition.removeTaggedFieldDefinition(m_taggedFieldDefinition);
				abe_outer.getObservationContext().newRemoveNote(m_taggedFieldDefinition, abe_outer.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				abe_outer.getObservationContext().newAddNote(m_taggedFieldDefinition, abe_outer.getObservationNoteParent());
			}

			public abe(BlockDefinitionSession this_, TaggedFieldDefinition taggedFieldDefinition)
			{
				abe_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_taggedFieldDefinition = taggedFieldDefinition;
			}
		} //end of inner class object

		/// <summary>
		/// Undoable addition of a block instance to the definition, following the same note order
		/// as the other new items.
		/// </summary>
		public class abf
			: StandardNewItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abf_outer;

			public readonly BlockInstance m_blockInstance;

			public override void implementNew()
			{
				abf_outer.definition.addInstance(m_blockInstance);

				abf_outer.getObservationContext().newAddNote(m_blockInstance, abf_outer.getObservationNoteParent());
			}

			public override Restorer implementRemove()
			{
				Restorer restorer = abf_outer.definition.removeInstance(m_blockInstance);
				abf_outer.getObservationContext().newRemoveNote(m_blockInstance, abf_outer.getObservationNoteParent());
				return restorer;
			}

			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				abf_outer.getObservationContext().newAddNote(m_blockInstance, abf_outer.getObservationNoteParent());
			}

			public abf(BlockDefinitionSession this_, BlockInstance blockInstance)
			{
				abf_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_blockInstance = blockInstance;
			}
		} //end of inner class object

		public class abg
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abg_outer;

			public readonly Primitive m_primitive;

			public readonly ReferenceFigureUV m_referenceFigureUV;

			public override object implementApply()
			{
				m_primitive.addReferenceFigure(m_referenceFigureUV);
				// The reference figure's notes go under the primitive that holds it, not under the
				// session's note parent.
				abg_outer.getObservationContext().newAddNote(m_referenceFigureUV, m_primitive);
				return null;
			}

			public override object implementUnapply()
			{
				m_primitive.removeReferenceFigure(m_referenceFigureUV);
				abg_outer.getObservationContext().newRemoveNote(m_referenceFigureUV, m_primitive);
				return null;
			}

			public abg(BlockDefinitionSession this_, Primitive primitive, ReferenceFigureUV referenceFigureUV)
			{
				abg_outer = this_;
				if (this_ == null) {ObjectImpl.getClass(this_);}
				m_primitive = primitive;
				m_referenceFigureUV = referenceFigureUV;
			}
		} //end of inner class object

		public partial class abh
			: ChangeItem
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			BlockDefinitionSession abh_outer;

			public readonly Primitive m_primitive;

			public readonly Sequence m_referenceFigures;

			public readonly ReferenceSetUV m_referenceSetUV;
		} //end of inner class object
	} //end of class BlockDefinitionSession
}

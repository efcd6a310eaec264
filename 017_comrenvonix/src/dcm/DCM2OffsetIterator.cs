/*
 * Adjusts a chain of offset figures (lines, circles and circular arcs) so that neighbouring
 * figures meet, using a UV constraint context. getConnectedFigures turns each figure into an
 * entity holding reference geometry in the context and fixes each line's axis and each arc's
 * circle. It then joins each consecutive pair with a coincidence constraint, chosen by that pair's
 * code, and solves. Finally it rebuilds plain figures from the solved reference points. The
 * context comes from the constructor and is shared by every call; terminate releases it.
 */
using System;
using System.ComponentModel;

namespace com.renvonix.dcm
{
	public class DCM2OffsetIterator
	{
		/// <summary>
		/// offsets lists the figures in chain order, and codes.at(i) tells which ends of offsets[i]
		/// and offsets[i+1] are joined, so codes needs at least offsets.size()-1 entries. An empty
		/// or one-element offsets sets no constraints.
		/// </summary>
		public virtual fenvovio.jgl.Sequence getConnectedFigures(fenvovio.jgl.Sequence offsets, fenvovio.jgl.Sequence codes)
		{
			DCM2OffsetIterator self = this;
			fenvovio.jgl.Array connectedFigures = new fenvovio.jgl.Array();
			// Maps each figure to its entity, so a figure already seen as a key reuses its entity
			// instead of adding new reference geometry to the context.
			fenvovio.jgl.HashMap hashMap = new fenvovio.jgl.HashMap();
			fenvovio.jgl.ForwardIterator forwardIterator = offsets.start();
			while (!forwardIterator.atEnd())
			{
				geometry.FigureUV key = (geometry.FigureUV)forwardIterator.get();
				object entity = hashMap.get(key);
				if (entity == null)
				{
					entity = self.createFigureEntity(key);
					hashMap.add(key, entity);
				}
				// Fixing the axis or circle lets the solver move an endpoint only along that
				// carrier, which trims or extends the figure rather than moving it. Plain circles
				// are never fixed here.
				if (entity is DCM2OffsetIterator.LineEntity)
				{
					((DCM2OffsetIterator.LineEntity)entity).getReferenceAxis().fix();
				}
				else if (entity is DCM2OffsetIterator.CircularArcEntity)
				{
					((DCM2OffsetIterator.CircularArcEntity)entity).getReferenceCircle().fix();
				}
				forwardIterator.advance();
			}
			// Pairs are solved one at a time in chain order; each setConstraints call evaluates
			// the context before the next pair is handled.
			for (int i = 0; i < offsets.size() - 1; i++)
			{
				object entityA = hashMap.get((geometry.FigureUV)offsets.at(i));
				object entityB = hashMap.get((geometry.FigureUV)offsets.at(i + 1));
				// Elements of codes must be java.lang.Integer, or this cast fails.
				int code = ((java.lang.Integer)codes.at(i)).intValue();
				self.setConstraints(entityA, entityB, code);
			}
			// Results are read back after all pairs have been solved, so every figure reflects its
			// final solved endpoints.
			java.util.Enumeration enumeration = hashMap.elements();
			while (enumeration.hasMoreElements())
			{
				object current = enumeration.nextElement();
				if (current is DCM2OffsetIterator.LineEntity)
				{
					connectedFigures.add(((DCM2OffsetIterator.LineEntity)current).getLine());
				}
				else if (current is DCM2OffsetIterator.CircleEntity)
				{
					connectedFigures.add(((DCM2OffsetIterator.CircleEntity)current).getCircle());
				}
				else if (current is DCM2OffsetIterator.CircularArcEntity)
				{
					connectedFigures.add(((DCM2OffsetIterator.CircularArcEntity)current).getCircularArc());
				}
				else
				{
					// Any other entity type reaches ErrorHandling.notYetImplemented.
					utils.ErrorHandling.notYetImplemented();
				}
			}
			return (fenvovio.jgl.Sequence)connectedFigures.MemberwiseClone();
		}

		public virtual void terminate()
		{
			this.context.terminate();
		}

		public DCM2OffsetIterator()
		{
			// Each instance gets its own context from the shared factory singleton; terminate must
			// be called to release it.
			this.context = constraint.server.ConstraintContextFactory.getSingleton().newInstanceUV();
			this.fixedConnectionPoints = new fenvovio.jgl.Array();
			this.code = 0;
		}
		
		private constraint.server.ConstraintContextUV context;
		
		/// <summary>
		/// Holds the connection points fixed for the pair being solved, so the next pair can unfix
		/// them first.
		/// </summary>
		private fenvovio.jgl.Array fixedConnectionPoints;
		
		private int code;
		
		private void addFixedConnectionPoint(constraint.server.ReferenceFigureUV refPoint)
		{
			this.fixedConnectionPoints.add(refPoint);
		}
		
		/// <summary>
		/// Registers the figure's reference geometry in the context and wraps it in an entity.
		/// Unsupported figure types return null.
		/// </summary>
		private object createFigureEntity(geometry.FigureUV figure)
		{
			object result = null;
			if (figure is geometry.LineUV)
			{
				// A line becomes an axis plus two endpoints. Coincidence constraints keep both
				// endpoints on the axis.
				constraint.server.ReferenceAxisUV referenceAxisUV = this.context.newReferenceAxis(((geometry.LineUV)figure).asAxis());
				constraint.server.ReferencePointUV refStart = this.context.newReferencePoint(((geometry.LineUV)figure).getStart());
				constraint.server.ReferencePointUV refEnd = this.context.newReferencePoint(((geometry.LineUV)figure).getEnd());
				constraint.server.ConstraintPairUV constraintPairUV = this.context.newCoincidentConstraint();
				constraint.server.ConstraintPairUV constraintPairUV2 = this.context.newCoincidentConstraint();
				constraintPairUV.constrain(referenceAxisUV, refStart);
				constraintPairUV2.constrain(referenceAxisUV, refEnd);
				result = new DCM2OffsetIterator.LineEntity(this, referenceAxisUV, refStart, refEnd);
			}
			else if (figure is geometry.CircleUV)
			{
				// A full circle has no endpoints, so only the circle itself is wrapped.
				constraint.server.ReferenceCircleUV refCircle = this.context.newReferenceCircle((geometry.CircleUV)figure);
				constraint.server.ReferencePointUV refStart2 = this.context.newReferencePoint(((geometry.CircleUV)figure).getCenter());
				result = new DCM2OffsetIterator.CircleEntity(this, refCircle);
			}
			else if (figure is geometry.CircularArcUV)
			{
				// An arc becomes its supporting circle plus start and end points held on that
				// circle. The rotation sense is kept so the arc can be rebuilt the same way.
				constraint.server.ReferenceCircleUV referenceCircleUV = this.context.newReferenceCircle(((geometry.CircularArcUV)figure).asCircle());
				constraint.server.ReferencePointUV referencePointUV = this.context.newReferencePoint(((geometry.CircularArcUV)figure).getStart());
				constraint.server.ReferencePointUV referencePointUV2 = this.context.newReferencePoint(((geometry.CircularArcUV)figure).getEnd());
				constraint.server.ConstraintPairUV constraintPairUV3 = this.context.newCoincidentConstraint();
				constraint.server.ConstraintPairUV constraintPairUV4 = this.context.newCoincidentConstraint();
				constraintPairUV3.constrain(referenceCircleUV, referencePointUV);
				constraintPairUV4.constrain(referenceCircleUV, referencePointUV2);
				result = new DCM2OffsetIterator.CircularArcEntity(this, referenceCircleUV, referencePointUV, referencePointUV2, ((geometry.CircularArcUV)figure).isRightHandRule());
			}
			else
			{
				result = null;
			}
			return result;
		}

		private void setConnectionCode(int code)
		{
			this.code = code;
		}
		
		/// <summary>
		/// If either figure is a CircleEntity, no constraint is added for the pair. Otherwise both
		/// must be ConnectionEntity instances (line or arc) so that their start and end points can
		/// be read.
		/// </summary>
		private void setConstraints(object figureA, object figureB, int code)
		{
			DCM2OffsetIterator self = this;
			if (figureA is DCM2OffsetIterator.CircleEntity || figureB is DCM2OffsetIterator.CircleEntity)
			{
			}
			else
			{
				constraint.server.ReferencePointUV referenceStart = ((DCM2OffsetIterator.ConnectionEntity)figureA).getReferenceStart();
				constraint.server.ReferencePointUV referenceStart2 = ((DCM2OffsetIterator.ConnectionEntity)figureB).getReferenceStart();
				constraint.server.ReferencePointUV referenceEnd = ((DCM2OffsetIterator.ConnectionEntity)figureA).getReferenceEnd();
				constraint.server.ReferencePointUV referenceEnd2 = ((DCM2OffsetIterator.ConnectionEntity)figureB).getReferenceEnd();
				self.setGenericSolutionConstraints(referenceStart, referenceStart2, referenceEnd, referenceEnd2, code);
			}
		}
		
		/// <summary>
		/// Unfixes the previous pair's points and then fixes the two far ends, leaving the two near
		/// ends free. The coincident constraint then pulls the near ends together while each stays
		/// on its fixed carrier. For example, code 4 holds A's start and B's end and makes A's end
		/// meet B's start. A code other than 2, 3, 4 or 5 fixes nothing and leaves the new
		/// constraint unattached, but the context is still evaluated.
		/// </summary>
		private void setGenericSolutionConstraints(constraint.server.ReferenceFigureUV refStartA, constraint.server.ReferencePointUV refStartB, constraint.server.ReferencePointUV refEndA, constraint.server.ReferencePointUV refEndB, int code)
		{
			DCM2OffsetIterator self = this;
			self.unfixConnectionPoints();
			// The constraint is created before the code is checked. Constraints from earlier pairs
			// stay in the context, so later evaluations keep earlier joins.
			constraint.server.ConstraintPairUV constraintPairUV = this.context.newCoincidentConstraint();
			if (code == 2)
			{
				refEndA.fix();
				refEndB.fix();
				self.addFixedConnectionPoint(refEndA);
				self.addFixedConnectionPoint(refEndB);
				constraintPairUV.constrain(refStartA, refStartB);
			}
			else if (code == 4)
			{
				refStartA.fix();
				refEndB.fix();
				self.addFixedConnectionPoint(refStartA);
				self.addFixedConnectionPoint(refEndB);
				constraintPairUV.constrain(refEndA, refStartB);
			}
			else if (code == 3)
			{
				refEndA.fix();
				refStartB.fix();
				self.addFixedConnectionPoint(refEndA);
				self.addFixedConnectionPoint(refStartB);
				constraintPairUV.constrain(refStartA, refEndB);
			}
			else if (code == 5)
			{
				refStartA.fix();
				refStartB.fix();
				self.addFixedConnectionPoint(refStartA);
				self.addFixedConnectionPoint(refStartB);
				constraintPairUV.constrain(refEndA, refEndB);
			}
			// Solves the whole context, updating every reference point that the getters later
			// read.
			this.context.evaluateAll();
		}
		
		/// <summary>
		/// Releases only the points this object fixed for the last pair. Carriers fixed in
		/// getConnectedFigures stay fixed.
		/// </summary>
		private void unfixConnectionPoints()
		{
			fenvovio.jgl.ForwardIterator forwardIterator = this.fixedConnectionPoints.start();
			while (!forwardIterator.atEnd())
			{
				((constraint.server.ReferencePointUV)forwardIterator.get()).unfix();
				forwardIterator.advance();
			}
			this.fixedConnectionPoints.clear();
		}

		/// <summary>
		/// Base for entities that have start and end reference points; setConstraints reads these
		/// to join neighbours.
		/// </summary>
		private class ConnectionEntity
		{
			public constraint.server.ReferencePointUV start;

			public constraint.server.ReferencePointUV end;

			[EditorBrowsable(EditorBrowsableState.Never)]
			private DCM2OffsetIterator this_;

			/// <summary>
			/// Throws NullPointerException when no owning iterator is given.
			/// </summary>
			public ConnectionEntity(DCM2OffsetIterator this_, constraint.server.ReferencePointUV refStart, constraint.server.ReferencePointUV refEnd)
			{
				this.this_ = this_;
				if (this_ == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.start = null;
				this.end = null;
				this.start = refStart;
				this.end = refEnd;
			}
			
			public virtual constraint.server.ReferencePointUV getReferenceStart()
			{
				return this.start;
			}
			
			public virtual constraint.server.ReferencePointUV getReferenceEnd()
			{
				return this.end;
			}
		}

		private class LineEntity : DCM2OffsetIterator.ConnectionEntity
		{
			private constraint.server.ReferenceAxisUV axis;

			[EditorBrowsable(EditorBrowsableState.Never)]
			private DCM2OffsetIterator this_;

			public LineEntity(DCM2OffsetIterator this_, constraint.server.ReferenceAxisUV refAxis, constraint.server.ReferencePointUV refStart, constraint.server.ReferencePointUV refEnd) : base(this_, refStart, refEnd)
			{
				this.this_ = this_;
				if (this_ == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.axis = refAxis;
			}
			
			public virtual constraint.server.ReferenceFigureUV getReferenceFigure()
			{
				return this.axis;
			}
			
			public virtual constraint.server.ReferenceAxisUV getReferenceAxis()
			{
				return this.axis;
			}
			
			/// <summary>
			/// Builds a new line from the current, possibly solved, positions of the endpoints.
			/// </summary>
			public virtual geometry.LineUV getLine()
			{
				return new geometry.LineUV(this.start.getPoint(), this.end.getPoint());
			}
		}

		private class CircleEntity
		{
			private constraint.server.ReferenceCircleUV circle;

			[EditorBrowsable(EditorBrowsableState.Never)]
			private DCM2OffsetIterator this_;

			public CircleEntity(DCM2OffsetIterator this_, constraint.server.ReferenceCircleUV circle)
			{
				this.this_ = this_;
				if (this_ == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.circle = circle;
			}
			
			public virtual constraint.server.ReferenceFigureUV getReferenceFigure()
			{
				return this.circle;
			}
			
			public virtual constraint.server.ReferenceCircleUV getReferenceCircle()
			{
				return this.circle;
			}
			
			public virtual geometry.CircleUV getCircle()
			{
				// Built from the reference circle's current center and radius.
				return new geometry.CircleUV(this.circle.getCenter(), this.circle.getRadius());
			}
		}

		private class CircularArcEntity : DCM2OffsetIterator.ConnectionEntity
		{
			private constraint.server.ReferenceCircleUV circle;

			private bool isRightRule;

			[EditorBrowsable(EditorBrowsableState.Never)]
			private DCM2OffsetIterator this_;

			public CircularArcEntity(DCM2OffsetIterator this_, constraint.server.ReferenceCircleUV refCircle, constraint.server.ReferencePointUV refStart, constraint.server.ReferencePointUV refEnd, bool isRightRule) : base(this_, refStart, refEnd)
			{
				this.isRightRule = false;
				this.this_ = this_;
				if (this_ == null)
				{
					throw new java.lang.NullPointerException();
				}
				this.circle = refCircle;
				this.isRightRule = isRightRule;
			}
			
			public virtual constraint.server.ReferenceFigureUV getReferenceFigure()
			{
				return this.circle;
			}
			
			public virtual constraint.server.ReferenceCircleUV getReferenceCircle()
			{
				return this.circle;
			}
			
			public virtual geometry.CircularArcUV getCircularArc()
			{
				// Uses the solved endpoints with the supporting circle's center and the rotation
				// sense stored at creation.
				return new geometry.CircularArcUV(this.circle.getCenter(), this.start.getPoint(), this.end.getPoint(), this.isRightRule);
			}
		}
	}
}

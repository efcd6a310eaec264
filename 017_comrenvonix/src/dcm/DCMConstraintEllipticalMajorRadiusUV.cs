/*
 * Binds one reference figure to an application dimension that holds a major-radius value; code 10
 * is given to the dimension and also returned as the type. The constructor creates the dimension
 * from the adapter and radius. constrain stores the figure, adds a reference on its geometry,
 * attaches that geometry to the dimension and registers the constraint with the adapter, and
 * remove undoes those steps. check follows the same path only briefly: it borrows refFigure, asks
 * the adapter to test the dimension against the geometry, then releases the reference and clears
 * the field. All radius and value reads and writes go through the dimension.
 */
namespace com.renvonix.dcm
{
	using System;
	public class DCMConstraintEllipticalMajorRadiusUV : com.renvonix.constraint.server.ConstraintEllipticalMajorRadiusUV, com.renvonix.constraint.IConstraintEllipticalMajorRadiusUV, IApplicationEllipticalMajorRadiusDimensionUV, IDCM2Constants
	{
		/// <summary>
		/// Carries the radius value, status and applied state; it is assigned only in the
		/// constructor and is reused by constrain, remove and internalReApply.
		/// </summary>
		private ApplicationDimensionUV dimension;
		/// <summary>
		/// The single bound figure, or null when none is bound; check, constrain and
		/// preApplyReferenceFigures each set it.
		/// </summary>
		private com.renvonix.constraint.server.ReferenceFigureUV refFigure;
		/// <summary>
		/// Excluded from serialization, so after deserialization it is null until internalReApply
		/// assigns an adapter; setRadius skips makeDirty while it is null.
		/// </summary>
		[NonSerialized()]
		private DimensionSystemAdapterUV context;

		public DCMConstraintEllipticalMajorRadiusUV(DimensionSystemAdapterUV context, double radius):base()
		{
			dimension = new ApplicationDimensionUV(context, 10, radius);
			this.context = context;
		}

		public override double getValue()
		{
			double retValue;
			retValue = getRadius();
			return retValue;
		}

		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			com.fenvovio.jgl.Sequence retValue;
			com.fenvovio.jgl.Sequence figures;
			figures = new com.fenvovio.jgl.Array();
			if (refFigure != null)
				figures.add(refFigure);
			retValue = figures;
			return retValue;
		}

		public override int getStatus()
		{
			int retValue;
			// Reports 0 when there is no dimension instead of asking it.
			retValue = ((dimension == null)?0:dimension.getStatus());
			return retValue;
		}

		public override int getType()
		{
			int retValue;
			retValue = 10;
			return retValue;
		}

		public override bool isApplied()
		{
			bool retValue;
			// Applied means the dimension's reference value is nonzero.
			retValue = ((dimension.getReference() == 0)?false:true);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA)
		{
			bool retValue;
			com.renvonix.constraint.server.ReferenceFigureUV figure;
			figure = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figureA);
			// The narrowed figure is compared by reference identity, so a distinct but equal
			// object does not match.
			retValue = (figure == refFigure) ? true:false;
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			bool retValue;
			com.renvonix.constraint.server.ReferenceFigureUV figure1;
			com.renvonix.constraint.server.ReferenceFigureUV figure2;
			figure1 = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figureA);
			figure2 = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figureB);
			retValue = (((figure1 == refFigure && figureB == null) || (figure1 == null && figure2 == refFigure))?true:false);
			return retValue;
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			int retValue;
			ApplicationGeometryUV geometry;
			// check uses refFigure as scratch and resets it to null before returning, so no figure
			// may be bound when it is called.
			com.renvonix.utils.ErrorHandling.assert(refFigure == null);
			refFigure = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figure);
			geometry = ((IApplicationGeometryHolderUV) refFigure).getGeometry();
			geometry.addReference();
			// Only the first geometry slot is filled here; the equal-distance constraint passes
			// four geometries through the same call.
			retValue = context.checkConstraint(dimension, geometry, null, null, null);
			geometry.removeReference();
			refFigure = null;
			return retValue;
		}

		public override double getRadius()
		{
			double retValue;
			retValue = dimension.getValue();
			return retValue;
		}

		public override void  constrain(com.renvonix.constraint.server.ReferenceFigureUV figure)
		{
			ApplicationGeometryUV geometry;
			// The figure passed in is stored in refFigure; the geometry keeps the added
			// reference until remove.
			com.renvonix.utils.ErrorHandling.assert(refFigure == null);
			refFigure = figure;
			geometry = ((IApplicationGeometryHolderUV) figure).getGeometry();
			geometry.addReference();
			dimension.add(geometry);
			context.rememberConstraint(this);
			return ;
		}

		public override void  constrain(com.fenvovio.jgl.Sequence refFigures)
		{
			// Exactly one figure is expected, and element 0 is forwarded to the single-figure
			// overload.
			com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 1);
			constrain((com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(0));
			return ;
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			com.renvonix.constraint.server.ConstraintUV copy;
			// The copy carries only the radius, so the target constraint starts with no figure
			// bound.
			copy = target.newEllipticalMajorRadiusConstraint(getRadius());
			return copy;
		}

		public override com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
		{
			com.renvonix.constraint.server.ConstraintContextUV retValue;
			retValue = context;
			return retValue;
		}

		public override ApplicationDimensionUV getDimension()
		{
			ApplicationDimensionUV retValue;
			retValue = dimension;
			return retValue;
		}

		public virtual void  preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
		{
			int count;
			count = referenceFigures.size();
			if (count >= 1)
			{
				// Only the first figure is kept, and unlike constrain no geometry reference is
				// added and nothing is registered.
				refFigure = (com.renvonix.constraint.server.ReferenceFigureUV) referenceFigures.at(0);
			}
			return ;
		}

		public override void  remove()
		{
			// The constraint is forgotten by the context before the dimension is removed. The
			// figure's reference is released only if constrain or preApplyReferenceFigures set one.
			context.forgetConstraint(this);
			dimension.remove();
			if (refFigure != null)
				((IApplicationGeometryHolderUV) refFigure).getGeometry().removeReference();
			return ;
		}

		public override void  setRadius(double radius)
		{
			dimension.setValue(radius);
			// Marks the adapter dirty so the new radius is picked up; skipped while context is
			// null.
			if (context != null)
				context.makeDirty();
			return ;
		}

		public override void  setValue(Object value)
		{
			com.renvonix.utils.ErrorHandling.assert(value is java.lang.Double);
			setRadius(((java.lang.Double) value).doubleValue());
			return ;
		}

		public override com.fenvovio.jgl.Sequence internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
		{
			com.fenvovio.jgl.Sequence retValue;
			this.context = (DimensionSystemAdapterUV) context;
			dimension.internalReApply(context);
			// The figure list is built before refFigure is cleared, so the caller receives the
			// figure that was bound while this constraint is left unbound.
			retValue = getReferenceFigures();
			refFigure = null;
			return retValue;
		}
	}


}

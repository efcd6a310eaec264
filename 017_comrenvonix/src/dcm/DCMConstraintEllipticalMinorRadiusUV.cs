/*
 * Binds one reference figure to an application dimension holding a minor-radius value, with code
 * 11 passed to the dimension and returned by getType. constrain stores the figure, takes a
 * reference on its geometry, adds it to the dimension and registers with the adapter; remove
 * reverses these in the order forget, remove dimension, release reference. check runs the same
 * steps on a borrowed figure and restores refFigure to null afterwards. getValue, getRadius and
 * setRadius all read or write through the dimension.
 */
namespace com.renvonix.dcm
{
	using System;
	public class DCMConstraintEllipticalMinorRadiusUV : com.renvonix.constraint.server.ConstraintEllipticalMinorRadiusUV, com.renvonix.constraint.IConstraintEllipticalMinorRadiusUV, IApplicationEllipticalMinorRadiusDimensionUV, IDCM2Constants
	{
		/// <summary>
		/// Single source of the radius, status and applied flag; only the constructor assigns it.
		/// </summary>
		private ApplicationDimensionUV dimension;
		/// <summary>
		/// Null while unbound; constrain and preApplyReferenceFigures leave it set, check sets and
		/// clears it.
		/// </summary>
		private com.renvonix.constraint.server.ReferenceFigureUV refFigure;
		/// <summary>
		/// Not serialized, so it stays null after deserialization until internalReApply supplies an
		/// adapter.
		/// </summary>
		[NonSerialized()]
		private DimensionSystemAdapterUV context;

		public DCMConstraintEllipticalMinorRadiusUV(DimensionSystemAdapterUV context, double radius):base()
		{
			dimension = new ApplicationDimensionUV(context, 11, radius);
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
			// A missing dimension yields status 0.
			retValue = ((dimension == null)?0:dimension.getStatus());
			return retValue;
		}

		public override int getType()
		{
			int retValue;
			retValue = 11;
			return retValue;
		}

		public override bool isApplied()
		{
			bool retValue;
			// A zero reference value on the dimension means not applied.
			retValue = ((dimension.getReference() == 0)?false:true);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA)
		{
			bool retValue;
			com.renvonix.constraint.server.ReferenceFigureUV figure;
			figure = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figureA);
			// Identity comparison after narrowing: only the very object held in refFigure matches.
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
			// refFigure must be null on entry because check borrows the field and clears it again
			// before returning.
			com.renvonix.utils.ErrorHandling.assert(refFigure == null);
			refFigure = (com.renvonix.constraint.server.ReferenceFigureUV) com.renvonix.net.Orb.getSingleton().narrow(figure);
			geometry = ((IApplicationGeometryHolderUV) refFigure).getGeometry();
			geometry.addReference();
			// The adapter tests the dimension against one geometry; the remaining three geometry
			// slots are passed as null.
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
			// Exactly one figure is expected; element 0 goes to the single-figure overload.
			com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 1);
			constrain((com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(0));
			return ;
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			com.renvonix.constraint.server.ConstraintUV copy;
			// Only the radius is copied; the new constraint in the target context has no figure.
			copy = target.newEllipticalMinorRadiusConstraint(getRadius());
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
				// Keeps just the first figure; no geometry reference is taken, so remove later
				// releases one it did not add here.
				refFigure = (com.renvonix.constraint.server.ReferenceFigureUV) referenceFigures.at(0);
			}
			return ;
		}

		public override void  remove()
		{
			// The figure's reference is released only when refFigure was set by
			// constrain or preApplyReferenceFigures.
			context.forgetConstraint(this);
			dimension.remove();
			if (refFigure != null)
				((IApplicationGeometryHolderUV) refFigure).getGeometry().removeReference();
			return ;
		}

		public override void  setRadius(double radius)
		{
			dimension.setValue(radius);
			// The adapter is marked dirty after the value changes, but only when one is attached.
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
			// The figures are collected before refFigure is reset, so the returned list holds the
			// old binding and the constraint ends unbound.
			retValue = getReferenceFigures();
			refFigure = null;
			return retValue;
		}
	}


}

using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.dcm
{

	/// <summary>
	/// Radial dimension constraining a single reference figure.
	/// </summary>
	public abstract class DCMConstraintCircularUV: ConstraintCircularUV, IDCM2Constants
	{
		private ApplicationDimensionUV dimension;
		private ReferenceFigureUV refFigure;
		/// <summary>
		/// The context is not serialized; internalReApply restores it after loading.
		/// </summary>
		[NonSerialized]
		private DimensionSystemAdapterUV context;
		
		/// <summary> 
		/// radial general constraint
		/// </summary>
		/// <param name="context">the constraint sytem</param>
		/// <param name="radius">constraint value
		/// </param>
		public DCMConstraintCircularUV(DimensionSystemAdapterUV context, double radius)
		{
			dimension = new ApplicationDimensionUV(context,
				IDCM2Constants.DCM_RADIUS, radius);
			this.context = context;
		}

		/// <summary> 
		/// radial general constraint
		/// </summary>
		/// <returns>Sequence or reference figures
		/// </returns>
		public override Sequence getReferenceFigures()
		{
			Sequence vec = new Array();
			if (refFigure != null)
			{
				vec.add(refFigure);
			}
			return vec;
		}
		
		/// <summary> 
		/// Get the status of the constraint's dimension.
		/// </summary>
		/// <returns>general status of constraint, 0 if there is no dimension
		/// </returns>
		public override int getStatus()
		{
			return ((dimension == null) ? 0 : dimension.getStatus());
		}
		
		/// <summary> Get constraint type
		/// </summary>
		/// <returns>IDCM2Constants.DCM_RADIUS
		/// </returns>
		public override int getType()
		{
			return IDCM2Constants.DCM_RADIUS;
		}
		
		/// <summary> 
		/// Test if the constraint has been applied.
		/// </summary>
		/// <returns>True if constraint applied to geomeetry
		/// </returns>
		public override bool isApplied()
		{
			// The constraint counts as applied as soon as the dimension references real geometry.
			return dimension.getReference() != IDCM2Constants.DCM_NULL;
		}

		/// <summary>
        /// Test if the constraint has the passed figure as its reference.
		/// </summary>
		/// <param name="figureA">The reference figure.</param>
		/// <returns>True if the figure matches, false otherwise.</returns>
		public override bool matches(IReferenceFigureUV figureA)
		{
			// The remote handle is narrowed to the local object so that the identity comparison
			// with refFigure can succeed.
			ReferenceFigureUV a = (ReferenceFigureUV) Orb.getSingleton().narrow(figureA);		
			return (a == refFigure);
		}
		
		/// <summary>
        /// Test if the constraint has the passed figures as its references.  The figures must
		/// match in the order they were added.
		/// </summary>
		/// <param name="figureA">The first reference figures.</param>
		/// <param name="figureB">The second reference figures.</param>
		/// <returns>True if the figures match, false otherwise.</returns>
		public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
		{
			ReferenceFigureUV a = (ReferenceFigureUV) Orb.getSingleton().narrow(figureA);
			ReferenceFigureUV b = (ReferenceFigureUV) Orb.getSingleton().narrow(figureB);	
			// This matches when the single figure is in either slot and the other slot is empty.
			// The first branch tests the raw figureB for null.
			return (((a == refFigure) && (figureB == null)) 
				|| ((a == null) && (b == refFigure)));
		}
		
		/// <summary> Get help data for reference figure
		/// </summary>
		/// <param name="figure">reference figure
		/// </param>
		/// <returns> help data for reference figure
		/// </returns>
		public virtual System.Object getHelpData(IReferenceFigureUV figure)
		{
			return dimension.getHelpData(figure);
		}
		

		/// <summary>
        /// Check if the passed reference figure would make a valid constraint.
		/// </summary>
		/// <param name="figure">The reference figure.</param>
		/// <returns>A status flag identifying wether the figure would make a valid constraint.</returns>
		public override int check(IReferenceFigureUV figure)
		{
			ErrorHandling.assert(figure != null);
			// refFigure is set only for the duration of the check and its previous value is
			// restored before returning.
			ReferenceFigureUV previousFigure = refFigure;
			refFigure = (ReferenceFigureUV) Orb.getSingleton().narrow(figure);
			ApplicationGeometryUV geom = ((IApplicationGeometryHolderUV) refFigure).getGeometry();
			// The geometry's reference count is raised around the solver check and lowered right
			// after, leaving the net count unchanged.
			geom.addReference();
			int status = context.checkConstraint(dimension, geom, null, null, null);
			geom.removeReference();
			refFigure = previousFigure;
			return status;
		}
		
		/// <summary> Return diameter of radial constraint
		/// </summary>
		/// <returns> diameter value
		/// </returns>
		public override double getDiameter()
		{
			// diameter is double radius
			return getRadius() * 2.0;
		}

		/// <summary> Return radius of radial constraint
		/// </summary>
		/// <returns> radius value
		/// </returns>
		public override double getRadius()
		{
            // get the constraint value
			return dimension.getValue();
		}

		/// <summary>
		/// Constrain the reference figure with this radial constraint
		/// </summary>
		/// <param name="figure">The reference figure to constrain to. It must be
		/// a part of this constraint system.
		/// </param>
		public override void constrain(ReferenceFigureUV figure)
		{
			ErrorHandling.assert(figure != null);
			refFigure = figure;
			ApplicationGeometryUV geom = ((IApplicationGeometryHolderUV) refFigure).getGeometry();
			// This reference is held until remove releases it.
			geom.addReference();
			dimension.add(geom);
			if (context != null)
			{
				context.rememberConstraint(this);
			}
		}
		
		/// <summary> Constrain all of the reference figures.
		/// </summary>
		/// <param name="refFigures">Sequence of IReferenceFigureUV.
		/// </param>
		public override void constrain(Sequence refFigures)
		{
			// A radius constrains exactly one figure.
			ErrorHandling.assert(refFigures.size() == 1);
			constrain((ReferenceFigureUV) refFigures.at(0));
		}
				
		/// <summary>
		/// Get the ConstraintContext that this constraint is attached to.
		/// </summary>
		/// <returns>The ConstraintContext.</returns>
		public override ConstraintContextUV getConstraintContext()
		{
			return context;
		}
		
		/// <summary>
		/// Get the dimension object for this constraint.
		/// </summary>
		/// <returns>The dimension object.</returns>
		public override ApplicationDimensionUV getDimension()
		{
			return dimension;
		}
		
		/// <summary> Get the help data for this constraint.
		/// </summary>
		/// <returns> the help data for this dimension.
		/// </returns>
		public virtual Sequence getHelpData()
		{
			return dimension.getHelpData();
		}
		
		/// <summary> Stash reference figures in the appropriate fields
		/// </summary>
		/// <param name="referenceFigures">VECTOR of reference figures, validated by Simulator
		/// </param>
		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			// Entries after the first are ignored. An empty sequence leaves the current figure
			// unchanged.
			int refFigSize = referenceFigures.size();
			if (refFigSize >= 1)
			{
				refFigure = (ReferenceFigureUV) referenceFigures.at(0);
			}
		}
		
		/// <summary>
		/// Remove the constraint from the constraint context, if one is associated 
		/// with this constraint.
		/// </summary>
		public override void remove()
		{
			if (context != null)
			{
				context.forgetConstraint(this);
			}
			dimension.remove();
            // Releases the geometry reference taken in constrain.
            if (refFigure != null)
            {
                ((IApplicationGeometryHolderUV) refFigure).getGeometry().removeReference();
            }
		}
		
		/// <summary> Set diameter of radial constraint
		/// </summary>
		/// <param name="diameter">diameter value
		/// </param>
		public override void setDiameter(double diameter)
		{
			// For example, a diameter of 10 is stored as a radius of 5.
			setRadius(diameter / 2);
		}
		
		/// <summary> Set help data for dimension
		/// </summary>
		/// <param name="helpData">The helpData to set
		/// </param>
		public virtual void setHelpData(Sequence helpData)
		{
			dimension.setHelpData(helpData);
		}
		
		/// <summary> Set radius of radial constraint
		/// </summary>
		/// <param name="radius">radius value
		/// </param>
		public override void setRadius(double radius)
		{
			// The value is stored as a radius; the context, if there is one, is marked dirty so
			// that it re-solves.
			dimension.setValue(radius);
			if (context != null)
			{
				context.makeDirty();
			}
		}

		public override Sequence internalReApply(ConstraintContextUV context)
		{
			// The context is rebound and the dimension reapplied. The figures are returned and
			// then cleared, so the caller can constrain again and constrain takes a fresh
			// reference.
			this.context = (DimensionSystemAdapterUV) context;
			dimension.internalReApply(context);
			Sequence seq = getReferenceFigures();
			refFigure = null;
			return seq;
		}
	}
}

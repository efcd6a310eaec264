using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.dcm
{
	/// <summary> The XYZ implementation of the constraint solver's notion of a radius constraint
	/// to an IReferenceFigureXYZ.
	/// </summary>
	/// <seeref="ConstraintCircularXYZ" />
	public class DCMConstraintCircularXYZ: ConstraintCircularXYZ, IApplicationRadiusDimensionXYZ, IDCM3Constants
	{
		/// <summary> Constraint XYZ method.
		/// </summary>
		private ApplicationDimensionXYZ dimension;
		/// <summary> The constrained geometry
		/// </summary>
		private ApplicationGeometryXYZ geometry;
		
		/// <summary>
		/// The context is not serialized; internalReApply restores it.
		/// </summary>
		[NonSerialized]
		private DimensionSystemAdapterXYZ context;
		
		/// <summary> The constructor for a new radial constraint
		/// </summary>
		/// <param name="context">The constraint context for this constraint.
		/// </param>
		/// <param name="radius">The constraint value.
		/// </param>
		public DCMConstraintCircularXYZ(DimensionSystemAdapterXYZ context, double radius)
		{
			this.context = context;
			// The dimension is created without a context; solver calls reach it through the
			// context's system using COM callback wrappers.
			dimension = new ApplicationDimensionXYZ(IDCM3Constants.DCM3_RADIUS, IDCM3Constants.DCM3_ALIGNMENT_NOT_SPECIFIED, 0, radius);
		}
		
		/// <summary> Get the status of this radial dimension (aka, can it be moved, rotated, both
		/// or nothing).  This object asks the constraint context that this constraint
		/// belongs to.
		/// </summary>
		/// <returns>An integer value based on the JGL flag values.
		/// </returns>
		public override int getStatus()
		{
			// call into the constraint context and get the status
			return context.getSystem().getRadiusDimensionNodeStatus(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(dimension));
		}
		
		/// <summary> Return the type of constraint represented by this constraint instance.
		/// </summary>
		/// <returns>An integer value identifying the current type.
		/// </returns>
		public override int getType()
		{
			return com.renvonix.constraint.IConstraintTypesXYZ.RADIUS_CONSTRAINT;
		}
		
		/// <summary> The diameter value represented by this radial constraint
		/// </summary>
		/// <returns>A double value containing the diameter value.
		/// </returns>
		public virtual double getDiameter()
		{
			// the diameter is just twice the distance of the radius
			return dimension.getValue() * 2.0;
		}
		
		/// <summary> Set the diameter value for this radial constraint
		/// </summary>
		/// <param name="diameter">A double diameter value to set.
		/// </param>
		public virtual void setDiameter(double diameter)
		{
			// the diameter is just twice the distance of the radius
			dimension.setValue(diameter / 2.0);
		}

		/// <summary>
        /// Check if the passed reference figure would make a valid constraint.
		/// </summary>
		/// <param name="figure">The reference figure.</param>
		/// <returns>A status flag identifying wether the pair would make a valid constraint.</returns>
		public override int check(IReferenceFigureXYZ figure)
		{
			// this should not be set internally
			ErrorHandling.assert(this.geometry == null);
			// This check requires an unset geometry, because the field is borrowed only while the
			// solver check runs and is reset to null afterwards.
			this.geometry = (ApplicationGeometryXYZ) Orb.getSingleton().narrow(figure);
			// The reference count is raised for the solver call and lowered right after, leaving
			// the net count unchanged.
			this.geometry.addReference();
			int updateStatus = context.getSystem().check((DCMUTILSLib.IApplicationDimensionXYZ) COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationDimensionXYZCallback) dimension), (DCMUTILSLib.IApplicationGeometryXYZ) COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback) this.geometry), null);
			this.geometry.removeReference();
			this.geometry = null;
			return updateStatus;
		}
		
		/// <summary> Returns the containing constraint context.
		/// </summary>
		/// <returns>The constraint context.
		/// </returns>
		public override ConstraintContextXYZ getContext()
		{
			return context;
		}
		
		/// <summary> Get the status of the constraint.  If there is no dimension, this
		/// method returns 0.
		/// </summary>
		public virtual int getConstraintStatus()
		{
		    int retVal = 0;
			// Returns 0 when there is no dimension; otherwise the solver node status is returned.
			if (dimension != null)
			{
				retVal = context.getSystem().getRadiusDimensionNodeStatus(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(dimension));
			}
			return retVal;
		}
		
		/// <summary> Return the radius value represented by this radial constraint
		/// </summary>
		/// <returns> A double value containin the radius value.
		/// 
		/// </returns>
		public override double getRadius()
		{
			return dimension.getValue();
		}
		
		/// <summary> Apply the constraint to the passed reference figure.  The figure must
		/// not be null.
		/// </summary>
		/// <param name="figure">The geometry against which to constrain.
		/// </param>
		public override void constrain(IReferenceFigureXYZ figure)
		{
			ErrorHandling.assert(figure != null);
			this.geometry = (ApplicationGeometryXYZ) Orb.getSingleton().narrow(figure);
			// This reference is held until remove releases it.
			this.geometry.addReference();
			context.getSystem().addRadiusDimensionNode((DCMUTILSLib.IApplicationDimensionXYZ) COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationDimensionXYZCallback) dimension), (DCMUTILSLib.IApplicationGeometryXYZ) COMCallbackWrappers.dcm.ApplicationGeometryXYZCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryXYZCallback) this.geometry));
			context.rememberConstraint(this);
		}
		
		/// <summary> Apply the constraint to the passed Sequence of reference figures.  The
		/// Sequence must hold exactly one reference figure.
		/// </summary>
		/// <param name="refFigures">A Sequence of IReferenceFigures containing the geometry against which to
		/// constrain.
		/// </param>
		public override void constrain(Sequence refFigures)
		{
			// A radius constrains exactly one figure; only that entry is read.
			ErrorHandling.assert(refFigures.size() == 1);
			constrain((IReferenceFigureXYZ) refFigures.at(0));
		}
		
		/// <summary> Return the dimension object associated with this ConstraintXYZ node.
		/// </summary>
        /// <returns>The dimension.</returns>
        /// <seeref="com.renvonix.dcm.ApplicationDimensionXYZ" />
		public override ApplicationDimensionXYZ getDimension()
		{
			return dimension;
		}
		
		/// <summary> Query of which halfspace for first part of angle
		/// </summary>
		/// <returns>halfspace of angle
		/// </returns>
		public virtual int getFirstHalfspace()
		{
			return dimension.getFirstHalfspace();
		}
		
		/// <summary> Get the help data for this constraint.
		/// </summary>
		/// <returns> the help data for this dimension.
		/// </returns>
		public virtual Sequence getHelpData()
		{
			return dimension.getHelpData();
		}
		
		/// <summary> Query of which halfspace for second part of angle
		/// </summary>
		/// <returns>halfspace of angle
		/// </returns>
		public virtual int getSecondHalfspace()
		{
			return dimension.getSecondHalfspace();
		}
		
		/// <summary> Get the Sequence of reference figures associated with a ConstraintXYZ object.
		/// </summary>
		/// <returns>Sequence of reference figures.
		/// </returns>
		/// <seeref="Sequence" />
		public override Sequence getReferenceFigures()
		{
			Sequence vec = new Array();
			if (this.geometry != null)
			{
				vec.add(this.geometry);
			}
			return vec;
		}
		
		/// <summary> Test if the constraint has been aplied to the CAD/DCM system.
		/// </summary>
		/// <returns>True if the constraint has been applied, false otherwise.
		/// </returns>
		public override bool isApplied()
		{
			// Applied means the dimension references defined geometry.
			return ((dimension.getReference() == IDCM3Constants.DCM_NULL)?false:true);
		}
		
		/// <summary> Given a IReferenceFigureXYZ as an argument, check to see if this constraint's
		/// geometry is referencing the passed object.  Used internally to find specific
		/// constraints.
		/// </summary>
		/// <returns>True if they match, false otherwise.
		/// </returns>
		public override bool matches(IReferenceFigureXYZ figureA)
		{
			// this is the assigned node
			return (figureA == this.geometry);
		}
		
		/// <summary> Given a IReferenceFigureXYZ node as an argument, check to see if this constraint's
		/// reference figure is referencing the same targetObject.  Used internally to find
		/// specific constraints.
		/// </summary>
		/// <returns>True if they match, false otherwise.
		/// </returns>
		public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			// this is the assigned node
			return (((figureA == this.geometry) && (figureB == null)) || ((figureA == null) && (figureB == this.geometry)));
		}
		
		/// <summary> Stash reference figures in the appropriate fields
		/// </summary>
		/// <param name="referenceFigures">VECTOR of reference figures, validated by Simulator
		/// </param>
		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			int refFigSize = referenceFigures.size();
			// Entries after the first are ignored. An empty sequence leaves the geometry
			// unchanged.
			if (refFigSize >= 1)
			{
				this.geometry = (ApplicationGeometryXYZ) referenceFigures.at(0);
			}
		}
		
		/// <summary> Remove the constraint from the constraint context.
		/// </summary>
		public override void remove()
		{
			// The context forgets the constraint before the solver node is erased; the geometry
			// reference is released last.
			context.forgetConstraint(this);
			context.getSystem().eraseRadiusDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionXYZCallback.newInstance(dimension));
			if (this.geometry != null)
			{
				this.geometry.removeReference();
			}
		}
		
		/// <summary> Set help data for dimension
		/// </summary>
		/// <param name="helpData">The helpData to set
		/// </param>
		public virtual void setHelpData(Sequence helpData)
		{
			dimension.setHelpData(helpData);
		}
	
		
		/// <summary> Set the radius value.
		/// </summary>
		/// <param name="radius">The value to set.
		/// </param>
		public override void setRadius(double radius)
		{
			// No context is marked dirty here.
			dimension.setValue(radius);
		}
		
		public override Sequence internalReApply(ConstraintContextXYZ context)
		{
			// Rebinds the context and returns the figures. The field is then cleared, so constrain
			// sets the geometry again and takes a fresh reference.
			this.context = (DimensionSystemAdapterXYZ) context;
			Sequence seq = getReferenceFigures();
			this.geometry = null;
			return seq;
		}
	}
}

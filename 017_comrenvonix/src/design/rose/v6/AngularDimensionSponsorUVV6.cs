/*
 * Stores and restores an angular dimension in UV space, together with which of its four geometry
 * holders depends on a reference figure. Export records a dependent index from 0 to 3 by matching
 * a holder against the dimension's start axis, end axis, start point and end point holders. On
 * import, addDependenceToReference reads that index back and registers the matching holder on the
 * reference axis or point. makeObject creates the dimension, and doForceAssociation later fills
 * its axes, points, text angle, radius and status, then runs the inherited local import and the
 * angle-format fix-up.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.constraint.server;
using com.renvonix.constraint;

namespace com.renvonix.design.rose.v6
{
	public sealed class AngularDimensionSponsorUVV6 : com.renvonix.design.rose.v6.DimensionSponsorUVV6
	{
		/// <summary>
		/// These numbers are written to and read back from the dependentIndex attribute, so export
		/// and import must keep the same mapping for stored indices to round-trip.
		/// </summary>
		private static System.Int32 START_AXIS_DEPENDENT = 0;
		private static System.Int32 END_AXIS_DEPENDENT = 1;
		private static System.Int32 START_POINT_DEPENDENT = 2;
		private static System.Int32 END_POINT_DEPENDENT = 3;
		
		public AngularDimensionSponsorUVV6(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.AngularDimensionUV)), "AngularDimension")
		{
		}
		
		public override void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent)
		{
			com.renvonix.engineering.AngularDimensionUV angularDimension = (com.renvonix.engineering.AngularDimensionUV) holder.getOwner();
			
			int index = -1;
			
			// Holders are compared by reference. A holder that matches none of the four leaves the
			// index at -1, which addDependenceToReference ignores because no branch matches it.
			if (holder == angularDimension.getStartAxisHolder())
			{
				index = com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.START_AXIS_DEPENDENT;
			}
			else if (holder == angularDimension.getEndAxisHolder())
			{
				index = com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.END_AXIS_DEPENDENT;
			}
			else if (holder == angularDimension.getStartPointHolder())
			{
				index = com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.START_POINT_DEPENDENT;
			}
			else if (holder == angularDimension.getEndPointHolder())
			{
				index = com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.END_POINT_DEPENDENT;
			} //if
			
			referenceDependent.putInteger(index, "dependentIndex");
			return ;
		} //exportDependentIndex
		
		
		public override void addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			com.renvonix.engineering.AngularDimensionUV angularDimension = (com.renvonix.engineering.AngularDimensionUV) dependent;
			
			int index = referenceDependent.getInteger("dependentIndex");
			
			// Axis indices require the reference to be a ReferenceAxisUV, and point indices
			// require a ReferencePointUV; any other pairing fails at the cast.
			if (index == com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.START_AXIS_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferenceAxisUV referenceAxis = (com.renvonix.constraint.server.ReferenceAxisUV) @ref;
				referenceAxis.addDependentAxis(angularDimension.getStartAxisHolder());
			}
			else if (index == com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.END_AXIS_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferenceAxisUV referenceAxis = (com.renvonix.constraint.server.ReferenceAxisUV) @ref;
				referenceAxis.addDependentAxis(angularDimension.getEndAxisHolder());
			}
			else if (index == com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.START_POINT_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferencePointUV referencePoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				referencePoint.addDependentPoint(angularDimension.getStartPointHolder());
			}
			else if (index == com.renvonix.design.rose.v6.AngularDimensionSponsorUVV6.END_POINT_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferencePointUV referencePoint = (com.renvonix.constraint.server.ReferencePointUV) @ref;
				referencePoint.addDependentPoint(angularDimension.getEndPointHolder());
			} //if
			return ;
		} //addDependenceToReference
		
		
		[JavaFlags(4)]
		override public void doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target)
		{
			com.renvonix.engineering.AngularDimensionUV dimension = (com.renvonix.engineering.AngularDimensionUV) target;
			// The axis holders are replaced by imported objects. The point holders already on the
			// dimension are kept and only have their points set from the entity.
			dimension.setStartAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) this.getImportObject(entity.getObject("startAxis")));
			dimension.setEndAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) this.getImportObject(entity.getObject("endAxis")));
			dimension.getStartPointHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("startPoint")));
			dimension.getEndPointHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("endPoint")));
			dimension.setTextAngle((com.renvonix.geometry.AngleUV) this.getImportObject(entity.getObject("textAngle")));
			dimension.setDimensionArcRadius(entity.getDouble("leaderRadius"));
			dimension.setAngleStatus(entity.getInteger("angleStatus"));
			// The inherited local import runs after the dimension's own attributes are set and
			// before the measurement fix-up below.
			base.importObjectLocal(entity, dimension);
			
			// 6.2.  Fix up the angle measurement bundle so that it is consistent with v6.3/v6.4
			com.renvonix.engineering.DimensionAnnotation measurementAnnotation = dimension.getMeasurementAnnotation();
			
			// The segment fix-up is applied to the primary measurement and, when a dual annotation
			// exists, to that annotation's primary measurement too, so both displayed values are
			// treated alike.
			com.renvonix.engineering.Measurement measurement = measurementAnnotation.getPrimaryMeasurement();
			measurement.getFormat().fixV6AngleMeasurementSegments();
			
			com.renvonix.engineering.DimensionAnnotation dualAnnotation = measurementAnnotation.getDualAnnotation();
			if (dualAnnotation != null)
			{
				measurement = dualAnnotation.getPrimaryMeasurement();
				measurement.getFormat().fixV6AngleMeasurementSegments();
			} //if
			return ;
		} //doForceAssociation
		
		
		[JavaFlags(4)]
		override public System.Object makeObject(com.renvonix.rose.RoseObject source)
		{
			// The second constructor argument is null; the dimension's axes, points and other
			// geometry are supplied afterwards by doForceAssociation.
			return new com.renvonix.engineering.AngularDimensionUV(getDimensionStyle(), null);
		}
	} //AngularDimensionSponsorUVV6
}

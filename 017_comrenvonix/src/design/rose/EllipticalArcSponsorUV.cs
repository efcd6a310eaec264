/*
 * Maps an EllipticalArcUV to a rational B-spline curve entity. Export first ensures the arc
 * follows the right-hand rule, swapping start and end and setting the rule if needed. It then
 * converts the arc to a NURBS curve and fills the entity with it. Import is handed entirely to
 * ArcImportHelper. The dependent-index methods apply the same start/end swap for arcs that don't
 * follow the right-hand rule, so the stored index refers to the endpoints as they appear in the
 * exported curve.
 */
using System;
using com.renvonix.rose;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
	public sealed class EllipticalArcSponsorUV : ConversionSponsor, IReferenceDependent
	{
		/// <summary>
		/// The entity name is the combined name
		/// "b_spline_curve_with_knots_and_rational_b_spline_curve".
		/// </summary>
		public EllipticalArcSponsorUV(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(EllipticalArcUV)), 
                   "b_spline_curve_with_knots" + "_and_" + "rational_b_spline_curve" )
		{
		}

		/// <summary>
		/// The five indices are stored as "dependentIndex" and read back in
		/// addDependenceToReference.
		/// </summary>
		private static int CENTER_DEPENDENT       = 0;
		private static int MAJOR_RADIUS_DEPENDENT = 1;
		private static int MINOR_RADIUS_DEPENDENT = 2;
		private static int START_DEPENDENT        = 3;
		private static int END_DEPENDENT          = 4;

		//IReferenceDependent
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			EllipticalArcUV arc = (EllipticalArcUV)holder.getOwner();
			int index = -1;
			if (holder == arc.getCenterHolder())
				index = CENTER_DEPENDENT;
			else if (holder == arc.getMajorRadiusHolder())
				index = MAJOR_RADIUS_DEPENDENT;
			else if (holder == arc.getMinorRadiusHolder())
				index = MINOR_RADIUS_DEPENDENT;
			
			// The endpoint tests are plain ifs after the center and radius chain. An arc that
			// doesn't follow the right-hand rule swaps them: its start holder gets END_DEPENDENT
			// (4) and its end holder gets START_DEPENDENT (3), matching the start/end swap done in
			// exportObject.
			if (arc.isRightHandRule())
			{
				if (holder==arc.getStartHolder())
					index = START_DEPENDENT;
				if (holder==arc.getEndHolder())
					index= END_DEPENDENT;
			}
			else
			{
				if (holder==arc.getStartHolder())
					index = END_DEPENDENT;
				if (holder==arc.getEndHolder())
					index= START_DEPENDENT;
			}

			referenceDependent.putInteger(index,"dependentIndex");
		}

		public void addDependenceToReference(Object dependent, RoseObject referenceDependent, IReferenceFigureUV component)
		{
			EllipticalArcUV arc = (EllipticalArcUV)dependent;
			int index = referenceDependent.getInteger("dependentIndex");

			// Every index refers to a point holder, so the component is cast to ReferencePointUV
			// up front.
			ReferencePointUV rp = (ReferencePointUV)component;
			// The index maps straight to a holder here, without checking the arc's handedness.
			if (index == CENTER_DEPENDENT)
				rp.addDependentPoint( arc.getCenterHolder() );				
			else if (index == MAJOR_RADIUS_DEPENDENT)
				rp.addDependentPoint( arc.getMajorRadiusHolder() );	
			else if (index == MINOR_RADIUS_DEPENDENT)
				rp.addDependentPoint( arc.getMinorRadiusHolder() );	
			else if (index == START_DEPENDENT)
				rp.addDependentPoint( arc.getStartHolder() );	
			else if (index == END_DEPENDENT)
				rp.addDependentPoint( arc.getEndHolder() );	
		}

        //Sponsor class has conversion 
        public override void exportObject(RoseObject entity, object source) 
        {
            // When the arc doesn't follow the right-hand rule, a new arc with start and end
            // swapped and the rule set to true takes its place. The curve covers the same span
            // while the source object stays unchanged.
            EllipticalArcUV ellipticalArcUV = (EllipticalArcUV) source;
			
            //change the ccw value to match curve
            if (! ellipticalArcUV.isRightHandRule())
                ellipticalArcUV = new EllipticalArcUV(
                     ellipticalArcUV.getCenter(),
                     ellipticalArcUV.getMajorRadiusPoint(),
                     ellipticalArcUV.getMinorRadiusPoint(),
                     ellipticalArcUV.getEnd(),
                     ellipticalArcUV.getStart(),
                     true);
		
            // The NURBS form of the normalized arc supplies the knots and weights written into the
            // entity.
            RoseUtility.fillNurBCurve2D( getConverter().getRoseDesign(), entity,
                                        ArcNurbCurveTransformer.newNurbCurveUV(ellipticalArcUV));
        }

        public override Object importObject(RoseObject entity)
        {
            return (new ArcImportHelper()).importObject(entity);
        }
	}
}

/*
 * Reads ordinate dimensions stored in the V9 layout and links their start, end and axis holders to
 * reference points and axes. makeObject creates a bare OrdinateDimensionUV, and doForceAssociation
 * sets its geometry and then hands it to the base class for the common dimension data. On the
 * reference side, a numeric code stored in "dependentIndex" names which holder depends on the
 * reference. The same code is read back to register that holder again.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose.v9
{
    public sealed class OrdinateDimensionSponsorUVV9 : DimensionSponsorUVV9
    {
        /// <summary>
        /// These codes are written by exportDependentIndex and tested by addDependenceToReference,
        /// so both sides must use the same numbers.
        /// </summary>
        private static int START_DEPENDENT = 1;
      
        private static int END_DEPENDENT = 2;
      
        private static int AXIS_DEPENDENT = 3;

        public OrdinateDimensionSponsorUVV9(STEPConverter converter)
            : base(converter, Class.FromType(typeof(OrdinateDimensionUV)), "OrdinateDimension")
        {
        }
      
        public override void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
        {
            OrdinateDimensionUV dim = (OrdinateDimensionUV)holder.getOwner();
            // If the holder is not the start, end or axis holder, -1 is stored, and
            // addDependenceToReference later ignores it.
            int dependentIndex = -1;
            if(holder == dim.getStartHolder())
            {
                dependentIndex = START_DEPENDENT;
            }
            else 
                if(holder == dim.getEndHolder())
                {
                    dependentIndex = END_DEPENDENT;
                }
                else 
                    if(holder == dim.getAxisHolder())
                    {
                        dependentIndex = AXIS_DEPENDENT;
                    }
        
            referenceDependent.putInteger(dependentIndex, "dependentIndex");
        }
      
        public override void addDependenceToReference(object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
        {
            OrdinateDimensionUV dim = (OrdinateDimensionUV)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            // Start and end codes cast the reference to ReferencePointUV and the axis code casts
            // it to ReferenceAxisUV; any other reference kind fails the cast.
            if(index == START_DEPENDENT)
            {
                ReferencePointUV point = (ReferencePointUV)@ref;
                point.addDependentPoint(dim.getStartHolder());
            }
            else 
                if(index == END_DEPENDENT)
                {
                    ReferencePointUV point = (ReferencePointUV)@ref;
                    point.addDependentPoint(dim.getEndHolder());
                }
                else 
                    if(index == AXIS_DEPENDENT)
                    {
                        ReferenceAxisUV axis = (ReferenceAxisUV)@ref;
                        axis.addDependentAxis(dim.getAxisHolder());
                    }
        }

        [JavaFlags(4)]
        public override void doForceAssociation(RoseObject entity, object target)
        {
            OrdinateDimensionUV dim = (OrdinateDimensionUV)target;
            // The points are rebuilt from raw point entities, while the axis holder and text point
            // are imported through the converter.
            dim.getStartHolder().setPoint(RoseUtility.makePointUV(entity.getObject("start")));
            dim.getEndHolder().setPoint(RoseUtility.makePointUV(entity.getObject("endPoint")));
            dim.setAxisHolder((OwnedAxisHolderUV)getImportObject(entity.getObject("axis")));
            dim.setTextPoint((PointUV)getImportObject(entity.getObject("textPoint")));
            base.importObjectLocal(entity, dim);
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
        }
      
        [JavaFlags(4)]
        public override object makeObject(RoseObject source)
        {
            // Only the dimension style is set here; the geometry is supplied by
            // doForceAssociation.
            return new OrdinateDimensionUV(getDimensionStyle(), null);
        }
    }
}

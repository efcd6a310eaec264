/*
 * Reads linear dimensions stored in the V9 layout and ties their start, end and axis holders to
 * reference geometry. On import, makeObject creates an empty LinearDimensionUV. doForceAssociation
 * then fills in its points, axis and text point before the base class reads the shared dimension
 * fields. For references, exportDependentIndex records which holder of the dimension is the
 * dependent, and addDependenceToReference uses that number to register the matching holder with a
 * reference point or axis.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose.v9
{
    public sealed class LinearDimensionSponsorUVV9 : DimensionSponsorUVV9
    {
        /// <summary>
        /// exportDependentIndex writes these three codes and addDependenceToReference matches them,
        /// so their values must stay the same in both.
        /// </summary>
        private static int START_DEPENDENT = 1;
      
        private static int END_DEPENDENT = 2;
      
        private static int AXIS_DEPENDENT = 3;

        public LinearDimensionSponsorUVV9(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LinearDimensionUV)), "LinearDimension")
        {
        }
      
        public override void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
        {
            LinearDimensionUV dim = (LinearDimensionUV)holder.getOwner();
            // A holder that is none of the three stays at -1; on import that code matches no
            // branch, so no dependence is added.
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
            LinearDimensionUV dim = (LinearDimensionUV)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            // Codes 1 and 2 expect a ReferencePointUV and code 3 a ReferenceAxisUV; a reference of
            // the other kind fails the cast.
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
            LinearDimensionUV dim = (LinearDimensionUV)target;
            // Start and end are stored as plain points in "start" and "endPoint", while the axis
            // and text point go through the converter's import.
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
            // Created with the sponsor's dimension style and nothing else; everything else comes
            // from doForceAssociation.
            return new LinearDimensionUV(getDimensionStyle(), null);
        }
    }
}

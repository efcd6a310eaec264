/*
 * Maps stored circular dimension entities onto CircularDimensionUV objects. makeObject creates a
 * dimension that has only the current dimension style. doForceAssociation then fills in the
 * center, radius, text offset, picked arc producer and radial or diametric mode from the entity.
 * addDependenceToReference links the dimension's center holder or radius holder to a reference
 * figure, chosen by the entity's stored dependentIndex. Both export methods are empty.
 */
using java.lang;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class CircularDimensionSponsorUVV6:DimensionSponsorUVV6
	{
		
		public CircularDimensionSponsorUVV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.CircularDimensionUV)), "CircularDimension")
		{
		}
		
		/// <summary>
		/// Codes read from an entity's dependentIndex: 0 ties the center holder to a reference
		/// point, 1 ties the radius holder to a reference circle.
		/// </summary>
		private static int CENTER_DEPENDENT = 0;
		private static int RADIUS_DEPENDENT = 1;
		
		public override void  exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent)
		{
		}
		
		public override void  addDependenceToReference(object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref)
		{
			CircularDimensionUV dimension = (CircularDimensionUV) dependent;
			// An index other than 0 or 1 adds no dependence, and the reference figure is ignored.
			int index = referenceDependent.getInteger("dependentIndex");
			if (index == CENTER_DEPENDENT)
			{
				// The cast throws if the index and the reference figure's type do not match, for
				// example index 0 paired with a circle.
				ReferencePointUV referencePoint = (ReferencePointUV) @ref;
				referencePoint.addDependentPoint(dimension.getCenterHolder());
			}
			else if (index == RADIUS_DEPENDENT)
			{
				ReferenceCircleUV referenceCircle = (ReferenceCircleUV) @ref;
				referenceCircle.addDependentValue(dimension.getRadiusHolder());
			}
		}
		
		[JavaFlags(4)]
        public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target)
		{
			CircularDimensionUV dimension = (CircularDimensionUV) target;
			dimension.getCenterHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("center")));
			dimension.getRadiusHolder().setValue(entity.getDouble("radius"));

			dimension.setTextOffset((PointUV)getImportObject(entity.getObject("textOffset")));
			// Runs the shared dimension import and sets the arc producer after the center, radius
			// and text offset are in place.
			importObjectLocal(entity, dimension);

            // A radial dimension skips the diametric settings. Otherwise the style's diametric
            // option is applied, and only a linear diametric dimension also gets its stored
            // dimension line angle.
            if (entity.getBoolean("isRadial"))
            {
                dimension.setRadial();
            }
            else
            {
                dimension.setDiametricOption(getDimensionStyle().diametricDimensionOption);
                if (entity.getBoolean("isLinearDiametric"))
                {
                    dimension.setDimensionLineAngleForLinearDiametricDimension((AngleUV)getImportObject(entity.getObject("dimensionLineAngle")));
                }
            }

		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		
		[JavaFlags(4)]
		public virtual void  importObjectLocal(com.renvonix.rose.RoseObject entity, CircularDimensionUV dimension)
		{
			base.importObjectLocal(entity, dimension);
			dimension.setArcProducer((IPlanarFigureProducer) getImportObject(entity.getObject("pickedObject")));
		}

        [JavaFlags(4)]
        public override object makeObject(com.renvonix.rose.RoseObject source)
        {
            // Creates the dimension with only the current style. Its geometry is filled in from
            // the entity by doForceAssociation.
            object dimension = new CircularDimensionUV(getDimensionStyle(), null);

            return dimension;
        }
	}
}

/*
 * Defines an abstract base for objects that find where a constraint symbol anchors on 2D (UV) or
 * 3D (XYZ) figures, and that process block or XYZ figure primitives against a sequence of
 * constraints. Subclasses must supply the figure-based anchor lookups, the placement parameters
 * and the primitive processing. The point-based anchor lookup and the vacant-location query return
 * null unless a subclass overrides them.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.client
{
    [JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
    public abstract class ConstraintSymbolFigureConsort : IConstraintSymbolConstants
    {
        /// <summary>
        /// Returns null by default, so callers must handle a missing anchor unless a subclass
        /// overrides this overload.
        /// </summary>
        public virtual com.renvonix.geometry.PointUV getAnchorPoint(ConstraintSymbolConsort consort, com.renvonix.geometry.PointUV point, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            return null;
        }

        public abstract com.renvonix.geometry.PointUV getAnchorPoint(ConstraintSymbolConsort consort, com.renvonix.geometry.FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone);

        public abstract com.renvonix.geometry.PointXYZ getAnchorPoint(ConstraintSymbolConsort consort, com.renvonix.geometry.FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone);

        public abstract double[] getPlacementParameters();

        public abstract void processPrimitive(ConstraintSymbolConsort symbolConsort, IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints);

        public abstract void processPrimitive(ConstraintSymbolConsort symbolConsort, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints);

        /// <summary>
        /// Returns null unless overridden, so no vacant location is reported for any preferred
        /// zone.
        /// </summary>
        public virtual com.fenvovio.jgl.Pair getVacantLocation(int preferredZone)
        {
            return null;
        }

		public ConstraintSymbolFigureConsort()
		{
		}

		/// <summary>
		/// Runs ObjectImpl.clone on this and discards its result, then returns the shallow copy
		/// from base.MemberwiseClone.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			// Takes its text from ObjectImpl.jloToString instead of the default object string.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

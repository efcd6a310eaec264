namespace com.renvonix.constraint.server
{
	using PointXYZ              = com.renvonix.geometry.PointXYZ;
	using VectorXYZ             = com.renvonix.geometry.VectorXYZ;
	using CircleXYZ             = com.renvonix.geometry.CircleXYZ;
	using LineXYZ               = com.renvonix.geometry.LineXYZ;
	
	using ApplicationGeometryUV     = com.renvonix.dcm.ApplicationGeometryUV;
	using ApplicationDimensionXYZ   = com.renvonix.dcm.ApplicationDimensionXYZ;
	
	using Sequence              = com.fenvovio.jgl.Sequence;

	/// <summary> Implementation provides commonly required methods for a circular constraint</summary>
	
	public abstract class ConstraintCircularUV:ConstraintUV, IConstraintCircularUV
	{
		/// <summary> Indicates whether this constraint is a Diameter type</summary>
		/// <returns> false
		/// </returns>
		public virtual bool isDiameter()
		{
			// Defaults to false; a diameter subclass must override this.
			return false;
		}

		/// <summary> Indicates whether this constraint is a Radius type</summary>
		/// <returns> false
		/// </returns>
		public virtual bool isRadius()
		{
			// Defaults to false; a radius subclass must override this.
			return false;
		}

        /// <summary>
        /// Circular constraints apply to a single figure, not a pair.
        /// </summary>
        public abstract void constrain(ReferenceFigureUV figure);
        public abstract void setDiameter(double diameter);
        public abstract void setRadius(double radius);
        /// <summary>
        /// Checks whether the figure can take this constraint; the meaning of the result codes is
        /// left to implementations.
        /// </summary>
        public abstract int check(IReferenceFigureUV p0);
        public abstract double getDiameter();
        public abstract double getRadius();
        /// <summary>
        /// The single driving value; implementations decide whether it is a radius or a diameter.
        /// </summary>
        public abstract double getValue();
	}
}

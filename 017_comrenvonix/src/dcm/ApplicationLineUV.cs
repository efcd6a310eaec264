using System;

namespace com.renvonix.dcm
{
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using VectorUV = com.renvonix.geometry.VectorUV;
	using IReferenceLineUV = com.renvonix.constraint.IReferenceLineUV;
	using IApplicationVariableUV = DCMUTILSLib.IApplicationVariableUV;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;

	/// <summary>
	/// Handle a line's geometric equation with respect to a <seealso cref=  DimensionSystemAdapterUV  context. <p>
	/// 
	/// Bounds, if applied are already taken into consideration
	/// and transformed into equation coefficents.
	/// </summary>
	/// <seealso cref= IReferenceLineUV </seealso>
	public class ApplicationLineUV : ApplicationGeometryUV, IReferenceLineUV, IApplicationLineUV
	{
		/// <summary>
		/// The path along which we lie in UV space.
		/// </summary>
        private LineUV line;

		/// <summary>
		/// lower bound for the valid interval.
		/// </summary>
        private double lB;
        
		/// <summary>
		/// upper bound for the valid interval.
		/// </summary>
        private double uB;

		/// <summary>
		/// Construct a line described by its endpoints.
		/// </summary>
		/// <param name="context"> The <seealso cref="DimensionSystemAdapterUV"/> that this was created in. </param>
		/// <param name="line"> Our geometric path. </param>
        public ApplicationLineUV(DimensionSystemAdapterUV context, LineUV line) : base(context, null, 4)
        {
            this.line = line;
            this.lB = 0.0;
            // The default bounds 0 to 1 make t a fraction along the line from start to end.
            this.uB = 1.0;
        }

		/// <seealso cref= com.renvonix.constraint.IReferencePointUV#evaluator(double,
		/// double[], double[], double[], double[], double[], double[]) </seealso>
		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
            bool retval;
            if ((t < lB) || (t > uB))
            {
                Console.Out.WriteLine("ApplicationLineUV.evaluator() has no value.");
                retval = false;
            }
            else
            {
                PointUV start = line.getStart();
                PointUV end = line.getEnd();
                VectorUV lV = new VectorUV(end.u - start.u, end.v - start.v);
                // For bounds wider than 1, t is a distance along a unit direction; for example,
                // bounds 0 to 10 on a 5-long line give the point at distance t from the start.
                if (uB - lB > 1.0)
                {
					lV = lV.normalize();
                }

                u[0] = start.u + t * lV.u;
                v[0] = start.v + t * lV.v;

                // The first derivative is always the unit direction, even when the position uses
                // the raw length-scaled vector.
                u1[0] = (end.u - start.u) / line.getLength();
                v1[0] = (end.v - start.v) / line.getLength();

                u2[0] = 0.0;
                v2[0] = 0.0;

                retval = true;
            }
            return retval;
		}

		/// <seealso cref= IReferenceLineUV#getEnd(double[], double[], double[], double[], double[],
		/// double[]) </seealso>
		public virtual void getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			PointUV start = line.getStart();
			PointUV end = line.getEnd();
			VectorUV lV = new VectorUV(end.u - start.u, end.v - start.v);
			// The normalised vector is worked out but not used here.
			if (uB - lB > 1.0)
			{
				lV = lV.normalize();
			}

			u[0] = end.u;
			v[0] = end.v;

			u1[0] = (end.u - start.u) / line.getLength();
			v1[0] = (end.v - start.v) / line.getLength();

			u2[0] = 0.0;
			v2[0] = 0.0;
		}

		/// <summary>
		/// Gets the current value for the lower bound.
		/// </summary>
		/// <returns> the value for the lower bound </returns>
		 public virtual double getLowerBound()
		 {
			 return lB;
		 }

		/// <seealso cref= IReferenceLineUV#getStart(double[], double[], double[], double[], double[],
		/// double[]) </seealso>
		public virtual void getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			PointUV start = line.getStart();
			PointUV end = line.getEnd();
			VectorUV lV = new VectorUV(end.u - start.u, end.v - start.v);
			if (uB - lB > 1.0)
			{
				lV = lV.normalize();
			}

			u[0] = start.u;
			v[0] = start.v;

			u1[0] = (end.u - start.u) / line.getLength();
			v1[0] = (end.v - start.v) / line.getLength();

			u2[0] = 0.0;
			v2[0] = 0.0;
		}

		/// <summary>
		/// Gets the current value for the upper bound.
		/// </summary>
		/// <returns> the value for the upper bound </returns>
		 public virtual double getUpperBound()
		 {
			 return uB;
		 }

		/// <seealso cref= IReferenceLineUV#setParameterBounds(double, double) </seealso>
		public virtual void setParameterBounds(double upper, double lower)
		{
				lB = lower;
				uB = upper;
				makeDirty();
		}
		///
		/// <summary>
		/// Fetch the unit direction vector for a line. </summary>
		/// <returns> a VectorUV object containing the unit direction vector </returns>
		public virtual VectorUV getDirection()
		{
			PointUV start = line.getStart();
			PointUV end = line.getEnd();
			VectorUV lV = new VectorUV(end.u - start.u, end.v - start.v);
			// This vector is not normalised; its length is the line's length, even though the
			// comment above calls it a unit vector.
			return lV;
		}
        
		///
		/// <summary>
		/// Fetch the base point for the line as described in addBasePoint. </summary>
		/// <returns> a PointUV object containing the base point </returns>
		public virtual PointUV getBasePoint()
		{
		return line.getCentroid();
		}
        
		///
		/// <summary>
		/// Fetch the line. </summary>
		/// <returns> the line </returns>
		public virtual LineUV getLine()
		{
			return line;
		}

		/// <summary>
		/// Test the object. Relies on addBasePoint.        <p/>
		/// <b>Note:</b> Methods is internal and not for public consumption!!!
		/// </summary>
		/// <returns> the basepoint in UV coordinates </returns>
		public override PointUV implementGetBasePoint()
		{
			return line.getCentroid();
		}

		/// <summary>
		/// Test the object. Relies on addUnitDirection.        <p/>
		/// <b>Note:</b> Methods is internal and not for public consumption!!!
		/// </summary>
		/// <returns> the direction vector in UV coordinates </returns>
		public override VectorUV implementGetLineDirection()
		{
			PointUV start = line.getStart();
			PointUV end = line.getEnd();
			return new VectorUV(end.u - start.u, end.v - start.v);
		}

		/// <summary>
		/// Applies the transform on the basepoint and the direction vector
		/// <para>
		/// <b>Note:</b> Methods is internal and not for public consumption!!!
		/// </para>
		/// </summary>
		/// <param name="transform"> transform to apply </param>
		public override void implementTransform(TransformUV transform)
		{
			// The stored line is transformed in place, so any caller holding the object from
			// getLine() sees the change.
			this.line.applyTransform(transform);
		}

	}
}

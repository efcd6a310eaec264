/*
 * Adapts an IApplicationGeometryUVCallback handler to DCMUTILSLib.IApplicationGeometryUV, letting
 * the library query and update 2D geometry held by the application. Every member forwards to the
 * single stored handler. Getters that return values through out parameters allocate one
 * one-element array per value, call the handler, and afterwards copy each element 0 into its out
 * parameter. Scalar getters, setters, notifications, transform and updateOffsetData pass their
 * arguments and results through unchanged. getHandler hands back the wrapped object, and
 * newInstance is the only way to build an adapter.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationGeometryUVCallback
	{
		void getBasePoint( double[] pU, double[] pV);
		void getCircleCenter( double[] pU, double[] pV);
		double getCircleRadius();
		int getDOF();
		void getEllipseCenter( double[] u, double[] v);
		void getEllipseDirection( double[] u, double[] v);
		double getEllipseMajorRadius();
		double getEllipseMinorRadius();
		void getLineDirection( double[] pU, double[] pV);
		void getOffsetDistance(int parentReference, double[] distance);
		void getOffsetOrientation(int parentReference, int[] orientation);
		void getParametricDirection( double[] u, double[] v);
		void getParametricDisconData(int dconindex, int size, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2);
		void getParametricLimits(double[] upper, double[] lower);
		void getParametricNDiscon(int[] ncondis);
		void getParametricPeriod(double[] period);
		void getPointPoint( double[] pU, double[] pV);
		int getReference();
		int getStatus();
		int getType();
		void parametricEvaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2);
		void parametricRegenerate();
		void setCircleRadius(double radius);
		void setEllipseMajorRadius(double majorRadius);
		void setEllipseMinorRadius(double minorRadius);
		void setNewUnderdefinedStatus(int oldStatus, int newStatus);
		void setReference(int hReference);
		void setSplineGeometryChanged();
		void setSplineStatusChanged();
		void setStatus(int oldStatus, int newStatus);
		void setUpdateSpline(int dataMask);
		void transform(double m00, double m01, double m10, double m11, double m20, double m21);
		void updateOffsetData(int parentReference, int side, double distance, int mask);
	}

	public class ApplicationGeometryUVCallback : DCMUTILSLib.IApplicationGeometryUV
	{
		/// <summary>
		/// Non-null for the adapter's lifetime, because the private constructor is reached only
		/// from newInstance after its null check.
		/// </summary>
		private IApplicationGeometryUVCallback m_callbackHandler;

		private ApplicationGeometryUVCallback(IApplicationGeometryUVCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}

		/// <summary>
		/// Gives null for a null handler instead of an adapter, so the result needs a check before
		/// use.
		/// </summary>
		public static ApplicationGeometryUVCallback newInstance(IApplicationGeometryUVCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationGeometryUVCallback(callBackHandler);
		}

		/// <summary>
		/// Returns the same object that was passed to newInstance, letting code that holds the
		/// adapter reach the application's own type.
		/// </summary>
		public IApplicationGeometryUVCallback getHandler()
		{
			return m_callbackHandler;
		}
		/// <summary>
		/// The two-value getters follow one pattern. Here the handler writes pU_native[0] and
		/// pV_native[0], for example 3 and 4, and the caller receives pU = 3 and pV = 4.
		/// </summary>
		public void getBasePoint( out double pU, out double pV)
		{
			double[] pU_native = new double[1];
			double[] pV_native = new double[1];
			
			m_callbackHandler.getBasePoint(pU_native, pV_native);
			
			pU = pU_native[0];
			pV = pV_native[0];
		}
		public void getCircleCenter( out double pU, out double pV)
		{
			double[] pU_native = new double[1];
			double[] pV_native = new double[1];
			
			m_callbackHandler.getCircleCenter(pU_native, pV_native);
			
			pU = pU_native[0];
			pV = pV_native[0];
		}
		public double getCircleRadius()
		{
			return m_callbackHandler.getCircleRadius();
		}
		public int getDOF()
		{
			return m_callbackHandler.getDOF();
		}
		public void getEllipseCenter( out double u, out double v)
		{
			double[] u_native = new double[1];
			double[] v_native = new double[1];
			
			m_callbackHandler.getEllipseCenter(u_native, v_native);
			
			u = u_native[0];
			v = v_native[0];
		}
		public void getEllipseDirection( out double u, out double v)
		{
			double[] u_native = new double[1];
			double[] v_native = new double[1];
			
			m_callbackHandler.getEllipseDirection(u_native, v_native);
			
			u = u_native[0];
			v = v_native[0];
		}
		public double getEllipseMajorRadius()
		{
			return m_callbackHandler.getEllipseMajorRadius();
		}
		public double getEllipseMinorRadius()
		{
			return m_callbackHandler.getEllipseMinorRadius();
		}
		public void getLineDirection( out double pU, out double pV)
		{
			double[] pU_native = new double[1];
			double[] pV_native = new double[1];
			
			m_callbackHandler.getLineDirection(pU_native, pV_native);
			
			pU = pU_native[0];
			pV = pV_native[0];
		}
		public void getOffsetDistance(int parentReference, out double distance)
		{
			double[] distance_native = new double[1];
			
			m_callbackHandler.getOffsetDistance(parentReference, distance_native);
			
			distance = distance_native[0];
		}
		/// <summary>
		/// Same bridge using an int array; an orientation the handler does not write reads back as
		/// 0.
		/// </summary>
		public void getOffsetOrientation(int parentReference, out int orientation)
		{
			int[] orientation_native = new int[1];
			
			m_callbackHandler.getOffsetOrientation(parentReference, orientation_native);
			
			orientation = orientation_native[0];
		}
		public void getParametricDirection( out double u, out double v)
		{
			double[] u_native = new double[1];
			double[] v_native = new double[1];
			
			m_callbackHandler.getParametricDirection(u_native, v_native);
			
			u = u_native[0];
			v = v_native[0];
		}
		/// <summary>
		/// dconindex and size are passed through unchecked. The seven results come back through
		/// seven separate one-element arrays, so the handler must write index 0 of each; writing
		/// any index past 0 throws IndexOutOfRangeException inside the handler.
		/// </summary>
		public void getParametricDisconData(int dconindex, int size, out double t, out double u, out double v, out double u1, out double v1, out double u2, out double v2)
		{
			double[] t_native = new double[1];
			double[] u_native = new double[1];
			double[] v_native = new double[1];
			double[] u1_native = new double[1];
			double[] v1_native = new double[1];
			double[] u2_native = new double[1];
			double[] v2_native = new double[1];
			
			m_callbackHandler.getParametricDisconData(dconindex, size, t_native, u_native, v_native, u1_native, v1_native, u2_native, v2_native);
			
			t = t_native[0];
			u = u_native[0];
			v = v_native[0];
			u1 = u1_native[0];
			v1 = v1_native[0];
			u2 = u2_native[0];
			v2 = v2_native[0];
		}
		/// <summary>
		/// Arguments follow the handler's order, upper then lower. Element 0 of the first array
		/// becomes upper and element 0 of the second becomes lower, with no check on how the two
		/// compare.
		/// </summary>
		public void getParametricLimits(out double upper, out double lower)
		{
			double[] upper_native = new double[1];
			double[] lower_native = new double[1];
			
			m_callbackHandler.getParametricLimits(upper_native, lower_native);
			
			upper = upper_native[0];
			lower = lower_native[0];
		}
		/// <summary>
		/// The count comes back through an int array; the adapter does not use it to size any later
		/// getParametricDisconData call.
		/// </summary>
		public void getParametricNDiscon(out int ncondis)
		{
			int[] ncondis_native = new int[1];
			
			m_callbackHandler.getParametricNDiscon(ncondis_native);
			
			ncondis = ncondis_native[0];
		}
		public void getParametricPeriod(out double period)
		{
			double[] period_native = new double[1];
			
			m_callbackHandler.getParametricPeriod(period_native);
			
			period = period_native[0];
		}
		public void getPointPoint( out double pU, out double pV)
		{
			double[] pU_native = new double[1];
			double[] pV_native = new double[1];
			
			m_callbackHandler.getPointPoint(pU_native, pV_native);
			
			pU = pU_native[0];
			pV = pV_native[0];
		}
		public int getReference()
		{
			return m_callbackHandler.getReference();
		}
		public int getStatus()
		{
			return m_callbackHandler.getStatus();
		}
		public int getType()
		{
			return m_callbackHandler.getType();
		}
		/// <summary>
		/// t goes in by value. The six outputs, for example u, v, u1, v1, u2, v2 = 1, 0, 0, 1, -1,
		/// 0, are copied back in the same order they are passed to the handler.
		/// </summary>
		public void parametricEvaluator(double t, out double u, out double v, out double u1, out double v1, out double u2, out double v2)
		{
			double[] u_native = new double[1];
			double[] v_native = new double[1];
			double[] u1_native = new double[1];
			double[] v1_native = new double[1];
			double[] u2_native = new double[1];
			double[] v2_native = new double[1];
			
			m_callbackHandler.parametricEvaluator(t, u_native, v_native, u1_native, v1_native, u2_native, v2_native);
			
			u = u_native[0];
			v = v_native[0];
			u1 = u1_native[0];
			v1 = v1_native[0];
			u2 = u2_native[0];
			v2 = v2_native[0];
		}
		/// <summary>
		/// Forwarded with no arguments and no result; the adapter holds no cached geometry to
		/// refresh.
		/// </summary>
		public void parametricRegenerate()
		{
			m_callbackHandler.parametricRegenerate();
		}
		public void setCircleRadius(double radius)
		{
			m_callbackHandler.setCircleRadius(radius);
		}
		public void setEllipseMajorRadius(double majorRadius)
		{
			m_callbackHandler.setEllipseMajorRadius(majorRadius);
		}
		public void setEllipseMinorRadius(double minorRadius)
		{
			m_callbackHandler.setEllipseMinorRadius(minorRadius);
		}
		/// <summary>
		/// The status and notification methods pass their ints straight to the handler; the adapter
		/// neither compares oldStatus with newStatus nor keeps either value.
		/// </summary>
		public void setNewUnderdefinedStatus(int oldStatus, int newStatus)
		{
			m_callbackHandler.setNewUnderdefinedStatus(oldStatus, newStatus);
		}
		public void setReference(int hReference)
		{
			m_callbackHandler.setReference(hReference);
		}
		public void setSplineGeometryChanged()
		{
			m_callbackHandler.setSplineGeometryChanged();
		}
		public void setSplineStatusChanged()
		{
			m_callbackHandler.setSplineStatusChanged();
		}
		public void setStatus(int oldStatus, int newStatus)
		{
			m_callbackHandler.setStatus(oldStatus, newStatus);
		}
		public void setUpdateSpline(int dataMask)
		{
			m_callbackHandler.setUpdateSpline(dataMask);
		}
		/// <summary>
		/// The six values are forwarded in the interface's order m00, m01, m10, m11, m20, m21, and
		/// the adapter applies nothing itself.
		/// </summary>
		public void transform(double m00, double m01, double m10, double m11, double m20, double m21)
		{
			m_callbackHandler.transform(m00, m01, m10, m11, m20, m21);
		}
		/// <summary>
		/// All four arguments go through unchanged; side and mask are not interpreted here.
		/// </summary>
		public void updateOffsetData(int parentReference, int side, double distance, int mask)
		{
			m_callbackHandler.updateOffsetData(parentReference, side, distance, mask);
		}
}

}

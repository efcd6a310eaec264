/*
 * Adapts an IApplicationGeometryXYZCallback handler to DCMUTILSLib.IApplicationGeometryXYZ and is
 * the 3D counterpart of the UV geometry adapter. Each member forwards to the one stored handler.
 * Getters with out parameters allocate a one-element array per value, pass them to the handler in
 * signature order, and after it returns copy element 0 of each into the matching out parameter.
 * Most of these getters move three doubles, while the cone, ellipse and toroid getters move nine
 * or eleven values in one call. Scalar getters, setters, notifications and the 16-value transform
 * pass straight through, and newInstance is the only factory.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationGeometryXYZCallback
	{
		void getBasePoint(double[] pX, double[] pY, double[] pZ);
		void getCircleAxis(double[] pX, double[] pY, double[] pZ);
		void getCircleCenter(double[] pX, double[] pY, double[] pZ);
		double getCircleRadius();
		void getConeData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] r, double[] s, double[] c);
		void getCylinderAxis(double[] pX, double[] pY, double[] pZ);
		void getCylinderCenter(double[] pX, double[] pY, double[] pZ);
		double getCylinderRadius();
		int getDOF();
		void getEllipseData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] major_RadiusX, double[] major_RadiusY, double[] major_RadiusZ, double[] majorRadius, double[] minorRadius);
		void getLineDirection(double[] pX, double[] pY, double[] pZ);
		void getPlaneNormal(double[] pX, double[] pY, double[] pZ);
		void getPlanePoint(double[] pX, double[] pY, double[] pZ);
		void getPointPoint(double[] pX, double[] pY, double[] pZ);
		int getReference();
		void getSphereCenter(double[] pX, double[] pY, double[] pZ);
		double getSphereRadius();
		void getToroidData(double[] pX, double[] pY, double[] pZ, double[] aX, double[] aY, double[] aZ, double[] majorRadius, double[] minorRadius, int[] torusType);
		int getType();
		void setCircleRadius(double radius);
		void setCylinderRadius(double radius);
		void setNewUnderdefinedStatus(int oldStatus, int newStatus);
		void setReference(int hReference);
		void setSphereRadius(double radius);
		void setSplineGeometryChanged();
		void setSplineStatusChanged();
		void setStatus(int oldStatus, int newStatus);
		void setUpdateSpline(int dataMask);
		void transform(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33);
	}

	public class ApplicationGeometryXYZCallback : DCMUTILSLib.IApplicationGeometryXYZ
	{
		/// <summary>
		/// Written only by the private constructor, after newInstance has rejected null.
		/// </summary>
		private IApplicationGeometryXYZCallback m_callbackHandler;

		private ApplicationGeometryXYZCallback(IApplicationGeometryXYZCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}

		/// <summary>
		/// Returns null, not an adapter, when the handler is null; no exception is thrown.
		/// </summary>
		public static ApplicationGeometryXYZCallback newInstance(IApplicationGeometryXYZCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationGeometryXYZCallback(callBackHandler);
		}

		/// <summary>
		/// The application object behind this adapter, for code that gets the adapter back from the
		/// solver, as ApplicationGeometryUVCallback.getHandler does for the 2D side.
		/// </summary>
		public IApplicationGeometryXYZCallback getHandler()
		{
			return m_callbackHandler;
		}
		/// <summary>
		/// Every three-double getter here uses this pattern. A handler writing 1, 0, 0 into
		/// pX_native[0], pY_native[0] and pZ_native[0] gives pX = 1, pY = 0, pZ = 0.
		/// </summary>
		public void getBasePoint(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getBasePoint(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		/// <summary>
		/// Filled and copied the same way as getBasePoint; the adapter does not normalise the axis.
		/// </summary>
		public void getCircleAxis(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getCircleAxis(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public void getCircleCenter(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getCircleCenter(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public double getCircleRadius()
		{
			return m_callbackHandler.getCircleRadius();
		}
		/// <summary>
		/// Nine values pass through nine arrays and are copied back in the order pX, pY, pZ, aX,
		/// aY, aZ, r, s, c. Because all nine are double[], swapping two arrays in the handler call
		/// would silently swap the outputs.
		/// </summary>
		public void getConeData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double r, out double s, out double c)
		{
			// Each array is fresh and zero-filled, so values from a previous call never carry into
			// this one.
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			double[] aX_native = new double[1];
			double[] aY_native = new double[1];
			double[] aZ_native = new double[1];
			double[] r_native = new double[1];
			double[] s_native = new double[1];
			double[] c_native = new double[1];
			
			// If the handler throws, the exception propagates before any copy is made, so none of
			// the nine out values is assigned.
			m_callbackHandler.getConeData(pX_native, pY_native, pZ_native, aX_native, aY_native, aZ_native, r_native, s_native, c_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
			aX = aX_native[0];
			aY = aY_native[0];
			aZ = aZ_native[0];
			r = r_native[0];
			s = s_native[0];
			c = c_native[0];
		}
		public void getCylinderAxis(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getCylinderAxis(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public void getCylinderCenter(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getCylinderCenter(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		/// <summary>
		/// Scalar getters like this one return the handler's value unchanged; the adapter does not
		/// check a radius for sign or zero.
		/// </summary>
		public double getCylinderRadius()
		{
			return m_callbackHandler.getCylinderRadius();
		}
		public int getDOF()
		{
			return m_callbackHandler.getDOF();
		}
		/// <summary>
		/// The eleven outputs form three triples, p, a and major_Radius, plus the two radii. Each
		/// value is a separate one-element array that the handler fills and that is copied back
		/// after the call.
		/// </summary>
		public void getEllipseData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double major_RadiusX, out double major_RadiusY, out double major_RadiusZ, out double majorRadius, out double minorRadius)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			double[] aX_native = new double[1];
			double[] aY_native = new double[1];
			double[] aZ_native = new double[1];
			double[] major_RadiusX_native = new double[1];
			double[] major_RadiusY_native = new double[1];
			double[] major_RadiusZ_native = new double[1];
			double[] majorRadius_native = new double[1];
			double[] minorRadius_native = new double[1];
			
			// The argument order here must match the handler interface exactly, because the
			// compiler cannot tell eleven double[] parameters apart.
			m_callbackHandler.getEllipseData(pX_native, pY_native, pZ_native, aX_native, aY_native, aZ_native, major_RadiusX_native, major_RadiusY_native, major_RadiusZ_native, majorRadius_native, minorRadius_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
			aX = aX_native[0];
			aY = aY_native[0];
			aZ = aZ_native[0];
			major_RadiusX = major_RadiusX_native[0];
			major_RadiusY = major_RadiusY_native[0];
			major_RadiusZ = major_RadiusZ_native[0];
			majorRadius = majorRadius_native[0];
			minorRadius = minorRadius_native[0];
		}
		public void getLineDirection(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getLineDirection(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		/// <summary>
		/// The normal comes back exactly as the handler writes it; no unit-length check is made.
		/// </summary>
		public void getPlaneNormal(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getPlaneNormal(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public void getPlanePoint(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getPlanePoint(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public void getPointPoint(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getPointPoint(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		/// <summary>
		/// getReference and setReference just relay the int; the adapter keeps no copy, so only the
		/// handler holds the reference value.
		/// </summary>
		public int getReference()
		{
			return m_callbackHandler.getReference();
		}
		public void getSphereCenter(out double pX, out double pY, out double pZ)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			
			m_callbackHandler.getSphereCenter(pX_native, pY_native, pZ_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
		}
		public double getSphereRadius()
		{
			return m_callbackHandler.getSphereRadius();
		}
		/// <summary>
		/// Same pattern with eight double arrays and one int array; torusType comes back as 0 if
		/// the handler leaves it unwritten.
		/// </summary>
		public void getToroidData(out double pX, out double pY, out double pZ, out double aX, out double aY, out double aZ, out double majorRadius, out double minorRadius, out int torusType)
		{
			double[] pX_native = new double[1];
			double[] pY_native = new double[1];
			double[] pZ_native = new double[1];
			double[] aX_native = new double[1];
			double[] aY_native = new double[1];
			double[] aZ_native = new double[1];
			double[] majorRadius_native = new double[1];
			double[] minorRadius_native = new double[1];
			int[] torusType_native = new int[1];
			
			m_callbackHandler.getToroidData(pX_native, pY_native, pZ_native, aX_native, aY_native, aZ_native, majorRadius_native, minorRadius_native, torusType_native);
			
			pX = pX_native[0];
			pY = pY_native[0];
			pZ = pZ_native[0];
			aX = aX_native[0];
			aY = aY_native[0];
			aZ = aZ_native[0];
			majorRadius = majorRadius_native[0];
			minorRadius = minorRadius_native[0];
			torusType = torusType_native[0];
		}
		/// <summary>
		/// getType returns the handler's int unchanged. The adapter does not switch on it, so every
		/// getter stays callable whatever type is reported.
		/// </summary>
		public int getType()
		{
			return m_callbackHandler.getType();
		}
		public void setCircleRadius(double radius)
		{
			m_callbackHandler.setCircleRadius(radius);
		}
		public void setCylinderRadius(double radius)
		{
			m_callbackHandler.setCylinderRadius(radius);
		}
		/// <summary>
		/// The status and spline notifications forward their ints untouched; the adapter keeps no
		/// status of its own.
		/// </summary>
		public void setNewUnderdefinedStatus(int oldStatus, int newStatus)
		{
			m_callbackHandler.setNewUnderdefinedStatus(oldStatus, newStatus);
		}
		public void setReference(int hReference)
		{
			m_callbackHandler.setReference(hReference);
		}
		/// <summary>
		/// The radius setters pass the value as is; no range is enforced here.
		/// </summary>
		public void setSphereRadius(double radius)
		{
			m_callbackHandler.setSphereRadius(radius);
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
		/// <summary>
		/// dataMask is forwarded without being decoded.
		/// </summary>
		public void setUpdateSpline(int dataMask)
		{
			m_callbackHandler.setUpdateSpline(dataMask);
		}
		/// <summary>
		/// All sixteen matrix entries are forwarded in the sequence m00 through m33, and the
		/// adapter neither checks nor applies the matrix.
		/// </summary>
		public void transform(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
		{
			m_callbackHandler.transform(m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
		}
    }
}

/*
 * Adapts an IApplicationDimensionXYZCallback handler to DCMUTILSLib.IApplicationDimensionXYZ and
 * is the 3D counterpart of the UV dimension adapter. Each member forwards to the single stored
 * handler. getHelpParameter and getHelpPoint turn the interface's out parameters into one-element
 * arrays that the handler fills, then copy element 0 back. Construction goes through newInstance,
 * which yields null for a null handler.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationDimensionXYZCallback
	{
		int getAlignment();
		int getAngleAxis();
		int getHalfSpace(int geometryReference);
		int getHelpParameter( int geometryReference, double[] param);
		int getHelpPoint(int geometryReference, double[] x, double[] y, double[] z);
		int getOrientation();
		int getReference();
		int getType();
		double getValue();
		void setHelpParameter(int geometryReference, double param);
		void setHelpPoint(int geometryReference, double x, double y, double z);
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
		void setValue(double newValue);
	}

	public class ApplicationDimensionXYZCallback : DCMUTILSLib.IApplicationDimensionXYZ
	{
		/// <summary>
		/// Assigned only by the private constructor, which newInstance reaches only with a non-null
		/// handler.
		/// </summary>
		private IApplicationDimensionXYZCallback m_callbackHandler;

		private ApplicationDimensionXYZCallback(IApplicationDimensionXYZCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}

		/// <summary>
		/// Null in, null out: no adapter is built and no exception is raised, so the caller must
		/// test the result.
		/// </summary>
		public static ApplicationDimensionXYZCallback newInstance(IApplicationDimensionXYZCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationDimensionXYZCallback(callBackHandler);
		}

		/// <summary>
		/// The application object behind this adapter, for code that gets the adapter back from the
		/// solver, as ApplicationGeometryUVCallback.getHandler does for the 2D side.
		/// </summary>
		public IApplicationDimensionXYZCallback getHandler()
		{
			return m_callbackHandler;
		}

        public int getAlignment()
        {
            return m_callbackHandler.getAlignment();
        }
        public int getAngleAxis()
        {
            return m_callbackHandler.getAngleAxis();
        }
        /// <summary>
        /// Passes geometryReference through untouched and returns whatever int the handler gives;
        /// no range is checked here.
        /// </summary>
        public int getHalfSpace(int geometryReference)
        {
            return m_callbackHandler.getHalfSpace(geometryReference);
        }
        public int getHelpParameter(int geometryReference, out double param)
        {
            double[] param_native = new double[1];

            int rtn = m_callbackHandler.getHelpParameter(geometryReference, param_native);

            param = param_native[0];

            return rtn;
        }
        /// <summary>
        /// Each coordinate travels through its own one-element array. If the handler writes 1, 2
        /// and 3 to element 0 of x, y and z, the caller receives the point (1, 2, 3) together with
        /// the handler's return code. Any coordinate the handler does not write arrives as 0.
        /// </summary>
        public int getHelpPoint(int geometryReference, out double x, out double y, out double z)
        {
            double[] x_native = new double[1];
            double[] y_native = new double[1];
            double[] z_native = new double[1];

            int rtn = m_callbackHandler.getHelpPoint(geometryReference, x_native, y_native, z_native);

            x = x_native[0];
            y = y_native[0];
            z = z_native[0];

            return rtn;
        }
        public int getOrientation()
        {
            return m_callbackHandler.getOrientation();
        }
        public int getReference()
        {
            return m_callbackHandler.getReference();
        }
        public int getType()
        {
            return m_callbackHandler.getType();
        }
        public double getValue()
        {
            return m_callbackHandler.getValue();
        }
        public void setHelpParameter(int geometryReference, double param)
        {
            m_callbackHandler.setHelpParameter(geometryReference, param);
        }
        /// <summary>
        /// The set methods forward their arguments as they are; the adapter neither validates these
        /// values nor stores them.
        /// </summary>
        public void setHelpPoint(int geometryReference, double x, double y, double z)
        {
            m_callbackHandler.setHelpPoint(geometryReference, x, y, z);
        }
        public void setReference(int hReference)
        {
            m_callbackHandler.setReference(hReference);
        }
        public void setStatus(int oldStatus, int newStatus)
        {
            m_callbackHandler.setStatus(oldStatus, newStatus);
        }
        public void setValue(double newValue)
        {
            m_callbackHandler.setValue(newValue);
        }
	}
}

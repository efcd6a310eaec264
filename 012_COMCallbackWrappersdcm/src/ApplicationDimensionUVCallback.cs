/*
 * Adapts an application object implementing IApplicationDimensionUVCallback to the
 * DCMUTILSLib.IApplicationDimensionUV interface so the library can call into it. Every member
 * forwards straight to the one stored handler and returns its result unchanged. The three methods
 * with out parameters bridge the difference in signatures: each allocates one-element arrays, lets
 * the handler fill element 0, then copies those elements into the out parameters. Instances come
 * only from newInstance, since the constructor is private.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationDimensionUVCallback
	{
		int getBoundedEnd();
		int getBoundedStart();
		int getDirected(double[] u, double[] v, int[] geometryReference);
		int getHelpParameter(int geometryReference, double[] param);
		int getHelpPoint(int geometryReference, double[] u, double[] v);
		int getReference();
		int getType();
		double getValue();
		void setHelpParameter(int geometryReference, double param);
		void setHelpPoint(int geometryReference, double u, double v);
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
		void setValue(double newValue);
	}

	public class ApplicationDimensionUVCallback : DCMUTILSLib.IApplicationDimensionUV
	{
		/// <summary>
		/// Set once in the constructor and never reassigned; newInstance only reaches the
		/// constructor with a non-null handler.
		/// </summary>
		private IApplicationDimensionUVCallback m_callBackHandler;

		private ApplicationDimensionUVCallback(IApplicationDimensionUVCallback callBackHandler)
		{
			this.m_callBackHandler = callBackHandler;
		}
		
		/// <summary>
		/// Returns null rather than throwing when the handler is null, so callers must check the
		/// result before using it.
		/// </summary>
		public static ApplicationDimensionUVCallback newInstance(IApplicationDimensionUVCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationDimensionUVCallback(callBackHandler);
		}

        public int getBoundedEnd()
        {
            return m_callBackHandler.getBoundedEnd();
        }
        public int getBoundedStart()
        {
            return m_callBackHandler.getBoundedStart();
        }
        /// <summary>
        /// Example: if the handler stores 2.5, -1.0 and 7 in element 0 of the three arrays and
        /// returns 0, the caller gets u = 2.5, v = -1.0, geometryReference = 7 and a return of 0.
        /// An element the handler leaves untouched comes back as 0, the default of a new array.
        /// </summary>
        public int getDirected(out double u, out double v, out int geometryReference)
        {
            double[] u_native = new double[1]; 
            double[] v_native = new double[1];
            int[] geomtryReference_native = new int[1];

            int rtn = m_callBackHandler.getDirected(u_native, v_native, geomtryReference_native);

            // The copy happens after the handler returns, so later writes through an array the
            // handler kept never reach the caller. If the handler throws, the exception propagates
            // and no copy is made.
            u = u_native[0];
            v = v_native[0];

            geometryReference = geomtryReference_native[0];

            return rtn;
        }
        public int getHelpParameter(int geometryReference, out double param)
        {
            double[] param_native = new double[1];

            int rtn = m_callBackHandler.getHelpParameter(geometryReference, param_native);

            param = param_native[0];

            return rtn;
        }
        public int getHelpPoint(int geometryReference, out double u, out double v)
        {
            double[] u_native = new double[1];
            double[] v_native = new double[1];

            int rtn = m_callBackHandler.getHelpPoint(geometryReference, u_native, v_native);

            u = u_native[0];
            v = v_native[0];

            return rtn;
        }
        public int getReference()
        {
            return m_callBackHandler.getReference();
        }
        public int getType()
        {
            return m_callBackHandler.getType();
        }
        public double getValue()
        {
            return m_callBackHandler.getValue();
        }
        public void setHelpParameter(int geometryReference, double param)
        {
            m_callBackHandler.setHelpParameter(geometryReference, param);
        }
        public void setHelpPoint(int geometryReference, double u, double v)
        { 
            m_callBackHandler.setHelpPoint(geometryReference, u, v);
        }
        public void setReference(int hReference)
        {
            m_callBackHandler.setReference(hReference);
        }
        public void setStatus(int oldStatus, int newStatus)
        {
            m_callBackHandler.setStatus(oldStatus, newStatus);
        }
        public void setValue(double newValue)
        {
            m_callBackHandler.setValue(newValue);
        }
    }
}

/*
 * Adapts an IApplicationParameterXYZCallback handler to DCMUTILSLib.IApplicationParameterXYZ,
 * forwarding getReference, setReference and setStatus unchanged to the stored handler. newInstance
 * returns null for a null handler.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationParameterXYZCallback
	{
		int getReference();
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
	}

	public class ApplicationParameterXYZCallback : DCMUTILSLib.IApplicationParameterXYZ
	{
		private IApplicationParameterXYZCallback m_callbackHandler;

		/// <summary>
		/// Public, so callers may build the adapter directly; it stores the handler as given,
		/// without the null check that newInstance makes.
		/// </summary>
		public ApplicationParameterXYZCallback(IApplicationParameterXYZCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}

		public static ApplicationParameterXYZCallback newInstance(IApplicationParameterXYZCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationParameterXYZCallback(callBackHandler);
		}

		public int getReference()
		{
			return m_callbackHandler.getReference();
		}

		public void setReference(int hReference)
		{
			m_callbackHandler.setReference(hReference);
		}

		public void setStatus(int oldStatus, int newStatus)
		{
			m_callbackHandler.setStatus(oldStatus, newStatus);
		}
	}
}

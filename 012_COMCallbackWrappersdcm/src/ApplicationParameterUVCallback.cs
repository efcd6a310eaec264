/*
 * Adapts an IApplicationParameterUVCallback handler to DCMUTILSLib.IApplicationParameterUV; its
 * three members forward the reference and status calls unchanged to the one stored handler. The
 * constructor is private, so newInstance is the only factory, and it returns null for a null
 * handler.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationParameterUVCallback
	{
		int getReference();
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
	}
	
	public class ApplicationParameterUVCallback : DCMUTILSLib.IApplicationParameterUV
	{
		private IApplicationParameterUVCallback m_callbackHandler;

		private ApplicationParameterUVCallback(IApplicationParameterUVCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}
		
		public static ApplicationParameterUVCallback newInstance(IApplicationParameterUVCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationParameterUVCallback(callBackHandler);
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

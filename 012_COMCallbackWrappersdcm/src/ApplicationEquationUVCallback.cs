/*
 * Adapts an IApplicationEquationUVCallback handler to DCMUTILSLib.IApplicationEquationUV by
 * forwarding every member to one stored handler. The equation queries pass doubles and ints
 * straight through. Only the two inequality-bound getters need conversion: each turns an out
 * double into a one-element array that the handler fills. newInstance is the sole factory and
 * returns null for a null handler.
 */
namespace COMCallbackWrappers.dcm
{
	public interface IApplicationEquationUVCallback
	{
		double getEquationCoefficient(int variableReference);
		double getEquationConstantTerm();
		double getEquationDerivativeValue(int variableReference);
		double getEquationResidual();
		bool getInequalityMaximum(double[] maximum);
		bool getInequalityMinimum(double[] minimum);
		int getReference();
		int getStatus();
		int getType();
		void setReference(int hReference);
		void setStatus(int oldStatus, int newStatus);
	}
	
	public class ApplicationEquationUVCallback : DCMUTILSLib.IApplicationEquationUV
	{
		/// <summary>
		/// Only written by the private constructor.
		/// </summary>
		private IApplicationEquationUVCallback m_callbackHandler;

		private ApplicationEquationUVCallback(IApplicationEquationUVCallback callbackHandler)
		{
			this.m_callbackHandler = callbackHandler;
		}

		public static ApplicationEquationUVCallback newInstance(IApplicationEquationUVCallback callBackHandler)
		{
			if (callBackHandler == null)
			{
				return null;
			}

			return new ApplicationEquationUVCallback(callBackHandler);
		}

		public double getEquationCoefficient(int variableReference)
		{
			return m_callbackHandler.getEquationCoefficient(variableReference);
		}
		
		public double getEquationConstantTerm()
		{
			return m_callbackHandler.getEquationConstantTerm();
		}
		
		public double getEquationDerivativeValue(int variableReference)
		{
			return m_callbackHandler.getEquationDerivativeValue(variableReference);
		}
		
		public double getEquationResidual()
		{
			return m_callbackHandler.getEquationResidual();
		}
		
		/// <summary>
		/// The handler's bool is returned as is, and element 0 is copied to maximum whatever that
		/// bool is. A handler that returns false without writing therefore gives maximum = 0.
		/// </summary>
		public bool getInequalityMaximum(out double maximum)
		{
			double[] maximum_native = new double[1];
			
			bool b = m_callbackHandler.getInequalityMaximum(maximum_native);
			
			maximum = maximum_native[0];
			
			return b;
		}
	
		/// <summary>
		/// Mirrors getInequalityMaximum: a handler that writes -4.5 and returns true yields minimum
		/// = -4.5 and true.
		/// </summary>
		public bool getInequalityMinimum(out double minimum)
		{
			double[] minimum_native = new double[1];
			
			bool b = m_callbackHandler.getInequalityMinimum(minimum_native);
			
			minimum = minimum_native[0];
			
			return b;		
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

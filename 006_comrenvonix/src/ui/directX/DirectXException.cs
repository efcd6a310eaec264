/*
 * Wraps either a Java-style or a .NET exception raised around DirectX calls and turns COM failures
 * into readable messages. Each constructor fills only its own field, leaving the other null.
 * getMessage and getHResult read currentException, while GetHashCode and Equals read exception, so
 * HRESULT-based identity comes only through the java.lang.Exception constructor.
 */
namespace com.renvonix.ui.directX
{
	using System;
	using com.renvonix.executive.locale;
	using com.fenvovio.jgl;
	using Guid = com.renvonix.utils.Guid;
	using com.ms.vjsharp.lang;
	using IEvent = System.EventHandler;
	using IEventHandler = System.EventHandler;
	
	public class DirectXException : LRuntimeException, com.renvonix.ui.directX.IDirectXConstants
	{
		/// <summary>
		/// Shared by all instances; getMessage looks entries up by the low 16 bits of an HRESULT.
		/// </summary>
		private static HashMap errorMessages = new HashMap();
		private java.lang.Exception exception;
		private System.Exception currentException;
		
		public DirectXException(java.lang.Exception exception) : base(exception)
		{
			this.exception = exception;
		}
		
		public DirectXException(System.Exception inputException) : base(inputException)
		{
			this.currentException = inputException;
		}
		
		public override String getMessage()
		{
			int mhr;
			String errMsg;
			String retval;
			
			if (this.currentException is System.Runtime.InteropServices.COMException)
			{
				mhr = ((System.Runtime.InteropServices.COMException) this.currentException).ErrorCode;
				// Convert.ToString with base 16 prints negative codes in two's complement, e.g. -2
				// becomes "(0xfffffffe) ".
				errMsg = new System.Text.StringBuilder().Append("(0x").Append(System.Convert.ToString(((System.Runtime.InteropServices.COMException) this.currentException).ErrorCode, 16)).Append(") ").ToString();
				
				// The table is used when every bit of either mask is set, e.g. 0x88760005 matches
				// the first mask and looks up key 5; any other code appends the COMException's own
				// Message.
				if ((mhr & 0x08760000) == 0x08760000 || (mhr & unchecked((int) 0x81000000)) == unchecked((int) 0x81000000))
				{
					errMsg = new System.Text.StringBuilder().Append(errMsg).Append((String) DirectXException.errorMessages.get(new java.lang.Integer(mhr & 0xFFFF))).ToString();
				}
				else
				{
					errMsg = new System.Text.StringBuilder().Append(errMsg).Append(((System.Runtime.InteropServices.COMException) this.currentException).Message).ToString();
				}
				
				retval = errMsg;
			}
			else
			{
				// The java.lang.Exception constructor leaves currentException null; its message is
				// then the wrapped exception's, as LRuntimeException gives it.
				retval = this.currentException != null ? this.currentException.Message : base.getMessage();
			}
			
			return retval;
		}
		
		public virtual int getHResult()
		{
			int retval;
			
			if (this.currentException is System.Runtime.InteropServices.COMException)
			{
				retval = ((System.Runtime.InteropServices.COMException) this.currentException).ErrorCode;
			}
			else
			{
				// Zero also results for the java.lang.Exception constructor, since
				// currentException is then null.
				retval = 0;
			}
			
			return retval;
		}
		
		public override int GetHashCode()
		{
			// A wrapped ComFailException hashes to its HRESULT; anything else uses the base hash.
			return this.exception is com.ms.com.ComFailException ? ((com.ms.com.ComFailException)this.exception).getHResult() : base.GetHashCode();
		}
		
		public override bool Equals(Object that)
		{
			bool retval;
			
			if (!(that is com.renvonix.ui.directX.DirectXException))
			{
				retval = false;
			}
			else if (this.exception is com.ms.com.ComFailException && ((com.renvonix.ui.directX.DirectXException) that).exception is com.ms.com.ComFailException)
			{
				// When both sides wrap a ComFailException, equality reduces to equal HRESULTs.
				retval = this.GetHashCode() == that.GetHashCode() ? true : false;
			}
			else
			{
				retval = base.Equals(that);
			}
			
			return retval;
		}
		
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}

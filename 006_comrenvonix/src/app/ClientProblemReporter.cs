namespace com.renvonix.app
{
	using System;
	using System.Runtime.CompilerServices;
	using com.renvonix.executive.locale;
	using com.renvonix.os;
	using com.renvonix.server;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.wfc.app;
	using com.ms.wfc.ui;
	using com.ms.win32;
	using java.util;
	
	/// <summary> Title: ClientProblemReporter
	/// Description: Logs client exceptions and counts
	/// them for the application auditor
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAuditable;")]
	public class ClientProblemReporter:ProblemReporter, IAuditable
	{
		private const System.String AUDIT_CLIENT_EXCEPTION_COUNT = "Client Exception Count";

		/// <summary>
		/// Logs client exceptions to Renvonix.log and reports how many were logged as one audit
		/// item.
		/// </summary>
		private bool areWeAborting;
		
		private int exceptionCount;
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			System.Object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tempString;
			tempString = ObjectImpl.jloToString(this);
			return tempString;
		}
		
		/// <summary>
		/// The log file name is fixed here for the base reporter.
		/// </summary>
		public ClientProblemReporter():base("Renvonix.log")
		{
		}
		
		
		/// <summary>
		/// Returns a new one-item sequence on every call. The count is read without the lock, so it
		/// may trail an increment that is still in progress.
		/// </summary>
		public virtual Sequence getAuditItems(Auditor auditor)
		{
			com.fenvovio.jgl.Array itemsVector = new com.fenvovio.jgl.Array();
			itemsVector.add(auditor.newAuditItem(AUDIT_CLIENT_EXCEPTION_COUNT, exceptionCount));
			return itemsVector;
		}
		
		/// <summary> Just uses the superclass's implementation, but
		/// also bumps the ExceptionCounter.
		/// </summary>
		public override void  logException(java.lang.Throwable exception)
		{
			// Counts before logging, so an exception is still counted if the base logging itself
			// throws.
			incrementAuditCount();
			
			base.logException(exception);
		}
		
		/// <summary> Initializes the superclass and registers this
		/// reporter with the application auditor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initialize()
		{
			// Registers with the auditor only after base initialization, so audits never see a
			// half-initialized reporter.
			base.initialize();
			
			ApplicationContext.getSingleton().getAuditor().registerAuditable(this);
		}
		
		/// <summary>
		/// Synchronized because exceptions can be logged from several threads, and an
		/// unsynchronized ++ could lose counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  incrementAuditCount()
		{
			exceptionCount++;
		}
	}
}

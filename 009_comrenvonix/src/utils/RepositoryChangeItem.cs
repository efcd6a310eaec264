/*
 * Extends ChangeItem with an optional transaction ID. The ID comes from the OS adapter's new-GUID
 * call when the constructor flag is true; otherwise the field keeps its default. performApply and
 * performUnapply forward to implementApply and implementUnapply and return their results
 * unchanged.
 */
using System;

namespace com.renvonix.utils
{
	
	public abstract class RepositoryChangeItem : ChangeItem
	{
		private Guid transactionID;
		public RepositoryChangeItem(bool createTransactionID)
		{
			if (createTransactionID)
			{
				transactionID = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
			}
		}
		
		public RepositoryChangeItem(System.String undoText, System.String redoText, bool createTransactionID):base(undoText, redoText)
		{
			if (createTransactionID)
			{
				transactionID = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
			}
		}
		
		public virtual Guid getTransactionID()
		{
			return transactionID;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual System.Object performApply()
		{
			return implementApply();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual System.Object performUnapply()
		{
			return implementUnapply();
		}
	}
}

/*
 * Wraps an integer consolidated-mesh handle as a value whose equality depends only on that handle,
 * so two instances built from the same handle compare equal.
 */
namespace com.renvonix.ui.directX
{
	using System;
	using com.ms.vjsharp.lang;
	using IEvent = System.EventHandler;
	using IEventHandler = System.EventHandler;
	
	public class ConsolidatedMeshIdentifier
	{
		private int consolidatedMeshHandle;
		
		public ConsolidatedMeshIdentifier(int targetConsolidatedMeshHandle)
		{
			this.consolidatedMeshHandle = targetConsolidatedMeshHandle;
		}
		
		/// <summary>
		/// Null or any other type gives false; otherwise the handles decide, e.g. handles 7 and 7
		/// give true.
		/// </summary>
		public override bool Equals(Object other)
		{
			bool retval;
			
			if (!(other is com.renvonix.ui.directX.ConsolidatedMeshIdentifier))
			{
				retval = false;
			}
			else if (((com.renvonix.ui.directX.ConsolidatedMeshIdentifier) other).consolidatedMeshHandle != this.consolidatedMeshHandle)
			{
				retval = false;
			}
			else
			{
				retval = true;
			}
			
			return retval;
		}
		
		public virtual int getConsolidatedMeshHandle()
		{
			return this.consolidatedMeshHandle;
		}
		
		/// <summary>
		/// Every instance hashes to 1, which stays consistent with Equals comparing only the
		/// handle.
		/// </summary>
		public override int GetHashCode()
		{
			return 1;
		}

		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

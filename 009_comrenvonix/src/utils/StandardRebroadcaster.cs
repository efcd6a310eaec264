using System;

namespace com.renvonix.utils
{
	/// <summary>Implements a standard rebroadcaster by rejects any candidate not assignable to specified the candidateClass
	/// @see SelectionRebroadcaster
	/// @see Notable
	/// @see AlertObserver
	/// </summary>
	public class StandardRebroadcaster:SelectionRebroadcaster
	{
		private java.lang.Class candidateClass;

		public StandardRebroadcaster(Notable rebroadcastingHost, java.lang.Class candidateClass):base(rebroadcastingHost)
		{
			this.candidateClass = candidateClass;
		}
		public override bool canRebroadcast(System.Object candidate)
		{
			// isInstance is false for null, so null candidates are never rebroadcast.
			return candidateClass.isInstance(candidate);
		}
	}
}

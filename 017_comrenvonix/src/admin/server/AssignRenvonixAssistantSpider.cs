/*
 * Returns the user of the candidate session as the assistant chosen by the spider, and stamps that
 * session's assistant sequence one past the highest sequence seen, maxSequence.
 */
using com.ms.vjsharp.cor;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
	public sealed class AssignRenvonixAssistantSpider : WebSpider
	{
		[JavaFlags(0)]
		public BoundUser getRenvonixAssistant()
		{
			BoundUser result = null;
			// Returns null when no candidate session is set. For example, a maxSequence of 4 gives
			// the chosen session sequence 5.
			if (candidateSession != null)
			{
				candidateSession.setRenvonixAssistantSequence(maxSequence + 1);
				result = candidateSession.getUser();
			}
			return result;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		public AssignRenvonixAssistantSpider()
		{
		}

		private int maxSequence;
		private IClientSessionSynchronous candidateSession;
		private int candidateValue;
	}
}

/*
 * Carries one CollaborationSessionThumbnail in a readonly field set only by the constructor; clone
 * and ToString go through the ObjectImpl helpers.
 */
using System;
using com.renvonix.collaboration;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.admin.server{
	public sealed class PublishCollaborationSessionEvent
	{
		/*package*/public readonly CollaborationSessionThumbnail thumbnail;
		/*package*/
		public PublishCollaborationSessionEvent(CollaborationSessionThumbnail thumbnail)
		{
			// The value is stored as given, null included, with no check.
			this.thumbnail = thumbnail;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

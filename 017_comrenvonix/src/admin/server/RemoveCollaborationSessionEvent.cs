#if NET
using System.Runtime.CompilerServices;
#endif
using com;
using com.renvonix.collaboration;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using java.util;
using jgl=com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
	public sealed class RemoveCollaborationSessionEvent
	{
		public readonly CollaborationSessionThumbnail thumbnail;

		public RemoveCollaborationSessionEvent(CollaborationSessionThumbnail thumbnail)
		{
			this.thumbnail = thumbnail;
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}


	}
}

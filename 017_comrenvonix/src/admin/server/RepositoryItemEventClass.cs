#if NET
using System.Runtime.CompilerServices;
#endif
using com;
using com.renvonix.objectWeb;
using com.renvonix.repository;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.admin.server
{
	public class RepositoryItemEventClass : WebEventClass
	{
		[JavaFlags(24)]
		public const string EVENT_CLASS_NAME = "Repository Item Added/Updated";
		[JavaFlags(24)]
		public const int EVENT_CLASS_ID = 104;
		[JavaFlags(24)]
		public const int TYPE_ADD = 0;

		[JavaFlags(0)]
		public RepositoryItemEventClass()
			:base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(41)]
		public class EventData
		{
			[JavaFlags(16)]
			public readonly int type;
			[JavaFlags(16)]
			public readonly DesignRepositoryThumbnail repositoryThumbnail;
			[JavaFlags(16)]
			public readonly ItemThumbnail itemThumbnail;
			[JavaFlags(0)]
			public EventData(int type, DesignRepositoryThumbnail repositoryThumbnail, ItemThumbnail itemThumbnail)
			{
				this.type = type;
				this.repositoryThumbnail = repositoryThumbnail;
				this.itemThumbnail = itemThumbnail;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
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
}

/*
 * Client notification about assistant groups, carrying a type, a status, the available groups and
 * two lists that pair a group with its users. The constructor stores every value as passed in,
 * without checking it.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.admin
{
	public class ClientRenvonixAssistantEvent: ClientEvent
	{
		public const int TYPE_ASSISTANT_UPDATE = 1;
		public const int TYPE_ASSISTANT_RESET = 2;
		public const int TYPE_ASSISTANT_STATUS = 3;
		
		public readonly int type;
		public readonly int status;
		public readonly RenvonixAssistant[] availableGroups;
		public readonly AssistantInfo[] assisting;
		public readonly AssistantInfo[] identities;

		[Serializable()]
		[JavaFlags(41)]
		public class AssistantInfo
		{
			/// <summary>
			/// Pairs one group with its bound users; both references are kept exactly as given.
			/// </summary>
			public readonly RenvonixAssistant group;
			public readonly BoundUser[] users;

			public AssistantInfo(RenvonixAssistant group, BoundUser[] users)
			{
				this.group = group;
				this.users = users;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			#pragma warning disable 108
			public virtual System.Object MemberwiseClone()
			#pragma warning restore 108
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
				
		/// <summary>
		/// A shared zero-length array for the assisting or identities lists.
		/// </summary>
		public static readonly AssistantInfo[] NO_ASSISTANT_INFOS = new AssistantInfo[0];

		public ClientRenvonixAssistantEvent(int type, int status, RenvonixAssistant[] availableGroups, AssistantInfo[] assisting,
											AssistantInfo[] identities, bool isInitializationEvent):base(isInitializationEvent) 
		{
			this.type = type;
			this.status = status;
			this.availableGroups = availableGroups;
			this.assisting = assisting;
			this.identities = identities;
		}
	}
}

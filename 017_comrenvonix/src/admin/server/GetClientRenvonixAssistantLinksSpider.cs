/*
 * Fills a ClientRenvonixAssistantLinks object through WebSpider callbacks. onArrival remembers the
 * RenvonixAssistant component of each class-11 object and records the masked status of a class-9
 * object. onPeer then examines links of class 6 and 5 between class-11 and class-9 objects.
 * exploringRenvonixAssistant is shared between the two callbacks, so arrival at a class-11 object
 * has to come before its peer callbacks for the matching assistant to be recorded.
 */
using System;
using @java;
using com.renvonix.objectWeb;
using @com.ms.vjsharp.cor;
using @com.ms.vjsharp;
using @com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// This spider walks the session graph from a client session. It collects the assistant links
	/// and status into clientRenvonixAssistantLinks, which the caller reads once the walk is done.
	/// </summary>
	public class GetClientRenvonixAssistantLinksSpider : WebSpider
	{
		private readonly IClientSessionSynchronous originClientSession;
		private readonly ClientRenvonixAssistantLinks clientRenvonixAssistantLinks;
		/// <summary>
		/// Last class-11 assistant reached. It is null until the walk arrives at one, and onPeer
		/// passes it to setAvailableRenvonixAssistant.
		/// </summary>
		private RenvonixAssistant exploringRenvonixAssistant;
		
		public GetClientRenvonixAssistantLinksSpider(IClientSessionSynchronous clientSession)
		{
			clientRenvonixAssistantLinks = new ClientRenvonixAssistantLinks();
			originClientSession = clientSession;
		}
		
		public virtual ClientRenvonixAssistantLinks getClientRenvonixAssistantLinks()
		{
			return clientRenvonixAssistantLinks;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onArrival(int currentObjectClassID, int currentObjectQualifier)
		{
			int userStatus;
			switch (currentObjectClassID)
			{
				
				case 11:  exploringRenvonixAssistant = (RenvonixAssistant) getObjectComponent(0); break;
				
				// The mask 3840 keeps bits 8 to 11 of the qualifier. For example, a qualifier of
				// 4660 gives 4660 & 3840 = 512.
				case 9:  userStatus = currentObjectQualifier & 3840;
					clientRenvonixAssistantLinks.setRenvonixAssistantStatus(userStatus);
					break;
				}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
			RenvonixAssistant renvonixAssistant;
			ClientSession userClientSession;
			int userStatus;
			switch (currentObjectClassID)
			{
				
				case 11: 
					switch (peerObjectClassID)
					{
						
						default: 
							break;
						
						case 9: 
							if (linkClassID == 6)
							{
								if (linkDirection == 0)
								{
									userClientSession = (ClientSession) getPeerComponent(0);
									userStatus = peerObjectQualifier & 3840;
									switch (userStatus)
									{
										
										default: 
											break;
										
										// The values 512 and 768 fall through to the same branch.
										// A peer qualifier of 4864 masks to 768 and records the
										// assistant, while 1024 masks to 1024 and records nothing.
										case 512: 
										
										case 768: 
											clientRenvonixAssistantLinks.setAvailableRenvonixAssistant(exploringRenvonixAssistant);
											break;
										}
								}
							}
							break;
						}
					break;
				
				case 9: 
					switch (peerObjectClassID)
					{
						
						default: 
							break;
						
						case 11: 
							if (linkClassID == 6)
							{
								if (linkDirection == 1)
								{
									renvonixAssistant = (RenvonixAssistant) getPeerComponent(0);
									clientRenvonixAssistantLinks.setUserIsRenvonixAssistant(renvonixAssistant);
								}
							}
							else if (linkClassID == 5)
							{
								// Only this case returns 1 to the walker; every other combination
								// ends at return 0.
								if (linkDirection == 0)
									return 1;
							}
							break;
						
						}
					break;
				}
			return 0;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

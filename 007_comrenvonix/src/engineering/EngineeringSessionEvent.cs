/*
 * Serializable pairing of an engineering session with an untyped argument, both fixed once at
 * construction.
 */
using System;

using com.renvonix.net;
using com.renvonix.admin;

namespace com.renvonix.engineering
{
	[Serializable()]
	public class EngineeringSessionEvent
	{
		public readonly IEngineeringSession session;
		public readonly System.Object argument;
		
		public EngineeringSessionEvent(IEngineeringSession session, System.Object argument)
		{
			this.session = session;
			this.argument = argument;
		}
	}
}

/*
 * Pairs a RenvonixAssistant with an integer level as a fixed value set once at construction.
 */
namespace com.renvonix.admin.server
{
	public class RenvonixAssistantAttribute
	{
		public readonly RenvonixAssistant renvonixAssistant;
		public readonly int level;
		
		public RenvonixAssistantAttribute(RenvonixAssistant renvonixAssistant, int level) : base()
		{
			this.renvonixAssistant = renvonixAssistant;
			this.level = level;
		}
	}
}

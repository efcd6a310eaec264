// Stand-in for WFC (com.ms.wfc.core), written for this project: a designer verb being run.
namespace com.ms.wfc.core
{
	public class VerbExecuteEvent : Event
	{
		public readonly CustomizerVerb verb;

		public VerbExecuteEvent(CustomizerVerb verb)
		{
			this.verb = verb;
		}
	}
}

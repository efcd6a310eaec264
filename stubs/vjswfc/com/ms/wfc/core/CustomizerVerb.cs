// Stand-in for WFC (com.ms.wfc.core), written for this project: a designer verb and the handler that runs it.
namespace com.ms.wfc.core
{
	public class CustomizerVerb
	{
		private readonly string text;

		private readonly VerbExecuteEventHandler handler;

		public CustomizerVerb(string text, VerbExecuteEventHandler handler)
		{
			this.text = text;
			this.handler = handler;
		}

		public virtual string getText()
		{
			return text;
		}

		public virtual void execute(object source)
		{
			handler.invoke(source, new VerbExecuteEvent(this));
		}
	}
}

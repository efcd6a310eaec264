// Stand-in for WFC (com.ms.wfc.core), written for this project: a designer customizer.
namespace com.ms.wfc.core
{
	public interface ICustomizer
	{
		bool getHitTest(global::com.ms.wfc.ui.Point point);

		CustomizerVerb[] getVerbs();
	}
}

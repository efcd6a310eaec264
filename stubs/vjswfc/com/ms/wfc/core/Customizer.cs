// Stand-in for WFC (com.ms.wfc.core), written for this project: the base designer customizer.
namespace com.ms.wfc.core
{
	public class Customizer : ICustomizer
	{
		public virtual bool getHitTest(global::com.ms.wfc.ui.Point point)
		{
			return false;
		}

		public virtual CustomizerVerb[] getVerbs()
		{
			return new CustomizerVerb[0];
		}
	}
}

// Stand-in for WFC (com.ms.wfc.core), written for this project: the base of WFC's int-constant enumerations.
namespace com.ms.wfc.core
{
	public abstract class Enum
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}

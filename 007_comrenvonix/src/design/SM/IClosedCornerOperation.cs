/*
 * Closed-corner operation whose only data of its own is an int corner type.
 */
namespace com.renvonix.design.SM
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IClosedCornerOperation : ITopologyOperation
	{
		/// <summary>
		/// getCornerType is read against these three codes: 0 for overhang, 1 for butt and 2 for
		/// underhang.
		/// </summary>
		public const int TYPE_OVERHANG = 0;
		public const int TYPE_BUTT = 1;
		public const int TYPE_UNDERHANG = 2;
		
		int getCornerType();
	}
}

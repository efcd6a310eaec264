/*
 * Trim operation that adds a reversal flag and the name of a surface body.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITrimModelOperation : ITopologyOperation
	{
		/// <summary>
		/// The two values are separate bits, so both can be set at once as 1 | 2 = 3.
		/// </summary>
		public const int BIT_NO_AUTOGRAPH = 1;
		public const int BIT_TRIMMODEL_AUTOGRAPH = 2;
		
		bool isReversed();
		
		
		string getSurfaceBodyName();
	}
}

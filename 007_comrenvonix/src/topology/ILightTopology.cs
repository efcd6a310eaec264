/*
 * Reports an underlying topology object, whether it is loaded, and a time stamp.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface ILightTopology
	{
		
		ITopologyObject getOriginal();
		
		bool isLoaded();
		
		bool isLoaded(java.lang.Integer configurationId);
		
		int getTimeStamp(bool useLoadedBody);
	}
}

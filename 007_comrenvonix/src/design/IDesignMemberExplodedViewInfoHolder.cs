/*
 * Remote exploded-view record for one member: its trail definition, initial position transform and
 * local owner step.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignMemberExplodedViewInfoHolder : com.renvonix.net.IRemote
	{
		ITrailDefinition getTrailDefinition();
		
		com.renvonix.geometry.TransformXYZ getInitialPositionTransform();
		
		IDesignMember getMember();
		
		IExplodedStepInfoHolder getOwnerStepLocal();
	}
}

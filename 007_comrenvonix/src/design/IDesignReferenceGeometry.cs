/*
 * Declares the contract the design plane and point share: component, deletable and name producer
 * at once, plus queries on sketch dependencies, editing and visibility.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/IDesignComponent;com/renvonix/design/IDesignDeletable;com/renvonix/utils/IRemoteNameProducer;")]
    [com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignReferenceGeometry : com.renvonix.design.IDesignComponent, com.renvonix.design.IDesignDeletable, com.renvonix.utils.IRemoteNameProducer
	{
		
		bool dependsOnSketch(com.renvonix.design.IDesignSketch designSketch);
		
		bool hasDependencies();
		
		/// <summary>Whether the user may delete this geometry now.</summary>
		bool canDelete();
		
		bool isEditable();
		
		com.renvonix.design.IDesignReferenceGeometry getDesignReferenceGeometry();
		
		bool isVisible();
		
		/// <summary>
		/// This overload takes a boxed configuration id, so null is a legal argument; the one above
		/// takes no argument.
		/// </summary>
		bool isVisible(java.lang.Integer configID);
	}
}

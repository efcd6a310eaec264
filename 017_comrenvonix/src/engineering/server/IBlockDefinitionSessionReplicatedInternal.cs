/*
 * Declares the replicated editing operations for a block-definition session. These are undo, redo
 * and reset, cut, delete and paste over a jgl Container, and constraint consort creation by
 * integer type. Its cut and paste signatures match those on the 3D sketch and engineering session
 * interfaces.
 */
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.net.collaboration;
namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IBlockDefinitionSessionReplicatedInternal
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void redoChange();
		void resetChanges();
		void undoChange();
		System.Object cutObjects(System.String format, com.fenvovio.jgl.Container collection);
		void deleteObjects(com.fenvovio.jgl.Container collection);
		void pasteObject(System.Object @object);

		System.Object createConstraintConsort(System.Int32 type);
	}
}

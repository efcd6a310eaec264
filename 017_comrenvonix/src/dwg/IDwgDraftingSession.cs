/*
 * Declares the drafting target that DWG content is written into. It takes imported primitives with
 * display and header properties, reference points and block instances, and exposes the block
 * definition being built. newObject takes an untyped entity plus a conversion factor for scaling.
 */
using com.renvonix.admin;
using com.renvonix.constraint.server;
using com.renvonix.engineering.server;
using com.renvonix.geometry;



namespace com.renvonix.dwg
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaFlags(1544)]
	public interface IDwgDraftingSession
	{
		void newImportedPrimitive(FigureUV figure, System.Boolean display, com.renvonix.engineering.EntityHeaderProperties headerProperties);
		BlockDefinition getDefinition();
		ReferencePointUV newReferencePoint(PointUV basePoint);
		void newObject(System.Object entity, System.Double conversionFactor);
		void addInstance(BlockInstance instance);
	}
}

/*
 * Queries a sketch constraint session. It finds primitives related to a reference figure and
 * external constraints on a reference figure, a UV primitive or an XYZ primitive, all as
 * Sequences. It also gives the display and guide primitives and the snap reference point.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using IRemote = com.renvonix.net.IRemote;
	using IPrimitiveXYZ = com.renvonix.design.sketchXYZ.IPrimitiveXYZ;
	using Sequence = com.fenvovio.jgl.Sequence;
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchConstraintSession
	{
		Sequence findPrimitivesRelatedTo(IRemote referenceFigure);
		Sequence findExternalConstraints(IRemote referenceFigure);
		Sequence findExternalConstraints(IPrimitive primitive);
		Sequence findExternalConstraints(IPrimitiveXYZ primitive);
		Sequence getDisplayPrimitives();
		Sequence getGuidePrimitives();
		IReferencePointUV getSnapReferencePoint();
	}
}

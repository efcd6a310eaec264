/*
 * Declares the replicated editing operations for a 3D sketch session. They cover undo, redo and
 * reset, cut, delete and paste over a jgl Container, constraint consort creation and forcing
 * geometry into the solution. They also create reference planes and plane or polyline primitives.
 * Primitive creation takes display and fixed flags. The polyline form also takes a primary
 * reference figure, a Sequence of reference points and header properties.
 */
using com.renvonix.constraint;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using System;

namespace com.renvonix.design.server.sketchXYZ
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISketchXYZSessionReplicatedInternal
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void redoChange();
		void resetChanges();
		void undoChange();
		/// <summary>
		/// cutObjects takes a format string and returns the cut result as a plain Object.
		/// pasteObject takes that kind of Object back.
		/// </summary>
		System.Object cutObjects(System.String format, com.fenvovio.jgl.Container collection);
		void deleteObjects(com.fenvovio.jgl.Container collection);
		void pasteObject(System.Object @object);

		System.Object createConstraintConsort(System.Int32 type);
		void forceGeometryInSolution(IReferenceFigureXYZ inputGeometry);
		IReferencePlaneXYZ newReferencePlane(com.renvonix.geometry.PlaneXYZ plane);
		com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPlanePrimitive(IReferencePlaneXYZ refPlane, System.Boolean display, System.Boolean @fixed);
		com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPolyLinePrimitive(IReferenceFigureXYZ primaryReferenceFigure, com.fenvovio.jgl.Sequence refPoints, System.Boolean display, System.Boolean @fixed, com.renvonix.engineering.EntityHeaderProperties headerProperties);
	}
}

/*
 * Two undoable edits on an interpolated 3D B-spline curve, each applied by implementApply and
 * reversed by implementUnapply. Apply first changes the curve's own data, then rebuilds a
 * DCM3BSplineData from the curve's interpolated geometry. It hands that to the constraint context
 * with one fixed data mask, keeps the returned flag in modification_succeeded and posts an
 * observation note. Unapply does nothing unless that flag is set. When it is set, unapply restores
 * the earlier point set or magnitudes and degree, pushes the rebuilt data again and posts a note.
 * Every value unapply needs is passed to the constructor.
 */
using System;
using com.ms.vjsharp.cor;using com.ms.vjsharp.lang;

namespace com.renvonix.design.server.sketchXYZ
{
	
	[com.ms.vjsharp.cor.JavaInterfaces
	 ("3;com/renvonix/design/sketchXYZ/ISketchXYZSession;com/renvonix/design/server/sketchXYZ/ISketchXYZSessionReplicatedInternal;com/renvonix/engineering/ISketchConstraintSession;")]
	public partial class SketchXYZSession:com.renvonix.net.collaboration.ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession
	{
		/// <summary>
		/// Adds refFigure as an interpolation point of curve at parameter, and removes it again on
		/// undo.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class InsertInterpolationPointChangeItem:BSplineModificationChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override System.Object implementApply()
			{
				// The point is inserted before the spline data is rebuilt, so
				// getInterpolatedAppGeometry already contains it.
				curve.insertInterpolationPoint(refFigure, parameter);
				// A figure already forced into the solution is left as it is; any other figure is
				// included.
				if (!refFigure.isForcedInSolution())
					refFigure.includeInSolution();
				primitive.addSecondaryReferenceFigure(refFigure);
				// The rebuilt spline always uses degree 3 here, while unapply rebuilds with
				// oldDegree.
				com.renvonix.dcm.DCM3BSplineData splineData = com.renvonix.dcm.DCM3BSplineData.fromReferencePoints(curve.getInterpolatedAppGeometry(), 3);
				splineData.dataMask = 253952;
				// This flag gates implementUnapply: if this call returns false, undo leaves the
				// curve and figure untouched.
				modification_succeeded = contextXYZ.modifyInterpolatedBSplineGeometry(curve, splineData.dataMask, splineData);
				curve.setSplineGeometryChanged();
				enclosingInstance.getObservationContext().newAddNote(refFigure, enclosingInstance.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override System.Object implementUnapply()
			{
				if (modification_succeeded)
				{
					// Removal comes first for the same reason as in apply, because the rebuild
					// below reads the curve's current interpolated geometry.
					curve.removeInterpolationPoint(refFigure);
					primitive.removeReferenceFigure(refFigure);
					com.renvonix.dcm.DCM3BSplineData splineData = com.renvonix.dcm.DCM3BSplineData.fromReferencePoints(curve.getInterpolatedAppGeometry(), oldDegree);
					splineData.dataMask = 253952;
					// The flag is overwritten with the undo's own result, so afterwards it reports
					// whether the restoring modification succeeded.
					modification_succeeded = contextXYZ.modifyInterpolatedBSplineGeometry(curve, splineData.dataMask, splineData);
					if (refFigure.isForcedInSolution())
						refFigure.removeFromSolution();
					curve.setSplineGeometryChanged();
					// The remove note is parented on primitive, whereas apply's add note uses
					// getObservationNoteParent().
					enclosingInstance.getObservationContext().newRemoveNote(refFigure, primitive);
				}
				return null;
			}
			public InsertInterpolationPointChangeItem(SketchXYZSession enclosingInstance, com.renvonix.dcm.ApplicationInterpolatedBSplineCurveXYZ curve, com.renvonix.constraint.IReferencePointXYZ refFigure, double parameter, PrimitiveXYZ primitive, com.renvonix.constraint.server.ConstraintContextXYZ contextXYZ, int oldDegree):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.curve = curve;
				this.refFigure = refFigure;
				this.parameter = parameter;
				this.primitive = primitive;
				this.contextXYZ = contextXYZ;
				this.oldDegree = oldDegree;
			}
			
			private SketchXYZSession enclosingInstance;
			private com.renvonix.dcm.ApplicationInterpolatedBSplineCurveXYZ curve;
			private com.renvonix.constraint.IReferencePointXYZ refFigure;
			private double parameter;
			private PrimitiveXYZ primitive;
			private com.renvonix.constraint.server.ConstraintContextXYZ contextXYZ;
			/// <summary>
			/// Degree used to rebuild the spline on undo, since apply always rebuilds with degree
			/// 3.
			/// </summary>
			private int oldDegree;
		}
		/// <summary>
		/// Sets the start and end derivative magnitudes of newCurve, and puts the old pair back on
		/// undo.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DerivativeMagnitudesChangeItem:BSplineModificationChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override System.Object implementApply()
			{
				newCurve.setDerivMagnitudes(newStartMagnitude, newEndMagnitude);
				// The degree comes from newGeometry, and the two null arguments are passed as they
				// are. The magnitudes just set on the curve are repeated in the spline data so
				// that both agree.
				com.renvonix.dcm.DCM3BSplineData dcm3BSplineData = com.renvonix.dcm.DCM3BSplineData.fromReferencePoints(newCurve.getInterpolatedAppGeometry(), newGeometry.getDegree(), null, null, newStartMagnitude, newEndMagnitude);
				dcm3BSplineData.dataMask = 253952;
				modification_succeeded = contextXYZ.modifyInterpolatedBSplineGeometry(newCurve, dcm3BSplineData.dataMask, dcm3BSplineData);
				enclosingInstance.getObservationContext().newModifyNote(primitive, enclosingInstance.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override System.Object implementUnapply()
			{
				if (modification_succeeded)
				{
					newCurve.setDerivMagnitudes(oldStartMagnitude, oldEndMagnitude);
					// Undo still works on newCurve. Only the magnitudes and the degree, now taken
					// from oldGeometry, differ from apply.
					com.renvonix.dcm.DCM3BSplineData dcm3BSplineData = com.renvonix.dcm.DCM3BSplineData.fromReferencePoints(newCurve.getInterpolatedAppGeometry(), oldGeometry.getDegree(), null, null, oldStartMagnitude, oldEndMagnitude);
					dcm3BSplineData.dataMask = 253952;
					modification_succeeded = contextXYZ.modifyInterpolatedBSplineGeometry(newCurve, dcm3BSplineData.dataMask, dcm3BSplineData);
					// The same modify note as in apply is posted, so observers see undo as another
					// change to primitive.
					enclosingInstance.getObservationContext().newModifyNote(primitive, enclosingInstance.getObservationNoteParent());
				}
				return null;
			}
			public DerivativeMagnitudesChangeItem(SketchXYZSession enclosingInstance, com.renvonix.dcm.ApplicationInterpolatedBSplineCurveXYZ newCurve, java.lang.Double newStartMagnitude, java.lang.Double newEndMagnitude, com.renvonix.geometry.BSplineCurveXYZ newGeometry, com.renvonix.constraint.server.ConstraintContextXYZ contextXYZ, PrimitiveXYZ primitive, java.lang.Double oldStartMagnitude, java.lang.Double oldEndMagnitude, com.renvonix.geometry.BSplineCurveXYZ oldGeometry):base(enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
				this.newCurve = newCurve;
				this.newStartMagnitude = newStartMagnitude;
				this.newEndMagnitude = newEndMagnitude;
				this.newGeometry = newGeometry;
				this.contextXYZ = contextXYZ;
				this.primitive = primitive;
				this.oldStartMagnitude = oldStartMagnitude;
				this.oldEndMagnitude = oldEndMagnitude;
				this.oldGeometry = oldGeometry;
			}
			
			private SketchXYZSession enclosingInstance;
			private com.renvonix.dcm.ApplicationInterpolatedBSplineCurveXYZ newCurve;
			private java.lang.Double newStartMagnitude;
			private java.lang.Double newEndMagnitude;
			private com.renvonix.geometry.BSplineCurveXYZ newGeometry;
			private com.renvonix.constraint.server.ConstraintContextXYZ contextXYZ;
			private PrimitiveXYZ primitive;
			private java.lang.Double oldStartMagnitude;
			private java.lang.Double oldEndMagnitude;
			private com.renvonix.geometry.BSplineCurveXYZ oldGeometry;
		}
	}
}

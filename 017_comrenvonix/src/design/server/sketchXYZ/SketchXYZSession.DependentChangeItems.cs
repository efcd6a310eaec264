/*
 * Holds the session's undoable change items, plus a figure router and a new-primitive item that
 * build and place sketch primitives. Each change item keeps the owning session and the objects it
 * touches in readonly fields set once by its constructor. implementApply makes the change,
 * implementUnapply reverses it, and both then post a note to the session's observation context
 * under getObservationNoteParent. The dependent-holder items pair an add call with the matching
 * remove call on a reference figure. NewPrimitiveRouter turns each geometry figure into reference
 * points for the session's primitive factories, and NewPrimitiveItem puts a primitive into the
 * sketch or a temporary map and can fix or unfix its reference figures.
 */
using System;
using com.ms.vjsharp;
namespace com.renvonix.design.server.sketchXYZ
{
	
	public partial class SketchXYZSession:com.renvonix.net.collaboration.ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession
	{
		/// <summary>ChangeItem that moves the text location of a dimension on the fly and moves it back on undo</summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DimensionTextPointChangeItem:com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Moves the dimension's text to newTextPoint, then posts a modify note tagged
			/// TRANSFORM. The note names dimensionPrimitive, not the dimension object whose point
			/// moved, so observers of the primitive see the move. Returns null because this item
			/// has no result for the caller.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				dimension.setTextPoint(newTextPoint);
				session.getObservationContext().newModifyNote(dimensionPrimitive, session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			/// <summary>
			/// Mirror of implementApply: puts the text back at oldTextPoint and posts the same
			/// TRANSFORM modify note. oldTextPoint came from the constructor rather than being read
			/// from the dimension, so undo restores the right place only if the caller passed the
			/// point the dimension held before apply.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				dimension.setTextPoint(oldTextPoint);
				session.getObservationContext().newModifyNote(dimensionPrimitive, session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			/// <summary>
			/// Owning session; here it is only used to reach the observation context and the note
			/// parent.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			/// <summary>
			/// The primitive named in every note this item posts.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ dimensionPrimitive;
			/// <summary>
			/// The object whose text point is actually set by apply and unapply.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.engineering.DimensionXYZ dimension;
			/// <summary>
			/// Target point written by implementApply.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.PointXYZ newTextPoint;
			/// <summary>
			/// Target point written by implementUnapply; never read back from the dimension.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.PointXYZ oldTextPoint;
			
			/// <summary>
			/// Takes both points up front, so the item can be applied and unapplied any number of
			/// times without reading the dimension's state. The argument order differs from the
			/// fields: dimension and new point come before the primitive and the old point.
			/// </summary>
			public DimensionTextPointChangeItem(SketchXYZSession owner, com.renvonix.engineering.DimensionXYZ dimension, com.renvonix.geometry.PointXYZ newTextPoint, com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ dimensionPrimitive, com.renvonix.geometry.PointXYZ oldTextPoint)
			{
				session = owner;
				// Acts only when owner is null, after the field has already been assigned; every
				// constructor in this file repeats this check.
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.dimension = dimension;
				this.newTextPoint = newTextPoint;
				this.dimensionPrimitive = dimensionPrimitive;
				this.oldTextPoint = oldTextPoint;
			}
			
			/// <summary>
			/// The ObjectImpl.clone call runs first and its return value is not kept; the object
			/// handed back is the one from base.MemberwiseClone. Every class in this file repeats
			/// this shape.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Delegates to ObjectImpl.jloToString; none of the item's fields are formatted here.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> 
		/// ChangeItem that forwards a new driving dimension value to the session
		/// and restores the previous value on undo.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DrivingDimensionValueChangeItem:com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Session whose setDrivingDimensionValue performs the change in both directions.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly DimensionPrimitiveXYZ dimensionPrimitive;
			/// <summary>
			/// Typed as Object and passed unchanged to setDrivingDimensionValue; this item never
			/// inspects it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly System.Object newValue;
			
			/// <summary>
			/// Unlike the text-point item, no old value is taken here; it is captured during
			/// implementApply.
			/// </summary>
			public DrivingDimensionValueChangeItem(SketchXYZSession owner, DimensionPrimitiveXYZ dimensionPrimitive, System.Object newValue)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.dimensionPrimitive = dimensionPrimitive;
				this.newValue = newValue;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Whatever setDrivingDimensionValue returns is kept in oldValue for unapply. A
				// second apply overwrites oldValue with what the session returns at that time.
				oldValue = session.setDrivingDimensionValue(dimensionPrimitive, newValue);
				// This modify note carries no TRANSFORM tag, unlike the text-point item's notes.
				session.getObservationContext().newModifyNote(dimensionPrimitive, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Depends on implementApply having run first: before that, oldValue is still null
				// and null is what gets passed to the session. The return value is not used on
				// this path.
				session.setDrivingDimensionValue(dimensionPrimitive, oldValue);
				session.getObservationContext().newModifyNote(dimensionPrimitive, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Set only inside implementApply; starts as null.
			/// </summary>
			private System.Object oldValue;
		}
		
		/// <summary>Router that forwards the request to the appropriate method on the SketchXYZSession </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NewPrimitiveRouter:com.renvonix.geometry.FigureRouter
		{
			/// <summary>
			/// For an open curve, reference points are made for its start and its end through
			/// newReferencePointLocal; for a closed curve both locals stay null and no points are
			/// made. newBSplinePrimitiveLocal receives the curve itself with the flags and
			/// headerProperties, and this is the only overload that passes headerProperties on.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.BSplineCurveXYZ bspline)
			{
				com.renvonix.constraint.IReferencePointXYZ _start = (!bspline.isOpen())?null:session.newReferencePointLocal(bspline.getStart());
				com.renvonix.constraint.IReferencePointXYZ _end = (!bspline.isOpen())?null:session.newReferencePointLocal(bspline.getEnd());
				return session.newBSplinePrimitiveLocal(bspline, isPermanent, isNormal, headerProperties);
			}
			
			/// <summary>
			/// Makes a reference point for the start, then one for the end, and passes both to
			/// implementNewLinePrimitive. A line whose two ends coincide still causes two
			/// newReferencePointLocal calls.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.LineXYZ line)
			{
				com.renvonix.constraint.IReferencePointXYZ _start = session.newReferencePointLocal(line.getStart());
				com.renvonix.constraint.IReferencePointXYZ _end = session.newReferencePointLocal(line.getEnd());
				return session.implementNewLinePrimitive(_start, _end, isPermanent, isNormal);
			}
			
			/// <summary>
			/// Only the center becomes a reference point; the circle object itself is passed
			/// alongside it to implementNewCirclePrimitive.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.CircleXYZ circle)
			{
				com.renvonix.constraint.IReferencePointXYZ _center = session.newReferencePointLocal(circle.getCenter());
				return session.implementNewCirclePrimitive(_center, circle, isPermanent, isNormal);
			}
			
			/// <summary>
			/// Center, start and end become reference points in that order. The direction comes
			/// from isRightHandRule and the plane from getBasePlane. The first argument to
			/// implementNewCircularArcPrimitive is always null from this path.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.CircularArcXYZ arc)
			{
				com.renvonix.constraint.IReferencePointXYZ _center = session.newReferencePointLocal(arc.getCenter());
				com.renvonix.constraint.IReferencePointXYZ _start = session.newReferencePointLocal(arc.getStart());
				com.renvonix.constraint.IReferencePointXYZ _end = session.newReferencePointLocal(arc.getEnd());
				bool rightHandRule = arc.isRightHandRule();
				return session.implementNewCircularArcPrimitive(null, _center, _start, _end, arc.getBasePlane(), rightHandRule, isPermanent, isNormal);
			}
			
			/// <summary>
			/// Runs every member figure between openChangeTransaction and closeChangeTransaction.
			/// Each member goes back through the FigureXYZ overload of execute, so a composite
			/// nested inside a composite opens its own inner transaction. Member results are
			/// dropped and null is returned, so a caller gets no primitive back for a composite.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.CompositeFigureXYZ composite)
			{
				session.openChangeTransaction();
				// Uses hasMoreElements and nextElement, unlike the start, atEnd, get and advance
				// loops in NewPrimitiveItem.
				for (com.fenvovio.jgl.ForwardIterator e = composite.getFigures().start(); e.hasMoreElements();)
					execute((com.renvonix.geometry.FigureXYZ) e.nextElement());
				session.closeChangeTransaction();
				return null;
			}
			
			/// <summary>
			/// Makes three reference points in order: the center, the major radius point and the
			/// minor radius point, then hands them to implementNewEllipsePrimitive.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.EllipseXYZ ellipse)
			{
				com.renvonix.constraint.IReferencePointXYZ _center = session.newReferencePointLocal(ellipse.getCenter());
				com.renvonix.constraint.IReferencePointXYZ _major = session.newReferencePointLocal(ellipse.getMajorRadiusPoint());
				com.renvonix.constraint.IReferencePointXYZ _minor = session.newReferencePointLocal(ellipse.getMinorRadiusPoint());
				return session.implementNewEllipsePrimitive(_center, _major, _minor, isPermanent, isNormal);
			}
			
			/// <summary>
			/// Adds start and end to the ellipse's three points, five reference points in all, made
			/// in the order shown. The sweep direction is read from isRightHandRule.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.EllipticalArcXYZ arc)
			{
				com.renvonix.constraint.IReferencePointXYZ _center = session.newReferencePointLocal(arc.getCenter());
				com.renvonix.constraint.IReferencePointXYZ _major = session.newReferencePointLocal(arc.getMajorRadiusPoint());
				com.renvonix.constraint.IReferencePointXYZ _minor = session.newReferencePointLocal(arc.getMinorRadiusPoint());
				com.renvonix.constraint.IReferencePointXYZ _start = session.newReferencePointLocal(arc.getStart());
				com.renvonix.constraint.IReferencePointXYZ _end = session.newReferencePointLocal(arc.getEnd());
				bool rightHandRule = arc.isRightHandRule();
				return session.implementNewEllipticalArcPrimitive(_center, _major, _minor, _start, _end, rightHandRule, isPermanent, isNormal);
			}
			
			/// <summary>
			/// A node is a single point: its start becomes the one reference, and
			/// newNodePrimitiveLocal is called with a final argument of true.
			/// </summary>
			override public System.Object execute(com.renvonix.geometry.NodeXYZ node)
			{
				com.renvonix.constraint.IReferencePointXYZ _reference = session.newReferencePointLocal(node.getStart());
				return session.newNodePrimitiveLocal(_reference, isPermanent, isNormal, true);
			}
			/// <summary>
			/// Session that supplies every reference point and every primitive factory used by the
			/// execute overloads.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			/// <summary>
			/// Passed unchanged to each factory; the router never branches on it itself.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly bool isPermanent;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly bool isNormal;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.engineering.EntityHeaderProperties headerProperties;
			
			/// <summary>
			/// A router holds one set of flags, so all figures routed through it, including every
			/// member of a composite, get the same isPermanent, isNormal and headerProperties.
			/// </summary>
			public NewPrimitiveRouter(SketchXYZSession owner, bool isPermanent, bool isNormal, com.renvonix.engineering.EntityHeaderProperties headerProperties)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.isPermanent = isPermanent;
				this.isNormal = isNormal;
				this.headerProperties = headerProperties;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			override public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent axis holder to a reference axis
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DependentAxisChangeItem:com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// Used only for the notes; the link itself is kept by referenceAxis.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IAxisHolderXYZ axisHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferenceAxisXYZ referenceAxis;
			
			/// <summary>
			/// The reference axis comes first, then the holder that depends on it.
			/// </summary>
			public DependentAxisChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferenceAxisXYZ referenceAxis, com.renvonix.geometry.IAxisHolderXYZ axisHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referenceAxis = referenceAxis;
				this.axisHolder = axisHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Links the holder to the axis, then posts an add note. The note names the
				// reference axis, not the holder.
				referenceAxis.addDependentAxis(axisHolder);
				session.getObservationContext().newAddNote(referenceAxis, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Exact reverse of apply: unlinks the same holder and posts a remove note on the
				// axis. Unapply makes no check that apply ran or that the holder is currently
				// linked.
				referenceAxis.removeDependentAxis(axisHolder);
				session.getObservationContext().newRemoveNote(referenceAxis, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent normal axis holder to a reference plane
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DependentNormalAxisHolderChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IAxisHolderXYZ axisHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferencePlaneXYZ referencePlane;
			
			/// <summary>
			/// The reference plane comes first, then the holder that depends on it.
			/// </summary>
			public DependentNormalAxisHolderChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferencePlaneXYZ referencePlane, com.renvonix.geometry.IAxisHolderXYZ axisHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referencePlane = referencePlane;
				this.axisHolder = axisHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Registers the holder through addDependentNormalAxisHolder, which is a different
				// call from the addDependentPlaneHolder used by PlanePlaneHolderChangeItem on the
				// same kind of plane.
				referencePlane.addDependentNormalAxisHolder(axisHolder);
				session.getObservationContext().newAddNote(referencePlane, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Removes through the matching normal-axis call and posts a remove note on the
				// plane.
				referencePlane.removeDependentNormalAxisHolder(axisHolder);
				session.getObservationContext().newRemoveNote(referencePlane, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent point holder to a reference point
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DependentPointChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IPointHolderXYZ pointHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferencePointXYZ referencePoint;
			
			/// <summary>
			/// The reference point comes first, then the holder that depends on it.
			/// </summary>
			public DependentPointChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferencePointXYZ referencePoint, com.renvonix.geometry.IPointHolderXYZ pointHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referencePoint = referencePoint;
				this.pointHolder = pointHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Links the point holder to the reference point, then posts an add note that names
				// the reference point.
				referencePoint.addDependentPoint(pointHolder);
				session.getObservationContext().newAddNote(referencePoint, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Reverses apply with removeDependentPoint and posts a remove note on the same
				// reference point.
				referencePoint.removeDependentPoint(pointHolder);
				session.getObservationContext().newRemoveNote(referencePoint, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent radius holder to a reference circle
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DependentRadiusHolderChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			/// <summary>
			/// The dependent is a double value holder rather than a geometric holder.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IDoubleValueHolder radiusHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferenceCircleXYZ referenceCircle;
			
			public DependentRadiusHolderChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferenceCircleXYZ referenceCircle, com.renvonix.geometry.IDoubleValueHolder radiusHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referenceCircle = referenceCircle;
				this.radiusHolder = radiusHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Uses the same reference circle type as CirclePlaneHolderChangeItem, but goes
				// through addDependentRadiusHolder. The add note names the circle.
				referenceCircle.addDependentRadiusHolder(radiusHolder);
				session.getObservationContext().newAddNote(referenceCircle, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Undo unlinks the radius holder and posts a remove note on the circle.
				referenceCircle.removeDependentRadiusHolder(radiusHolder);
				session.getObservationContext().newRemoveNote(referenceCircle, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent plane holder to a reference circle
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CirclePlaneHolderChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IPlaneHolderXYZ planeHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferenceCircleXYZ referenceCircle;
			
			public CirclePlaneHolderChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferenceCircleXYZ referenceCircle, com.renvonix.geometry.IPlaneHolderXYZ planeHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referenceCircle = referenceCircle;
				this.planeHolder = planeHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Adds the plane holder to the circle through addDependentPlaneHolder, then posts
				// an add note that names the circle.
				referenceCircle.addDependentPlaneHolder(planeHolder);
				session.getObservationContext().newAddNote(referenceCircle, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Undo removes the plane holder from the circle and posts a remove note.
				referenceCircle.removeDependentPlaneHolder(planeHolder);
				session.getObservationContext().newRemoveNote(referenceCircle, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent plane holder to a reference plane
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class PlanePlaneHolderChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IPlaneHolderXYZ planeHolder;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferencePlaneXYZ referencePlane;
			
			public PlanePlaneHolderChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferencePlaneXYZ referencePlane, com.renvonix.geometry.IPlaneHolderXYZ planeHolder)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referencePlane = referencePlane;
				this.planeHolder = planeHolder;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Same plane holder type as CirclePlaneHolderChangeItem, but the owner is a
				// reference plane; the add note names that plane.
				referencePlane.addDependentPlaneHolder(planeHolder);
				session.getObservationContext().newAddNote(referencePlane, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Undo removes the plane holder from the plane and posts a remove note.
				referencePlane.removeDependentPlaneHolder(planeHolder);
				session.getObservationContext().newRemoveNote(referencePlane, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> ChangeItem that adds a dependent B-spline curve to a reference B-spline curve
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DependentBSplineCurveChangeItem:com.renvonix.utils.ChangeItem
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.geometry.IBSplineCurve bSplineCurve;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly com.renvonix.constraint.IReferenceBSplineCurveXYZ referenceBSplineCurve;
			
			public DependentBSplineCurveChangeItem(SketchXYZSession owner, com.renvonix.constraint.IReferenceBSplineCurveXYZ referenceBSplineCurve, com.renvonix.geometry.IBSplineCurve bSplineCurve)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.referenceBSplineCurve = referenceBSplineCurve;
				this.bSplineCurve = bSplineCurve;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementApply()
			{
				// Adds the curve to the reference curve's dependents, then posts an add note that
				// names the reference curve.
				referenceBSplineCurve.addDependentBSplineCurveXYZ(bSplineCurve);
				session.getObservationContext().newAddNote(referenceBSplineCurve, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public System.Object implementUnapply()
			{
				// Undo removes the same curve and posts a remove note on the reference curve.
				referenceBSplineCurve.removeDependentBSplineCurveXYZ(bSplineCurve);
				session.getObservationContext().newRemoveNote(referenceBSplineCurve, session.getObservationNoteParent());
				return null;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> New item that adds a primitive to the sketch or to the temporary primitives,
		/// optionally fixing its reference figures
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class NewPrimitiveItem:com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// Places the primitive in one of four spots chosen by the two flags: permanent and
			/// normal go to sketch.addNormalPrimitive, permanent and not normal to
			/// addConstructionPrimitive, and non-permanent primitives to temporaryNormalPrimitives
			/// or temporaryConstructionPrimitives. For example, isPermanent false with isNormal
			/// true lands in temporaryNormalPrimitives. Fixing happens after placement, and the add
			/// note is posted last.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public void  implementNew()
			{
				if (isPermanent)
				{
					if (isNormal)
					{
						session.sketch.addNormalPrimitive(primitive);
					}
					else
					{
						session.sketch.addConstructionPrimitive(primitive);
					}
					
				}
				else
				{
					if (isNormal)
					{
						// The first argument to add is the primitive's primary reference figure
						// and the second is the primitive.
						session.temporaryNormalPrimitives.add(primitive.getPrimaryReferenceFigure(), primitive);
					}
					else
					{
						session.temporaryConstructionPrimitives.add(primitive.getPrimaryReferenceFigure(), primitive);
					}
				}
				
				// fix receives isPermanent, so the reference figures of a temporary primitive are
				// fixed with false and those of a permanent one with true.
				if (fixReferences)
				{
					com.fenvovio.jgl.Sequence v = primitive.getReferenceFigures();
					// advance sits at the end of the loop body; without it the loop would read the
					// same figure forever.
					for (com.fenvovio.jgl.ForwardIterator it = v.start(); !it.atEnd(); )
					{
						com.renvonix.constraint.IReferenceFigureXYZ pr = (com.renvonix.constraint.IReferenceFigureXYZ) it.get();
						pr.fix(isPermanent);
						it.advance();
					}
				}
				
				session.getObservationContext().newAddNote(primitive, session.getObservationNoteParent());
			}
			
			/// <summary>
			/// Undoes implementNew in reverse: reference figures are unfixed first, then the
			/// primitive leaves the sketch, and the remove note comes last. The returned Restorer
			/// is what implementRestore later replays; for permanent primitives it comes from the
			/// sketch's remove call.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public com.renvonix.utils.Restorer implementRemove()
			{
				com.fenvovio.jgl.Sequence v;
				com.fenvovio.jgl.ForwardIterator it;
				if (fixReferences)
				{
					v = primitive.getReferenceFigures();
					for (it = v.start(); !it.atEnd(); )
					{
						com.renvonix.constraint.IReferenceFigureXYZ pr = (com.renvonix.constraint.IReferenceFigureXYZ) it.get();
						pr.unfix();
						it.advance();
					}
				}
				
				com.renvonix.utils.Restorer rr = null;
				if (isPermanent)
				{
					if (isNormal)
					{
						rr = session.sketch.removeNormalPrimitive(primitive);
					}
					else
					{
						rr = session.sketch.removeConstructionPrimitive(primitive);
					}
					
				}
				else
				{
					// For temporary primitives the restorer is a TemporaryPrimitiveRestorer tied
					// to this item.
					rr = new TemporaryPrimitiveRestorer(this);
				}
				
				session.getObservationContext().newRemoveNote(primitive, session.getObservationNoteParent());
				return rr;
			}
			
			/// <summary>
			/// Fixes references before calling restorer.restore, the reverse of implementRemove's
			/// unfix-then-remove order, then posts a fresh add note. The restorer passed in is
			/// expected to be the one implementRemove returned for this item.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public void  implementRestore(com.renvonix.utils.Restorer restorer)
			{
				if (fixReferences)
				{
					com.fenvovio.jgl.Sequence v = primitive.getReferenceFigures();
					for (com.fenvovio.jgl.ForwardIterator it = v.start(); !it.atEnd(); )
					{
						com.renvonix.constraint.IReferenceFigureXYZ pr = (com.renvonix.constraint.IReferenceFigureXYZ) it.get();
						pr.fix(isPermanent);
						it.advance();
					}
				}
				
				restorer.restore();
				session.getObservationContext().newAddNote(primitive, session.getObservationNoteParent());
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32)]
			[com.ms.vjsharp.cor.InnerAttribute]
			public partial class TemporaryPrimitiveRestorer:com.renvonix.utils.Restorer
			{
				override public void  restore()
				{
				}
				[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession.NewPrimitiveItem item;
				
				public TemporaryPrimitiveRestorer(SketchXYZSession.NewPrimitiveItem owner)
				{
					item = owner;
					if (owner == null)
					{
						com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
					}
				}
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				override public System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
			}
			/// <summary>
			/// Owns the sketch and both temporary maps that this item writes to.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private SketchXYZSession session;
			/// <summary>
			/// Chooses between the normal and construction destinations.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly bool isNormal;
			/// <summary>
			/// When true, every reference figure of the primitive is fixed on add and restore and
			/// unfixed on remove.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly bool fixReferences;
			/// <summary>
			/// Chooses the sketch when true or a temporary map when false, and is also the value
			/// passed to fix.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly bool isPermanent;
			[com.ms.vjsharp.cor.JavaFlags(16)]public readonly FigurePrimitiveXYZ primitive;
			
			/// <summary>
			/// The argument order differs from the fields: isPermanent, isNormal, primitive, then
			/// fixReferences.
			/// </summary>
			public NewPrimitiveItem(SketchXYZSession owner, bool isPermanent, bool isNormal, FigurePrimitiveXYZ primitive, bool fixReferences)
			{
				session = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.isPermanent = isPermanent;
				this.isNormal = isNormal;
				this.primitive = primitive;
				this.fixReferences = fixReferences;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			virtual public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			override public System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}

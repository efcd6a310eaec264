/*
 * Replaces a line, circular arc or elliptical arc with a copy whose start or end sits at a given
 * intersection with a target primitive. addExtension stores the request in instance fields and
 * gives the source figure to a router that holds one connector per figure type. The connector
 * calls the matching private extension method, which reads those fields and builds the new
 * primitive. That method then moves the constraints and ID across, removes the source and
 * re-evaluates the definition. The lock in addExtension keeps another call from overwriting the
 * shared fields while a request runs.
 */
namespace com.renvonix.engineering.server
{
	using System;
	using java.lang;
	using com.renvonix.constraint;
	using com.renvonix.geometry;
	using com.renvonix.constraint.server;
	using com.renvonix.utils;
	
	/// <summary>
	/// Holds the state of a single extension request between addExtension and the connector it
	/// dispatches to, so the fields are only meaningful during that call.
	/// </summary>
	public class ExtensionConsort
	{
		/// <summary>
		/// Registers the three connectors by figure class, so only line, circular-arc and
		/// elliptical-arc sources have a registered handler.
		/// </summary>
		public ExtensionConsort(BlockDefinitionSession session)
		{
			this.router = new Router();
			this.isSpline = false;
			this.lineConnector = new ExtensionConsort.LineConnector(this);
			this.circularArcConnector = new ExtensionConsort.CircularArcConnector(this);
			this.ellipticalArcConnector = new ExtensionConsort.EllipticalArcConnector(this);
			this.session = session;
			router.registerConnector(Class.FromType(typeof(LineUV)), lineConnector);
			router.registerConnector(Class.FromType(typeof(CircularArcUV)), circularArcConnector);
			router.registerConnector(Class.FromType(typeof(EllipticalArcUV)), ellipticalArcConnector);
		}
		
		public virtual void  addExtension(BlockPrimitive source, BlockPrimitive target, PointUV intersection, int indicator)
		{
			lock (this)
			{
				// Fields must be set before routing, because the extension methods take no
				// arguments and read source, target, intersection and indicator from the instance.
				initialize(source, target, intersection, indicator);
				router.execute(source.getFigure(), null);
			}
		}
		
		private void  circularArcExtension()
		{
			// Both references are captured before the source is removed and are handed to
			// evaluateExtension at the end.
			ReferenceFigureUV sourceReference = source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetReference = target.getPrimaryReferenceFigureLocal();
			FigureUV figure = source.getFigure();
			PointUV intersection = getIntersection();
			
			ReferencePointUV point1 = null;
			ReferencePointUV point2 = null;
			
			
			if (this.indicator == ExtensionConsort.EXTENSION_FROM_START)
			{
				point1 = getRefPointFromTarget(intersection);
				point2 = source.getReferencePointLocal(figure.getEnd());
				// A spline target gets no coincident constraint; the new endpoint is still placed
				// at the intersection.
				if (!(isSpline))
				{
					session.recordConstrainCoincident(point1, intersection, targetReference, intersection);
				}
			}
			else
			{
				point1 = source.getReferencePointLocal(figure.getStart());
				point2 = getRefPointFromTarget(intersection);
				if (!(isSpline))
				{
					session.recordConstrainCoincident(point2, intersection, targetReference, intersection);
				}
			}
			
			// Centre and rotation direction come from the old figure, so the new arc keeps the
			// same circle and direction and changes only its end.
			ReferencePointUV center = session.newReferencePointLocal(figure.getCentroid());
			
			
			BlockPrimitive arc = (BlockPrimitive) session.newCircularArcPrimitive(center, point1, point2, ((CircularArcUV) figure).isRightHandRule(), true, false, source.getHeaderProperties());
			
			// Must run before deletePrimitive, because it reads the constraints and ID from the
			// primitive about to be removed.
			copyPrimaryConstraints(source, arc);
			deletePrimitive(source);
			
			evaluateExtension(sourceReference, targetReference);
		}
		
		/// <summary>
		/// The new primitive gets the source's ID as well as its primary constraints, so it takes
		/// over the removed primitive's identity.
		/// </summary>
		private void  copyPrimaryConstraints(BlockPrimitive sourcePrimitive, BlockPrimitive targetPrimitive)
		{
			session.copyPrimaryConstraints(sourcePrimitive, targetPrimitive);
			targetPrimitive.setID(sourcePrimitive.getID());
		}
		
		private void  deletePrimitive(BlockPrimitive sourcePrimitive)
		{
			// the extended primitive replaces the old one, so the old one is removed
			session.removePrimitives(new com.fenvovio.jgl.Array(1, sourcePrimitive), true, true);
		}
		
		/// <summary>
		/// Same flow as circularArcExtension, but the centre and both radius points are also
		/// rebuilt from the old figure so the ellipse shape is kept.
		/// </summary>
		private void  ellipticalArcExtension()
		{
			ReferenceFigureUV sourceReference = this.source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetReference = this.target.getPrimaryReferenceFigureLocal();
			FigureUV figure = this.source.getFigure();
			PointUV intersection = getIntersection();
			ReferencePointUV point1 = null;
			ReferencePointUV point2 = null;
			
			if (this.indicator == ExtensionConsort.EXTENSION_FROM_START)
			{
				point1 = getRefPointFromTarget(intersection);
				point2 = source.getReferencePointLocal(figure.getEnd());
				if (!(isSpline))
				{
					session.recordConstrainCoincident(point1, intersection, targetReference, intersection);
				}
			}
			else
			{
				point1 = source.getReferencePointLocal(figure.getStart());
				point2 = getRefPointFromTarget(intersection);
				if (!(isSpline))
				{
					session.recordConstrainCoincident(point2, intersection, targetReference, intersection);
				}
			}
			
			ReferencePointUV center = session.newReferencePointLocal(figure.getCentroid());
			ReferencePointUV majorRadius = session.newReferencePointLocal(((EllipticalFigureUV) figure).getMajorRadiusPoint());
			ReferencePointUV minorRadius = session.newReferencePointLocal(((EllipticalFigureUV) figure).getMinorRadiusPoint());
			
			
			BlockPrimitive arc = (BlockPrimitive) session.newEllipticalArcPrimitive(center, majorRadius, minorRadius, point1, point2, ((EllipticalArcUV) figure).isRightHandRule(), true, false, source.getHeaderProperties());
			
			copyPrimaryConstraints(source, arc);
			deletePrimitive(source);
			
			evaluateExtension(sourceReference, targetReference);
		}
		
		/// <summary>
		/// Both references are fixed only for the minimum-definition pass and released before the
		/// full evaluateDefinition pass, which runs with them free.
		/// </summary>
		private void  evaluateExtension(ReferenceFigureUV sourceReference, ReferenceFigureUV targetReference)
		{
			sourceReference.fix();
			targetReference.fix();
			session.evaluateMinimumDefinition();
			sourceReference.unfix();
			targetReference.unfix();
			session.evaluateDefinition();
		}
		private PointUV getIntersection()
		{
			return intersection;
		}
		/// <summary>
		/// Reuses the target's own reference point at this location when it has one, so the new
		/// endpoint shares it; otherwise it creates a new local point.
		/// </summary>
		private ReferencePointUV getRefPointFromTarget(PointUV point)
		{
			ReferencePointUV jreturn = target.getReferencePointLocal(point);
			if (jreturn == null)
			{
				jreturn = session.newReferencePointLocal(point);
			}
			return jreturn;
		}
		
		/// <summary>
		/// isSpline is set on every call, so a spline flag from an earlier request does not carry
		/// over.
		/// </summary>
		private void  initialize(BlockPrimitive source, BlockPrimitive target, PointUV intersection, int indicator)
		{
			this.indicator = indicator;
			this.intersection = intersection;
			this.source = source;
			this.target = target;
			if (target.getFigure() is SplineUV)
			{
				isSpline = true;
			}
			else
			{
				isSpline = false;
			}
		}
		private void  lineExtension()
		{
			ReferenceFigureUV sourceReference = this.source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetReference = this.target.getPrimaryReferenceFigureLocal();
			PointUV intersection = getIntersection();
			FigureUV sourceFigure = source.getFigure();
			ReferencePointUV sourcePoint1 = null;
			ReferencePointUV sourcePoint2 = null;
			
			if (this.indicator == ExtensionConsort.EXTENSION_FROM_START)
			{
				sourcePoint1 = getRefPointFromTarget(intersection);
				sourcePoint2 = source.getReferencePointLocal(sourceFigure.getEnd());
				if (!(isSpline))
				{
					session.recordConstrainCoincident(sourcePoint1, intersection, targetReference, intersection);
				}
			}
			else
			{
				sourcePoint1 = source.getReferencePointLocal(sourceFigure.getStart());
				sourcePoint2 = getRefPointFromTarget(intersection);
				if (!(isSpline))
				{
					session.recordConstrainCoincident(sourcePoint2, intersection, targetReference, intersection);
				}
			}
			
			
			// The line gets a copy of the source's header properties, whereas the arc methods pass
			// the source's properties object itself.
			BlockPrimitive newPrimitive = (BlockPrimitive) session.newLinePrimitive(sourcePoint1, sourcePoint2, true, false, source.getHeaderProperties().copy());
			
			copyPrimaryConstraints(source, newPrimitive);
			deletePrimitive(source);
			
			evaluateExtension(sourceReference, targetReference);
		}
		/// <summary>
		/// Any indicator value other than this one is treated as extending the end point.
		/// </summary>
		public const int EXTENSION_FROM_START = 1;
		private BlockDefinitionSession session;
		private BlockPrimitive source;
		private BlockPrimitive target;
		private int indicator;
		private PointUV intersection;
		private Router router;
		private bool isSpline;
		private IRouteConnector lineConnector;
		private IRouteConnector circularArcConnector;
		private IRouteConnector ellipticalArcConnector;
		
		
		/// <summary>
		/// Router callback that sends the dispatch to lineExtension on the owning instance; the
		/// instance and argument passed to execute are not used.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class LineConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void  execute(object instance, object argument)
			{
				this.owner.lineExtension();
			}
			public LineConnector(ExtensionConsort owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private ExtensionConsort owner;
		}
		
		/// <summary>
		/// Router callback for circular-arc sources; it relies on the owner's fields that
		/// addExtension has already set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class CircularArcConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void  execute(object instance, object argument)
			{
				this.owner.circularArcExtension();
			}
			public CircularArcConnector(ExtensionConsort owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private ExtensionConsort owner;
		}
		
		/// <summary>
		/// Router callback for elliptical-arc sources; it relies on the owner's fields that
		/// addExtension has already set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class EllipticalArcConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void  execute(object instance, object argument)
			{
				this.owner.ellipticalArcExtension();
			}
			public EllipticalArcConnector(ExtensionConsort owner)
			{
				this.owner = owner;
				if (owner == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private ExtensionConsort owner;
		}
	}
}

/*
 * Dispatches trim requests to a trimmer for a specific curve kind. The constructor builds one
 * trimmer per curve kind, all sharing the block definition session, and registers one connector
 * per figure class with a Router. addTrim packs its inputs into TrimSolutionData and routes them
 * through the source's figure. Each connector ignores the routed instance and hands that data to
 * its consort's matching trimmer. addTrim is synchronized on the instance, so concurrent trims on
 * one consort run one at a time.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	 
	public class TrimConsort
	{
		/// <summary>
		/// Keyed by figure class through the registrations in the constructor.
		/// </summary>
		private Router router;
		private BlockDefinitionSession session;
		
		private LineTrimmer lineTrimmer;
		private CircleTrimmer circleTrimmer;
		private CircularArcTrimmer circularArcTrimmer;
		private EllipseTrimmer ellipseTrimmer;
		private EllipticalArcTrimmer ellipticalArcTrimmer;
		private SplineTrimmer splineTrimmer;
		private BSplineTrimmer bSplineTrimmer;
		
		/// <summary>
		/// Connectors are built before the trimmers, but they read the trimmer fields only when
		/// execute runs, so the trimmers only need to be in place before the first addTrim.
		/// </summary>
		private IRouteConnector lineConnector;
		private IRouteConnector circleConnector;
		private IRouteConnector ellipseConnector;
		private IRouteConnector circularArcConnector;
		private IRouteConnector ellipticalArcConnector;
		private IRouteConnector splineConnector;
		private IRouteConnector bSplineConnector;
		
		
		public TrimConsort(BlockDefinitionSession session) 
		{
			lineConnector = new LineConnector(this);
			circleConnector = new CircleConnector(this);
			ellipseConnector = new EllipseConnector(this);
			circularArcConnector = new CircularArcConnector(this);
			ellipticalArcConnector = new EllipticalArcConnector(this);
			splineConnector = new SplineConnector(this);
			bSplineConnector = new BSplineConnector(this);
			
			this.router = new Router();
			this.session = session;
			this.lineTrimmer = new LineTrimmer(session);
			this.circleTrimmer = new CircleTrimmer(session);
			this.circularArcTrimmer = new CircularArcTrimmer(session);
			this.ellipseTrimmer = new EllipseTrimmer(session);
			this.ellipticalArcTrimmer = new EllipticalArcTrimmer(session);
			this.splineTrimmer = new SplineTrimmer(session);
			this.bSplineTrimmer = new BSplineTrimmer(session);
			
			// Seven figure classes each map to their own connector. Adding a curve kind takes a
			// trimmer field, a connector class and a registration here.
			router.registerConnector(java.lang.Class.FromType(typeof(LineUV)), lineConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(CircleUV)), circleConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(EllipseUV)), ellipseConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(CircularArcUV)), circularArcConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcUV)), ellipticalArcConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(SplineUV)), splineConnector);
			router.registerConnector(java.lang.Class.FromType(typeof(BSplineCurveUV)), bSplineConnector);
		}
		
		/// <summary>
		/// Synchronized locks on this TrimConsort instance, so it serializes calls across threads
		/// that share one consort.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addTrim(BlockPrimitive source, Sequence intersections, Sequence indexes, Sequence parameters, PointUV indicator, int caseNumber)
		{
			// The source's figure is the routing key, and TrimSolutionData carries the source,
			// intersections, indexes, parameters and case number.
			router.execute(source.getFigure(), new TrimSolutionData(source, intersections, indexes, parameters, caseNumber));
		}
		
		/// <summary>
		/// Nested inside TrimConsort, so it can read the consort's private trimmer fields.
		/// </summary>
		public class LineConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public LineConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// The argument must be a TrimSolutionData, or the cast throws
				// InvalidCastException.
				consort.lineTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class CircleConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public CircleConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Same pattern as LineConnector, sending the data to the circle trimmer.
				consort.circleTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class EllipseConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public EllipseConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Sends the data to the ellipse trimmer.
				consort.ellipseTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class CircularArcConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public CircularArcConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Sends the data to the circular arc trimmer, which is kept apart from the
				// full-circle one.
				consort.circularArcTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class EllipticalArcConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public EllipticalArcConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Sends the data to the elliptical arc trimmer.
				consort.ellipticalArcTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class SplineConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public SplineConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Sends the data to the spline trimmer, registered for SplineUV.
				consort.splineTrimmer.trim((TrimSolutionData) argument);
			}
		}
		
		public class BSplineConnector : IRouteConnector
		{
			private TrimConsort consort;
			
			public BSplineConnector(TrimConsort consort)
			{
				this.consort = consort;
			}
			
			public virtual void  execute(System.Object instance, System.Object argument)
			{
				// Sends the data to the B-spline trimmer, registered for BSplineCurveUV rather
				// than SplineUV.
				consort.bSplineTrimmer.trim((TrimSolutionData) argument);
			}
		}
	}
}

/*
 * Works out how a picked curve in a block definition would be cut at its intersections with the
 * other display and guide primitives, and passes the result to the session on commit. checkTrim
 * gathers every intersection of the source figure as TrimIteratorTriplets, caching them per
 * primitive until the next activation or deactivation. It then wraps them in a TrimIterator with
 * the pick point and lets the Router dispatch on the figure's class to one of seven nested
 * connectors. Each connector adds the chosen cut triplets to the iterator and sets a case number.
 * Most use 0 for cuts on both sides, 1 for the start side only, 2 for the end side only and 3 for
 * no usable cut. The getSolution accessors read that iterator, and commitPendingChanges hands it
 * to the session and resets the state.
 */
using System.ComponentModel;

using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.engineering.client
{
	public class TrimMediator : BlockIntersectionMediator
	{
		/// <summary>
		/// Set true only when checkTrim reaches a solution. Cleared at the start of each check and
		/// on commit, and canCommit returns it as is.
		/// </summary>
		private bool canTrim;
		/// <summary>
		/// Case number copied from the iterator at the end of checkTrim. commitPendingChanges
		/// passes this copy to the session.
		/// </summary>
		private int caseNumber;
		/// <summary>
		/// Asked by the line, spline and B-spline connectors for the domain of each intersection
		/// point on the other figure. Only points reported as domain 0 can become cuts.
		/// </summary>
		private DomainFinder domainFinder;
		private IBlockPrimitive sourcePrimitive;
		/// <summary>
		/// Copy of the last pick point. It becomes the iterator's indicator and is passed to the
		/// session on commit.
		/// </summary>
		private PointUV helperPoint;
		private Router selectionRouter;
		private TrimIterator solution;
		/// <summary>
		/// Cache from source primitive to its triplet sequence. It saves recomputing every
		/// intersection when the same primitive is checked again, and onActivate and onDeactivate
		/// empty it.
		/// </summary>
		private HashMap primitiveToTripletsMap;
		private IRouteConnector lineConnector;
		private IRouteConnector circleConnector;
		private IRouteConnector ellipseConnector;
		private IRouteConnector circularArcConnector;
		private IRouteConnector ellipticalArcConnector;
		private IRouteConnector splineConnector;
		private IRouteConnector bSplineConnector;

		public TrimMediator(BlockDefinitionContext context) : base(context)
		{
			this.domainFinder = new DomainFinder();
			this.selectionRouter = new Router();
			this.solution = null;
			this.primitiveToTripletsMap = new HashMap();

			// One connector per curve type. Each holds this mediator so it can reach domainFinder
			// and isNeighborhood.
			this.lineConnector							= new AnonymousLineConnector(this);
			this.circleConnector						= new AnonymousCircleConnector(this);
			this.ellipseConnector						= new AnonymousEllipseConnector(this);
			this.circularArcConnector					= new AnonymousCircularArcConnector(this);
			this.ellipticalArcConnector					= new AnonymousEllipticalArcConnector(this);
			this.splineConnector						= new AnonymousSplineConnector(this);
			this.bSplineConnector						= new AnonymousBSplineConnector(this);
			


			// Maps each figure class to its connector. selectionRouter.execute in checkTrim picks
			// the connector from the figure's class, so a figure whose class is not in this list
			// gets no trim logic from this mediator.
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(LineUV))			, this.lineConnector						);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(CircleUV))			, this.circleConnector						);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(EllipseUV))		, this.ellipseConnector						);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(CircularArcUV))	, this.circularArcConnector					);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcUV))	, this.ellipticalArcConnector				);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(SplineUV))			, this.splineConnector						);
			this.selectionRouter.registerConnector(java.lang.Class.FromType(typeof(BSplineCurveUV))	, this.bSplineConnector						);

		}


		public override bool canCommit()
		{
			return canTrim;
		}

		/// <summary>
		/// Computes a trim preview for the primitive under the pick point. It must run before
		/// commitPendingChanges, which reads sourcePrimitive, solution and caseNumber set here.
		/// </summary>
		public virtual void checkTrim(IBlockPrimitive primitive, PointUV point)
		{
			canTrim = false;

			// Driven primitives are left untouched, with canTrim false. solution and
			// sourcePrimitive keep their values from any earlier check, so the getSolution
			// accessors still answer for that one.
			if (primitive.isDriven())
				return;

			BlockDefinitionContext context = getContext();
			helperPoint = new PointUV(point.u, point.v);
			
			if (helperPoint != null)
			{
				// sourcePrimitive must be assigned before getTrimIteratorTriplets runs, because
				// that method passes the field to setTarget.
				sourcePrimitive = primitive;
				FigureUV sourceFigure = sourcePrimitive.getFigure();
				Sequence iteratorTriplets = (Sequence) this.primitiveToTripletsMap.get(sourcePrimitive);
				if (iteratorTriplets == null)
				{
					iteratorTriplets = getTrimIteratorTriplets(sourceFigure);
					if (iteratorTriplets != null)
					{
						this.primitiveToTripletsMap.add(sourcePrimitive, iteratorTriplets);
					}
				}
				// The iterator starts from all triplets of the source figure. The connector run by
				// the router then adds the chosen cut triplets to it and sets its case number.
				solution = new TrimIterator(context, sourceFigure, iteratorTriplets, helperPoint);
				this.selectionRouter.execute(sourceFigure, solution);
				caseNumber = solution.getCaseNumber();
				// canTrim becomes true whatever case the connector chose, including case 3.
				canTrim = true;
			}
		}

		/// <summary>
		/// Guards every getSolution accessor below except getIndexes. Those accessors return 0,
		/// null or false until checkTrim has built a solution.
		/// </summary>
		public virtual bool canQuerySolution()
		{
			return (solution != null);
		}

		public virtual Sequence getIndexes()
		{
			return solution.getTrimIndexes();
		}

		public virtual int getSolutionCaseNumber()
		{
			return !canQuerySolution() ? 0 : solution.getCaseNumber();
		}

		public virtual Pair getSolutionEndPair()
		{
			return !canQuerySolution() ? null : solution.getEndTriplet().getPair();
		}

		public virtual FigureUV getSolutionFigure()
		{
			return !canQuerySolution() ? null : solution.getFigure();
		}

		public virtual PointUV getSolutionIndicator()
		{
			return !canQuerySolution() ? null : solution.getIndicator();
		}

		public virtual Sequence getPreviewIntersections()
		{
			return !canQuerySolution() ? null : solution.getIntersectionsForPreview();
		}

		public virtual Sequence getSolutionIntersections()
		{
			return !canQuerySolution() ? null : solution.getTrimIntersections();
		}

		public virtual Pair getSolutionStartPair()
		{
			return !canQuerySolution() ? null : solution.getStartTriplet().getPair();
		}

		public virtual bool isSolutionRightHanded()
		{
			return !canQuerySolution() ? false : solution.isRightHanded();
		}

		/// <summary>
		/// Trim data goes to the session in this order: intersections, indexes, parameters, pick
		/// point, case number. onActivate then drops the solution, source and cache, so another
		/// commit needs a new checkTrim first.
		/// </summary>
		public override void commitPendingChanges()
		{
			canTrim = false;
			getContext().clearSelection();
            getSession().addTrim(sourcePrimitive, solution.getTrimIntersections(), solution.getTrimIndexes(), solution.getTrimParameters(), helperPoint, caseNumber);
			onActivate();
		}

		/// <summary>
		/// Resets the per-activation state. Without the cache clear, triplets computed against
		/// earlier geometry would be reused for the same primitive.
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();
			solution = null;
			sourcePrimitive = null;
			primitiveToTripletsMap.clear();
		}

		public override void onDeactivate()
		{
			base.onDeactivate();
			solution = null;
			primitiveToTripletsMap.clear();
			sourcePrimitive = null;
		}

		/// <summary>
		/// Builds the candidate cut list for sourceFigure by intersecting sourcePrimitive with
		/// every display and guide primitive in the definition. Each candidate pairs the
		/// intersection point with the other figure and keeps the first-side index and parameter
		/// that the spline and B-spline connectors compare against the pick.
		/// </summary>
		private Sequence getTrimIteratorTriplets(FigureUV sourceFigure)
		{
			Sequence primitiveSequence = getContext().getDefinition().getDisplayPrimitives();

			/// Need to consider guide geometry as well
			Copying.copy(getContext().getDefinition().getGuidePrimitives(), primitiveSequence);

			/// We don't want to use vectors anymore - privileged JRE is REQUIRED
			/// Use arrays instead
			
			Sequence resultSequence = new Array();

			ForwardIterator pt = primitiveSequence.start();
			while (!pt.atEnd())
			{
				IBlockPrimitive currentPrimitive = (IBlockPrimitive) pt.nextElement();				
				// Any primitive whose figure equals the source figure is skipped, so a curve is
				// never intersected with itself.
				if (!sourceFigure.Equals(currentPrimitive.getFigure()))
				{
					// setTarget must come before findIntersectionPoints, which works on the pair
					// set here. Source first, other primitive second.
					setTarget(sourcePrimitive, currentPrimitive);
					IntersectionHolderUV holder = findIntersectionPoints(false);
					/// need to check if intersection exists
					/// otherwise this could result in nullref invokation
					/// the exception will be consumed by the 'System'
					/// i.e. invisible to users, but could cause
					/// potential problems with memories/files/etc..
					Sequence nextSequence = holder.getTriplets();
					if (nextSequence != null)
					{
						ForwardIterator pa = nextSequence.start();
						while (!pa.atEnd())
						{
							// Each IntersectionTriplet is read with get and the iterator is moved
							// with advance, unlike the outer loop, which moves with nextElement.
							IntersectionTriplet nextPair = (IntersectionTriplet) pa.get();
							Pair newPair = new Pair(nextPair.getIntersection(), currentPrimitive.getFigure());
							// The pair's first element is the intersection point and its second
							// the other figure. The connectors cast them back to PointUV and
							// FigureUV in that order.
							resultSequence.add(new TrimIteratorTriplet(newPair, nextPair.getFirstIndex(), nextPair.getFirstParameter()));
							pa.advance();
						}
					}
				}
			}
			return (Sequence) resultSequence.MemberwiseClone();
		}

		/// <summary>
		/// True when the point is within 0.000001 of the triplet's intersection point, measured as
		/// plain distance in UV.
		/// </summary>
		private bool isNeighborhood(PointUV point, TrimIteratorTriplet triplet)
		{
			return point.distance((PointUV) triplet.getPair().first) < 0.000001;
		}

		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), JavaFlags(32), InnerAttribute]
		public class AnonymousCircularArcConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private TrimMediator _enclosing;
			public AnonymousCircularArcConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Relies on findArcEndPoints to fill the iterator's start and end triplets around the
			/// indicator. A cut that lies on one of the arc's own end points is discarded.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				TrimIteratorTriplet startTriplet = null;
				TrimIteratorTriplet endTriplet = null;
				CircularArcUV circularArcUV = (CircularArcUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				PointUV indicator = trimIterator.getIndicator();
				trimIterator.findArcEndPoints(indicator, circularArcUV);

				// Standard Trim
				bool trimStartNeighborhood = false;
				bool trimEndNeighborhood = false;
				// For a right-handed result the iterator's start and end triplets are swapped.
				// Each is then tested against the opposite arc end: the iterator's start against
				// the arc end, the iterator's end against the arc start.
				if (trimIterator.isRightHanded())
				{
					endTriplet = trimIterator.getStartTriplet();
					startTriplet = trimIterator.getEndTriplet();
					if (endTriplet != null)
					{
						trimEndNeighborhood = this._enclosing.isNeighborhood(circularArcUV.getStart(), endTriplet);
					}
					if (startTriplet != null)
					{
						trimStartNeighborhood = this._enclosing.isNeighborhood(circularArcUV.getEnd(), startTriplet);
					}
				}
				else
				{
					startTriplet = trimIterator.getStartTriplet();
					endTriplet = trimIterator.getEndTriplet();
					if (startTriplet != null)
					{
						trimStartNeighborhood = this._enclosing.isNeighborhood(circularArcUV.getStart(), startTriplet);
					}
					if (endTriplet != null)
					{
						trimEndNeighborhood = this._enclosing.isNeighborhood(circularArcUV.getEnd(), endTriplet);
					}
				}
				// Example: with the iterator's end triplet sitting on the arc's end point,
				// trimEndNeighborhood is true. If the start triplet is away from the arc start,
				// the result is case 1 with only the start triplet added.
				if (startTriplet != null && endTriplet != null && !trimStartNeighborhood && !trimEndNeighborhood)
				{
					trimIterator.setCaseNumber(0);
					trimIterator.addTriplet(startTriplet);
					trimIterator.addTriplet(endTriplet);
				}
				else if (startTriplet != null && !trimStartNeighborhood)
				{
					trimIterator.setCaseNumber(1);
					trimIterator.addTriplet(startTriplet);
				}
				else if (endTriplet != null && !trimEndNeighborhood)
				{
					trimIterator.setCaseNumber(2);
					trimIterator.addTriplet(endTriplet);
				}
				else
				{
					trimIterator.setCaseNumber(3);
				}
			}
		}

		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), JavaFlags(32), InnerAttribute]
		public class AnonymousBSplineConnector : IRouteConnector
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private TrimMediator _enclosing;
			public AnonymousBSplineConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// As for a spline, the cut points are the intersections nearest to the pick along
			/// the curve on either side, compared by curve parameter (the triplet's parameter on
			/// the B-spline against the parameter of the curve point nearest the indicator).
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				// Both bests start at double.MaxValue, so any positive parameter gap can win.
				double trimStartMaxDistance = double.MaxValue;
				double trimEndMaxDistance = double.MaxValue;
				TrimIteratorTriplet trimStartTriplet = null;
				TrimIteratorTriplet trimEndTriplet = null;
				BSplineCurveUV bSplineUV = (BSplineCurveUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				PointUV indicator = trimIterator.getIndicator();
				// Without a pick there is no parameter to compare against, so no cut is made.
				if (indicator == null)
				{
					trimIterator.setCaseNumber(3);
					return;
				}
				double indicatorParameter = bSplineUV.getParameterAtPoint(indicator);
				ForwardIterator it = trimIterator.getIteratorTriplets().start();
				while (!it.atEnd())
				{
					TrimIteratorTriplet nextTriplet = (TrimIteratorTriplet) it.get();
					PointUV nextPoint = (PointUV) nextTriplet.getPair().first;
					FigureUV nextFigure = (FigureUV) nextTriplet.getPair().second;
					if (this._enclosing.domainFinder.getDomain(nextFigure, nextPoint) == 0)
					{
						// Positive means the intersection lies before the pick along the curve,
						// negative means after it. Example: pick at 0.5 with triplets at 0.2, 0.4
						// and 0.7 gives start 0.4 (gap 0.1), end 0.7 (gap 0.2) and case 0. A
						// triplet at exactly 0.5 is taken on neither side.
						double distanceAfterStart = indicatorParameter - nextTriplet.getParameter();
						double distanceBeforeEnd = - distanceAfterStart;
						if (distanceAfterStart > 0.0 && distanceAfterStart < trimStartMaxDistance)
						{
							trimStartMaxDistance = distanceAfterStart;
							trimStartTriplet = nextTriplet;
						}
						if (distanceBeforeEnd > 0.0 && distanceBeforeEnd < trimEndMaxDistance)
						{
							trimEndMaxDistance = distanceBeforeEnd;
							trimEndTriplet = nextTriplet;
						}
					}
					it.advance();
				}
				if (trimStartTriplet != null && trimEndTriplet != null)
				{
					trimIterator.setCaseNumber(0);
					trimIterator.addTriplet(trimStartTriplet);
					trimIterator.addTriplet(trimEndTriplet);
				}
				else if (trimStartTriplet != null)
				{
					trimIterator.setCaseNumber(1);
					trimIterator.addTriplet(trimStartTriplet);
				}
				else if (trimEndTriplet != null)
				{
					trimIterator.setCaseNumber(2);
					trimIterator.addTriplet(trimEndTriplet);
				}
				else
				{
					trimIterator.setCaseNumber(3);
				}
			}
		}

		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
		public class AnonymousCircleConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private TrimMediator _enclosing;
			public AnonymousCircleConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Takes the start and end triplets that findArcEndPoints sets around the indicator,
			/// with no end-point neighbourhood test since a full circle has no ends.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				TrimIteratorTriplet startTriplet = null;
				TrimIteratorTriplet endTriplet = null;
				CircleUV circleUV = (CircleUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				PointUV indicator = trimIterator.getIndicator();
				trimIterator.findArcEndPoints(indicator, circleUV);
				startTriplet = trimIterator.getStartTriplet();
				endTriplet = trimIterator.getEndTriplet();
				bool sameFigure = false;
				if (startTriplet != null && endTriplet != null)
				{
					// Compares the two intersection points, not the figures. A single intersection
					// found on both sides leaves nothing to cut between, so it becomes case 3.
					sameFigure = startTriplet.getPair().first.Equals(endTriplet.getPair().first);
				}
				if ((startTriplet == null && endTriplet == null) || sameFigure)
				{
					trimIterator.setCaseNumber(3);
				}
				else
				{
					// Case 0 is used even when only one of the two triplets exists, unlike the arc
					// connectors, which then choose case 1 or 2.
					trimIterator.setCaseNumber(0);
					if (startTriplet != null)
					{
						trimIterator.addTriplet(startTriplet);
					}
					if (endTriplet != null)
					{
						trimIterator.addTriplet(endTriplet);
					}
				}
			}
		}

		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AnonymousEllipseConnector : IRouteConnector
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private TrimMediator _enclosing;
			public AnonymousEllipseConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Works like the circle connector but without the test for both triplets sharing a
			/// point. Case 3 is used only when neither triplet exists.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				TrimIteratorTriplet startTriplet = null;
				TrimIteratorTriplet endTriplet = null;
				EllipseUV ellipseUV = (EllipseUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				PointUV indicator = trimIterator.getIndicator();
				trimIterator.findArcEndPoints(indicator, ellipseUV);
				startTriplet = trimIterator.getStartTriplet();
				endTriplet = trimIterator.getEndTriplet();
				if (startTriplet == null && endTriplet == null)
				{
					trimIterator.setCaseNumber(3);
				}
				else
				{
					trimIterator.setCaseNumber(0);
					if (startTriplet != null)
					{
						trimIterator.addTriplet(startTriplet);
					}
					if (endTriplet != null)
					{
						trimIterator.addTriplet(endTriplet);
					}
				}
			}
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute, JavaFlags(32)]
		public class AnonymousEllipticalArcConnector : IRouteConnector
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private TrimMediator _enclosing;
			public AnonymousEllipticalArcConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Same selection as the circular arc connector, applied to an elliptical arc: the pair
			/// is swapped when right-handed, and a cut lying on one of the arc's end points is
			/// discarded.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				TrimIteratorTriplet startTriplet = null;
				TrimIteratorTriplet endTriplet = null;
				EllipticalArcUV ellipticalArcUV = (EllipticalArcUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				PointUV indicator = trimIterator.getIndicator();
				trimIterator.findArcEndPoints(indicator, ellipticalArcUV);
				// Standard Trim
				bool trimStartNeighborhood = false;
				bool trimEndNeighborhood = false;
				if (trimIterator.isRightHanded())
				{
					endTriplet = trimIterator.getStartTriplet();
					startTriplet = trimIterator.getEndTriplet();
					if (endTriplet != null)
					{
						trimEndNeighborhood = this._enclosing.isNeighborhood(ellipticalArcUV.getStart(), endTriplet);
					}
					if (startTriplet != null)
					{
						trimStartNeighborhood = this._enclosing.isNeighborhood(ellipticalArcUV.getEnd(), startTriplet);
					}
				}
				else
				{
					startTriplet = trimIterator.getStartTriplet();
					endTriplet = trimIterator.getEndTriplet();
					if (startTriplet != null)
					{
						trimStartNeighborhood = this._enclosing.isNeighborhood(ellipticalArcUV.getStart(), startTriplet);
					}
					if (endTriplet != null)
					{
						trimEndNeighborhood = this._enclosing.isNeighborhood(ellipticalArcUV.getEnd(), endTriplet);
					}
				}
				if (startTriplet != null && endTriplet != null && !trimStartNeighborhood && !trimEndNeighborhood)
				{
					trimIterator.setCaseNumber(0);
					trimIterator.addTriplet(startTriplet);
					trimIterator.addTriplet(endTriplet);
				}
				else if (startTriplet != null && !trimStartNeighborhood)
				{
					trimIterator.setCaseNumber(1);
					trimIterator.addTriplet(startTriplet);
				}
				else if (endTriplet != null && !trimEndNeighborhood)
				{
					trimIterator.setCaseNumber(2);
					trimIterator.addTriplet(endTriplet);
				}
				else
				{
					trimIterator.setCaseNumber(3);
				}
			}
		}

		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AnonymousLineConnector : IRouteConnector
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private TrimMediator _enclosing;
			public AnonymousLineConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Picks, among the domain-0 intersections, the one closest to the pick between the
			/// line start and the pick, and likewise between the pick and the line end, by straight
			/// distance from each end point.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				// Starting at -1 lets an intersection at distance 0 from an end point still
				// qualify.
				double trimEndMaxDistance = -1.0;
				double trimStartMaxDistance = -1.0;
				bool trimStart = false;
				bool trimEnd = false;
				TrimIteratorTriplet trimStartTriplet = null;
				TrimIteratorTriplet trimEndTriplet = null;
				LineUV lineUV = (LineUV) instance;
				PointUV startPoint = lineUV.getStart();
				PointUV endPoint = lineUV.getEnd();
				TrimIterator trimIterator = (TrimIterator) argument;
				Sequence iteratorTriplets = trimIterator.getIteratorTriplets();
				PointUV indicator = trimIterator.getIndicator();
				// With no indicator both limits are 0. No distance is below 0, so no triplet
				// qualifies and the result is case 3.
				double indicatorNearStart = indicator == null ? 0.0 : indicator.distance(startPoint);
				double indicatorNearEnd = indicator == null ? 0.0 : indicator.distance(endPoint);
				ForwardIterator it = iteratorTriplets.start();
				while (!it.atEnd())
				{
					TrimIteratorTriplet nextTriplet = (TrimIteratorTriplet) it.get();
					PointUV nextPoint = (PointUV) nextTriplet.getPair().first;
					FigureUV nextFigure = (FigureUV) nextTriplet.getPair().second;
					if (this._enclosing.domainFinder.getDomain(nextFigure, nextPoint) == 0)
					{
						double distanceFromStart = startPoint.distance(nextPoint);
						double distanceFromEnd = endPoint.distance(nextPoint);
						// Keeps the farthest point from the start that is still closer to the
						// start than the pick. Example: line (0,0) to (10,0), pick (5,0), cuts at
						// x=2, 4, 7. The start side takes x=4; on the end side only x=7 (3 from
						// the end) is below 5, so the result is case 0.
						if (distanceFromStart > trimStartMaxDistance && distanceFromStart < indicatorNearStart)
						{
							trimStartMaxDistance = distanceFromStart;
							trimStart = true;
							trimStartTriplet = nextTriplet;
						}
						if (distanceFromEnd > trimEndMaxDistance && distanceFromEnd < indicatorNearEnd)
						{
							trimEndMaxDistance = distanceFromEnd;
							trimEnd = true;
							trimEndTriplet = nextTriplet;
						}
					}
					it.advance();
				}
				if (trimStart && trimEnd)
				{
					// A chosen cut within 0.000000001 of its end point coincides with that end, so
					// that side has nothing to remove. When both sides coincide, case 3 is set but
					// both triplets are still added.
					if (trimStartMaxDistance < 0.000000001 && trimEndMaxDistance < 0.000000001)
					{
						trimIterator.setCaseNumber(3);
						trimIterator.addTriplet(trimStartTriplet);
						trimIterator.addTriplet(trimEndTriplet);
					}
					else if (trimStartMaxDistance < 0.000000001)
					{
						trimIterator.setCaseNumber(2);
						trimIterator.addTriplet(trimEndTriplet);
					}
					else if (trimEndMaxDistance < 0.000000001)
					{
						trimIterator.setCaseNumber(1);
						trimIterator.addTriplet(trimStartTriplet);
					}
					else
					{
						trimIterator.setCaseNumber(0);
						trimIterator.addTriplet(trimStartTriplet);
						trimIterator.addTriplet(trimEndTriplet);
					}
				}
				else if (trimStart)
				{
					trimIterator.setCaseNumber(1);
					trimIterator.addTriplet(trimStartTriplet);
				}
				else if (trimEnd)
				{
					trimIterator.setCaseNumber(2);
					trimIterator.addTriplet(trimEndTriplet);
				}
				else
				{
					trimIterator.setCaseNumber(3);
				}
			}
		}
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute, JavaFlags(32)]
		public class AnonymousSplineConnector : IRouteConnector
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private TrimMediator _enclosing;
			public AnonymousSplineConnector(TrimMediator enclosingInstance)
			{
				this._enclosing = enclosingInstance;
				if (enclosingInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			public virtual void execute(object instance, object argument)
			{
				// The 100000 starting bound means only gaps smaller than that are taken as cuts.
				double trimStartMaxDistance = 100000.0;
				double trimEndMaxDistance = 100000.0;
				bool trimStart = false;
				bool trimEnd = false;
				TrimIteratorTriplet trimStartTriplet = null;
				TrimIteratorTriplet trimEndTriplet = null;
				SplineUV splineUV = (SplineUV) instance;
				TrimIterator trimIterator = (TrimIterator) argument;
				Sequence iteratorTriplets = trimIterator.getIteratorTriplets();
				PointUV indicator = trimIterator.getIndicator();
				// A negative location index means the pick is not on the spline. The method then
				// returns without setting a case number or adding triplets.
				int indicatorLocationIndex = splineUV.getLocationIndex(indicator);
				if (indicatorLocationIndex < 0)
				{
					return;
				}
				double indicatorLocationParameter = splineUV.getLocationParameter(indicator);
				ForwardIterator it = iteratorTriplets.start();
				while (!it.atEnd())
				{
					TrimIteratorTriplet nextTriplet = (TrimIteratorTriplet) it.get();
					int nextIndex = nextTriplet.getIndex();
					// Adds the segment index to the local parameter to give one value along the
					// whole spline. Example: index 2, parameter 0.25 gives 2.25. With the pick at
					// 1.6, a triplet at 0.9 is 0.7 before it and one at 2.25 is 0.65 after it.
					double nextParameter = nextTriplet.getParameter() + nextIndex;
					double distanceAfterStart = indicatorLocationParameter - nextParameter;
					double distanceBeforeEnd = nextParameter - indicatorLocationParameter;
					PointUV nextPoint = (PointUV) nextTriplet.getPair().first;
					FigureUV nextFigure = (FigureUV) nextTriplet.getPair().second;
					// The domain test here runs after both gaps are computed, but only domain-0
					// triplets update the bests.
					if (this._enclosing.domainFinder.getDomain(nextFigure, nextPoint) == 0)
					{
						if (distanceAfterStart > 0.0 && distanceAfterStart < trimStartMaxDistance)
						{
							trimStartMaxDistance = distanceAfterStart;
							trimStart = true;
							trimStartTriplet = nextTriplet;
						}
						if (distanceBeforeEnd > 0.0 && distanceBeforeEnd < trimEndMaxDistance)
						{
							trimEndMaxDistance = distanceBeforeEnd;
							trimEnd = true;
							trimEndTriplet = nextTriplet;
						}
					}
					it.advance();
				}
				if (trimStart && trimEnd)
				{
					trimIterator.setCaseNumber(0);
					trimIterator.addTriplet(trimStartTriplet);
					trimIterator.addTriplet(trimEndTriplet);
				}
				else if (trimStart)
				{
					trimIterator.setCaseNumber(1);
					trimIterator.addTriplet(trimStartTriplet);
				}
				else if (trimEnd)
				{
					trimIterator.setCaseNumber(2);
					trimIterator.addTriplet(trimEndTriplet);
				}
				else
				{
					trimIterator.setCaseNumber(3);
				}
			}
		}
	}
}

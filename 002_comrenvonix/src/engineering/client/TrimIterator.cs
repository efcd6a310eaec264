/*
 * Selects, from candidate intersection triplets, the ones that bound a trim on a circle, circular
 * arc, ellipse or elliptical arc, and turns triplets collected by callers into trim data tied to
 * block primitives. findArcEndPoints passes a curve and an indicator point to a Router on which
 * the constructor registered one nested connector per curve class. Each connector sets the shared
 * rightHanded flag and builds a transform from the curve center toward the indicator. It then runs
 * a start search and an end search that write startTriplet and endTriplet. Separately, callers add
 * triplets through addTriplet, and the getTrim* methods map each one's figure to a matching
 * primitive of the context's definition and return its indexes, pairs or parameters.
 */
using System;
using com.renvonix;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Class=java.lang.Class;
using Object=com.ms.vjsharp.lang.ObjectImpl;

namespace com.renvonix.engineering.client
{
	
	public class TrimIterator
	{
		/// <summary>
		/// Direction flag shared by the searches. When true, the full-curve start search prefers
		/// smaller angles and the end search larger ones; the arc searches do the reverse. Each
		/// connector overwrites it before searching, so it reflects only the last curve handled.
		/// </summary>
		private bool rightHanded;
		/// <summary>
		/// Set to 0 in the constructor and changed only through setCaseNumber; in this class only
		/// getCaseNumber reads it.
		/// </summary>
		private int caseNumber;
		private com.renvonix.engineering.client.BlockDefinitionContext context;
		private com.renvonix.geometry.FigureUV figure;
		private com.renvonix.geometry.PointUV indicator;
		private com.renvonix.utils.Router router;
		/// <summary>
		/// Candidate triplets whose pair.first must be a PointUV. The search methods read them
		/// through getIteratorTriplets rather than this field, and nothing in the class changes
		/// them after the constructor.
		/// </summary>
		private com.fenvovio.jgl.Sequence iteratorTriplets;
		/// <summary>
		/// Triplets supplied through addTriplet. Every getTrim* and preview method derives its
		/// output from this list, never from startTriplet or endTriplet.
		/// </summary>
		private com.fenvovio.jgl.Sequence resultTriplets;
		/// <summary>
		/// Results of the latest search; null until a search selects a triplet. Neither field is
		/// cleared before a search, so a search that selects nothing leaves the earlier value in
		/// place.
		/// </summary>
		private TrimIteratorTriplet startTriplet;
		private TrimIteratorTriplet endTriplet;
		/// <summary>
		/// One connector per curve class, each holding this iterator so it can call its private
		/// search and transform helpers.
		/// </summary>
		private com.renvonix.utils.IRouteConnector circlePointConnector;
		private com.renvonix.utils.IRouteConnector circularArcPointConnector;
		private com.renvonix.utils.IRouteConnector ellipsePointConnector;
		private com.renvonix.utils.IRouteConnector ellipticalArcPointConnector;
		
		public TrimIterator(com.renvonix.engineering.client.BlockDefinitionContext context, com.renvonix.geometry.FigureUV figure, com.fenvovio.jgl.Sequence iteratorTriplets, com.renvonix.geometry.PointUV indicator):base()
		{
			
			this.context = null;
			this.router = new com.renvonix.utils.Router();
			this.resultTriplets = new com.fenvovio.jgl.Array();
			this.circlePointConnector = new TrimIterator.CircleConnector(this);
			this.circularArcPointConnector = new TrimIterator.CircularArcConnector(this);
			this.ellipsePointConnector = new TrimIterator.EllipseConnector(this);
			this.ellipticalArcPointConnector = new TrimIterator.EllipticalArcConnector(this);
			this.context = context;
			this.figure = figure;
			// The stored value is what MemberwiseClone returns for the caller's sequence, not the
			// caller's reference itself.
			this.iteratorTriplets = (com.fenvovio.jgl.Sequence) iteratorTriplets.MemberwiseClone();
			this.indicator = indicator;
			this.caseNumber = 0;
			// Keys are the four curve classes; no connector is registered here for a curve of any
			// other class.
			this.router.registerConnector(Class.FromType(typeof(com.renvonix.geometry.CircleUV)), this.circlePointConnector);
			this.router.registerConnector(Class.FromType(typeof(com.renvonix.geometry.CircularArcUV)), this.circularArcPointConnector);
			this.router.registerConnector(Class.FromType(typeof(com.renvonix.geometry.EllipseUV)), this.ellipsePointConnector);
			this.router.registerConnector(Class.FromType(typeof(com.renvonix.geometry.EllipticalArcUV)), this.ellipticalArcPointConnector);
		}
		
		public virtual void  findArcEndPoints(com.renvonix.geometry.PointUV indicator, com.renvonix.geometry.FigureUV arc)
		{
			// The curve becomes the connector's instance argument and the indicator its argument.
			// The connector sets rightHanded, startTriplet and endTriplet, so read those only
			// after this call. This indicator can differ from the one given to the constructor,
			// which only getIndicator returns.
			this.router.execute(arc, indicator);
		}
		
		public virtual void  addTriplet(TrimIteratorTriplet triplet)
		{
			// No null or duplicate check; a triplet added twice appears twice in every derived
			// sequence.
			this.resultTriplets.add(triplet);
		}
		
		public virtual int getCaseNumber()
		{
			return this.caseNumber;
		}
		
		public virtual TrimIteratorTriplet getEndTriplet()
		{
			return this.endTriplet;
		}
		
		public virtual com.renvonix.geometry.FigureUV getFigure()
		{
			return this.figure;
		}
		
		public virtual com.renvonix.geometry.PointUV getIndicator()
		{
			return this.indicator;
		}
		
		/// <summary>
		/// Returns the raw pairs of the result triplets without the primitive lookup of
		/// getTrimTriplets, so pairs whose figure matches no primitive are still included.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getIntersectionsForPreview()
		{
			com.fenvovio.jgl.Array trimPairs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator resultTripletsIterator = this.resultTriplets.start();
			TrimIteratorTriplet iteratorTriplet;
			while (!resultTripletsIterator.atEnd())
			{
				iteratorTriplet = (TrimIteratorTriplet) resultTripletsIterator.get();
				trimPairs.add(iteratorTriplet.getPair());
				resultTripletsIterator.advance();
			}
			return (com.fenvovio.jgl.Sequence) trimPairs.MemberwiseClone();
		}
		
		public virtual com.fenvovio.jgl.Sequence getIteratorTriplets()
		{
			// Clones on each call; each search calls it once before its loop.
			return (com.fenvovio.jgl.Sequence) this.iteratorTriplets.MemberwiseClone();
		}
		
		public virtual TrimIteratorTriplet getStartTriplet()
		{
			return this.startTriplet;
		}
		
		/// <summary>
		/// getTrimIndexes, getTrimIntersections and getTrimParameters each rebuild the trim
		/// triplets from scratch and repeat the primitive lookup. Their results line up element by
		/// element only if the definition's primitives do not change between the calls.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getTrimIndexes()
		{
			com.renvonix.engineering.client.TrimIterator trimIterator = this;
			com.fenvovio.jgl.Array trimIndexes = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence trimTriplets = trimIterator.getTrimTriplets();
			com.fenvovio.jgl.ForwardIterator trimTripletsIterator = trimTriplets.start();
			TrimIteratorTriplet trimIteratorTriplet;
			while (!trimTripletsIterator.atEnd())
			{
				trimIteratorTriplet = (TrimIteratorTriplet) trimTripletsIterator.get();
				trimIndexes.add(new java.lang.Integer(trimIteratorTriplet.getIndex()));
				trimTripletsIterator.advance();
			}
			return (com.fenvovio.jgl.Sequence) trimIndexes.MemberwiseClone();
		}
		
		public virtual com.fenvovio.jgl.Sequence getTrimIntersections()
		{
			com.renvonix.engineering.client.TrimIterator trimIterator = this;
			com.fenvovio.jgl.Array trimIntersections = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence trimTriplets = trimIterator.getTrimTriplets();
			com.fenvovio.jgl.ForwardIterator trimTripletsIterator = trimTriplets.start();
			TrimIteratorTriplet trimIteratorTriplet;
			while (!trimTripletsIterator.atEnd())
			{
				trimIteratorTriplet = (TrimIteratorTriplet) trimTripletsIterator.get();
				trimIntersections.add(trimIteratorTriplet.getPair());
				trimTripletsIterator.advance();
			}
			return (com.fenvovio.jgl.Sequence) trimIntersections.MemberwiseClone();
		}
		
		/// <summary>
		/// Parameters are boxed as java.lang.Double, in the same order as the indexes from
		/// getTrimIndexes.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getTrimParameters()
		{
			com.renvonix.engineering.client.TrimIterator trimIterator = this;
			com.fenvovio.jgl.Array trimParameters = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence trimTriplets = trimIterator.getTrimTriplets();
			com.fenvovio.jgl.ForwardIterator trimTripletsIterator = trimTriplets.start();
			TrimIteratorTriplet trimIteratorTriplet;
			while (!trimTripletsIterator.atEnd())
			{
				trimIteratorTriplet = (TrimIteratorTriplet) trimTripletsIterator.get();
				trimParameters.add(new java.lang.Double(trimIteratorTriplet.getParameter()));
				trimTripletsIterator.advance();
			}
			return (com.fenvovio.jgl.Sequence) trimParameters.MemberwiseClone();
		}
		
		public virtual bool isRightHanded()
		{
			return this.rightHanded;
		}

		public virtual void setCaseNumber(int caseNumber)
		{
			this.caseNumber = caseNumber;
		}
		
		/// <summary>
		/// Seeds the bound with the angle of the arc end as seen from center, then keeps a running
		/// extreme over the transformed candidates. Right-handed lowers the bound, so it ends on
		/// the smallest angle at or below the end angle; left-handed mirrors this with the largest
		/// at or above it. Example, right-handed, end angle 4.0, candidates 0.5, 2.0, 3.0: 0.5 is
		/// taken and becomes the bound, and 2.0 and 3.0 are not below it, so endTriplet is the 0.5
		/// candidate.
		/// </summary>
		private void  findArcEndPair(com.renvonix.geometry.TransformUV transform, com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV end)
		{
			com.renvonix.geometry.AngleUV endAngle = center.findAngle(end);
			com.fenvovio.jgl.ForwardIterator iteratorTripletsIterator = this.getIteratorTriplets().start();
			while (!iteratorTripletsIterator.atEnd())
			{
				TrimIteratorTriplet iteratorTriplet = (TrimIteratorTriplet) iteratorTripletsIterator.get();
				com.renvonix.geometry.PointUV viewPoint = transform.transform((com.renvonix.geometry.PointUV) iteratorTriplet.getPair().first);
				com.renvonix.geometry.AngleUV viewAngle = center.findAngle(viewPoint);
				if (this.isRightHanded())
				{
					// The 1E-09 tolerance counts a tie as a match, so among candidates at the same
					// angle the last one in the sequence wins.
					if (viewAngle.getRadians() < endAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - endAngle.getRadians()) < 1E-09)
					{
						this.endTriplet = iteratorTriplet;
						endAngle = viewAngle;
					}
				}
				else
				{
					if (viewAngle.getRadians() > endAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - endAngle.getRadians()) < 1E-09)
					{
						this.endTriplet = iteratorTriplet;
						endAngle = viewAngle;
					}
				}
				iteratorTripletsIterator.advance();
			}
		}
		
		/// <summary>
		/// Mirror of findArcEndPair, seeded with the arc's start angle. Right-handed raises the
		/// bound and ends on the largest angle at or above the start; left-handed ends on the
		/// smallest at or below it. Example, right-handed, start 1.0, candidates 0.5, 2.0, 3.0: 0.5
		/// fails, 2.0 is taken, then 3.0 replaces it. If every candidate lay below 1.0,
		/// startTriplet would not be assigned.
		/// </summary>
		private void  findArcStartPair(com.renvonix.geometry.TransformUV transform, com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV start)
		{
			com.renvonix.geometry.AngleUV startAngle = center.findAngle(start);
			com.fenvovio.jgl.ForwardIterator iteratorTripletsIterator = this.getIteratorTriplets().start();
			while (!iteratorTripletsIterator.atEnd())
			{
				TrimIteratorTriplet iteratorTriplet = (TrimIteratorTriplet) iteratorTripletsIterator.get();
				com.renvonix.geometry.PointUV viewPoint = transform.transform((com.renvonix.geometry.PointUV) iteratorTriplet.getPair().first);
				com.renvonix.geometry.AngleUV viewAngle = center.findAngle(viewPoint);
				if (this.isRightHanded())
				{
					if (viewAngle.getRadians() > startAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - startAngle.getRadians()) < 1E-09)
					{
						this.startTriplet = iteratorTriplet;
						startAngle = viewAngle;
					}
				}
				else
				{
					if (viewAngle.getRadians() < startAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - startAngle.getRadians()) < 1E-09)
					{
						this.startTriplet = iteratorTriplet;
						startAngle = viewAngle;
					}
				}
				iteratorTripletsIterator.advance();
			}
		}
		
		/// <summary>
		/// Same running-extreme search for a closed curve, seeded with a fixed bound instead of an
		/// end point. Right-handed starts at ZERO and keeps the largest angle; left-handed starts
		/// at TWO_PI and keeps the smallest.
		/// </summary>
		private void  findEndPair(com.renvonix.geometry.TransformUV transform, com.renvonix.geometry.PointUV center)
		{
			com.renvonix.geometry.AngleUV endAngle = com.renvonix.geometry.AngleUV.ZERO;
			if (!this.isRightHanded())
			{
				endAngle = com.renvonix.geometry.AngleUV.TWO_PI;
			}
			com.fenvovio.jgl.ForwardIterator iteratorTripletsIterator = this.getIteratorTriplets().start();
			while (!iteratorTripletsIterator.atEnd())
			{
				TrimIteratorTriplet iteratorTriplet = (TrimIteratorTriplet) iteratorTripletsIterator.get();
				com.renvonix.geometry.PointUV viewPoint = transform.transform((com.renvonix.geometry.PointUV) iteratorTriplet.getPair().first);
				com.renvonix.geometry.AngleUV viewAngle = center.findAngle(viewPoint);
				if (this.isRightHanded())
				{
					if (viewAngle.getRadians() > endAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - endAngle.getRadians()) < 1E-09)
					{
						this.endTriplet = iteratorTriplet;
						endAngle = viewAngle;
					}
				}
				else
				{
					if (viewAngle.getRadians() < endAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - endAngle.getRadians()) < 1E-09)
					{
						this.endTriplet = iteratorTriplet;
						endAngle = viewAngle;
					}
				}
				iteratorTripletsIterator.advance();
			}
		}
		
		/// <summary>
		/// Counterpart of findEndPair: right-handed starts at TWO_PI and keeps the smallest angle,
		/// and left-handed starts at ZERO and keeps the largest. Example, right-handed, candidates
		/// 5.5, 0.5, 2.0: 5.5 is taken, 0.5 replaces it and 2.0 does not, so startTriplet is the
		/// 0.5 candidate. findEndPair on the same input picks 5.5.
		/// </summary>
		private void  findStartPair(com.renvonix.geometry.TransformUV transform, com.renvonix.geometry.PointUV center)
		{
			com.renvonix.geometry.AngleUV startAngle = com.renvonix.geometry.AngleUV.TWO_PI;
			if (!this.isRightHanded())
			{
				startAngle = com.renvonix.geometry.AngleUV.ZERO;
			}
			com.fenvovio.jgl.ForwardIterator iteratorTripletsIterator = this.getIteratorTriplets().start();
			while (!iteratorTripletsIterator.atEnd())
			{
				TrimIteratorTriplet iteratorTriplet = (TrimIteratorTriplet) iteratorTripletsIterator.get();
				com.renvonix.geometry.PointUV viewPoint = transform.transform((com.renvonix.geometry.PointUV) iteratorTriplet.getPair().first);
				com.renvonix.geometry.AngleUV viewAngle = center.findAngle(viewPoint);
				if (this.isRightHanded())
				{
					if (viewAngle.getRadians() < startAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - startAngle.getRadians()) < 1E-09)
					{
						this.startTriplet = iteratorTriplet;
						startAngle = viewAngle;
					}
				}
				else
				{
					if (viewAngle.getRadians() > startAngle.getRadians() || System.Math.Abs(viewAngle.getRadians() - startAngle.getRadians()) < 1E-09)
					{
						this.startTriplet = iteratorTriplet;
						startAngle = viewAngle;
					}
				}
				iteratorTripletsIterator.advance();
			}
		}
		
		private com.renvonix.engineering.client.BlockDefinitionContext getContext()
		{
			return this.context;
		}
		
		/// <summary>
		/// Looks for a primitive whose figure equals pair.second, which must be a FigureUV. On a
		/// match it returns a new Pair of the unchanged first element and that primitive, and the
		/// first match found wins. Null means no primitive matched, and getTrimTriplets then skips
		/// the triplet.
		/// </summary>
		private com.fenvovio.jgl.Pair getNewPair(com.fenvovio.jgl.Pair pair)
		{
			com.renvonix.engineering.client.TrimIterator trimIterator = this;
			com.renvonix.geometry.FigureUV figure = (com.renvonix.geometry.FigureUV) pair.second;
			com.fenvovio.jgl.Sequence definitionDisplay = trimIterator.getContext().getDefinition().getDisplayPrimitives();
			// Adds the guide primitives to the sequence being searched, so the loop below also
			// considers them.
			com.fenvovio.jgl.algorithms.Copying.copy(trimIterator.getContext().getDefinition().getGuidePrimitives(), definitionDisplay);
			com.fenvovio.jgl.ForwardIterator definitionDisplayIterator = definitionDisplay.start();
			while (!definitionDisplayIterator.atEnd())
			{
				// nextElement returns the element and moves the iterator on, which is what lets
				// this loop end without an advance call.
				IBlockPrimitive definitionDisplayPrimitive = (IBlockPrimitive) definitionDisplayIterator.nextElement();
				if (figure.Equals(definitionDisplayPrimitive.getFigure()))
				{
					return new Pair(pair.first, definitionDisplayPrimitive);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Builds a TransformUV from the angle of start as seen from center. The first four
		/// arguments are cos, -sin, sin and cos of that angle, and the last two are the negated
		/// center coordinates.
		/// </summary>
		private com.renvonix.geometry.TransformUV getTransform(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV start)
		{
			com.renvonix.geometry.AngleUV angle = center.findAngle(start);
			com.renvonix.geometry.TransformUV rotationMatrix = new com.renvonix.geometry.TransformUV(angle.getCosine(), - angle.getSine(), angle.getSine(), angle.getCosine(), - center.u, - center.v);
			return rotationMatrix;
		}
		
		/// <summary>
		/// Maps each result triplet through getNewPair, keeping its index and parameter and
		/// dropping triplets whose figure matches no primitive. The output can be shorter than
		/// resultTriplets, and its positions need not match positions there.
		/// </summary>
		private com.fenvovio.jgl.Sequence getTrimTriplets()
		{
			com.renvonix.engineering.client.TrimIterator trimIterator = this;
			com.fenvovio.jgl.Array trimTriplets = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator resultTripletsIterator = trimIterator.resultTriplets.start();
			while (!resultTripletsIterator.atEnd())
			{
				TrimIteratorTriplet iteratorTriplet = (TrimIteratorTriplet) resultTripletsIterator.get();
				com.fenvovio.jgl.Pair iteratorPair = iteratorTriplet.getPair();
				com.fenvovio.jgl.Pair trimPair = trimIterator.getNewPair(iteratorPair);
				if (trimPair != null)
				{
					TrimIteratorTriplet trimTriplet = new TrimIteratorTriplet(trimPair, iteratorTriplet.getIndex(), iteratorTriplet.getParameter());
					trimTriplets.add(trimTriplet);
				}
				resultTripletsIterator.advance();
			}
			return (com.fenvovio.jgl.Sequence) trimTriplets.MemberwiseClone();
		}
		
		private void  setRightHanded(bool isRightHanded)
		{
			this.rightHanded = isRightHanded;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class CircleConnector:com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TrimIterator trimIterator;
			
			/// <summary>
			/// Treats a full circle as right-handed and builds the transform from the circle center
			/// toward the argument point. The center's image under that transform is the pivot for
			/// both searches, and candidates are moved by the same transform before their angles
			/// are measured.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				com.renvonix.geometry.PointUV newCenter = (com.renvonix.geometry.PointUV)argument;
				com.renvonix.geometry.CircleUV c = (com.renvonix.geometry.CircleUV) instance;
				this.trimIterator.setRightHanded(true);
				com.renvonix.geometry.TransformUV xformUV = this.trimIterator.getTransform(c.getCenter(), newCenter);
				com.renvonix.geometry.PointUV newStart = xformUV.transform(c.getCenter());
				// The two searches are independent: each reads only the candidates and writes its
				// own field, so their order does not matter.
				this.trimIterator.findStartPair(xformUV, newStart);
				this.trimIterator.findEndPair(xformUV, newStart);
			}
			
			public CircleConnector(TrimIterator trimIterator):base()
			{
				this.trimIterator = trimIterator;
				com.ms.vjsharp.lang.ObjectImpl.getClass(trimIterator);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class CircularArcConnector:com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TrimIterator trimIterator;
			
			/// <summary>
			/// Takes its direction from the arc. Center, start and end go through the same
			/// transform as the candidates, so the bounds given to the arc searches share their
			/// coordinates.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				com.renvonix.geometry.PointUV newCenter = (com.renvonix.geometry.PointUV)argument;
				com.renvonix.geometry.CircularArcUV c = (com.renvonix.geometry.CircularArcUV) instance;
				this.trimIterator.setRightHanded(c.isRightHandRule());
				com.renvonix.geometry.TransformUV xformUV = this.trimIterator.getTransform(c.getCenter(), newCenter);
				com.renvonix.geometry.PointUV newCenterPoint = xformUV.transform(c.getCenter());
				com.renvonix.geometry.PointUV newStart = xformUV.transform(c.getStart());
				com.renvonix.geometry.PointUV newEnd = xformUV.transform(c.getEnd());
				this.trimIterator.findArcStartPair(xformUV, newCenterPoint, newStart);
				this.trimIterator.findArcEndPair(xformUV, newCenterPoint, newEnd);
			}
			
			public CircularArcConnector(TrimIterator trimIterator):base()
			{
				this.trimIterator = trimIterator;
				com.ms.vjsharp.lang.ObjectImpl.getClass(trimIterator);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class EllipseConnector:com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TrimIterator trimIterator;
			
			/// <summary>
			/// Uses two transforms. worldTransform is built from the center toward the major radius
			/// point. xformUV is built, in that first frame, from the rebuilt ellipse's center
			/// toward the transformed argument point.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				com.renvonix.geometry.PointUV newCenter = (com.renvonix.geometry.PointUV)argument;
				com.renvonix.geometry.EllipseUV c = (com.renvonix.geometry.EllipseUV) instance;
				this.trimIterator.setRightHanded(true);
				com.renvonix.geometry.PointUV oldMajorRadius = c.getMajorRadiusPoint();
				com.renvonix.geometry.TransformUV worldTransform = this.trimIterator.getTransform(c.getCenter(), oldMajorRadius);
				com.renvonix.geometry.PointUV oldCenter = worldTransform.transform(c.getCenter());
				com.renvonix.geometry.PointUV majorRadius = worldTransform.transform(oldMajorRadius);
				com.renvonix.geometry.PointUV minorRadius = worldTransform.transform(c.getMinorRadiusPoint());
				com.renvonix.geometry.EllipseUV worldEllipse = new com.renvonix.geometry.EllipseUV(oldCenter, majorRadius, minorRadius);
				com.renvonix.geometry.PointUV oldNewCenter = worldTransform.transform(newCenter);
				com.renvonix.geometry.TransformUV xformUV = this.trimIterator.getTransform(worldEllipse.getCenter(), oldNewCenter);
				com.renvonix.geometry.PointUV newCenterPoint = xformUV.transform(worldEllipse.getCenter());
				// Candidates are moved by worldTransform.multiply(xformUV), while the pivot is the
				// center after worldTransform and then xformUV.
				this.trimIterator.findStartPair(worldTransform.multiply(xformUV), newCenterPoint);
				this.trimIterator.findEndPair(worldTransform.multiply(xformUV), newCenterPoint);
			}
			
			public EllipseConnector(TrimIterator trimIterator):base()
			{
				this.trimIterator = trimIterator;
				com.ms.vjsharp.lang.ObjectImpl.getClass(trimIterator);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class EllipticalArcConnector:com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TrimIterator trimIterator;
			
			/// <summary>
			/// Same two-transform approach as EllipseConnector, with the direction taken from the
			/// arc. Start and end pass through worldTransform and then xformUV, so the arc bounds
			/// and the pivot share coordinates while candidates are moved by the product of the
			/// two.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				com.renvonix.geometry.PointUV newCenter = (com.renvonix.geometry.PointUV)argument;
				com.renvonix.geometry.EllipticalArcUV c = (com.renvonix.geometry.EllipticalArcUV) instance;
				this.trimIterator.setRightHanded(c.isRightHandRule());
				com.renvonix.geometry.PointUV oldMajorRadius = c.getMajorRadiusPoint();
				com.renvonix.geometry.TransformUV worldTransform = this.trimIterator.getTransform(c.getCenter(), oldMajorRadius);
				com.renvonix.geometry.PointUV oldCenter = worldTransform.transform(c.getCenter());
				com.renvonix.geometry.PointUV majorRadius = worldTransform.transform(oldMajorRadius);
				com.renvonix.geometry.PointUV minorRadius = worldTransform.transform(c.getMinorRadiusPoint());
				com.renvonix.geometry.PointUV oldCircleStart = worldTransform.transform(c.getStart());
				com.renvonix.geometry.PointUV oldCircleEnd = worldTransform.transform(c.getEnd());
				// Built after setRightHanded, so it receives the arc's own direction.
				com.renvonix.geometry.EllipticalArcUV worldEllipticalArc = new com.renvonix.geometry.EllipticalArcUV(oldCenter, majorRadius, minorRadius, oldCircleStart, oldCircleEnd, this.trimIterator.rightHanded);
				com.renvonix.geometry.PointUV oldNewCenter = worldTransform.transform(newCenter);
				com.renvonix.geometry.TransformUV xformUV = this.trimIterator.getTransform(worldEllipticalArc.getCenter(), oldNewCenter);
				com.renvonix.geometry.PointUV newCenterPoint = xformUV.transform(worldEllipticalArc.getCenter());
				com.renvonix.geometry.PointUV newStart = xformUV.transform(oldCircleStart);
				com.renvonix.geometry.PointUV newEnd = xformUV.transform(oldCircleEnd);
				this.trimIterator.findArcStartPair(worldTransform.multiply(xformUV), newCenterPoint, newStart);
				this.trimIterator.findArcEndPair(worldTransform.multiply(xformUV), newCenterPoint, newEnd);
			}
			
			public EllipticalArcConnector(TrimIterator trimIterator):base()
			{
				this.trimIterator = trimIterator;
				com.ms.vjsharp.lang.ObjectImpl.getClass(trimIterator);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}

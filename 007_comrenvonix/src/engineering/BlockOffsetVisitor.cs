using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.geometry;
namespace com.renvonix.engineering{
	/// <summary>The class performs offset calculation and connection computations between pairs of disconnected figures. The main entry point is the visitor createOffsets.</summary>
	public partial class BlockOffsetVisitor
	{
		/// <summary>
		/// Connection codes 0 to 5 are assigned in the constructor and passed with the offset
		/// figures to CalculatorUV.getConnectedFigures, so each value must stay as the constructor
		/// assigns it.
		/// </summary>
		private readonly int SINGLETON;
		private readonly int FIRST_SECOND_DISJOINT;
		private readonly int FIRST_START_SECOND_START;
		private readonly int FIRST_START_SECOND_END;
		private readonly int FIRST_END_SECOND_START;
		private readonly int FIRST_END_SECOND_END;
		/// <summary>
		/// Filled by setPrimitives and empty after construction, so createOffsets before
		/// setPrimitives works on no figures.
		/// </summary>
		private Sequence analyzedFigures;
		/// <summary>
		/// Written by setConnectionCode and read back at once by getConnectionCode; between those
		/// calls it holds only the result of the last pair examined.
		/// </summary>
		private int code;
		private bool closedFigureReversed;
		
		/// <summary>Primary method of the visitor algorithm. Creates a list of figures that represent the given set of primitives when including an offset distance.  The offset values are suppsed to represent an outside offset when the outside flag is true, otherwise an inside offset is assumed. There is an easy configuration that works well for a closed figure.  There is also a linear list of figures set up in a similar configuration, but in this algorithm it is assumed that the calls on this visitor preceed the call to the top level circle offset calculation block.</summary>
		/// <param name="distance">Value of offset.</param>
		/// <param name="isOutside">Flag that indicates outside offset.</param>
		/// <returns>List of offset list that include the calculation for fillets and intersection points for the offset figure primitives.</returns>
		public virtual Sequence createOffsets(double distance, bool isOutside)
		{
			// The offset list and the code list grow in step: each pass adds the offset of figureB
			// and one code for the pair, and the closing step adds one more pair.
			BlockOffsetVisitor temp = this;
			Array offsetFigures = new Array();

			Array codeContainer = new Array();
			bool start;
			{
				start= true;
			}

			FigureUV offsetFigureA = null;
			FigureUV offsetFigureB = null;

			FigureUV lead;
			FigureUV first;
			FigureUV leadOffset;
			FigureUV last;
			FigureUV closeLead;
			int numDisjoint;
			int i;
			FigureUV figureA;
			FigureUV figureB;
			int figureCode;
			int leadCode;

			// A lone figure is returned as an untrimmed offset with no connection codes, so
			// nothing is trimmed or filleted.
			if (analyzedFigures.size() == 1) {
				offsetFigures.add(getOffsetUntrimmedFigure((FigureUV)analyzedFigures.front(), distance, isOutside));
				return (Sequence)offsetFigures.MemberwiseClone();
			}

			lead = null;
			first = null;
			leadOffset = null;
			last = null;
			closeLead = null;
			numDisjoint = 0;

			// Each pass pairs figure i with figure i+1. The offset of figure i was already added
			// by the previous pass, or by the start step, so only the offset of figureB is added
			// here. With no figures the loop does not run, last stays null and the closing check
			// below reports FIRST_SECOND_DISJOINT.
			for (i = 0; i < analyzedFigures.size() - 1; ++i) {
				figureA = (FigureUV) analyzedFigures.at(i);
				figureB = (FigureUV) analyzedFigures.at(i + 1);
				if (first == null) {
					first = figureA;
				}
				last = figureB;

				figureCode = temp.getConnectionCode(figureA, figureB);

				// Only the first pass adds the offset of the first figure. That same object is
				// kept in closeLead so the closing connection reuses it rather than a new offset.
				if (start) {
					offsetFigureA = temp.getOffsetUntrimmedFigure(figureA, distance, isOutside);
					offsetFigures.add(offsetFigureA);
					closeLead = offsetFigureA;
				}

				// Here the two figures share an end point within tolerance. The first figure of
				// such a run is kept as lead along with its offset.
				if (figureCode != FIRST_SECOND_DISJOINT && figureCode != SINGLETON) {
					numDisjoint++;
					if (lead == null) {
						lead = figureA;
						leadOffset = start ? offsetFigureA : offsetFigureB;
					}
					codeContainer.add(new java.lang.Integer(figureCode));

					offsetFigureB = temp.getOffsetUntrimmedFigure(figureB, distance, isOutside);
					offsetFigures.add(offsetFigureB);

				} else {
					// After more than two touching pairs, when the run ends, lead is tested
					// against the current figure. If they meet, the lead's own offset object is
					// added again with that code, so the trimming works on the same instance.
					if (lead != null && numDisjoint > 2) {
						leadCode = temp.getConnectionCode(lead, figureA);
						if (leadCode != FIRST_SECOND_DISJOINT) {
							codeContainer.add(new java.lang.Integer(leadCode));
							//Replace the lead with the comperable figure offset so that the trimming will work
							offsetFigures.add(leadOffset);

							lead = null;
							leadOffset = null;
							numDisjoint = 0;
						}
					} 

					codeContainer.add(new java.lang.Integer(figureCode));
					offsetFigureB = temp.getOffsetUntrimmedFigure(figureB, distance, isOutside);
					offsetFigures.add(offsetFigureB);
				}

				start = false;
			}

			Sequence sol;
			{
				// Joins the last figure back to the first. For a closed outline the first offset
				// (closeLead) is added again, so the list ends with the object it began with.
				int f = temp.getConnectionCode(last, first);
				if (f != FIRST_SECOND_DISJOINT) {
					codeContainer.add(new java.lang.Integer(f));
					offsetFigures.add(closeLead);
					
				}
				// Copies of both lists are passed, so the calculator never holds this method's
				// working arrays.
				sol = CalculatorUV.getSingleton().getConnectedFigures((Sequence) offsetFigures.MemberwiseClone(), (Sequence) codeContainer.MemberwiseClone());
			}
			return sol;
		}
		
		/// <summary>When offseting a closed figure this method flags whether the input and output are reversed.</summary>
		/// <returns>Flag indicating an offset figure was generated backwards.</returns>
		public virtual bool isClosedFigureReversed()
		{
			return closedFigureReversed;
		}
		
		/// <summary>Accepts and initializes the visitor with the primitives representing a figure for the visitor algorithm to perform its calculations.  In addition, the visitor has the ability to handle both linear and closed figures.</summary>
		/// <param name="sourcePrimitives">Input primitives that make up a figure.</param>
		public virtual void setPrimitives(Sequence sourcePrimitives)
		{
			BlockOffsetVisitor temp = this;
			analyzedFigures = temp.getClosedAndOpenFigures(temp.getCats(sourcePrimitives));
		}
		
		/// <summary>Performs the screening of a figures primitives to determine if they can be processed by the visitor. This decision is based on whether the primitive is a valid type of primitive.  At the present time splines and ellipses are substituted by their defining parametrics.</summary>
		/// <param name="parentPrimitives">Primitives of the figure.</param>
		/// <returns>List of figures that do not include either splines or ellipses of the figure.</returns>
		private Sequence getCats(Sequence parentPrimitives)
		{
			Array figures = new Array();

			ForwardIterator p = parentPrimitives.start();
			while (!p.atEnd()) {
				
				IBlockPrimitive primitive = (IBlockPrimitive) p.get();
				FigureUV figure = primitive.getFigure().copy();
				// A single primitive is kept even if it is a spline or elliptical arc. Otherwise
				// those types are dropped. Copies are taken so that offsetting never alters the
				// source figures.
				if (parentPrimitives.size() == 1 || (!(figure is SplineUV) && !(figure is EllipticalArcUV))) {
					figures.add(figure);
				}
				p.advance();
			}
			return figures;

		}
		
		/// <summary>Returns the current connection code.</summary>
		/// <returns>Connection code value.</returns>
		private int getCode()
		{
			return code;
		}
		
		/// <summary>Screens the state of the connection code between to adjacent figures and either performs the queried connection logic or performs the connection itself.</summary>
		/// <param name="first">First figure of adjacent pair of figures.</param>
		/// <param name="second">Second figure of adjacent pair of figures.</param>
		/// <returns>Intersection code value.</returns>
		private int getConnectionCode(FigureUV first, FigureUV second)
		{
			BlockOffsetVisitor temp = this;
			int sol;
			if (second == null) {
				sol = FIRST_SECOND_DISJOINT;
			} else if (first is CircleUV || second is CircleUV) {
				sol = FIRST_SECOND_DISJOINT;
			} else {
				temp.setConnectionCode(first, second);
				sol = temp.getCode();
			}
			return sol;
		}
		
		/// <summary>Creates the offset of a figure based upon it's type.</summary>
		/// <param name="figure">The input figure to be offset.</param>
		/// <param name="distance">The offset value.</param>
		/// <param name="isOutside">Flag indicating whether figure is offset to the exterior or interior.</param>
		/// <returns>The offset figure.</returns>
		private FigureUV getOffsetUntrimmedFigure(FigureUV figure, double distance, bool isOutside)
		{
			BlockOffsetVisitor temp = this;

			FigureUV offset = null;
			if (figure is LineUV) {
				offset = temp.offsetLine((LineUV) figure, distance, isOutside);
			} else if (figure is CircleUV) {
				offset = temp.offsetCircle((CircleUV) figure, distance, isOutside);
			} else if (figure is CircularArcUV) {
				offset = temp.offsetCircularArc((CircularArcUV) figure, distance, isOutside);
			} else {
				offset = figure.getOffsetFigure(distance, isOutside);
			}
			return offset;
		}
		
		/// <summary>Calculate the offset of a line figure.</summary>
		/// <param name="parentLine">Input line figure that is being offset.</param>
		/// <param name="distance">Offset value</param>
		/// <param name="isOutside">Flag indicating whether figure is offset to the exterior or interior.</param>
		/// <returns>The offset figure.</returns>
		private FigureUV offsetLine(LineUV parentLine, double distance, bool isOutside)
		{
			PointUV valueA = parentLine.getStart();
			PointUV valueB = parentLine.getEnd();
			if (isOutside) {
				// The offset direction is the line angle minus 90 degrees, the right of start to
				// end, and an outside offset negates it. Example: (0,0)-(10,0) with distance 2
				// gives y = -2 inside and y = +2 outside.
				distance = -distance;
			}
			AngleUV lineAngle = valueA.findAngle(valueB);
			AngleUV lineComplimentAngle = lineAngle.subtract(AngleUV.HALF_PI);
			double offsetX = distance * lineComplimentAngle.getCosine();
			double offsetY = distance * lineComplimentAngle.getSine();
			PointUV offsetValueA = new PointUV(valueA.u + offsetX, valueA.v + offsetY);
			PointUV offsetValueB = new PointUV(valueB.u + offsetX, valueB.v + offsetY);
			return new LineUV(offsetValueA, offsetValueB);
		}
		
		/// <summary>Calculate the offset of a circle figure.</summary>
		/// <param name="parentCircle">Input circle figure that is being offset.</param>
		/// <param name="distance">Offset value.</param>
		/// <param name="isOutside">Flag indicating whether figure is offset to the exterior or interior.</param>
		/// <returns>The offset figure.</returns>
		private FigureUV offsetCircle(CircleUV parentCircle, double distance, bool isOutside)
		{
			PointUV center = parentCircle.getCenter();
			PointUV start = parentCircle.getStart();
			// The new radius is r + d outside and r - d inside. Example: r = 5, d = 2 gives 7 or
			// 3.
			if (!isOutside) {
				distance = -distance;
			}
			double radius = distance + center.distance(start);
			return new CircleUV(center, radius);
		}
		
		/// <summary>Calculate the offset of a circular arc figure.</summary>
		/// <param name="parentArc">Input circular arc figure that is being offset.</param>
		/// <param name="distance">Offset value.</param>
		/// <param name="isOutside">Flag indicating whether figure is offset to the exterior or interior.</param>
		/// <returns>The offset figure.</returns>
		private FigureUV offsetCircularArc(CircularArcUV parentArc, double distance, bool isOutside)
		{
			PointUV center = parentArc.getCenter();
			PointUV start = parentArc.getStart();
			PointUV end = parentArc.getEnd();

			bool isCCW = parentArc.isRightHandRule();
			// The sign depends on arc direction. For a right-hand-rule arc, outside shrinks the
			// radius. Example: r = 5, d = 2 gives 3 outside and 7 inside, and the clockwise case
			// is the reverse.
			if ((isCCW && isOutside) || (!isCCW && !isOutside)) {
				distance = -distance;
			}
			distance = distance + center.distance(start);
			AngleUV startAngle = center.findAngle(start);
			AngleUV endAngle = center.findAngle(end);
			// The end points move radially at their original angles, so the sweep and direction
			// are unchanged.
			PointUV offsetStart = center.getRadialPoint(startAngle, distance);
			PointUV offsetEnd = center.getRadialPoint(endAngle, distance);
			return new CircularArcUV(center, offsetStart, offsetEnd, parentArc.isRightHandRule());
		}
		
		/// <summary>Determines the connection code between two adjacent disjoint figures to indicate a connection.  Logic expects that its incoming figures can be only either lines or circular arcs. If another figure is used this algorithm will fail.</summary>
		/// <param name="figureA">The first figure.</param>
		/// <param name="figureB">The second figure.</param>
		private void setConnectionCode(FigureUV figureA, FigureUV figureB)
		{
			BlockOffsetVisitor temp = this;
			PointUV determinantA = null;
			PointUV determinantB = null;
			PointUV determinantC = null;
			PointUV determinantD = null;
			if (figureA is LineUV && figureB is LineUV) {
				determinantA = ((LineUV)figureA).getStart();
				determinantB = ((LineUV)figureA).getEnd();
				determinantC = ((LineUV)figureB).getStart();
				determinantD = ((LineUV)figureB).getEnd();
			} else if (figureA is LineUV && figureB is CircularArcUV) {
				determinantA = ((LineUV)figureA).getStart();
				determinantB = ((LineUV)figureA).getEnd();
				determinantC = ((CircularArcUV)figureB).getStart();
				determinantD = ((CircularArcUV)figureB).getEnd();
			} else if (figureA is CircularArcUV && figureB is LineUV) {
				determinantA = ((CircularArcUV)figureA).getStart();
				determinantB = ((CircularArcUV)figureA).getEnd();
				determinantC = ((LineUV)figureB).getStart();
				determinantD = ((LineUV)figureB).getEnd();
			} else if (figureA is CircularArcUV && figureB is CircularArcUV) {
				determinantA = ((CircularArcUV)figureA).getStart();
				determinantB = ((CircularArcUV)figureA).getEnd();
				determinantC = ((CircularArcUV)figureB).getStart();
				determinantD = ((CircularArcUV)figureB).getEnd();
			} else {
				temp.updateConnectionCode(FIRST_SECOND_DISJOINT);
				return;
			}
			temp.updateConnectionCode(temp.setGenericConnectionCode(determinantA, determinantB, determinantC, determinantD));
		}
		
		/// <summary>Sets the generalized connection code for either two lines or circular figures.  An area with a given tolerance is used to determine whether connection between figures occurs.</summary>
		/// <param name="startA">Start value of first figure.</param>
		/// <param name="endA">End value of first figure.</param>
		/// <param name="startB">Start value of second figure.</param>
		/// <param name="endB">End value of second figure.</param>
		/// <returns>Connection code that indicates type of connection that defines either no connection or a connection with a specific type of disconnect.</returns>
		private int setGenericConnectionCode(PointUV startA, PointUV endA, PointUV startB, PointUV endB)
		{
			int sol = 0;
			// The tests run in this order and the first match wins. The tolerance is an absolute
			// 1e-06 in drawing units, so ends that meet both ways report FIRST_START_SECOND_START.
			if (startA.distance(startB) < 1e-06) {
				sol = FIRST_START_SECOND_START;
			} else if (startA.distance(endB) < 1e-06) {
				sol = FIRST_START_SECOND_END;
			} else if (endA.distance(startB) < 1e-06) {
				sol = FIRST_END_SECOND_START;
			} else if (endA.distance(endB) < 1e-06) {
				sol = FIRST_END_SECOND_END;
			} else {
				sol = FIRST_SECOND_DISJOINT;
			}
			return sol;
		}
		
		/// <summary>Sets the flag that is used to determine whether a closed figure that received an offset is reversed in direction.</summary>
		/// <param name="reversed">Flag indicating reversal.</param>
		private void setIsClosedFigureReversed(bool reversed)
		{
			closedFigureReversed = reversed;
		}
		
		/// <summary>Updates the code.</summary>
		/// <param name="code">Updated code value.</param>
		private void updateConnectionCode(int code)
		{
			this.code = code;
		}
		
		public BlockOffsetVisitor() :  base()
		{
			SINGLETON = 0;
			FIRST_SECOND_DISJOINT = 1;
			FIRST_START_SECOND_START = 2;
			FIRST_START_SECOND_END = 3;
			FIRST_END_SECOND_START = 4;
			FIRST_END_SECOND_END = 5;
			analyzedFigures = new Array();
			closedFigureReversed = false;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			System.String @string = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return @string;
		}
	}
}

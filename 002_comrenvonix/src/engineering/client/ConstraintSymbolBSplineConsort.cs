/*
 * Places constraint symbols on B-spline curves, with one set of overloads for UV (2D) primitives
 * and one for XYZ (3D) primitives. processPrimitive is the entry point. It stores the symbol
 * consort in a static field, adds an association or fixed marker, sorts the incoming constraints
 * into per-kind lists and passes each list to its process method. Every process method ends in
 * submitConstraint, which checks the spot through getLocation and then has the consort build and
 * process the symbol. Static counters cap the symbols at each curve end until reInitialize clears
 * them, so only one primitive can be processed at a time. getAnchorPoint positions a symbol by
 * handing a curve point to ConstraintSymbolNodeConsort.
 */
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.engineering;

namespace com.renvonix.engineering.client
{

	/// <summary>
	/// Symbol placer for B-spline figures. All of its per-primitive state lives in static fields
	/// that processPrimitive sets and clears, so an instance carries no state of its own between
	/// calls.
	/// </summary>
	[JavaFlags(0x30), JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
	public sealed class ConstraintSymbolBSplineConsort : ConstraintSymbolFigureConsort, IConstraintSymbolConstants
	{
		/// <summary>
		/// Set at the start of each processPrimitive call and nulled by reInitialize. The private
		/// helpers read it to classify constraints, find paired primitives and create symbols, so
		/// they only work while processPrimitive is running.
		/// </summary>
		private static ConstraintSymbolConsort consort;

		/// <summary>
		/// Despite its name, this counts the symbols placed with SYMBOL_AT_START for the current
		/// primitive. getLocation reads it and refuses the start parameter once it reaches 3.
		/// </summary>
		private static int startPointPlacementParameter;

		/// <summary>
		/// The counterpart of the start counter for SYMBOL_AT_END placements, with the same limit
		/// of 3 on the end parameter.
		/// </summary>
		private static int endPointPlacementParameter;

		public ConstraintSymbolBSplineConsort() : base()
		{
		}

		/// <summary>
		/// Returns null for a zone other than the three handled ones. It also returns null for
		/// start or end placement on a curve that is not open, so closed splines get no endpoint
		/// anchors. The consort passed in is used here, not the static field.
		/// </summary>
		public override PointUV getAnchorPoint(ConstraintSymbolConsort consort, FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)figure;
			// A fresh node consort turns the chosen curve point into an anchor, so the offset and
			// normal flipping follow the rules for point figures.
			ConstraintSymbolNodeConsort constraintSymbolNodeConsort = new ConstraintSymbolNodeConsort();
			switch (placementZone)
			{
				case IConstraintSymbolConstants.SYMBOL_ON_FIGURE:
				{
					// For a symbol on the curve, placementParameter picks the curve point itself.
					// The node consort then gets 0.0 because the parameter has already been used
					// up; if the parameter yields no point, the result is null.
					PointUV parametricPoint = bSplineCurveUV.getParametricPoint(placementParameter);
					return (parametricPoint == null) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, parametricPoint, offset, 0.0, flipNormal, placementZone);
				}
				case IConstraintSymbolConstants.SYMBOL_AT_START:
				{
					// For endpoint zones the curve's start or end point is used directly, and
					// placementParameter is passed through unchanged to the node consort.
					return (!bSplineCurveUV.isOpen()) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, bSplineCurveUV.getStart(), offset, placementParameter, flipNormal, placementZone);
				}
				case IConstraintSymbolConstants.SYMBOL_AT_END:
				{
					return (!bSplineCurveUV.isOpen()) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, bSplineCurveUV.getEnd(), offset, placementParameter, flipNormal, placementZone);
				}
				default:
				{
					return null;
				}
			}
		}

		/// <summary>
		/// The XYZ twin of the UV overload, with the same zone handling and the same null results
		/// for closed curves and unknown zones.
		/// </summary>
		public override PointXYZ getAnchorPoint(ConstraintSymbolConsort consort, FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)figure;
			ConstraintSymbolNodeConsort constraintSymbolNodeConsort = new ConstraintSymbolNodeConsort();
			switch (placementZone)
			{
				case IConstraintSymbolConstants.SYMBOL_ON_FIGURE:
				{
					PointXYZ parametricPoint = bSplineCurveXYZ.getParametricPoint(placementParameter);
					return (parametricPoint == null) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, parametricPoint, offset, 0.0, flipNormal, placementZone);
				}
				case IConstraintSymbolConstants.SYMBOL_AT_START:
				{
					return (!bSplineCurveXYZ.isOpen()) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, bSplineCurveXYZ.getStart(), offset, placementParameter, flipNormal, placementZone);
				}
				case IConstraintSymbolConstants.SYMBOL_AT_END:
				{
					return (!bSplineCurveXYZ.isOpen()) ? null : constraintSymbolNodeConsort.getAnchorPoint(consort, bSplineCurveXYZ.getEnd(), offset, placementParameter, flipNormal, placementZone);
				}
				default:
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns null, so this consort supplies no list of placement parameters to its callers.
		/// </summary>
		public override double[] getPlacementParameters()
		{
			return null;
		}

		/// <summary>
		/// UV entry point. Association and fixed markers are submitted before any other kind.
		/// Because they can raise the start and end counters, they take part of the three-symbol
		/// allowance at each curve end before the constraint lists are handled.
		/// </summary>
		public override void processPrimitive(ConstraintSymbolConsort symbolConsort, IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort cs = this;
			// Must be set before any helper runs, since submitConstraint and the classification
			// below call through this static field.
			ConstraintSymbolBSplineConsort.consort = symbolConsort;
			cs.processAssociationConstraint(primitive);
			cs.processFixedConstraint(primitive);
			// With no constraints, only the association or fixed marker is produced, but
			// reInitialize still runs.
			if (!constraints.isEmpty())
			{
				com.fenvovio.jgl.Sequence horizontalVerticalConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence normalConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence tangentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence intersectionConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence symmetricConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
				while (!forwardIterator.atEnd())
				{
					IConstraintUV constraintUV = (IConstraintUV)forwardIterator.nextElement();
					int type = constraintUV.getType();
					// The horizontal/vertical test comes first. A constraint that the consort
					// classifies this way goes to that list even if its type code matches a later
					// branch. The value returned here, other than -1, is later used as the
					// symbol's constraint type.
					if (consort.getHorizontalVerticalContraint(constraintUV) != -1)
					{
						horizontalVerticalConstraints.add(constraintUV);
					}
					else if (type == 18)
					{
						normalConstraints.add(constraintUV);
					}
					else if (type == 7)
					{
						tangentConstraints.add(constraintUV);
					}
					else if (type == 20)
					{
						intersectionConstraints.add(constraintUV);
					}
					else if (type == 9)
					{
						symmetricConstraints.add(constraintUV);
					}
				}
				// The lists are handled in this fixed order. Since endpoint counters only grow
				// during the call, earlier kinds take endpoint slots first, and a later
				// intersection marker at the start can be refused if three start symbols already
				// exist.
				cs.processHorizontalVerticalConstraints(primitive, horizontalVerticalConstraints);
				cs.processNormalConstraints(primitive, normalConstraints);
				cs.processTangentConstraints(primitive, tangentConstraints);
				cs.processIntersectionConstraints(primitive, intersectionConstraints);
				cs.processSymmetricConstraints(primitive, symmetricConstraints);
			}
			// Clears the static consort and both counters, so the next primitive starts with empty
			// endpoint counts.
			cs.reInitialize();
		}

		/// <summary>
		/// XYZ entry point. Beyond the association and fixed markers, it handles only type code 7
		/// as tangent and type code 1003 as tangent-continuous; every other constraint is ignored.
		/// </summary>
		public override void processPrimitive(ConstraintSymbolConsort symbolConsort, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort cs = this;
			ConstraintSymbolBSplineConsort.consort = symbolConsort;
			cs.processAssociationConstraint(primitive);
			cs.processFixedConstraint(primitive);
			if (!constraints.isEmpty())
			{
				com.fenvovio.jgl.Sequence tangentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence tangentContinuousConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
				while (!forwardIterator.atEnd())
				{
					IConstraintXYZ constraintXYZ = (IConstraintXYZ)forwardIterator.nextElement();
					int type = constraintXYZ.getType();
					if (type == 7)
					{
						tangentConstraints.add(constraintXYZ);
					}
					else if (type == 1003)
					{
						tangentContinuousConstraints.add(constraintXYZ);
					}
				}
				cs.processTangentConstraints(primitive, tangentConstraints);
				cs.processTangentContinuousConstraints(primitive, tangentContinuousConstraints);
			}
			cs.reInitialize();
		}

		/// <summary>
		/// Decides whether a symbol may sit at a parameter. The start and end parameters are
		/// accepted only while fewer than 3 symbols hold that end; interior values are always
		/// accepted; anything outside the range gives null. For example, with range [0, 4],
		/// parameter 2.0 yields a point, parameter 0 yields null once three start symbols exist,
		/// and -1.0 yields null.
		/// </summary>
		private PointUV getLocation(BSplineCurveUV spline, double parameter)
		{
			PointUV result;
			double[] range = spline.getParametricRange();
			double start = range[0];
			double end = range[1];
			// The exact equality tests work because callers pass range[0] or range[1] taken from
			// this same curve. The start test runs first, so if both ends share one parameter
			// value, the start counter governs.
			if (parameter == start)
			{
				if (ConstraintSymbolBSplineConsort.startPointPlacementParameter != 3)
				{
					result = spline.getParametricPoint(parameter);
					return result;
				}
			}
			else if (parameter == end)
			{
				if (ConstraintSymbolBSplineConsort.endPointPlacementParameter != 3)
				{
					result = spline.getParametricPoint(parameter);
					return result;
				}
			}
			else if (parameter > start && parameter < end)
			{
				result = spline.getParametricPoint(parameter);
				return result;
			}
			result = null;
			return result;
		}

		/// <summary>
		/// The XYZ twin of the UV getLocation, with the same limit of three symbols per end and the
		/// same null for parameters outside the range.
		/// </summary>
		private PointXYZ getLocation(BSplineCurveXYZ spline, double parameter)
		{
			PointXYZ result;
			double[] range = spline.getParametricRange();
			double start = range[0];
			double end = range[1];
			if (parameter == start)
			{
				if (ConstraintSymbolBSplineConsort.startPointPlacementParameter != 3)
				{
					result = spline.getParametricPoint(parameter);
					return result;
				}
			}
			else if (parameter == end)
			{
				if (ConstraintSymbolBSplineConsort.endPointPlacementParameter != 3)
				{
					result = spline.getParametricPoint(parameter);
					return result;
				}
			}
			else if (parameter > start && parameter < end)
			{
				result = spline.getParametricPoint(parameter);
				return result;
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Only driven, non-helper primitives get an association marker. It sits at the middle of
		/// the parametric range; for a range of [0, 4] that is 2.0.
		/// </summary>
		private void processAssociationConstraint(IBlockPrimitive primitive)
		{
			ConstraintSymbolBSplineConsort cs = this;
			if (primitive.isDriven() && !primitive.isHelper())
			{
				BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
				double[] range = bSplineCurveUV.getParametricRange();
				double start = range[0];
				double end = range[1];
				cs.submitConstraint(primitive, null, null, (start + end) / 2.0, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 32768, IConstraintSymbolConstants.DEFAULT_VISUAL);
			}
		}

		/// <summary>
		/// The 3D counterpart of the association marker, using the 3D association type code and the
		/// same midpoint placement.
		/// </summary>
		private void processAssociationConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
		{
			ConstraintSymbolBSplineConsort cs = this;
			if (primitive.isDriven() && !primitive.isHelper())
			{
				BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)primitive.getFigure();
				double[] range = bSplineCurveXYZ.getParametricRange();
				double start = range[0];
				double end = range[1];
				cs.submitConstraint(primitive, null, null, (start + end) / 2.0, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 4194304, IConstraintSymbolConstants.DEFAULT_VISUAL);
			}
		}

		/// <summary>
		/// Runs only for primitives that are neither driven nor helpers, so a primitive gets either
		/// an association marker or fixed markers, never both. If the whole figure is fixed, one
		/// symbol goes at mid-range. Otherwise, on an open curve, each fixed endpoint gets its own
		/// symbol at that end.
		/// </summary>
		private void processFixedConstraint(IBlockPrimitive primitive)
		{
			ConstraintSymbolBSplineConsort cs = this;
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
				double[] range = bSplineCurveUV.getParametricRange();
				double start = range[0];
				double end = range[1];
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					cs.submitConstraint(primitive, null, null, (start + end) / 2.0, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 8192, IConstraintSymbolConstants.DEFAULT_VISUAL);
				}
				else
				{
					// On a closed curve both endpoint checks fail at isOpen, so a closed curve
					// whose figure is not fixed gets no fixed symbols at all.
					if (bSplineCurveUV.isOpen() && primitive.getReferencePoint(bSplineCurveUV.getStart()) != null && primitive.getReferencePoint(bSplineCurveUV.getStart()).isFixed())
					{
						cs.submitConstraint(primitive, null, null, start, IConstraintSymbolConstants.SYMBOL_AT_START, 8192, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
					if (bSplineCurveUV.isOpen() && primitive.getReferencePoint(bSplineCurveUV.getEnd()) != null && primitive.getReferencePoint(bSplineCurveUV.getEnd()).isFixed())
					{
						cs.submitConstraint(primitive, null, null, end, IConstraintSymbolConstants.SYMBOL_AT_END, 8192, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// The 3D version of the markers above, with the 3D fixed symbol.
		/// </summary>
		private void processFixedConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
		{
			// The fixed symbol is chosen exactly as in the UV overload: a figure-wide fixed state
			// wins over fixed endpoints, and a closed curve gets no endpoint markers.
			ConstraintSymbolBSplineConsort cs = this;
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)primitive.getFigure();
				double[] range = bSplineCurveXYZ.getParametricRange();
				double start = range[0];
				double end = range[1];
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					cs.submitConstraint(primitive, null, null, (start + end) / 2.0, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 2097152, IConstraintSymbolConstants.DEFAULT_VISUAL);
				}
				else
				{
					if (bSplineCurveXYZ.isOpen() && primitive.getReferencePoint(bSplineCurveXYZ.getStart()) != null && primitive.getReferencePoint(bSplineCurveXYZ.getStart()).isFixed())
					{
						cs.submitConstraint(primitive, null, null, start, IConstraintSymbolConstants.SYMBOL_AT_START, 2097152, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
					if (bSplineCurveXYZ.isOpen() && primitive.getReferencePoint(bSplineCurveXYZ.getEnd()) != null && primitive.getReferencePoint(bSplineCurveXYZ.getEnd()).isFixed())
					{
						cs.submitConstraint(primitive, null, null, end, IConstraintSymbolConstants.SYMBOL_AT_END, 2097152, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// For each horizontal/vertical constraint, the reference figures are scanned for the
		/// curve's start or end reference point. On the first match, the symbol is placed at that
		/// end with the matching zone.
		/// </summary>
		private void processHorizontalVerticalConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort ms = this;
			// These start as -1 and are declared outside the loop.
			int placementZone = -1;
			double placementParameter = -1.0;
			FigureUV figure = primitive.getFigure();
			IReferencePointUV referencePoint = primitive.getReferencePoint(figure.getStart());
			IReferencePointUV referencePoint2 = primitive.getReferencePoint(figure.getEnd());
			double[] range = figure.getParametricRange();
			com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
			while (!forwardIterator.atEnd())
			{
				IConstraintUV constraintUV = (IConstraintUV)forwardIterator.nextElement();
				com.fenvovio.jgl.Sequence referenceFigures = constraintUV.getReferenceFigures();
				com.fenvovio.jgl.ForwardIterator forwardIterator2 = referenceFigures.start();
				while (!forwardIterator2.atEnd())
				{
					IReferenceFigureUV referenceFigureUV = (IReferenceFigureUV)forwardIterator2.nextElement();
					// The start point is tested before the end point for each reference figure.
					// The break ends the scan at the first figure that matches either point.
					if (referencePoint != null && referenceFigureUV.Equals(referencePoint))
					{
						placementParameter = range[0];
						placementZone = IConstraintSymbolConstants.SYMBOL_AT_START;
						break;
					}
					if (referencePoint2 != null && referenceFigureUV.Equals(referencePoint2))
					{
						placementParameter = range[1];
						placementZone = IConstraintSymbolConstants.SYMBOL_AT_END;
						break;
					}
				}
				// The constraint type comes from the consort's horizontal/vertical classification
				// rather than a fixed code. The visual preference 2 is passed as a literal.
				ms.submitConstraint(primitive, constraintUV, constraintUV, placementParameter, placementZone, consort.getHorizontalVerticalContraint(constraintUV), 2);
			}
		}

		/// <summary>
		/// Each intersection constraint is judged by the last reference figure in its list, read as
		/// a reference point. On a closed curve, or when that point is neither curve end, the
		/// symbol is submitted as not shown. Otherwise it goes at the matching end with a single
		/// visual.
		/// </summary>
		private void processIntersectionConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort cs = this;
			com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
			while (!forwardIterator.atEnd())
			{
				IConstraintUV constraintUV = (IConstraintUV)forwardIterator.nextElement();
				BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
				// On a closed curve both endpoint references stay null, so a closed curve always
				// takes the not-shown branch.
				IReferencePointUV referencePointUV = (!bSplineCurveUV.isOpen()) ? null : primitive.getReferencePoint(primitive.getFigure().getStart());
				IReferencePointUV referencePointUV2 = (!bSplineCurveUV.isOpen()) ? null : primitive.getReferencePoint(primitive.getFigure().getEnd());
				IReferencePointUV referenceFigureUV = (IReferencePointUV)constraintUV.getReferenceFigures().back();
				if (bSplineCurveUV.isClosed() || (!referenceFigureUV.Equals(referencePointUV) && !referenceFigureUV.Equals(referencePointUV2)))
				{
					// Not-shown symbols are still created and processed, because submitConstraint
					// only drops a symbol with no location when its zone is something other than
					// SYMBOL_NOT_SHOWN.
					cs.submitConstraint(primitive, constraintUV, constraintUV, -1.0, IConstraintSymbolConstants.SYMBOL_NOT_SHOWN, 2048, IConstraintSymbolConstants.NO_VISUAL);
				}
				else
				{
					double[] range = bSplineCurveUV.getParametricRange();
					double start = range[0];
					double end = range[1];
					if (referenceFigureUV.Equals(referencePointUV))
					{
						cs.submitConstraint(primitive, constraintUV, constraintUV, start, IConstraintSymbolConstants.SYMBOL_AT_START, 2048, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
					else if (referenceFigureUV.Equals(referencePointUV2))
					{
						cs.submitConstraint(primitive, constraintUV, constraintUV, end, IConstraintSymbolConstants.SYMBOL_AT_END, 2048, IConstraintSymbolConstants.SINGLE_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// Every normal constraint whose partner primitive the consort can find gets an on-figure
		/// symbol. Pairs without a partner are skipped.
		/// </summary>
		private void processNormalConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort ms = this;
			BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
			double[] range = bSplineCurveUV.getParametricRange();
			double start = range[0];
			double end = range[1];
			java.util.Enumeration enumeration = constraints.elements();
			while (enumeration.hasMoreElements())
			{
				IConstraintPairUV constraintPairUV = (IConstraintPairUV)enumeration.nextElement();
				IBlockPrimitive otherPrimitiveInConstraintPair = consort.getOtherPrimitiveInConstraintPair(constraintPairUV, primitive);
				if (otherPrimitiveInConstraintPair != null)
				{
					// The helper data stored for this primitive's reference figure is read as a
					// pair whose first item is a Double parameter. A null Double falls back to
					// mid-range; for a range of [0, 4] that is 2.0.
					java.lang.Double d = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairUV.getHelpData(primitive.getPrimaryReferenceFigure())).first;
					double placementParameter = d == null ? (start + end) / 2.0 : d.doubleValue();
					ms.submitConstraint(primitive, constraintPairUV, constraintPairUV, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 16384, IConstraintSymbolConstants.DEFAULT_VISUAL);
				}
			}
		}

		/// <summary>
		/// Symmetric symbols are never placed on the curve. Each one is submitted with parameter
		/// -1.0 and the not-shown zone, so it reaches the consort whether or not a location exists.
		/// </summary>
		private void processSymmetricConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort cs = this;
			com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
			while (!forwardIterator.atEnd())
			{
				IConstraintUV symbolConstraint = (IConstraintUV)forwardIterator.nextElement();
				cs.submitConstraint(primitive, symbolConstraint, symbolConstraint, -1.0, IConstraintSymbolConstants.SYMBOL_NOT_SHOWN, 4096, IConstraintSymbolConstants.NO_VISUAL);
			}
		}

		/// <summary>
		/// The XYZ twin of the not-shown symmetric submission, using the 3D symmetric type code.
		/// </summary>
		private void processSymmetricConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort cs = this;
			com.fenvovio.jgl.ForwardIterator forwardIterator = constraints.start();
			while (!forwardIterator.atEnd())
			{
				IConstraintXYZ symbolConstraint = (IConstraintXYZ)forwardIterator.nextElement();
				cs.submitConstraint(primitive, symbolConstraint, symbolConstraint, -1.0, IConstraintSymbolConstants.SYMBOL_NOT_SHOWN, 131072, IConstraintSymbolConstants.NO_VISUAL);
			}
		}

		/// <summary>
		/// Tangent symbols are placed according to the partner figure. If the partner is a line, a
		/// circular or elliptical arc, or an open spline, and this curve's start or end lies at one
		/// of the partner's extremities, the symbol goes at that end with a single visual.
		/// Otherwise it is placed from the stored helper parameter, or at mid-range if that is
		/// missing.
		/// </summary>
		private void processTangentConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort ms = this;
			BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
			double[] range = bSplineCurveUV.getParametricRange();
			double start = range[0];
			double end = range[1];
			java.util.Enumeration enumeration = constraints.elements();
			while (enumeration.hasMoreElements())
			{
				IConstraintPairUV constraintPairUV = (IConstraintPairUV)enumeration.nextElement();
				IBlockPrimitive otherPrimitiveInConstraintPair = consort.getOtherPrimitiveInConstraintPair(constraintPairUV, primitive);
				if (otherPrimitiveInConstraintPair != null)
				{
					FigureUV figure = otherPrimitiveInConstraintPair.getFigure();
					// A closed B-spline partner, or any other figure type, skips the extremity
					// test and goes straight to the helper-parameter branch.
					if (figure is LineUV || figure is CircularArcUV || figure is EllipticalArcUV || (figure is BSplineCurveUV && figure.isOpen()))
					{
						// The start is checked before the end, so a curve whose both ends touch
						// the partner's extremities gets its symbol at the start.
						if (consort.isPointAtExtremityOfFigure(bSplineCurveUV.getStart(), figure))
						{
							// The zone here is SYMBOL_ON_FIGURE even though the parameter is an
							// endpoint. This does not raise the start counter, yet getLocation
							// still refuses it once three start-zone symbols exist.
							ms.submitConstraint(primitive, constraintPairUV, constraintPairUV, start, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 256, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else if (consort.isPointAtExtremityOfFigure(bSplineCurveUV.getEnd(), figure))
						{
							ms.submitConstraint(primitive, constraintPairUV, constraintPairUV, end, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 256, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else
						{
							java.lang.Double d = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairUV.getHelpData(primitive.getPrimaryReferenceFigure())).first;
							double placementParameter = d == null ? (start + end) / 2.0 : d.doubleValue();
							ms.submitConstraint(primitive, constraintPairUV, constraintPairUV, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 256, IConstraintSymbolConstants.DEFAULT_VISUAL);
						}
					}
					else
					{
						java.lang.Double d2 = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairUV.getHelpData(primitive.getPrimaryReferenceFigure())).first;
						double placementParameter = d2 == null ? (start + end) / 2.0 : d2.doubleValue();
						ms.submitConstraint(primitive, constraintPairUV, constraintPairUV, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 256, IConstraintSymbolConstants.DEFAULT_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// The XYZ tangent rule differs from the UV one only in the partner types it accepts:
		/// lines, circular arcs and open splines, with no elliptical arc.
		/// </summary>
		private void processTangentConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort ms = this;
			BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)primitive.getFigure();
			double[] range = bSplineCurveXYZ.getParametricRange();
			double start = range[0];
			double end = range[1];
			java.util.Enumeration enumeration = constraints.elements();
			while (enumeration.hasMoreElements())
			{
				IConstraintPairXYZ constraintPairXYZ = (IConstraintPairXYZ)enumeration.nextElement();
				com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ otherPrimitiveInConstraintPair = consort.getOtherPrimitiveInConstraintPair(constraintPairXYZ, primitive);
				if (otherPrimitiveInConstraintPair != null)
				{
					FigureXYZ figure = otherPrimitiveInConstraintPair.getFigure();
					if (figure is LineXYZ || figure is CircularArcXYZ || (figure is BSplineCurveXYZ && figure.isOpen()))
					{
						if (consort.isPointAtExtremityOfFigure(bSplineCurveXYZ.getStart(), figure))
						{
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, start, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 128, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else if (consort.isPointAtExtremityOfFigure(bSplineCurveXYZ.getEnd(), figure))
						{
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, end, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 128, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else
						{
							java.lang.Double d = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairXYZ.getHelpData(primitive.getPrimaryReferenceFigure())).first;
							double placementParameter = d == null ? (start + end) / 2.0 : d.doubleValue();
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 128, IConstraintSymbolConstants.DEFAULT_VISUAL);
						}
					}
					else
					{
						java.lang.Double d2 = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairXYZ.getHelpData(primitive.getPrimaryReferenceFigure())).first;
						double placementParameter = d2 == null ? (start + end) / 2.0 : d2.doubleValue();
						ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 128, IConstraintSymbolConstants.DEFAULT_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// Tangent-continuous symbols use the same placement rules as XYZ tangents, but carry their
		/// own constraint type code.
		/// </summary>
		private void processTangentContinuousConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			ConstraintSymbolBSplineConsort ms = this;
			BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)primitive.getFigure();
			double[] range = bSplineCurveXYZ.getParametricRange();
			double start = range[0];
			double end = range[1];
			java.util.Enumeration enumeration = constraints.elements();
			while (enumeration.hasMoreElements())
			{
				IConstraintPairXYZ constraintPairXYZ = (IConstraintPairXYZ)enumeration.nextElement();
				com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ otherPrimitiveInConstraintPair = consort.getOtherPrimitiveInConstraintPair(constraintPairXYZ, primitive);
				if (otherPrimitiveInConstraintPair != null)
				{
					FigureXYZ figure = otherPrimitiveInConstraintPair.getFigure();
					if (figure is LineXYZ || figure is CircularArcXYZ || (figure is BSplineCurveXYZ && figure.isOpen()))
					{
						if (consort.isPointAtExtremityOfFigure(bSplineCurveXYZ.getStart(), figure))
						{
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, start, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 67108864, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else if (consort.isPointAtExtremityOfFigure(bSplineCurveXYZ.getEnd(), figure))
						{
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, end, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 67108864, IConstraintSymbolConstants.SINGLE_VISUAL);
						}
						else
						{
							java.lang.Double d = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairXYZ.getHelpData(primitive.getPrimaryReferenceFigure())).first;
							double placementParameter = d == null ? (start + end) / 2.0 : d.doubleValue();
							ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 67108864, IConstraintSymbolConstants.DEFAULT_VISUAL);
						}
					}
					else
					{
						java.lang.Double d2 = (java.lang.Double)((com.fenvovio.jgl.Pair)constraintPairXYZ.getHelpData(primitive.getPrimaryReferenceFigure())).first;
						double placementParameter = d2 == null ? (start + end) / 2.0 : d2.doubleValue();
						ms.submitConstraint(primitive, constraintPairXYZ, constraintPairXYZ, placementParameter, IConstraintSymbolConstants.SYMBOL_ON_FIGURE, 67108864, IConstraintSymbolConstants.DEFAULT_VISUAL);
					}
				}
			}
		}

		/// <summary>
		/// Must run at the end of each processPrimitive call. Without it, the endpoint counts from
		/// one primitive would carry into the next and could refuse that primitive's endpoint
		/// symbols.
		/// </summary>
		private void reInitialize()
		{
			ConstraintSymbolBSplineConsort.consort = null;
			ConstraintSymbolBSplineConsort.startPointPlacementParameter = 0;
			ConstraintSymbolBSplineConsort.endPointPlacementParameter = 0;
		}

		/// <summary>
		/// Symbols that get a location are counted toward their end zone and then created. A
		/// missing location drops the symbol, unless its zone is SYMBOL_NOT_SHOWN, which goes ahead
		/// anyway. For example, an AT_START submission at range[0] with the counter at 3 gets a
		/// null location and returns without creating anything.
		/// </summary>
		private void submitConstraint(IBlockPrimitive primitive, IConstraintUV keyConstraint, IConstraintUV symbolConstraint, double placementParameter, int placementZone, int constraintType, int visualPreference)
		{
			ConstraintSymbolBSplineConsort cs = this;
			// Spline symbols are always created with flipNormal set to false.
			bool flipNormal = false;
			BSplineCurveUV bSplineCurveUV = (BSplineCurveUV)primitive.getFigure();
			PointUV location = cs.getLocation(bSplineCurveUV, placementParameter);
			if (location != null)
			{
				// The counter only grows after a location has been found, so refused symbols do
				// not use up an endpoint slot.
				if (placementZone == IConstraintSymbolConstants.SYMBOL_AT_START)
				{
					ConstraintSymbolBSplineConsort.startPointPlacementParameter = ConstraintSymbolBSplineConsort.startPointPlacementParameter + 1;
				}
				else if (placementZone == IConstraintSymbolConstants.SYMBOL_AT_END)
				{
					ConstraintSymbolBSplineConsort.endPointPlacementParameter = ConstraintSymbolBSplineConsort.endPointPlacementParameter + 1;
				}
			}
			else if (placementZone != IConstraintSymbolConstants.SYMBOL_NOT_SHOWN)
			{
				return;
			}
			// The static consort creates the symbol and then processes it with the requested
			// visual preference; both calls rely on processPrimitive having set it.
			ConstraintSymbol constraintSymbol = consort.newConstraintSymbol(primitive, -1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(constraintSymbol, visualPreference);
		}

		/// <summary>
		/// The XYZ twin of the UV submission, with the same counting, dropping and not-shown rules.
		/// </summary>
		private void submitConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, IConstraintXYZ keyConstraint, IConstraintXYZ symbolConstraint, double placementParameter, int placementZone, int constraintType, int visualPreference)
		{
			ConstraintSymbolBSplineConsort cs = this;
			bool flipNormal = false;
			BSplineCurveXYZ bSplineCurveXYZ = (BSplineCurveXYZ)primitive.getFigure();
			PointXYZ location = cs.getLocation(bSplineCurveXYZ, placementParameter);
			if (location != null)
			{
				if (placementZone == IConstraintSymbolConstants.SYMBOL_AT_START)
				{
					ConstraintSymbolBSplineConsort.startPointPlacementParameter = ConstraintSymbolBSplineConsort.startPointPlacementParameter + 1;
				}
				else if (placementZone == IConstraintSymbolConstants.SYMBOL_AT_END)
				{
					ConstraintSymbolBSplineConsort.endPointPlacementParameter = ConstraintSymbolBSplineConsort.endPointPlacementParameter + 1;
				}
			}
			else if (placementZone != IConstraintSymbolConstants.SYMBOL_NOT_SHOWN)
			{
				return;
			}
			ConstraintSymbol constraintSymbol = consort.newConstraintSymbol(primitive, -1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(constraintSymbol, visualPreference);
		}
	}
}

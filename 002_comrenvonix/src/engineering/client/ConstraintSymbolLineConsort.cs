/*
 * Chooses where the constraint symbols of a single line primitive are drawn, for both the 2D (UV)
 * and 3D (XYZ) models. processPrimitive stores the allocation map and consort in static fields,
 * submits association and fixed symbols first, sorts the remaining constraints into lists by
 * consort tests and type codes, and then hands each list to its handler in a fixed order. Each
 * handler asks getVacantLocation for a slot, either an index into placementParams along the line
 * or a per-endpoint counter. submitConstraint records the slot and has the consort build and
 * process the symbol. reInitialize clears the static state, and getAnchorPoint later turns a
 * parameter, zone and flip flag into a point.
 */
using com.renvonix.constraint;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
	
	/// <summary> Places constraint symbols around line figures</summary>
	
	[com.ms.vjsharp.cor.JavaFlags(48), com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
	public sealed class ConstraintSymbolLineConsort:ConstraintSymbolFigureConsort, IConstraintSymbolConstants
	{
		/// <summary> This map holds the percentage parameter of the figure as its key and a boolean value as value</summary>
		private static HashMap constraintAllocationMap;
		/// <summary> The block consort being processed</summary>
		private static ConstraintSymbolConsort consort;
		/// <summary> Holds all parameters of the placement positions for symbols attached to figures: from the middle of the line outwards, as the arc's (its ends have their own zones)</summary>
		private static double[] placementParams = new double[]{0.5d, 0.4d, 0.6d, 0.3d, 0.7d, 0.2d, 0.8d, 0.45d, 0.55d, 0.35d, 0.65d, 0.25d, 0.75d, 0.15d, 0.85d, 0.425d, 0.575d, 0.325d, 0.625d, 0.375d, 0.525d, 0.1d, 0.9d};
		/// <summary>
		/// Count of symbols already placed at the start point (zone 16). It goes up by one per
		/// submission, is returned as the slot for zone 1024, and no more slots are given once it
		/// reaches 3. Being static, it is shared by all instances, and reInitialize resets it to 0.
		/// </summary>
		private static int startPointPlacementParameter;
		/// <summary>
		/// End-point counterpart of startPointPlacementParameter, used for zone 2048 requests and
		/// zone 32 submissions.
		/// </summary>
		private static int endPointPlacementParameter;
		public ConstraintSymbolLineConsort()
		{
		}
		
		/// <summary>
		/// Computes the 2D anchor of a symbol on a line. Zone 8 gives a point along the line pushed
		/// sideways; zones 16 and 32 hand off to the consort that handles a node; any other zone
		/// returns null.
		/// </summary>
		public override PointUV getAnchorPoint(ConstraintSymbolConsort consort, FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			LineUV uvFigure = (LineUV) figure;
			switch (placementZone)
			{
				
				case 8: 
					// Offset direction is the unit vector of the line's perpendicular, scaled to
					// the offset length; e.g. offset 2 moves the anchor 2 units off the line.
					VectorUV offsetVector = new VectorUV(uvFigure.getPerpendicularLine().getStart(), uvFigure.getPerpendicularLine().getEnd()).normalize().scale(offset);
					if (flipNormal)
					{
						offsetVector = offsetVector.reverse();
					}
					// With parameter 0.5 and offset 2, this is the midpoint of the line shifted 2
					// units along the perpendicular, or to the opposite side when flipped.
					return uvFigure.getParametricPoint(placementParameter).offset(offsetVector);
				
				case 16: 
					// For endpoint zones placementParameter holds the endpoint slot counter (0 to
					// 2), not a fraction of the line. It is passed on unchanged with flip false
					// and zone 0.
					return consort.getFigureConsort(new NodeUV(uvFigure.getStart())).getAnchorPoint(consort, uvFigure.getStart(), offset, placementParameter, false, 0);
				
				case 32: 
					// The node consort is still looked up from the start point, while the anchor
					// itself is computed for the end point.
					return consort.getFigureConsort(new NodeUV(uvFigure.getStart())).getAnchorPoint(consort, uvFigure.getEnd(), offset, placementParameter, false, 0);
				
				default: 
					return null;
				
			}
		}
		
		/// <summary>
		/// 3D version of the anchor computation. Zone 8 offsets the parametric point along the V
		/// vector of a plane built from the line's start and direction; the endpoint zones hand off
		/// as in the UV version.
		/// </summary>
		public override PointXYZ getAnchorPoint(ConstraintSymbolConsort consort, FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			LineXYZ lineFigure = (LineXYZ) figure;
			switch (placementZone)
			{
				
				case 8: 
					PointXYZ offsetOrigin = lineFigure.getStart();
					VectorXYZ offsetDirection = lineFigure.getLineDirection();
					// A zero-length direction is replaced by the Z axis so that a plane can still
					// be built for a degenerate line.
					if (offsetDirection.isNullVector())
					{
						offsetDirection = new VectorXYZ(0d, 0d, 1d);
					}
					PlaneXYZ offsetPlane = new PlaneXYZ(offsetOrigin, offsetDirection);
					VectorXYZ offsetVector = offsetPlane.getVvector().normalize().scale(offset);
					if (flipNormal)
					{
						offsetVector = offsetVector.reverse();
					}
					// The anchor is the parametric point plus the scaled, possibly reversed,
					// offset vector.
					return lineFigure.getParametricPoint(placementParameter).add(offsetVector.asPoint());
				
				case 16: 
					// Unlike the UV version, a new NodeXYZ wraps the endpoint before it is passed
					// to the node consort.
					return consort.getFigureConsort(new NodeXYZ(lineFigure.getStart())).getAnchorPoint(consort, new NodeXYZ(lineFigure.getStart()), offset, placementParameter, false, 0);
				
				case 32: 
					return consort.getFigureConsort(new NodeXYZ(lineFigure.getStart())).getAnchorPoint(consort, new NodeXYZ(lineFigure.getEnd()), offset, placementParameter, false, 0);
				
				default: 
					return null;
				
			}
		}
		
		/// <summary>
		/// Returns the shared static array itself, so a caller that writes into it changes slot
		/// positions for every line.
		/// </summary>
		public override double[] getPlacementParameters()
		{
			return placementParams;
		}
		
		/// <summary>
		/// Entry point for a 2D line. It must run before any handler because it creates the
		/// allocation map that getVacantLocation and submitConstraint read. The map, consort and
		/// endpoint counters live only for this call.
		/// </summary>
		public override void processPrimitive(ConstraintSymbolConsort symbolConsort, IBlockPrimitive primitive, Sequence constraints)
		{
			constraintAllocationMap = new HashMap();
			consort = symbolConsort;
			
			// Association and fixed symbols are submitted before the constraint lists, so they get
			// the first vacant slots, starting at 0.5.
			processAssociationConstraint(primitive);
			processFixedConstraint(primitive);
			
			// An empty constraint sequence still gets association and fixed symbols and still
			// reaches reInitialize.
			if (!constraints.isEmpty())
			{
				Sequence horizontalKeyList = new Array();
				Sequence verticalKeyList = new Array();
				Sequence horizontalVerticalKeyList = new Array();
				Sequence perpendicularKeyList = new Array();
				Sequence normalKeyList = new Array();
				Sequence tangentKeyList = new Array();
				Sequence groupedKeyList = new Array();
				Sequence groupedTangentList = new Array();
				Sequence groupedVHKeyList = new Array();
				Sequence midlineConstraintList = new Array();
				Sequence intersectionConstraintList = new Array();
				Sequence symmetricConstraintList = new Array();
				
				Sequence midlineCoincidentConstraintList = new Array();
				
				ForwardIterator constraintsIterator = constraints.start();
				// The if-else chain puts each constraint in at most one list, and the first test
				// that matches wins. Horizontal, vertical and combined tests are checked before
				// the type codes, and parallel constraints are checked before type 5. A constraint
				// that matches nothing gets no symbol here.
				while (!constraintsIterator.atEnd())
				{
					IConstraintUV constraint = (IConstraintUV) constraintsIterator.nextElement();
					int constraintType = constraint.getType();
					if (consort.isConstraintHorizontal(constraint))
					{
						horizontalKeyList.add(constraint);
					}
					else if (consort.isConstraintVertical(constraint))
					{
						verticalKeyList.add(constraint);
					}
					else if (consort.getHorizontalVerticalContraint(constraint) != - 1)
					{
						horizontalVerticalKeyList.add(constraint);
					}
					else if (consort.isConstraintParallel(constraint))
					{
						groupedKeyList.add(constraint);
					}
					else if (constraintType == 5)
					{
						perpendicularKeyList.add(constraint);
					}
					else if (constraintType == 18)
					{
						normalKeyList.add(constraint);
					}
					else if (constraintType == 7)
					{
						tangentKeyList.add(constraint);
					}
					else if (constraintType == 9)
					{
						symmetricConstraintList.add(constraint);
					}
					else if (constraintType == 14)
					{
						midlineConstraintList.add(constraint);
					}
					else if (constraintType == 6)
					{
						midlineCoincidentConstraintList.add(constraint);
					}
					else if (constraintType == 20)
					{
						intersectionConstraintList.add(constraint);
					}
					else if (constraintType == 13)
					{
						groupedTangentList.add(constraint);
					}
					else if (constraintType == 21)
					{
						groupedVHKeyList.add(constraint);
					}
				}
				
				// Handler order decides who gets the central slots first: earlier lists take 0.5,
				// 0.4, 0.6 and so on, and later ones get what is left. Three lists share
				// processGroupedConstraints.
				processHorizontalConstraints(primitive, horizontalKeyList);
				processVerticalConstraints(primitive, verticalKeyList);
				processHorizontalVerticalConstraints(primitive, horizontalVerticalKeyList);
				processPerpendicularConstraints(primitive, perpendicularKeyList);
				processNormalConstraints(primitive, normalKeyList);
				processTangentConstraints(primitive, tangentKeyList);
				processGroupedConstraints(primitive, groupedKeyList);
				processGroupedConstraints(primitive, groupedTangentList);
				processGroupedConstraints(primitive, groupedVHKeyList);
				processMidlineConstraints(primitive, midlineConstraintList, midlineCoincidentConstraintList);
				processIntersectionConstraints(primitive, intersectionConstraintList);
				processSymmetricConstraints(primitive, symmetricConstraintList);
			}
			// Clears the static state so that the next primitive starts with an empty map and
			// zeroed endpoint counters.
			reInitialize();
		}
		
		/// <summary>
		/// 3D version of processPrimitive, with the same setup, submission order and cleanup as the
		/// UV overload but its own type codes.
		/// </summary>
		public override void processPrimitive(ConstraintSymbolConsort symbolConsort, IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			constraintAllocationMap = new HashMap();
			consort = symbolConsort;
			
			processAssociationConstraint(primitive);
			processFixedConstraint(primitive);
			
			if (!constraints.isEmpty())
			{
				Sequence horizontalKeyList = new Array();
				Sequence verticalKeyList = new Array();
				Sequence perpendicularKeyList = new Array();
				Sequence normalKeyList = new Array();
				Sequence tangentKeyList = new Array();
				Sequence groupedKeyList = new Array();
				Sequence fixedDirectionKeyList = new Array();
				
				ForwardIterator iterator = constraints.start();
				while (!iterator.atEnd())
				{
					IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
					int constraintType = constraint.getType();
					// Parallel is tested first. Type 5 goes to processPerpendicularConstraints, 7
					// to processTangentConstraints, 1002 to processGroupedConstraints, 1003 to
					// processTangentContinuousConstraints and 1001 to
					// processFixedDirectionConstraints.
					if (consort.isConstraintParallel(constraint))
					{
						groupedKeyList.add(constraint);
					}
					else if (constraintType == 5)
					{
						horizontalKeyList.add(constraint);
					}
					else if (constraintType == 7)
					{
						verticalKeyList.add(constraint);
					}
					else if (constraintType == 6)
					{
						perpendicularKeyList.add(constraint);
					}
					else if (constraintType == 1002)
					{
						normalKeyList.add(constraint);
					}
					else if (constraintType == 1003)
					{
						tangentKeyList.add(constraint);
					}
					else if (constraintType == 1001)
					{
						fixedDirectionKeyList.add(constraint);
					}
				}
				processPerpendicularConstraints(primitive, horizontalKeyList);
				processTangentConstraints(primitive, verticalKeyList);
				processGroupedConstraints(primitive, groupedKeyList);
				processGroupedConstraints(primitive, normalKeyList);
				processTangentContinuousConstraints(primitive, tangentKeyList);
				processFixedDirectionConstraints(primitive, fixedDirectionKeyList);
			}
			reInitialize();
		}
		
		/// <summary>
		/// Picks a slot for a symbol and returns a pair of (index or counter, overridable flag), or
		/// null when none is free. The flag is true for an unused slot and false for a shared or
		/// endpoint slot; submitConstraint turns false into a flipped side.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override Pair getVacantLocation(int preferredZone)
		{
			int i = 0;
			if (preferredZone == 128)
			{
				for (; i != placementParams.Length; i++)
				{
					// First pass: the first parameter in array order with no map entry, so 0.5,
					// then 0.4, then 0.6, and so on, moving outwards from the middle.
					if (constraintAllocationMap.find(new java.lang.Double(placementParams[i])).atEnd())
					{
						return new Pair(new java.lang.Integer(i), new java.lang.Boolean(true));
					}
				}
				// Second pass, reached only when all 23 slots are taken: the first slot still
				// marked true, used once more on the flipped side. When every slot is false, null
				// is returned.
				i = 0;
				for (; i != placementParams.Length; i++)
				{
					HashMapIterator value = constraintAllocationMap.find(new java.lang.Double(placementParams[i]));
					if (!value.atEnd())
					{
						if (((java.lang.Boolean) value.value()).booleanValue())
						{
							return new Pair(new java.lang.Integer(i), new java.lang.Boolean(false));
						}
					}
				}
			}
			else if (preferredZone == 256 || preferredZone == 512)
			{
				// The array has 23 entries, so 256 starts at index 21 (0.1) and 512 at index 22
				// (0.9). Stepping by 2 visits the odd indices, all below 0.5 (0.1, 0.375, ...
				// 0.4), or the even indices, all 0.5 or above (0.9, 0.525, ... 0.5).
				int optionArrayIndex = (preferredZone == 256)?placementParams.Length - 2:((preferredZone == 512)?placementParams.Length - 1:8192);
				if (optionArrayIndex == 8192)
				{
					return null;
				}
				// Unlike zone 128, each slot is tested for vacant and then for overridable before
				// moving on, so the nearest usable slot to that end wins even if a vacant one lies
				// further in.
				for (; optionArrayIndex >= 0; optionArrayIndex -= 2)
				{
					HashMapIterator value = constraintAllocationMap.find(new java.lang.Double(placementParams[optionArrayIndex]));
					if (value.atEnd())
					{
						return new Pair(new java.lang.Integer(optionArrayIndex), new java.lang.Boolean(true));
					}
					bool overridable = ((java.lang.Boolean) value.value()).booleanValue();
					if (overridable)
					{
						return new Pair(new java.lang.Integer(optionArrayIndex), new java.lang.Boolean(false));
					}
				}
			}
			else if (preferredZone == 1024)
			{
				// The counter itself is the slot, so the start point takes at most three symbols
				// (counters 0, 1, 2). At 3, null is returned and submitConstraint drops the
				// symbol.
				if (startPointPlacementParameter != 3)
				{
					return new Pair(new java.lang.Integer(startPointPlacementParameter), new java.lang.Boolean(false));
				}
			}
			else if (preferredZone == 2048)
			{
				if (endPointPlacementParameter != 3)
				{
					return new Pair(new java.lang.Integer(endPointPlacementParameter), new java.lang.Boolean(false));
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Submits an association symbol in a central slot when the 3D primitive is driven and not
		/// a helper. It relies on the allocation map that processPrimitive creates.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public void  processAssociationConstraint(IFigurePrimitiveXYZ primitive)
		{
			if (primitive.isDriven() && !primitive.isHelper())
			{
				submitConstraint(primitive, null, null, getVacantLocation(128), 8, 4194304, 2);
			}
		}
		
		/// <summary>
		/// 2D counterpart that submits the association symbol with its own UV type code.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public void  processAssociationConstraint(IBlockPrimitive primitive)
		{
			if (primitive.isDriven() && !primitive.isHelper())
			{
				submitConstraint(primitive, null, null, getVacantLocation(128), 8, 32768, 2);
			}
		}
		
		/// <summary>
		/// For a 2D primitive that is neither driven nor a helper: if the whole reference figure is
		/// fixed, one central symbol is placed. Otherwise each fixed endpoint gets its own symbol
		/// at that end.
		/// </summary>
		private void  processFixedConstraint(IBlockPrimitive primitive)
		{
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				FigureUV figure = primitive.getFigure();
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(128), 8, 8192, 2);
				}
				else
				{
					// Both endpoint checks run independently, so a line with both ends fixed gets
					// two endpoint symbols.
					if (primitive.getReferencePoint(figure.getStart()).isFixed())
					{
						submitConstraint(primitive, null, null, getVacantLocation(1024), 16, 8192, 0);
					}
					if (primitive.getReferencePoint(figure.getEnd()).isFixed())
					{
						submitConstraint(primitive, null, null, getVacantLocation(2048), 32, 8192, 0);
					}
				}
			}
		}
		
		/// <summary>
		/// 3D counterpart of the fixed-symbol logic, with the XYZ type code.
		/// </summary>
		private void  processFixedConstraint(IFigurePrimitiveXYZ primitive)
		{
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				FigureXYZ figure = primitive.getFigure();
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(128), 8, 2097152, 2);
				}
				else
				{
					if (primitive.getReferencePoint(figure.getStart()).isFixed())
					{
						submitConstraint(primitive, null, null, getVacantLocation(1024), 16, 2097152, 0);
					}
					if (primitive.getReferencePoint(figure.getEnd()).isFixed())
					{
						submitConstraint(primitive, null, null, getVacantLocation(2048), 32, 2097152, 0);
					}
				}
			}
		}
		
		/// <summary>
		/// Each fixed-direction constraint gets a central slot, with itself as both key and symbol
		/// constraint.
		/// </summary>
		private void  processFixedDirectionConstraints(IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			ForwardIterator iterator = constraints.start();
			while (!iterator.atEnd())
			{
				IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
				submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 16777216, 2);
			}
		}
		
		/// <summary>
		/// Places the constraints of one group, such as parallel ones. For every target, the first
		/// equivalent constraint already in the consort's constraintsMap becomes the key. The
		/// enumeration restarts for each target, so the same key is found for every target, and
		/// each target still takes its own vacant slot.
		/// </summary>
		private void  processGroupedConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			bool counterToggle = true;
			Sequence equivalentConstraints = consort.getEquivalentConstraints(constraints);
			bool templateSet = false;
			ForwardIterator targetIterator = constraints.start();
			while (!targetIterator.atEnd())
			{
				IConstraintUV targetConstraint = (IConstraintUV) targetIterator.nextElement();
				int constraintType = consort.getProperConstraintType(targetConstraint);
				java.util.Enumeration iterator = equivalentConstraints.elements();
				bool equivalentSubmitted = false;
				while (iterator.hasMoreElements())
				{
					IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
					// With counterToggle true, this expression reduces to "the equivalent
					// constraint has an entry in consort.constraintsMap".
					if (!(!consort.constraintsMap.find(constraint).atEnd() ^ counterToggle))
					{
						// Only the first submission of the group gets visual preference 2; later
						// ones that reuse an equivalent key get 1.
						if (!templateSet)
						{
							submitConstraint(primitive, constraint, targetConstraint, getVacantLocation(128), 8, constraintType, 2);
							templateSet = true;
						}
						else
						{
							submitConstraint(primitive, constraint, targetConstraint, getVacantLocation(128), 8, constraintType, 1);
						}
						equivalentSubmitted = true;
						break;
					}
				}
				// When no equivalent is found, the target is its own key, gets preference 2 and
				// marks the template as set.
				if (!equivalentSubmitted)
				{
					submitConstraint(primitive, targetConstraint, targetConstraint, getVacantLocation(128), 8, constraintType, 2);
					templateSet = true;
				}
			}
		}
		
		/// <summary>
		/// 3D counterpart of the grouped placement, with identical key selection and preference
		/// rules.
		/// </summary>
		private void  processGroupedConstraints(IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			bool counterToggle = true;
			Sequence equivalentConstraints = consort.getEquivalentConstraints(constraints);
			bool templateSet = false;
			ForwardIterator targetIterator = constraints.start();
			while (!targetIterator.atEnd())
			{
				IConstraintXYZ targetConstraint = (IConstraintXYZ) targetIterator.nextElement();
				int constraintType = consort.getProperConstraintType(targetConstraint);
				java.util.Enumeration iterator = equivalentConstraints.elements();
				bool equivalentSubmitted = false;
				while (iterator.hasMoreElements())
				{
					IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
					if (!(!consort.constraintsMap.find(constraint).atEnd() ^ counterToggle))
					{
						if (!templateSet)
						{
							submitConstraint(primitive, constraint, targetConstraint, getVacantLocation(128), 8, constraintType, 2);
							templateSet = true;
						}
						else
						{
							submitConstraint(primitive, constraint, targetConstraint, getVacantLocation(128), 8, constraintType, 1);
						}
						equivalentSubmitted = true;
						break;
					}
				}
				if (!equivalentSubmitted)
				{
					submitConstraint(primitive, targetConstraint, targetConstraint, getVacantLocation(128), 8, constraintType, 2);
					templateSet = true;
				}
			}
		}
		
		/// <summary>
		/// Each horizontal constraint goes to the next central slot, with itself as key and symbol
		/// constraint.
		/// </summary>
		private void  processHorizontalConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			ForwardIterator iterator = constraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 1, 2);
			}
		}
		
		/// <summary>
		/// Places combined horizontal/vertical symbols at whichever endpoint the constraint
		/// references, testing the start before the end.
		/// </summary>
		private void  processHorizontalVerticalConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			// These zones are set before the loop and are not reset for each constraint. A
			// constraint that references neither endpoint reuses the previous constraint's zones;
			// when there is none before it, getVacantLocation(-1) returns null and
			// submitConstraint returns without a symbol.
			int optionZone = - 1;
			int constraintZone = - 1;
			FigureUV figure = primitive.getFigure();
			IReferencePointUV start = primitive.getReferencePoint(figure.getStart());
			IReferencePointUV end = primitive.getReferencePoint(figure.getEnd());
			
			ForwardIterator iterator = constraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				Sequence referenceFigures = constraint.getReferenceFigures();
				
				ForwardIterator refFigsIterat = referenceFigures.start();
				while (!refFigsIterat.atEnd())
				{
					IReferenceFigureUV refFig = (IReferenceFigureUV) refFigsIterat.nextElement();
					if (start != null && refFig.Equals(start))
					{
						constraintZone = 1024;
						optionZone = 16;
						break;
					}
					else if (end != null && refFig.Equals(end))
					{
						constraintZone = 2048;
						optionZone = 32;
						break;
					}
				}
				// The symbol's type code comes from the consort's horizontal/vertical lookup, not
				// from a fixed value.
				submitConstraint(primitive, constraint, constraint, getVacantLocation(constraintZone), optionZone, consort.getHorizontalVerticalContraint(constraint), 2);
			}
		}
		
		/// <summary>
		/// Places intersection symbols according to the point that is the last reference figure,
		/// which is cast to a reference point.
		/// </summary>
		private void  processIntersectionConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			ForwardIterator iterator = constraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				
				IReferencePointUV start = primitive.getReferencePoint(primitive.getFigure().getStart());
				IReferencePointUV end = primitive.getReferencePoint(primitive.getFigure().getEnd());
				IReferencePointUV point = (IReferencePointUV) constraint.getReferenceFigures().back();
				// A point that is neither endpoint gets zone 4, which needs no slot:
				// submitConstraint creates it with parameter -1 and no flip.
				if (!point.Equals(start) && !point.Equals(end))
				{
					submitConstraint(primitive, constraint, constraint, null, 4, 2048, 1);
				}
				else if (point.Equals(start))
				{
					submitConstraint(primitive, constraint, constraint, getVacantLocation(1024), 16, 2048, 0);
				}
				else if (point.Equals(end))
				{
					submitConstraint(primitive, constraint, constraint, getVacantLocation(2048), 32, 2048, 0);
				}
			}
		}
		
		/// <summary>
		/// Places midline symbols. Coincident constraints are first indexed by the point they tie
		/// to this line, so a midline at an interior point can also show its coincidence.
		/// </summary>
		private void  processMidlineConstraints(IBlockPrimitive primitive, Sequence midlineConstraints, Sequence coincidentConstraints)
		{
			HashMap symmetricCoincidentUVMap = new HashMap();
			ForwardIterator iterator = coincidentConstraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				Sequence referenceFigures = constraint.getReferenceFigures();
				// Only coincident constraints with exactly two reference figures, one of them this
				// primitive's, are used; the other figure becomes the key.
				if (((referenceFigures.size() == 2) && referenceFigures.contains(primitive.getPrimaryReferenceFigure())))
				{
					if (referenceFigures.front().Equals(primitive.getPrimaryReferenceFigure()))
					{
						symmetricCoincidentUVMap.add(referenceFigures.back(), constraint);
					}
					else
					{
						symmetricCoincidentUVMap.add(referenceFigures.front(), constraint);
					}
				}
			}
			IReferencePointUV start = primitive.getReferencePoint(primitive.getFigure().getStart());
			IReferencePointUV end = primitive.getReferencePoint(primitive.getFigure().getEnd());

			iterator = midlineConstraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				IReferencePointUV point = (IReferencePointUV) constraint.getReferenceFigures().back();
				// An interior midline point gets a zone 4 symbol, and a second zone 4 symbol when
				// a coincident constraint links this line to the same point.
				if (!point.Equals(start) && !point.Equals(end))
				{
					submitConstraint(primitive, constraint, constraint, null, 4, 1024, 1);
					// The null check covers points that have no indexed coincident constraint.
					IConstraintUV coincidentConstraint = (IConstraintUV) symmetricCoincidentUVMap.get(point);
					if (coincidentConstraint != null)
					{
						submitConstraint(primitive, constraint, coincidentConstraint, null, 4, 1024, 1);
					}
				}
				else if (point.Equals(start))
				{
					submitConstraint(primitive, constraint, constraint, getVacantLocation(1024), 16, 1024, 0);
				}
				else if (point.Equals(end))
				{
					submitConstraint(primitive, constraint, constraint, getVacantLocation(2048), 32, 1024, 0);
				}
			}
		}
		
		/// <summary>
		/// A normal constraint gets a central slot only when the consort finds the other primitive
		/// of the pair; otherwise it is skipped.
		/// </summary>
		private void  processNormalConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			LineUV figure = (LineUV) primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				IBlockPrimitive otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 16384, 2);
				}
			}
		}
		
		/// <summary>
		/// A perpendicular symbol is pulled towards the end of the line that lies on an end of the
		/// other line: zone 256 near the start, 512 near the end, otherwise central. All three
		/// still use placementZone 8 along the line.
		/// </summary>
		private void  processPerpendicularConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			LineUV figure = (LineUV) primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				IBlockPrimitive otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					LineUV otherFigure = (LineUV) otherPrimitive.getFigure();
					// The start is tested first, so when both ends touch the other figure the
					// symbol goes to the start side.
					if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(256), 8, 64, 0);
					}
					else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(512), 8, 64, 0);
					}
					else
					{
						// Only the central case uses preference 2; the endpoint-biased cases use
						// 0.
						submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 64, 2);
					}
				}
			}
		}

		/// <summary>
		/// 3D counterpart of the perpendicular placement, with the XYZ type code.
		/// </summary>
		private void  processPerpendicularConstraints(IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			FigureXYZ figure = primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
				IFigurePrimitiveXYZ otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					FigureXYZ otherFigure = otherPrimitive.getFigure();
					if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(256), 8, 32, 0);
					}
					else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(512), 8, 32, 0);
					}
					else
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 32, 2);
					}
				}
			}
		}
		
		/// <summary>
		/// Places symmetric symbols. The key is the first equivalent constraint present in
		/// consort.constraintsMap, or the target itself when there is none.
		/// </summary>
		private void  processSymmetricConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			bool counterToggle = true;
			ForwardIterator targetIterator = constraints.start();
			while (!targetIterator.atEnd())
			{
				IConstraintUV targetConstraint = (IConstraintUV) targetIterator.nextElement();
				Sequence referenceFigures = targetConstraint.getReferenceFigures();
				
				object primaryFigure = primitive.getPrimaryReferenceFigure();
				object lastFigure = referenceFigures.back();
				// Reference equality: the primitive counts as primary only when the very same
				// object is the constraint's last reference figure.
				bool isPrimary = lastFigure == primaryFigure;
				
				// Equivalents are computed again from the whole list for every target, so every
				// target picks the same replacement.
				Sequence replacementConstraints = consort.getEquivalentConstraints(constraints);
				java.util.Enumeration replacementIterator = replacementConstraints.elements();
				bool replacementFound = false;
				IConstraintUV replacementConstraint = null;
				while (replacementIterator.hasMoreElements())
				{
					replacementConstraint = (IConstraintUV) replacementIterator.nextElement();
					if (!(!consort.constraintsMap.find(replacementConstraint).atEnd() ^ counterToggle))
					{
						replacementFound = true;
						break;
					}
				}
				
				if (!replacementFound)
				{
					replacementConstraint = targetConstraint;
				}
				
				// A primary line gets a central slot with preference 0; any other gets a zone 4
				// symbol with no slot and preference 1.
				if (isPrimary)
				{
					submitConstraint(primitive, replacementConstraint, targetConstraint, getVacantLocation(128), 8, 4096, 0);
				}
				else
				{
					submitConstraint(primitive, replacementConstraint, targetConstraint, null, 4, 4096, 1);
				}
			}
		}
		
		/// <summary>
		/// A tangent symbol is pulled towards a shared end only when the other figure is an arc,
		/// elliptical arc or open B-spline. For any other figure it goes to a central slot.
		/// </summary>
		private void  processTangentConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			LineUV figure = (LineUV) primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				IBlockPrimitive otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					FigureUV otherFigure = otherPrimitive.getFigure();
					if (otherFigure is CircularArcUV || otherFigure is EllipticalArcUV || (otherFigure is BSplineCurveUV && otherFigure.isOpen()))
					{
						if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(256), 8, 256, 0);
						}
						else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(512), 8, 256, 0);
						}
						else
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 256, 2);
						}
					}
					else
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 256, 2);
					}
				}
			}
		}

		/// <summary>
		/// 3D tangent placement with the same arc, elliptical arc and open B-spline test, using the
		/// XYZ tangent type code.
		/// </summary>
		private void  processTangentConstraints(IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			LineXYZ figure = (LineXYZ) primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
				IFigurePrimitiveXYZ otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					FigureXYZ otherFigure = otherPrimitive.getFigure();
					if (otherFigure is CircularArcXYZ || otherFigure is EllipticalArcXYZ || (otherFigure is BSplineCurveXYZ && otherFigure.isOpen()))
					{
						if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(256), 8, 128, 0);
						}
						else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(512), 8, 128, 0);
						}
						else
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 128, 2);
						}
					}
					else
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 128, 2);
					}
				}
			}
		}
		
		/// <summary>
		/// Tangent-continuous placement follows the same rules as the 3D tangent handler, with its
		/// own type code.
		/// </summary>
		private void  processTangentContinuousConstraints(IFigurePrimitiveXYZ primitive, Sequence constraints)
		{
			LineXYZ figure = (LineXYZ) primitive.getFigure();
			java.util.Enumeration iterator = constraints.elements();
			while (iterator.hasMoreElements())
			{
				IConstraintXYZ constraint = (IConstraintXYZ) iterator.nextElement();
				IFigurePrimitiveXYZ otherPrimitive = consort.getOtherPrimitiveInConstraintPair(constraint, primitive);
				if (otherPrimitive != null)
				{
					FigureXYZ otherFigure = otherPrimitive.getFigure();
					if (otherFigure is CircularArcXYZ || otherFigure is EllipticalArcXYZ || (otherFigure is BSplineCurveXYZ && otherFigure.isOpen()))
					{
						if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(256), 8, 67108864, 0);
						}
						else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(512), 8, 67108864, 0);
						}
						else
						{
							submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 67108864, 2);
						}
					}
					else
					{
						submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 67108864, 2);
					}
				}
			}
		}
		
		/// <summary>
		/// Each vertical constraint goes to the next central slot.
		/// </summary>
		private void  processVerticalConstraints(IBlockPrimitive primitive, Sequence constraints)
		{
			ForwardIterator iterator = constraints.start();
			while (!iterator.atEnd())
			{
				IConstraintUV constraint = (IConstraintUV) iterator.nextElement();
				submitConstraint(primitive, constraint, constraint, getVacantLocation(128), 8, 2, 2);
			}
		}
		
		/// <summary>
		/// Nulls the map and consort and zeroes both counters. Any handler called after this and
		/// before the next processPrimitive finds no map.
		/// </summary>
		private void  reInitialize()
		{
			constraintAllocationMap = null;
			startPointPlacementParameter = 0;
			endPointPlacementParameter = 0;
			consort = null;
		}
		
		/// <summary>
		/// Turns a chosen slot into a symbol and books the slot. A null location drops the symbol
		/// unless the zone is 4; the consort then builds the symbol and processes it with the given
		/// visual preference.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public void  submitConstraint(IBlockPrimitive primitive, IConstraintUV keyConstraint, IConstraintUV symbolConstraint, Pair targetLocation, int placementZone, int constraintType, int visualPreference)
		{
			// -1 is the parameter passed for zone 4 symbols, which do not use a slot.
			double placementParameter = - 1;
			bool flipNormal = false;
			if (targetLocation != null)
			{
				if (placementZone == 8)
				{
					placementParameter = placementParams[((java.lang.Integer) targetLocation.first).intValue()];
					
					// A vacant slot (true) is drawn on the normal side and stays marked true so it
					// can be used once more. A reused slot (false) is flipped and overwritten to
					// false. For example, 0.5 first becomes true, and the second symbol there is
					// flipped and leaves it false.
					bool overridable = ((java.lang.Boolean) targetLocation.second).booleanValue();
					flipNormal = !overridable;
					if (overridable)
					{
						constraintAllocationMap.add(new java.lang.Double(placementParameter), new java.lang.Boolean(true));
					}
					else
					{
						constraintAllocationMap.put(new java.lang.Double(placementParameter), new java.lang.Boolean(false));
					}
				}
				else if (placementZone == 16)
				{
					// For endpoint zones the parameter is the counter value, and advancing the
					// counter makes the next request take the next endpoint slot.
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					startPointPlacementParameter++;
				}
				else if (placementZone == 32)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					endPointPlacementParameter++;
				}
			}
			else if (placementZone != 4)
			{
				// A null location in a zone other than 4 means no slot was available, so no symbol
				// is created.
				return ;
			}
			
			// -1 is passed as the second argument for every symbol created here.
			ConstraintSymbol constraintSymbol = consort.newConstraintSymbol(primitive, - 1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(constraintSymbol, visualPreference);
		}
		
		/// <summary>
		/// 3D counterpart of submitConstraint, with the same slot booking and drop rules.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public void  submitConstraint(IFigurePrimitiveXYZ primitive, IConstraintXYZ keyConstraint, IConstraintXYZ symbolConstraint, Pair targetLocation, int placementZone, int constraintType, int visualPreference)
		{
			double placementParameter = - 1;
			bool flipNormal = false;
			if (targetLocation != null)
			{
				if (placementZone == 8)
				{
					placementParameter = placementParams[((java.lang.Integer) targetLocation.first).intValue()];
					
					bool overridable = ((java.lang.Boolean) targetLocation.second).booleanValue();
					flipNormal = !overridable;
					if (overridable)
					{
						constraintAllocationMap.add(new java.lang.Double(placementParameter), new java.lang.Boolean(true));
					}
					else
					{
						constraintAllocationMap.put(new java.lang.Double(placementParameter), new java.lang.Boolean(false));
					}
				}
				else if (placementZone == 16)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					startPointPlacementParameter++;
				}
				else if (placementZone == 32)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					endPointPlacementParameter++;
				}
			}
			else if (placementZone != 4)
			{
				return ;
			}
			
			ConstraintSymbol constraintSymbol = consort.newConstraintSymbol(primitive, - 1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(constraintSymbol, visualPreference);
		}
	}
}

/*
 * Chooses where constraint symbols go on an arc-like sketch figure, in 2D (UV) and 3D (XYZ), and
 * hands each one to a ConstraintSymbolConsort. processPrimitive is the entry point. It stores the
 * consort, starts an empty allocation map, emits association and fixed symbols, sorts the
 * remaining constraints by kind and runs one handler per kind in a fixed order. Every handler ends
 * in submitConstraint, which uses a slot from getVacantLocation, records it in the shared map or a
 * per-point counter, then builds and forwards the symbol. reInitialize clears that state
 * afterwards, and getAnchorPoint later turns a stored zone and parameter back into a position.
 */
namespace com.renvonix.engineering.client
{
	/// <summary>
	/// Supplies the arc-specific anchors, slot table and vacancy rules on top of
	/// ConstraintSymbolFigureConsort; all mutable fields are per-call scratch state for
	/// processPrimitive.
	/// </summary>
	public sealed class ConstraintSymbolArcConsort:ConstraintSymbolFigureConsort, IConstraintSymbolConstants
	{
		// placement zones of a symbol
		private const int COLLOCATED_ZONE = 4;
		/// <summary>
		/// COLLOCATED_ZONE is the only zone that submitConstraint accepts with a null target; it
		/// gets parameter -1 and no slot, while every other zone needs a vacant location or the
		/// symbol is dropped.
		/// </summary>
		private const int NORMAL_ZONE = 8;
		private const int START_ZONE = 16;
		private const int END_ZONE = 32;
		private const int CENTER_ZONE = 64;
		private const int MAJOR_ZONE = 16384;
		private const int MINOR_ZONE = 32768;
		
		// zones a vacant location can be requested for
		private const int NORMAL_VACANCY = 128;
		/// <summary>
		/// The two PARAMETER vacancies pick slots in params_Renamed from its end in steps of two;
		/// START, END, CENTER, MAJOR and MINOR vacancies instead read the matching per-point
		/// counter.
		/// </summary>
		private const int START_PARAMETER_VACANCY = 256;
		private const int END_PARAMETER_VACANCY = 512;
		private const int START_VACANCY = 1024;
		private const int END_VACANCY = 2048;
		private const int CENTER_VACANCY = 4096;
		private const int MAJOR_VACANCY = 65536;
		private const int MINOR_VACANCY = 131072;
		
		// symbol types
		private const int CORADIAL_SYMBOL = 8;
		private const int COINCIDENT_SYMBOL = 16;
		/// <summary>
		/// COINCIDENT_SYMBOL and PARALLEL_3D_SYMBOL share 16, PARALLEL_SYMBOL and TANGENT_3D_SYMBOL
		/// share 128, and EQUAL_RADIUS_3D_SYMBOL and MIDLINE_SYMBOL share 1024, so an equality test
		/// against one name also matches its partner.
		/// </summary>
		private const int PARALLEL_3D_SYMBOL = 16;
		private const int PARALLEL_SYMBOL = 128;
		private const int TANGENT_3D_SYMBOL = 128;
		private const int TANGENT_SYMBOL = 256;
		private const int EQUAL_RADIUS_SYMBOL = 512;
		private const int EQUAL_RADIUS_3D_SYMBOL = 1024;
		private const int MIDLINE_SYMBOL = 1024;
		private const int INTERSECTION_SYMBOL = 2048;
		private const int SYMMETRIC_SYMBOL = 4096;
		private const int FIXED_SYMBOL = 8192;
		private const int NORMAL_SYMBOL = 16384;
		private const int ASSOCIATION_SYMBOL = 32768;
		private const int FIXED_3D_SYMBOL = 2097152;
		private const int ASSOCIATION_3D_SYMBOL = 4194304;
		private const int TANGENT_CONTINUOUS_3D_SYMBOL = 67108864;
		
		// visual preferences
		private const int LOCATION_VISIBLE = 0;
		/// <summary>
		/// These values go unchanged to consort.processConstraintSymbol; every collocated symbol
		/// submitted in this class uses HOVER_VISIBLE.
		/// </summary>
		private const int HOVER_VISIBLE = 1;
		private const int ALWAYS_VISIBLE = 2;
		
		// constraint types
		private const int COINCIDENT_CONSTRAINT = 2;
		/// <summary>
		/// Compared with getType() in processPrimitive; concentric constraints are not drawn on
		/// their own but feed the coradial check inside equal-radius processing.
		/// </summary>
		private const int CONCENTRIC_CONSTRAINT = 6;
		private const int TANGENT_CONSTRAINT = 7;
		private const int SYMMETRIC_CONSTRAINT = 9;
		private const int EQUAL_CONSTRAINT = 12;
		private const int MIDLINE_CONSTRAINT = 14;
		private const int NORMAL_CONSTRAINT = 18;
		private const int INTERSECT_CONSTRAINT = 20;
		private const int TANGENT_CONTINUOUS_CONSTRAINT = 1003;
		
		/// <summary>
		/// Keys are params_Renamed values boxed as java.lang.Double. A slot is stored as true after
		/// its first (flipped) use and overwritten with false after its second, which
		/// getVacantLocation reads to decide what is still free.
		/// </summary>
		private com.fenvovio.jgl.HashMap constraintAllocationMap;
		/// <summary>
		/// Set at the start of processPrimitive and nulled by reInitialize; every handler and
		/// submitConstraint dereferences it, so they only work while a processPrimitive call is
		/// running.
		/// </summary>
		private ConstraintSymbolConsort consort;
		/// <summary>
		/// Each counter is both the number of symbols already anchored at that point and the index
		/// given to the next one; getVacantLocation stops handing out a point once its counter
		/// reaches 3.
		/// </summary>
		private int startPointPlacementParameter = 0;
		private int endPointPlacementParameter = 0;
		private int centerPointPlacementParameter = 0;
		private int majorPointPlacementParameter = 0;
		private int minorPointPlacementParameter = 0;
		/// <summary>
		/// The table starts at 0.5, then alternates on either side (0.4, 0.6, 0.3, 0.7, ...) and
		/// ends with 0.0 and 1.0. Normal-zone slots are filled in array order, so the first symbols
		/// take the earlier entries. Slots are passed around as indexes and turned into values in
		/// submitConstraint.
		/// </summary>
		private double[] params_Renamed = new double[]{0.5d, 0.4d, 0.6d, 0.3d, 0.7d, 0.2d, 0.8d, 0.45d, 0.55d, 0.35d, 0.65d, 0.25d, 0.75d, 0.15d, 0.85d, 0.425d, 0.575d, 0.325d, 0.625d, 0.375d, 0.525d, 0.1d, 0.9d, 0.0d, 1.0d};
		
		public ConstraintSymbolArcConsort()
		{
		}
		
		/// <summary> Given the figure and the placement parameter, get the placement location
		/// 
		/// </summary>
		public override com.renvonix.geometry.PointUV getAnchorPoint(ConstraintSymbolConsort consort, com.renvonix.geometry.FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			// A fresh ConstraintSymbolNodeConsort handles every zone that anchors at a single
			// point rather than along the curve.
			ConstraintSymbolNodeConsort nodeConsort;
			com.renvonix.geometry.VectorUV symbolVector;
			nodeConsort = new ConstraintSymbolNodeConsort();			
			// Any zone not listed, COLLOCATED_ZONE included, falls through to the null return.
			switch (placementZone)
			{
				case NORMAL_ZONE: 
					// For a centroid at (0,0), a parametric point at (10,0) and offset 2, the unit
					// vector is (1,0) scaled to (2,0), giving (12,0); flipNormal reverses it to
					// (-2,0), giving (8,0), so the symbol sits outside or inside the curve.
					symbolVector = new com.renvonix.geometry.VectorUV(figure.getCentroid(), figure.getParametricPoint(placementParameter)).normalize().scale(offset);
					if (flipNormal)
						symbolVector = symbolVector.reverse();
					return figure.getParametricPoint(placementParameter).offset(symbolVector);
				case START_ZONE: 
					// For point zones placementParameter is the counter index set in
					// submitConstraint, not a curve parameter; the node consort receives it along
					// with the chosen point.
					return nodeConsort.getAnchorPoint(consort, figure.getStart(), offset, placementParameter, flipNormal, placementZone);
				case END_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getEnd(), offset, placementParameter, flipNormal, placementZone);
				case CENTER_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getCentroid(), offset, placementParameter, flipNormal, placementZone);
				case MAJOR_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getMajorRadiusPoint(), offset, placementParameter, flipNormal, placementZone);
				case MINOR_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getMinorRadiusPoint(), offset, placementParameter, flipNormal, placementZone);
			}
			return null;
		}
		
		public override com.renvonix.geometry.PointXYZ getAnchorPoint(ConstraintSymbolConsort consort, com.renvonix.geometry.FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone)
		{
			ConstraintSymbolNodeConsort nodeConsort;
			com.renvonix.geometry.VectorXYZ symbolVector;
			nodeConsort = new ConstraintSymbolNodeConsort();
			switch (placementZone)
			{
				case NORMAL_ZONE: 
					// Same radial offset as the UV overload; the XYZ point type is moved by adding
					// the vector as a point.
					symbolVector = new com.renvonix.geometry.VectorXYZ(figure.getCentroid(), figure.getParametricPoint(placementParameter)).normalize().scale(offset);
					if (flipNormal)
						symbolVector = symbolVector.reverse();
					return figure.getParametricPoint(placementParameter).add(symbolVector.asPoint());
				case START_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getStart(), offset, placementParameter, flipNormal, placementZone);
				case END_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getEnd(), offset, placementParameter, flipNormal, placementZone);
				case CENTER_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getCentroid(), offset, placementParameter, flipNormal, placementZone);
				case MAJOR_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getMajorRadiusPoint(), offset, placementParameter, flipNormal, placementZone);
				case MINOR_ZONE: 
					return nodeConsort.getAnchorPoint(consort, figure.getMinorRadiusPoint(), offset, placementParameter, flipNormal, placementZone);
			}
			return null;
		}
		
		public override double[] getPlacementParameters()
		{
			// Returns the field array itself, so a caller that writes into it changes the slot
			// values used by every later placement.
			return params_Renamed;
		}
		
		/// <summary> For every constraint, this method iterates through the constraint referenced figures, locates the 
		/// primitive and then figures out which constraint maps to which parameter of the figure.  After this,
		/// the consort object takes the reins and adds the final touches to the symbol object
		/// 
		/// </summary>
		// consort is a global because the SymbolConsortGroup interface does not have a suitable signature
		// for the simple client-server infrastructure. It should probably be made an input parameter, if this
		// system ever gets any value.
		public override void  processPrimitive(ConstraintSymbolConsort symbolConsort, com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			// Must be assigned before any handler runs, because submitConstraint builds symbols
			// through this field.
			consort = symbolConsort;
			constraintAllocationMap = new com.fenvovio.jgl.HashMap();
			// Association and fixed symbols are submitted first, so on a fresh map they claim the
			// earliest normal slots: the first one gets index 0, value 0.5, flipped.
			processAssociationConstraint(primitive);
			processFixedConstraint(primitive);
			if (!constraints.isEmpty())
			{
				com.fenvovio.jgl.Sequence hvConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence tangentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence coincidentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence concentricConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence equalConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence symmetricConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence midlineConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence intersectConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence parallelConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence normalConstraints = new com.fenvovio.jgl.Array();
				// The chain below is first-match-wins. The horizontal/vertical test comes first,
				// so such a constraint never reaches a type test, and a constraint matching no
				// branch gets no symbol. Every element must be an IConstraintUV or the cast
				// throws.
				com.fenvovio.jgl.ForwardIterator keyItr = constraints.start();
				while (!keyItr.atEnd())
				{
					com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) keyItr.nextElement();
					int constraintType = keyConstraint.getType();
					// A result of -1 means the constraint is not horizontal/vertical; any other
					// result is reused at submission time as that constraint's symbol type.
					if (consort.getHorizontalVerticalContraint(keyConstraint) != - 1)
					{
						hvConstraints.add(keyConstraint);
					}
					else if (constraintType == TANGENT_CONSTRAINT)
					{
						tangentConstraints.add(keyConstraint);
					}
					else if (constraintType == COINCIDENT_CONSTRAINT)
					{
						coincidentConstraints.add(keyConstraint);
					}
					else if (constraintType == INTERSECT_CONSTRAINT)
					{
						intersectConstraints.add(keyConstraint);
					}
					else if (constraintType == MIDLINE_CONSTRAINT)
					{
						midlineConstraints.add(keyConstraint);
					}
					else if (constraintType == EQUAL_CONSTRAINT)
					{
						equalConstraints.add(keyConstraint);
					}
					else if (constraintType == SYMMETRIC_CONSTRAINT)
					{
						symmetricConstraints.add(keyConstraint);
					}
					else if (constraintType == CONCENTRIC_CONSTRAINT)
					{
						concentricConstraints.add(keyConstraint);
					}
					else if (consort.isConstraintParallel(keyConstraint))
					{
						parallelConstraints.add(keyConstraint);
					}
					else if (constraintType == NORMAL_CONSTRAINT)
					{
						normalConstraints.add(keyConstraint);
					}
				}
				// The call order sets who gets lower slot indexes, since the normal-slot map and
				// point counters are shared across handlers. Coincident and parallel lists both
				// use the grouped handler, and concentric constraints are passed only as the
				// coradial filter for equal ones.
				processHorizontalVerticalConstraints(primitive, hvConstraints);
				processTangentConstraints(primitive, tangentConstraints);
				processGroupedConstraints(primitive, coincidentConstraints);
				processGroupedConstraints(primitive, parallelConstraints);
				processEqualRadiusConstraints(primitive, equalConstraints, concentricConstraints);
				processNormalConstraints(primitive, normalConstraints);
				processMidlineConstraints(primitive, midlineConstraints);
				processIntersectionConstraints(primitive, intersectConstraints);
				processSymmetricConstraints(primitive, symmetricConstraints);
			}
			// Runs even when the constraint list is empty, so the association and fixed passes
			// also leave no state behind.
			reInitialize();
		}
		
		public override void  processPrimitive(ConstraintSymbolConsort symbolConsort, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			consort = symbolConsort;
			constraintAllocationMap = new com.fenvovio.jgl.HashMap();
			processAssociationConstraint(primitive);
			processFixedConstraint(primitive);
			if (!constraints.isEmpty())
			{
				com.fenvovio.jgl.Sequence tangentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence coincidentConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence equalConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence normalConstraints = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence parallelConstraints = new com.fenvovio.jgl.Array();
				// Only tangent, coincident, equal, tangent-continuous and parallel constraints are
				// collected here; tangent-continuous ones go into normalConstraints, and anything
				// else gets no symbol.
				com.fenvovio.jgl.ForwardIterator keyItr = constraints.start();
				while (!keyItr.atEnd())
				{
					com.renvonix.constraint.IConstraintXYZ keyConstraint = (com.renvonix.constraint.IConstraintXYZ) keyItr.nextElement();
					int constraintType = keyConstraint.getType();
					if (constraintType == TANGENT_CONSTRAINT)
					{
						tangentConstraints.add(keyConstraint);
					}
					else if (constraintType == COINCIDENT_CONSTRAINT)
					{
						coincidentConstraints.add(keyConstraint);
					}
					else if (constraintType == EQUAL_CONSTRAINT)
					{
						equalConstraints.add(keyConstraint);
					}
					else if (constraintType == TANGENT_CONTINUOUS_CONSTRAINT)
					{
						normalConstraints.add(keyConstraint);
					}
					else if (consort.isConstraintParallel(keyConstraint))
					{
						parallelConstraints.add(keyConstraint);
					}
				}
				// As in the UV overload, the order decides which constraints reach the lower slot
				// indexes first.
				processTangentConstraints(primitive, tangentConstraints);
				processTangentContinuousConstraints(primitive, normalConstraints);
				processGroupedConstraints(primitive, coincidentConstraints);
				processGroupedConstraints(primitive, parallelConstraints);
				processEqualRadiusConstraints(primitive, equalConstraints);
			}
			reInitialize();
		}
		
		/// <summary> Sometimes a vacant spot is looked for.  This method will return the location relative to the preference
		/// of the vacancy and the prefered Zone.  First, attempt to find a normal placement location.  Use this because
		/// these locations are rare and get  lost in the noise.  Secondly, look for a placement location relative to the
		/// proprietors that are attachment parts.  Finally attempt to find a locaction relative to the core (ie the 
		/// center of the arc).  if we still cannot find a vacant location, give up.  Typicall, we would request a vacant
		/// location from none when we couldn't find a parent and we want to make the constraint interface into the
		/// core.
		/// </summary>
		public override com.fenvovio.jgl.Pair getVacantLocation(int preferredZone)
		{
			// Returns a Pair of (index, flip) or null; submitConstraint reads the index as a
			// params_Renamed slot for the normal zone and as a plain number for point zones.
			int index;
			if (preferredZone == NORMAL_VACANCY)
			{
				// First pass: the first slot with no map entry is returned flipped. With 0.5 and
				// 0.4 already used, the next request gets index 2, value 0.6.
				for (index = 0; index != params_Renamed.Length; index++)
				{
					if (constraintAllocationMap.find(new java.lang.Double(params_Renamed[index])).atEnd())
						return new com.fenvovio.jgl.Pair(new java.lang.Integer(index), new java.lang.Boolean(true));
				}
				// Second pass, reached only when all 25 slots hold an entry: reuse a slot used
				// once (stored true), now unflipped, so the symbol lands on the other side of the
				// curve at the same parameter.
				for (index = 0; index != params_Renamed.Length; index++)
				{
					com.fenvovio.jgl.HashMapIterator hashThang = constraintAllocationMap.find(new java.lang.Double(params_Renamed[index]));
					if (!hashThang.atEnd())
					{
						if (((java.lang.Boolean) hashThang.value()).booleanValue())
							return new com.fenvovio.jgl.Pair(new java.lang.Integer(index), new java.lang.Boolean(false));
					}
				}
				// Null once every slot has been used from both sides, which is 50 normal
				// placements; submitConstraint then drops the symbol.
				return null;
			}
			else if (preferredZone == START_PARAMETER_VACANCY || preferredZone == END_PARAMETER_VACANCY)
			{
				// START begins at index 23 (0.0) and END at 24 (1.0); stepping by two, START next
				// checks index 21 (0.1) and END index 22 (0.9). Each index follows the same
				// vacant-then-once-used rule as the normal scan.
				int offset = (preferredZone == START_PARAMETER_VACANCY)?params_Renamed.Length - 2:params_Renamed.Length - 1;
				while (offset >= 0)
				{
					com.fenvovio.jgl.HashMapIterator hashThang = constraintAllocationMap.find(new java.lang.Double(params_Renamed[offset]));
					if (hashThang.atEnd())
						return new com.fenvovio.jgl.Pair(new java.lang.Integer(offset), new java.lang.Boolean(true));
					else
					{
						if (((java.lang.Boolean) hashThang.value()).booleanValue())
							return new com.fenvovio.jgl.Pair(new java.lang.Integer(offset), new java.lang.Boolean(false));
					}
					offset -= 2;
				}
				return null;
			}
			else if (preferredZone == START_VACANCY)
			{
				// Successive start symbols receive 0, 1 and 2; since counters grow only on a
				// non-null result, a fourth request gets null and is dropped.
				if (startPointPlacementParameter != 3)
					return new com.fenvovio.jgl.Pair(new java.lang.Integer(startPointPlacementParameter), new java.lang.Boolean(false));
				else
					return null;
			}
			else if (preferredZone == END_VACANCY)
			{
				if (endPointPlacementParameter != 3)
					return new com.fenvovio.jgl.Pair(new java.lang.Integer(endPointPlacementParameter), new java.lang.Boolean(false));
				else
					return null;
			}
			else if (preferredZone == CENTER_VACANCY)
			{
				if (centerPointPlacementParameter != 3)
					return new com.fenvovio.jgl.Pair(new java.lang.Integer(centerPointPlacementParameter), new java.lang.Boolean(false));
				else
					return null;
			}
			else if (preferredZone == MAJOR_VACANCY)
			{
				if (majorPointPlacementParameter != 3)
					return new com.fenvovio.jgl.Pair(new java.lang.Integer(majorPointPlacementParameter), new java.lang.Boolean(false));
				else
					return null;
			}
			else if (preferredZone == MINOR_VACANCY)
			{
				if (minorPointPlacementParameter != 3)
					return new com.fenvovio.jgl.Pair(new java.lang.Integer(minorPointPlacementParameter), new java.lang.Boolean(false));
				else
					return null;
			}
			// Unknown zones, such as the -1 that the horizontal/vertical handler uses for an
			// unmatched reference, end here with null.
			return null;
		}
		
		/// <summary> Make the existence of a figuer/part association visible
		/// 
		/// </summary>
		public void  processAssociationConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
		{
			// Only driven, non-helper primitives get the association marker, which takes a normal
			// slot and stays always visible.
			if (primitive.isDriven() && !primitive.isHelper())
				submitConstraint(primitive, null, null, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, ASSOCIATION_3D_SYMBOL, ALWAYS_VISIBLE);
		}
		
		public void  processAssociationConstraint(IBlockPrimitive primitive)
		{
			if (primitive.isDriven() && !primitive.isHelper())
				submitConstraint(primitive, null, null, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, ASSOCIATION_SYMBOL, ALWAYS_VISIBLE);
		}

		/// <summary>
		/// Removes equal constraints that are drawn as coradial instead. When both figures' centre
		/// reference points differ but one concentric constraint references both, a coradial symbol
		/// goes in the normal zone with a hover-only coincident symbol collocated with it. The
		/// returned list holds the rest.
		/// </summary>
		private com.fenvovio.jgl.Sequence processCoradialConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints, com.fenvovio.jgl.Sequence coincidentConstraints)
		{
			com.fenvovio.jgl.Sequence retList = new com.fenvovio.jgl.Array();
			com.renvonix.constraint.IConstraintUV coincidentConstraint;
			com.renvonix.geometry.FigureUV figure;
			com.renvonix.engineering.IBlockPrimitive primitive2;
			if (coincidentConstraints.size() == 0)
			{
				// With no concentric constraints the input sequence itself is returned, not a
				// copy.
				return constraints;
			}
			else
			{
				com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
				while (!outerItr.atEnd())
				{
					com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
					IBlockPrimitive primitive1 = primitive;
					primitive2 = consort.getOtherPrimitiveInConstraintPair(keyConstraint, primitive1);
					if (primitive2 == null)
						continue;
					com.renvonix.geometry.FigureUV figure1 = primitive1.getFigure();
					figure = primitive2.getFigure();
					com.renvonix.constraint.IReferencePointUV cpoint1 = primitive1.getReferencePoint(figure1.getCentroid());
					com.renvonix.constraint.IReferencePointUV cpoint2 = primitive2.getReferencePoint(figure.getCentroid());
					bool continueFlag = false;
					if (!cpoint1.@Equals(cpoint2))
					{
						java.util.Enumeration innerElements = coincidentConstraints.elements();
						while (innerElements.hasMoreElements())
						{
							coincidentConstraint = (com.renvonix.constraint.IConstraintUV) innerElements.nextElement();
							com.fenvovio.jgl.Sequence cpoints = coincidentConstraint.getReferenceFigures();
							// Both centres must be in the same concentric constraint's reference
							// list; the first such constraint wins, and the break stops further
							// symbols for this key.
							if (cpoints.contains(cpoint1) && cpoints.contains(cpoint2))
							{
								continueFlag = true;
								submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, CORADIAL_SYMBOL, ALWAYS_VISIBLE);
								submitConstraint(primitive, keyConstraint, coincidentConstraint, null, COLLOCATED_ZONE, COINCIDENT_SYMBOL, HOVER_VISIBLE);
								break;
							}
						}
					}
					if (!continueFlag)
						retList.add(keyConstraint);
				}
			}
			return retList;
		}
		
		private void  processEqualRadiusConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints, com.fenvovio.jgl.Sequence coincidentConstraints)
		{
			// on is a constant true for the presence test below.
			bool on = true;
			// Coradial pairs are handled and removed first, so the loop only sees equal
			// constraints still needing an equal-radius symbol.
			constraints = processCoradialConstraints(primitive, constraints, coincidentConstraints);
			com.fenvovio.jgl.Sequence eqConstraints = consort.getEquivalentConstraints(constraints);
			// firstOne spans the whole loop. After any symbol has taken a normal slot, later
			// constraints with an already-drawn equivalent share a collocated hover symbol instead
			// of another slot.
			bool firstOne = false;
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				java.util.Enumeration innerEqItr = eqConstraints.elements();
				bool haveMatch = false;
				while (innerEqItr.hasMoreElements())
				{
					com.renvonix.constraint.IConstraintUV eqConstraint = (com.renvonix.constraint.IConstraintUV) innerEqItr.nextElement();
					// XOR with true inverts atEnd(), so the test holds when eqConstraint is already
					// present in the consort's constraintsMap.
					if (consort.constraintsMap.find(eqConstraint).atEnd() ^ on)
					{
						if (!firstOne)
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, EQUAL_RADIUS_SYMBOL, ALWAYS_VISIBLE);
							firstOne = true;
						}
						else
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, null, COLLOCATED_ZONE, EQUAL_RADIUS_SYMBOL, HOVER_VISIBLE);
						}
						haveMatch = true;
						break;
					}
				}
				// With no equivalent already in constraintsMap, the constraint gets its own
				// normal-slot symbol and also sets firstOne.
				if (!haveMatch)
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, EQUAL_RADIUS_SYMBOL, ALWAYS_VISIBLE);
					firstOne = true;
				}
			}
		}
		
		private void  processEqualRadiusConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			// Same grouping as the UV overload, but with no coradial filtering step and with the
			// 3D symbol type.
			bool on = true;
			com.fenvovio.jgl.Sequence eqConstraints = consort.getEquivalentConstraints(constraints);
			bool firstOne = false;
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintXYZ keyConstraint = (com.renvonix.constraint.IConstraintXYZ) outerItr.nextElement();
				java.util.Enumeration innerEqItr = eqConstraints.elements();
				bool haveMatch = false;
				while (innerEqItr.hasMoreElements())
				{
					com.renvonix.constraint.IConstraintXYZ eqConstraint = (com.renvonix.constraint.IConstraintXYZ) innerEqItr.nextElement();
					// Same presence test as in the UV overload: true when eqConstraint already has
					// an entry in constraintsMap.
					if (consort.constraintsMap.find(eqConstraint).atEnd() ^ on)
					{
						if (!firstOne)
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, EQUAL_RADIUS_3D_SYMBOL, ALWAYS_VISIBLE);
							firstOne = true;
						}
						else
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, null, COLLOCATED_ZONE, EQUAL_RADIUS_3D_SYMBOL, HOVER_VISIBLE);
						}
						haveMatch = true;
						break;
					}
				}
				if (!haveMatch)
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, EQUAL_RADIUS_3D_SYMBOL, ALWAYS_VISIBLE);
					firstOne = true;
				}
			}
		}
		
		/// <summary> This is the method that determines if the user has performed any fixed conditions to the primitive
		/// 
		/// </summary>
		private void  processFixedConstraint(IBlockPrimitive primitive)
		{
			// Driven or helper primitives get no fixed symbol.
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				com.renvonix.geometry.FigureUV figure = primitive.getFigure();
				// A fixed reference figure gets a single normal-slot symbol, and the return skips
				// the per-point checks, so no point markers are added on top.
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, FIXED_SYMBOL, ALWAYS_VISIBLE);
					return ;
				}
				// Start and end markers are only checked on open figures. Major and minor
				// reference points are null-checked because a figure may have none, while start,
				// end and centre are assumed present.
				if (!figure.isClosed() && primitive.getReferencePoint(figure.getStart()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(START_VACANCY), START_ZONE, FIXED_SYMBOL, LOCATION_VISIBLE);
				}
				if (!figure.isClosed() && primitive.getReferencePoint(figure.getEnd()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(END_VACANCY), END_ZONE, FIXED_SYMBOL, LOCATION_VISIBLE);
				}
				if (primitive.getReferencePoint(figure.getCentroid()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(CENTER_VACANCY), CENTER_ZONE, FIXED_SYMBOL, LOCATION_VISIBLE);
				}
				com.renvonix.constraint.IReferencePointUV majorPoint = primitive.getReferencePoint(figure.getMajorRadiusPoint());
				if (majorPoint != null && majorPoint.isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(MAJOR_VACANCY), MAJOR_ZONE, FIXED_SYMBOL, LOCATION_VISIBLE);
				}
				com.renvonix.constraint.IReferencePointUV minorPoint = primitive.getReferencePoint(figure.getMinorRadiusPoint());
				if (minorPoint != null && minorPoint.isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(MINOR_VACANCY), MINOR_ZONE, FIXED_SYMBOL, LOCATION_VISIBLE);
				}
			}
		}
		
		private void  processFixedConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
		{
			if (!primitive.isDriven() && !primitive.isHelper())
			{
				com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
				// Same logic as the UV overload with 3D types: a fixed whole figure returns early,
				// and point symbols use their own counters.
				if (primitive.getPrimaryReferenceFigure().isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, FIXED_3D_SYMBOL, ALWAYS_VISIBLE);
					return ;
				}
				if (!figure.isClosed() && primitive.getReferencePoint(figure.getStart()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(START_VACANCY), START_ZONE, FIXED_3D_SYMBOL, LOCATION_VISIBLE);
				}
				if (!figure.isClosed() && primitive.getReferencePoint(figure.getEnd()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(END_VACANCY), END_ZONE, FIXED_3D_SYMBOL, LOCATION_VISIBLE);
				}
				if (primitive.getReferencePoint(figure.getCentroid()).isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(CENTER_VACANCY), CENTER_ZONE, FIXED_3D_SYMBOL, LOCATION_VISIBLE);
				}
				com.renvonix.constraint.IReferencePointXYZ majorPoint = primitive.getReferencePoint(figure.getMajorRadiusPoint());
				if (majorPoint != null && majorPoint.isFixed())
				{
					// The major and minor points use FIXED_3D_SYMBOL here, like the other points.
					submitConstraint(primitive, null, null, getVacantLocation(MAJOR_VACANCY), MAJOR_ZONE, FIXED_3D_SYMBOL, LOCATION_VISIBLE);
				}
				com.renvonix.constraint.IReferencePointXYZ minorPoint = primitive.getReferencePoint(figure.getMinorRadiusPoint());
				if (minorPoint != null && minorPoint.isFixed())
				{
					submitConstraint(primitive, null, null, getVacantLocation(MINOR_VACANCY), MINOR_ZONE, FIXED_3D_SYMBOL, LOCATION_VISIBLE);
				}
			}
		}
		
		private void  processGroupedConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			// on is the constant true used in the presence test, as in equal-radius processing.
			bool on = true;
			com.fenvovio.jgl.Sequence nonproprietorConstraints = consort.getEquivalentConstraints(constraints);
			bool firstOne = false;
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				// The consort returns a symbol type, stored under the name placementZone; the
				// actual zone passed on is locationPriority.
				int placementZone = consort.getProperConstraintType(keyConstraint);
				// Parallel symbols use a normal slot and stay always visible; any other type
				// anchors at the centre through the centre counter and is visible by location.
				int locationPriority = (placementZone == PARALLEL_SYMBOL) ? NORMAL_ZONE:CENTER_ZONE;
				int hiddenStatus = (placementZone == PARALLEL_SYMBOL) ? ALWAYS_VISIBLE:LOCATION_VISIBLE;
				int preferredZone = (placementZone == PARALLEL_SYMBOL) ? NORMAL_VACANCY:CENTER_VACANCY;
				java.util.Enumeration innerItr = nonproprietorConstraints.elements();
				bool haveMatch = false;
				while (innerItr.hasMoreElements())
				{
					com.renvonix.constraint.IConstraintUV eqConstraint = (com.renvonix.constraint.IConstraintUV) innerItr.nextElement();
					if (consort.constraintsMap.find(eqConstraint).atEnd() ^ on)
					{
						if (!firstOne)
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, getVacantLocation(preferredZone), locationPriority, placementZone, hiddenStatus);
							firstOne = true;
						}
						else
						{
							// Once any symbol in this batch has been placed, a constraint whose
							// equivalent is already drawn is collocated and shown on hover.
							submitConstraint(primitive, eqConstraint, keyConstraint, null, COLLOCATED_ZONE, placementZone, HOVER_VISIBLE);
						}
						haveMatch = true;
						break;
					}
				}
				if (!haveMatch)
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(preferredZone), locationPriority, placementZone, hiddenStatus);
					firstOne = true;
				}
			}
		}
		
		private void  processGroupedConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			bool on = true;
			com.fenvovio.jgl.Sequence nonproprietorConstraints = consort.getEquivalentConstraints(constraints);
			bool firstOne = false;
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintXYZ keyConstraint = (com.renvonix.constraint.IConstraintXYZ) outerItr.nextElement();
				int placementZone = consort.getProperConstraintType(keyConstraint);
				// Same split as the UV overload, tested against PARALLEL_3D_SYMBOL.
				int locationPriority = (placementZone == PARALLEL_3D_SYMBOL) ? NORMAL_ZONE:CENTER_ZONE;
				int hiddenStatus = (placementZone == PARALLEL_3D_SYMBOL) ? ALWAYS_VISIBLE:LOCATION_VISIBLE;
				int preferredZone = (placementZone == PARALLEL_3D_SYMBOL) ? NORMAL_VACANCY:CENTER_VACANCY;
				java.util.Enumeration innerItr = nonproprietorConstraints.elements();
				bool haveMatch = false;
				while (innerItr.hasMoreElements())
				{
					com.renvonix.constraint.IConstraintXYZ eqConstraint = (com.renvonix.constraint.IConstraintXYZ) innerItr.nextElement();
					if (consort.constraintsMap.find(eqConstraint).atEnd() ^ on)
					{
						if (!firstOne)
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, getVacantLocation(preferredZone), locationPriority, placementZone, hiddenStatus);
							firstOne = true;
						}
						else
						{
							submitConstraint(primitive, eqConstraint, keyConstraint, null, COLLOCATED_ZONE, placementZone, HOVER_VISIBLE);
						}
						haveMatch = true;
						break;
					}
				}
				if (!haveMatch)
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(preferredZone), locationPriority, placementZone, hiddenStatus);
					firstOne = true;
				}
			}
		}

		/// <summary> Process the HV constraints.  This is the interesting part.  If the HV constriant is against a part one
		/// of the zones we can attach it to, then we add the constraint to the list, otherwise we add the
		/// constraint to the core.
		/// 
		/// </summary>
		private void  processHorizontalVerticalConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			// Both values are reset to -1 for each reference, so a reference matching none of the
			// primitive's points never inherits the previous match.
			int locationPriority = - 1;
			int loadFactor = - 1;
			
			com.renvonix.geometry.FigureUV figure = primitive.getFigure();
			// Reference points are read once before the loop; any of them can be null and is then
			// skipped by the null checks.
			com.renvonix.constraint.IReferencePointUV cpoint = primitive.getReferencePoint(figure.getCentroid());
			com.renvonix.constraint.IReferencePointUV startPoint = primitive.getReferencePoint(figure.getStart());
			com.renvonix.constraint.IReferencePointUV endPoint = primitive.getReferencePoint(figure.getEnd());
			com.renvonix.constraint.IReferencePointUV majorPoint = primitive.getReferencePoint(figure.getMajorRadiusPoint());
			com.renvonix.constraint.IReferencePointUV minorPoint = primitive.getReferencePoint(figure.getMinorRadiusPoint());
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				
				// This represents all the references the constraint can link to.
				com.fenvovio.jgl.Sequence cpoints = keyConstraint.getReferenceFigures();
				com.fenvovio.jgl.ForwardIterator innerItr = cpoints.start();
				while (!innerItr.atEnd())
				{
					com.renvonix.constraint.IReferenceFigureUV element = (com.renvonix.constraint.IReferenceFigureUV) innerItr.nextElement();
					locationPriority = - 1;
					loadFactor = - 1;
					// The first match wins, checked in the order centre, start, end, major, minor.
					if (cpoint != null && element.@Equals(cpoint))
					{
						loadFactor = CENTER_VACANCY;
						locationPriority = CENTER_ZONE;
					}
					else if (startPoint != null && element.@Equals(startPoint))
					{
						loadFactor = START_VACANCY;
						locationPriority = START_ZONE;
					}
					else if (endPoint != null && element.@Equals(endPoint))
					{
						loadFactor = END_VACANCY;
						locationPriority = END_ZONE;
					}
					else if (majorPoint != null && element.@Equals(majorPoint))
					{
						loadFactor = MAJOR_VACANCY;
						locationPriority = MAJOR_ZONE;
					}
					else if (minorPoint != null && element.@Equals(minorPoint))
					{
						loadFactor = MINOR_VACANCY;
						locationPriority = MINOR_ZONE;
					}
					// One submission per reference figure, so a constraint can give this primitive
					// more than one symbol. An unmatched reference sends -1 to getVacantLocation,
					// gets null, and submitConstraint then drops it.
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(loadFactor), locationPriority, consort.getHorizontalVerticalContraint(keyConstraint), ALWAYS_VISIBLE);
				}
			}
		}

		// handle intersection on line, point , and/or circle
		private void  processIntersectionConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureUV figure = primitive.getFigure();
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				com.renvonix.constraint.IReferencePointUV startPoint = primitive.getReferencePoint(figure.getStart());
				com.renvonix.constraint.IReferencePointUV endPoint = primitive.getReferencePoint(figure.getEnd());
				com.renvonix.constraint.IReferencePointUV centerPoint = primitive.getReferencePoint(figure.getCentroid());
				// add major/minor axis point handling (along radius for circle and along major/minor
				// axis for ellipse)
				com.renvonix.constraint.IReferencePointUV majorPoint = primitive.getReferencePoint(figure.getMajorRadiusPoint());
				com.renvonix.constraint.IReferencePointUV minorPoint = primitive.getReferencePoint(figure.getMinorRadiusPoint());
				// This represents all the references the constraint can link to.
				com.fenvovio.jgl.Sequence cpoints = keyConstraint.getReferenceFigures();
				// Only the last reference figure is examined, and it must be an IReferencePointUV
				// or the cast throws.
				com.renvonix.constraint.IReferencePointUV cpoint = (com.renvonix.constraint.IReferencePointUV) cpoints.back();
				// When both end points exist, any point that is neither is collocated on hover.
				// The centre, major and minor branches are therefore reached only when start or
				// end is null.
				if (startPoint != null && endPoint != null && !cpoint.@Equals(startPoint) && !cpoint.@Equals(endPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, null, COLLOCATED_ZONE, INTERSECTION_SYMBOL, HOVER_VISIBLE);
				}
				else if (startPoint != null && cpoint.@Equals(startPoint))
				{
					// A point that is an end gets the matching point zone and one of that point's
					// counter indexes.
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(START_VACANCY), START_ZONE, INTERSECTION_SYMBOL, LOCATION_VISIBLE);
				}
				else if (endPoint != null && cpoint.@Equals(endPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(END_VACANCY), END_ZONE, INTERSECTION_SYMBOL, LOCATION_VISIBLE);
				}
				else if (centerPoint != null && cpoint.@Equals(centerPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(CENTER_VACANCY), CENTER_ZONE, INTERSECTION_SYMBOL, LOCATION_VISIBLE);
				}
				else if (majorPoint != null && cpoint.@Equals(majorPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(MAJOR_VACANCY), MAJOR_ZONE, INTERSECTION_SYMBOL, LOCATION_VISIBLE);
				}
				else if (minorPoint != null && cpoint.@Equals(minorPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(MINOR_VACANCY), MINOR_ZONE, INTERSECTION_SYMBOL, LOCATION_VISIBLE);
				}
			}
		}
		
		/// <summary> handle midlines through merge points/construction circles.  A midline that does not run through
		/// the start or end point is placed at the center; otherwise it is placed at the point it passes through.
		/// 
		/// </summary>
		private void  processMidlineConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureUV figure = primitive.getFigure();
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				com.renvonix.constraint.IReferencePointUV startPoint = primitive.getReferencePoint(figure.getStart());
				com.renvonix.constraint.IReferencePointUV endPoint = primitive.getReferencePoint(figure.getEnd());
				com.renvonix.constraint.IReferencePointUV centerPoint = primitive.getReferencePoint(figure.getCentroid());
				// add major/minor axis point handling (along radius for circle and along major/minor
				// axis for ellipse)
				com.renvonix.constraint.IReferencePointUV majorPoint = primitive.getReferencePoint(figure.getMajorRadiusPoint());
				com.renvonix.constraint.IReferencePointUV minorPoint = primitive.getReferencePoint(figure.getMinorRadiusPoint());
				// This represents all the references the constraint can link to.
				com.fenvovio.jgl.Sequence cpoints = keyConstraint.getReferenceFigures();
				// Same selection as intersections: the last reference point decides, and a non-end
				// point on a figure with both ends becomes a collocated hover symbol.
				com.renvonix.constraint.IReferencePointUV cpoint = (com.renvonix.constraint.IReferencePointUV) cpoints.back();
				if (startPoint != null && endPoint != null && !cpoint.@Equals(startPoint) && !cpoint.@Equals(endPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, null, COLLOCATED_ZONE, MIDLINE_SYMBOL, HOVER_VISIBLE);
				}
				else if (startPoint != null && cpoint.@Equals(startPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(START_VACANCY), START_ZONE, MIDLINE_SYMBOL, LOCATION_VISIBLE);
				}
				else if (endPoint != null && cpoint.@Equals(endPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(END_VACANCY), END_ZONE, MIDLINE_SYMBOL, LOCATION_VISIBLE);
				}
				else if (centerPoint != null && cpoint.@Equals(centerPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(CENTER_VACANCY), CENTER_ZONE, MIDLINE_SYMBOL, LOCATION_VISIBLE);
				}
				else if (majorPoint != null && cpoint.@Equals(majorPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(MAJOR_VACANCY), MAJOR_ZONE, MIDLINE_SYMBOL, LOCATION_VISIBLE);
				}
				else if (minorPoint != null && cpoint.@Equals(minorPoint))
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(MINOR_VACANCY), MINOR_ZONE, MIDLINE_SYMBOL, LOCATION_VISIBLE);
				}
			}
		}
		
		private void  processNormalConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureUV figure = primitive.getFigure();
			java.util.Enumeration outerItr = constraints.elements();
			while (outerItr.hasMoreElements())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				// A normal constraint with no other primitive in its pair gets no symbol;
				// otherwise it always takes a normal slot.
				IBlockPrimitive otherPrim = consort.getOtherPrimitiveInConstraintPair(keyConstraint, primitive);
				if (otherPrim != null)
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, NORMAL_SYMBOL, ALWAYS_VISIBLE);
				}
			}
		}
		
		private void  processSymmetricConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.fenvovio.jgl.ForwardIterator outerItr = constraints.start();
			while (!outerItr.atEnd())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				// Symmetric symbols take no slot and consume no counter; they are always
				// collocated and hover-visible.
				submitConstraint(primitive, keyConstraint, keyConstraint, null, COLLOCATED_ZONE, SYMMETRIC_SYMBOL, HOVER_VISIBLE);
			}
		}
		
		/// <summary> Process the constraints.  This is the interesting part.  If the constraint is against a part one
		/// of the zones we can attach it to, then we add the constraint to the list, otherwise we add the
		/// constraint to the core.
		/// 
		/// </summary>
		private void  processTangentConstraints(IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureUV figure = primitive.getFigure();
			java.util.Enumeration outerItr = constraints.elements();
			while (outerItr.hasMoreElements())
			{
				com.renvonix.constraint.IConstraintUV keyConstraint = (com.renvonix.constraint.IConstraintUV) outerItr.nextElement();
				// Pairs with no other primitive are skipped.
				IBlockPrimitive otherPrim = consort.getOtherPrimitiveInConstraintPair(keyConstraint, primitive);
				if (otherPrim == null)
					continue;
				com.renvonix.geometry.FigureUV otherFigure = otherPrim.getFigure();
				// For a line, circular or elliptical arc, or an open B-spline, the symbol goes to
				// whichever end of this figure lies at an extremity of the other figure. The start
				// is tested first, and if neither end does, the symbol goes to a normal slot.
				if ((otherFigure is com.renvonix.geometry.LineUV) || (otherFigure is com.renvonix.geometry.CircularArcUV) || (otherFigure is com.renvonix.geometry.EllipticalArcUV) || (otherFigure is com.renvonix.geometry.BSplineCurveUV && otherFigure.isOpen()))
				{
					if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(START_VACANCY), START_ZONE, TANGENT_SYMBOL, LOCATION_VISIBLE);
					}
					else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(END_VACANCY), END_ZONE, TANGENT_SYMBOL, LOCATION_VISIBLE);
					}
					else
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_SYMBOL, ALWAYS_VISIBLE);
					}
				}
				else
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_SYMBOL, ALWAYS_VISIBLE);
				}
			}
		}
		
		/// <summary> Process the constraints.  This is the interesting part.  If the constraint is against a part one
		/// of the zones we can attach it to, then we add the constraint to the list, otherwise we add the
		/// constraint to the core.
		/// 
		/// </summary>
		private void  processTangentConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
			java.util.Enumeration outerItr = constraints.elements();
			while (outerItr.hasMoreElements())
			{
				com.renvonix.constraint.IConstraintXYZ keyConstraint = (com.renvonix.constraint.IConstraintXYZ) outerItr.nextElement();
				com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ otherPrim = consort.getOtherPrimitiveInConstraintPair(keyConstraint, primitive);
				if (otherPrim == null)
					continue;
				com.renvonix.geometry.FigureXYZ otherFigure = otherPrim.getFigure();
				// The 3D test lists lines, circular arcs and open B-splines; any other figure type
				// goes straight to a normal slot.
				if ((otherFigure is com.renvonix.geometry.LineXYZ) || (otherFigure is com.renvonix.geometry.CircularArcXYZ) || (otherFigure is com.renvonix.geometry.BSplineCurveXYZ && otherFigure.isOpen()))
				{
					if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(START_VACANCY), START_ZONE, TANGENT_3D_SYMBOL, LOCATION_VISIBLE);
					}
					else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(END_VACANCY), END_ZONE, TANGENT_3D_SYMBOL, LOCATION_VISIBLE);
					}
					else
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_3D_SYMBOL, ALWAYS_VISIBLE);
					}
				}
				else
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_3D_SYMBOL, ALWAYS_VISIBLE);
				}
			}
		}
		
		/// <summary> Process the constraints.  This is the interesting part.  If the constraint is against a part one
		/// of the zones we can attach it to, then we add the constraint to the list, otherwise we add the
		/// constraint to the core.
		/// 
		/// </summary>
		private void  processTangentContinuousConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
		{
			com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
			java.util.Enumeration outerItr = constraints.elements();
			while (outerItr.hasMoreElements())
			{
				com.renvonix.constraint.IConstraintXYZ keyConstraint = (com.renvonix.constraint.IConstraintXYZ) outerItr.nextElement();
				bool firstItem = true;
				// Uses the three-argument lookup with firstItem set to true; the placement after
				// that follows the same end-or-normal rule as tangents.
				com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ otherPrim = consort.getOtherPrimitiveInConstraintPair(keyConstraint, primitive, firstItem);
				if (otherPrim == null)
					continue;
				com.renvonix.geometry.FigureXYZ otherFigure = otherPrim.getFigure();
				if ((otherFigure is com.renvonix.geometry.LineXYZ) || (otherFigure is com.renvonix.geometry.CircularArcXYZ) || (otherFigure is com.renvonix.geometry.BSplineCurveXYZ && otherFigure.isOpen()))
				{
					if (consort.isPointAtExtremityOfFigure(figure.getStart(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(START_VACANCY), START_ZONE, TANGENT_CONTINUOUS_3D_SYMBOL, LOCATION_VISIBLE);
					}
					else if (consort.isPointAtExtremityOfFigure(figure.getEnd(), otherFigure))
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(END_VACANCY), END_ZONE, TANGENT_CONTINUOUS_3D_SYMBOL, LOCATION_VISIBLE);
					}
					else
					{
						submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_CONTINUOUS_3D_SYMBOL, ALWAYS_VISIBLE);
					}
				}
				else
				{
					submitConstraint(primitive, keyConstraint, keyConstraint, getVacantLocation(NORMAL_VACANCY), NORMAL_ZONE, TANGENT_CONTINUOUS_3D_SYMBOL, ALWAYS_VISIBLE);
				}
			}
		}
		
		/// <summary> If nothing else, we just reinitialize the data set.
		/// 
		/// </summary>
		private void  reInitialize()
		{
			// Nulling consort means a submitConstraint call after this point throws until
			// processPrimitive sets it again.
			constraintAllocationMap = null;
			consort = null;
			startPointPlacementParameter = 0;
			endPointPlacementParameter = 0;
			centerPointPlacementParameter = 0;
			majorPointPlacementParameter = 0;
			minorPointPlacementParameter = 0;
		}
		
		/// <summary> Submit the constraint symbol to the consort for inspection
		/// 
		/// </summary>
		public void  submitConstraint(IBlockPrimitive primitive, com.renvonix.constraint.IConstraintUV keyConstraint, com.renvonix.constraint.IConstraintUV symbolConstraint, com.fenvovio.jgl.Pair targetLocation, int placementZone, int constraintType, int visualPreference)
		{
			// -1 is the parameter given to collocated symbols, which have no slot.
			double placementParameter = - 1.0d;
			bool flipNormal = false;
			if (targetLocation != null)
			{
				// For the normal zone the index becomes its table value. For example, Pair(0,
				// true) gives 0.5 flipped and stores 0.5 as true; a later Pair(0, false)
				// overwrites it with false, closing the slot.
				if (placementZone == NORMAL_ZONE)
				{
					placementParameter = params_Renamed[((java.lang.Integer) targetLocation.first).intValue()];
					flipNormal = ((java.lang.Boolean) targetLocation.second).booleanValue();
					if (flipNormal)
						constraintAllocationMap.add(new java.lang.Double(placementParameter), new java.lang.Boolean(true));
					else
						constraintAllocationMap.put(new java.lang.Double(placementParameter), new java.lang.Boolean(false));
				}
				else if (placementZone == START_ZONE)
				{
					// For point zones the counter index itself is the parameter, so three start
					// symbols get 0, 1 and 2 before START_VACANCY is refused.
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					startPointPlacementParameter++;
				}
				else if (placementZone == END_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					endPointPlacementParameter++;
				}
				else if (placementZone == CENTER_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					centerPointPlacementParameter++;
				}
				else if (placementZone == MAJOR_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					majorPointPlacementParameter++;
				}
				else if (placementZone == MINOR_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					minorPointPlacementParameter++;
				}
			}
			else
			{
				// A null target with any zone other than collocated means no vacancy was found,
				// and nothing is submitted.
				if (placementZone != COLLOCATED_ZONE)
					return ;
			}
			// The symbol is built and handed on at once; visualPreference goes only to
			// processConstraintSymbol.
			ConstraintSymbol symbol = consort.newConstraintSymbol(primitive, - 1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(symbol, visualPreference);
		}
		
		/// <summary> Submit the constraint symbol to the consort for inspection
		/// 
		/// </summary>
		public void  submitConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.renvonix.constraint.IConstraintXYZ keyConstraint, com.renvonix.constraint.IConstraintXYZ symbolConstraint, com.fenvovio.jgl.Pair targetLocation, int placementZone, int constraintType, int visualPreference)
		{
			// Mirrors the UV overload exactly: same slot bookkeeping, counter updates and drop
			// rule for XYZ primitives and constraints.
			double placementParameter = - 1.0d;
			bool flipNormal = false;
			if (targetLocation != null)
			{
				if (placementZone == NORMAL_ZONE)
				{
					placementParameter = params_Renamed[((java.lang.Integer) targetLocation.first).intValue()];
					flipNormal = ((java.lang.Boolean) targetLocation.second).booleanValue();
					if (flipNormal)
						constraintAllocationMap.add(new java.lang.Double(placementParameter), new java.lang.Boolean(true));
					else
						constraintAllocationMap.put(new java.lang.Double(placementParameter), new java.lang.Boolean(false));
				}
				else if (placementZone == START_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					startPointPlacementParameter++;
				}
				else if (placementZone == END_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					endPointPlacementParameter++;
				}
				else if (placementZone == CENTER_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					centerPointPlacementParameter++;
				}
				else if (placementZone == MAJOR_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					majorPointPlacementParameter++;
				}
				else if (placementZone == MINOR_ZONE)
				{
					placementParameter = ((java.lang.Integer) targetLocation.first).intValue();
					minorPointPlacementParameter++;
				}
			}
			else
			{
				if (placementZone != COLLOCATED_ZONE)
					return ;
			}
			ConstraintSymbol symbol = consort.newConstraintSymbol(primitive, - 1, keyConstraint, symbolConstraint, placementParameter, flipNormal, placementZone, constraintType);
			consort.processConstraintSymbol(symbol, visualPreference);
		}
	}

}

/*
 * Classifies a selection of sketch objects inside a block definition, to report which geometric
 * constraint types could be added to it and which types its members already share.
 * getFeasibleConstraintTypes first calls initialize. initialize rebuilds the geometries list from
 * the candidates and derives a set of boolean shape flags from the item counts. Each is*Feasible
 * test reads those flags and adds one type bit to the result. getExistingAndDisagreedTypes runs,
 * for each type, a filter over the same flags and then a check. Most checks load every entity's
 * external constraints into the shared stateConsort and get back one of the three status
 * constants. Entities that disagree are recorded in nonConstrainedGeometries under that type's
 * bit. The flags and geometries exist only after initialize, so the existing-type report depends
 * on a prior initialize call.
 */
namespace com.renvonix.engineering.client
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
	public class BlockConstraintsVisitor : com.renvonix.constraint.IConstraintTypesUV
	{
		/// <summary>
		/// Returns a Pair of (types, badTypes). A check that returns ALL_HAVE_SUCH_CONSTRAINT adds
		/// its bit to types only. NOT_ALL_HAVE_SUCH_CONSTRAINT adds the bit to both values.
		/// NO_SUCH_CONSTRAINT adds nothing. For example, if every selected line is horizontal but
		/// only some are parallel, the result is types = 1 + 128 = 129 and badTypes = 128. The bits
		/// are 1 horizontal, 2 vertical, 4 collinear, 8 coradial, 16 coincident, 32 concentric, 64
		/// perpendicular, 128 parallel, 256 tangent, 512 equal, 1024 midpoint, 2048 intersection,
		/// 4096 symmetric and 8192 fix.
		/// </summary>
		virtual public com.fenvovio.jgl.Pair getExistingAndDisagreedTypes()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			int types = 0;
			int badTypes = 0;
			
			// With no entities the result is (0, 0), and the non-constrained map keeps whatever
			// the previous run left in it.
			if (getEntities().size() == 0)
				return new com.fenvovio.jgl.Pair(new java.lang.Integer(types), new java.lang.Integer(badTypes));
			else
			{
				int tempTypes = 0;
				// The checks below only add entries to the map, so it is cleared first. That way
				// getNonConstrainedGeometries reflects this run alone.
				_this.resetHashMap();
				
				// Each check resets stateConsort on its own, so the order of the checks changes
				// only the order in which entries reach the map.
				tempTypes = _this.isCoincidentConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 16;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 16;
					types += 16;
				}
				
				tempTypes = _this.isCollinearConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 4;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 4;
					types += 4;
				}
				
				tempTypes = _this.isConcentricConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 32;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					types += 32;
					badTypes += 32;
				}
				
				tempTypes = _this.isCoradialConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 8;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 8;
					types += 8;
				}
				
				tempTypes = _this.isEqualConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 512;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 512;
					types += 512;
				}
				
				// Unlike the other checks, this one is gated by isFixFeasible rather than a filter
				// method. It reads isFixed() directly and does not use stateConsort.
				tempTypes = _this.isFixConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 8192;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 8192;
					types += 8192;
				}
				
				tempTypes = _this.isHorizontalConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 1;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 1;
					types += 1;
				}
				
				tempTypes = _this.isIntersectionConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 2048;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 2048;
					types += 2048;
				}
				
				tempTypes = _this.isMidpointConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 1024;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 1024;
					types += 1024;
				}
				
				tempTypes = _this.isParallelConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 128;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 128;
					types += 128;
				}
				
				tempTypes = _this.isPerpendicularConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 64;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					types += 64;
					badTypes += 64;
				}
				
				tempTypes = _this.isSymmetricConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 4096;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 4096;
					types += 4096;
				}
				
				tempTypes = _this.isTangentConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 256;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 256;
					types += 256;
				}
				
				tempTypes = _this.isVerticalConstraint();
				if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT)
					types += 2;
				else if (tempTypes == com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT)
				{
					badTypes += 2;
					types += 2;
				}
				
				//prepare the pair of int to return
				return new com.fenvovio.jgl.Pair(new java.lang.Integer(types), new java.lang.Integer(badTypes));
			}
		}
		
		/// <summary>
		/// Returns the result of calling MemberwiseClone on the geometries list, cast back to a
		/// Sequence. Every check iterates this result rather than the field itself.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence getEntities()
		{
			com.fenvovio.jgl.Sequence list = (com.fenvovio.jgl.Sequence) this.geometries.MemberwiseClone();
			
			return list;
		}
		
		/// <summary>
		/// Returns 0 when initialize finds no geometry. Otherwise it adds one bit per passing
		/// feasibility test. For example, two lines that are neither fixed nor constrained pass fix
		/// 8192, equal 512, perpendicular 64, parallel 128, collinear 4, vertical 2 and horizontal
		/// 1, which gives 8903.
		/// </summary>
		virtual public int getFeasibleConstraintTypes(com.fenvovio.jgl.Sequence candidateSelections)
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			
			int constraints = 0;
			
			//set the selections and see if is enough for at least one constraint
			if (!_this.initialize(candidateSelections))
				return constraints;
			
			if (_this.isFixFeasible())
				constraints += 8192;
			
			if (_this.isSymmetricFeasible())
				constraints += 4096;
			
			if (_this.isIntersectionFeasible())
				constraints += 2048;
			
			if (_this.isMidpointFeasible())
				constraints += 1024;
			
			if (_this.isEqualFeasible())
				constraints += 512;
			
			if (_this.isPerpendicularFeasible())
				constraints += 64;
			
			if (_this.isParallelFeasible())
				constraints += 128;
			
			if (_this.isCoincidentFeasible())
				constraints += 16;
			
			if (_this.isConcentricFeasible())
				constraints += 32;
			
			if (_this.isCollinearFeasible())
				constraints += 4;
			
			if (_this.isCoradialFeasible())
				constraints += 8;
			
			if (_this.isVerticalFeasible())
				constraints += 2;
			
			if (_this.isHorizontalFeasible())
				constraints += 1;
			
			if (_this.isTangentFeasible())
				constraints += 256;
			
			return constraints;
		}
		
		virtual public int getNonAgreedConstraintTypes()
		{
			// Returns the stored field as it is; nothing here recomputes it.
			int constraints = this.nonAgreedConstraintTypes;
			
			return constraints;
		}
		
		//from most recently ran check
		virtual public com.fenvovio.jgl.Sequence getNonConstrainedGeometries(int type)
		{
			// Collects every key whose stored bit equals type exactly. Each key holds a single
			// bit, so a combined mask such as 3 matches nothing.
			com.fenvovio.jgl.Sequence nonConstrainedFigures = new com.fenvovio.jgl.Array();
			
			java.util.Enumeration elements = this.nonConstrainedGeometries.keys();
			while (elements.hasMoreElements())
			{
				object next = elements.nextElement();
				java.lang.Integer constraintType = (java.lang.Integer) this.nonConstrainedGeometries.get(next);
				if (constraintType.intValue() == type)
					nonConstrainedFigures.add(next);
			}
			return nonConstrainedFigures;
		}
		
		virtual public com.fenvovio.jgl.Sequence getConstrainedGeometries(int type)
		{
			// Returns the entities minus those recorded as non-constrained for this type. Only map
			// keys that are themselves entities can remove anything from the result.
			com.fenvovio.jgl.Sequence constrainedFigures = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence nonConstrainedFigures = this.getNonConstrainedGeometries(type);
			
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				object figure = elements.nextElement();
				
				if (nonConstrainedFigures.contains(figure))
					continue;
					
				constrainedFigures.add(figure);
			}
			
			return constrainedFigures;
		}
		
		/// <summary>
		/// Gathers the primary reference figures of the selected primitives and skips bare
		/// reference points. It counts how many are fixed, and for each constrained figure it scans
		/// its external constraints. The first constraint that references the horizontal or
		/// vertical system axis counts once and ends that figure's scan. The result is false when
		/// some figure is tied to the x axis and some figure to the y axis, or when every figure is
		/// fixed. A selection of bare points only gives 0 == 0 and therefore false.
		/// </summary>
		private  bool areLinesFree()
		{
			
			com.fenvovio.jgl.Sequence figureList = new com.fenvovio.jgl.Array();
			java.util.Enumeration elements = this.geometries.elements();
			
			while (elements.hasMoreElements())
			{
				object component = elements.nextElement();
				if (component is com.renvonix.engineering.IBlockPrimitive)
					figureList.add(((com.renvonix.engineering.IBlockPrimitive) component).getPrimaryReferenceFigure());
			}
			
			int fixedFigures = 0;
			int constrainedToX = 0;
			int constrainedToY = 0;
			
			com.renvonix.constraint.IReferenceAxisUV xAxis = session.getSystemHorizontalReferenceAxis();
			com.renvonix.constraint.IReferenceAxisUV yAxis = session.getSystemVerticalReferenceAxis();
			
			//iterate their constraints
			com.fenvovio.jgl.ForwardIterator figureIter = figureList.start();
			
			while (!figureIter.atEnd())
			{
				com.renvonix.constraint.IReferenceFigureUV fig = (com.renvonix.constraint.IReferenceFigureUV) figureIter.get();
				
				// The fixed count is taken before the constrained test, so an unconstrained fixed
				// figure still counts toward fNum == fixedFigures.
				if (fig.isFixed())
					fixedFigures++;
				
				if (!fig.isConstrained())
				{
					figureIter.advance();
					continue;
				}
				
				com.fenvovio.jgl.Sequence ring = this.session.findExternalConstraints(fig);
				com.fenvovio.jgl.ForwardIterator ringIter = ring.start();
				
				while (!ringIter.atEnd())
				{
					com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) ringIter.get();
					com.fenvovio.jgl.Sequence constrainedTo = constraint.getReferenceFigures();
					
					// Breaking here means a single figure adds to at most one of the two axis
					// counters, whichever axis appears in the first matching constraint.
					if (constrainedTo.contains(xAxis))
					{
						constrainedToX++;
						break;
					}
					
					if (constrainedTo.contains(yAxis))
					{
						constrainedToY++;
						break;
					}
					
					ringIter.advance();
				}
				
				figureIter.advance();
			}
			
			//is at least two internal lines?
			int fNum = figureList.size();
			
			// Example: two lines, one with a constraint to the horizontal axis and the other
			// unconstrained, give constrainedToX 1, constrainedToY 0 and fixedFigures 0, so the
			// lines count as free.
			bool bool_Renamed;
			if ((constrainedToX != 0 && constrainedToY != 0) || fNum == fixedFigures)
				bool_Renamed = false;
			else
				bool_Renamed = true;
			
			return bool_Renamed;
		}
		
		/// <summary>
		/// Compares the mesh point count of each spline with that of the first spline found. It
		/// returns true when there are zero or one splines. Every entry is cast to IBlockPrimitive,
		/// so this expects geometries to hold no bare reference points.
		/// </summary>
		private  bool areSplineKnotNumbersSame()
		{
			
			com.fenvovio.jgl.Sequence figureList = new com.fenvovio.jgl.Array();
			java.util.Enumeration elements = this.geometries.elements();
			
			bool isFirst = false;
			int numberOfMeshPoints = 0;
			
			//are their knot numbers same?
			while (elements.hasMoreElements())
			{
				com.renvonix.engineering.IBlockPrimitive component = (com.renvonix.engineering.IBlockPrimitive) elements.nextElement();
				com.renvonix.geometry.FigureUV figure = component.getFigure();
				if (figure is com.renvonix.geometry.SplineUV)
				{
					com.renvonix.geometry.SplineUV spline = (com.renvonix.geometry.SplineUV) figure;
					int noOfPoints = spline.getMeshPoints().size();
					if (!isFirst)
					{
						numberOfMeshPoints = noOfPoints;
						isFirst = true;
					}
					else if (numberOfMeshPoints != noOfPoints)
						return false;
				}
			}
			
			return true;
		}
		
		private  bool getCoincidentFilterStatus()
		{
			// Rejects an empty selection, or one with three or more items that includes a spline.
			// Two items that include a spline still pass.
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.LESS_THAN_THREE_ITEMS == false && this.HAS_A_SPLINE == true))
				return false;
			else 
				return true;
		}
		
		private  bool getCollinearFilterStatus()
		{
			// Requires a non-empty selection made only of lines, with the lines free of opposing
			// axis ties, and no spline.
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//bail if there is not at least one point
			if (this.HAS_AT_LEAST_ONE_ITEM == false || this.ALL_LINES == false ||_this.areLinesFree() == false || this.HAS_A_SPLINE == true)
				return false;
			else 
				return true;
		}
		
		private  bool getConcentricFilterStatus()
		{
			//no circles or elipses or circular arcs or elliptical arcs in the mix
			if ((this.HAS_AT_LEAST_ONE_ITEM == false || this.LESS_THAN_THREE_ITEMS == false || (this.ALL_CIRCLES == false && this.ALL_CIRCULARARCS == false && this.ALL_ELLIPSES == false && this.ALL_ELLIPTICALARCS == false)) && (this.HAS_A_LINE == true || this.HAS_A_SPLINE == true || this.ALL_POINTS == true || (this.HAS_A_POINT == false && this.HAS_A_CIRCLE == false && this.HAS_A_CIRCULARARC == false && this.HAS_AN_ELLIPSE == false && this.HAS_AN_ELLIPTICALARC == false)))
				return false;
			else 
				return true;
		}
		
		private  bool getCoradialFilterStatus()
		{
			//bail if there is not at least a couple
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.HAS_A_CIRCLE == false && this.HAS_A_CIRCULARARC == false) || this.HAS_A_POINT == true || this.HAS_A_LINE == true || this.HAS_A_SPLINE == true || this.HAS_AN_ELLIPSE == true || this.HAS_AN_ELLIPTICALARC == true)
				return false;
			else 
				return true;
		}
		
		private  bool getEqualFilterStatus()
		{
			//bail if there is only zero points
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.ALL_LINES == false && this.ALL_CIRCLES == false))
				return false;
			else 
				return true;
		}
		
		private  bool getHorizontalFilterStatus()
		{
			
			//bail if there is only zero points
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.ALL_LINES == false && this.ALL_POINTS == false))
				return false;
			else 
				return true;
		}
		
		/// <summary>
		/// Tests that every bit of type is set in constraints. For example, (129, 128) gives true,
		/// and (1, 3) gives false because bit 2 is missing.
		/// </summary>
		private  bool getIndividualType(int constraints, int type)
		{
			return ((constraints & type) == type);
		}
		
		private  bool getIntersectionFilterStatus()
		{
			//bail if there is not at least a couple
			return this.HAS_AT_LEAST_ONE_ITEM;
		}
		
		private  bool getMidpointFilterStatus()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//bail if there is not at least a couple
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.HAS_A_POINT == true && _this.isPointExternal() == false) || (this.HAS_A_POINT == false && (this.HAS_A_CIRCLE == true || this.HAS_A_CIRCULARARC == true || this.HAS_AN_ELLIPTICALARC == true || this.HAS_A_SPLINE == true)))
				return false;
			else 
				return true;
		}
		
		private  bool getParallelFilterStatus()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//bail if there is not already two lines alone
			//need to have at least one constraint related to the two line set
			//can have e.g. points attached to lines but need free lines
			if (this.HAS_AT_LEAST_ONE_ITEM == false || this.HAS_A_POINT == true || (this.HAS_AN_ELLIPSE == false && this.HAS_AN_ELLIPTICALARC == false && (this.HAS_A_LINE == false || _this.areLinesFree() == false)))
				return false;
			else
				return true;
		}
		
		private  bool getPerpendicularFilterStatus()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//bail if there is not already two lines alone
			//need to have at least one constraint related to the two line set
			//can have e.g. points attached to lines but need free lines
			if (this.HAS_AT_LEAST_ONE_ITEM == false || this.HAS_A_POINT == true || (this.HAS_AN_ELLIPSE == false && this.HAS_AN_ELLIPTICALARC == false && (this.HAS_A_LINE == false || _this.areLinesFree() == false)))
				return false;
			else 
				return true;
		}
		
		//convert derived geometry to their types as used at constraint layer and vice-versa
		private  int getProperConstraintType(int type)
		{
			// Translates the small codes passed to isMatching into type bits: 4 to 128, 6 to 16, 2
			// to 32, 5 to 64 and 7 to 256. Any other code yields -1.
			return type == 4 ? 128:(type == 6 ? 16:(type == 2 ? 32:(type == 5 ? 64:(type == 7 ? 256:- 1))));
		}
		
		private  bool getSymmetricFilterStatus()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//bail if there is not at least one pair of anything
			if (this.HAS_AT_LEAST_ONE_ITEM == false || this.LESS_THAN_FOUR_ITEMS == false || ((this.HAS_A_POINT == false || _this.isPointExternal() == false) && (this.HAS_A_LINE == false || _this.areLinesFree() == false) && (this.HAS_TWO_SPLINES == false || _this.areSplineKnotNumbersSame() == false) && (this.HAS_TWO_SPLINES == true || this.HAS_A_POINT == true || this.HAS_A_LINE == true)))
				return false;
			else 
				return true;
		}
		
		private  bool getTangentFilterStatus()
		{
			//bail if there is not at least one curvy thing
			if (this.HAS_AT_LEAST_ONE_ITEM == false || this.LESS_THAN_THREE_ITEMS == false || this.HAS_A_POINT == true || this.HAS_A_SPLINE == true)
				return false;
			else 
				return true;
		}
		
		private  bool getVerticalFilterStatus()
		{
			
			//bail if there is not already two lines alone
			if (this.HAS_AT_LEAST_ONE_ITEM == false || (this.ALL_LINES == false && this.ALL_POINTS == false))
				return false;
			else 
				return true;
		}
		
		private  bool initialize(com.fenvovio.jgl.Sequence items)
		{
			// Rebuilds geometries from the candidates and recomputes every shape flag. It returns
			// false only when nothing usable was collected, and in that case all flags are left
			// false.
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			int numberOfLines = 0;
			int numberOfCircles = 0;
			int numberOfEllipses = 0;
			int numberOfCircularArcs = 0;
			int numberOfEllipticalArcs = 0;
			int numberOfPoints = 0;
			int numberOfSplines = 0;
			
			//open the geometries member for inclusion
			this.geometries.clear();
			
			
			//Copy the things in properly
			com.fenvovio.jgl.ForwardIterator iter = items.start();
			while (!iter.atEnd())
			{
				// nextElement both returns the current item and moves the iterator on.
				object figure = iter.nextElement();
				if (figure is com.renvonix.constraint.IReferencePointUV)
				{
					//a point probably from the mouse about to be added
					++numberOfPoints;
					// Bare reference points are added without a duplicate check, so a point passed
					// twice is stored and counted twice.
					this.geometries.add(figure);
				}
				else
				{
					com.renvonix.engineering.IBlockPrimitive blockComponent = null;
					if (figure is com.renvonix.engineering.IBlockPrimitive)
						blockComponent = (com.renvonix.engineering.IBlockPrimitive) figure;
					else
					{
						// If both lookups return null, the object is dropped silently and does not
						// count toward geometryCount.
						blockComponent = this.context.findPrimitiveForObject(figure, false, true, true);
						if (blockComponent == null)
						{
							// When no primitive exists yet for the object, one is created through
							// the context using the same three flags as the lookup.
							blockComponent = this.context.newPrimitiveForObject(figure, false, true, true);
						}
					}
					
					// Primitives are deduplicated, so two candidates that resolve to the same
					// primitive count once.
					if (blockComponent != null && !this.geometries.contains(blockComponent))
					{
						this.geometries.add(blockComponent);
						com.renvonix.geometry.FigureUV externalFigure = blockComponent.getFigure();
						// Only the first matching type is counted. An unknown figure still counts
						// toward geometryCount but raises no category, so in a mix it clears every ALL_*
						// flag.
						if (externalFigure is com.renvonix.geometry.NodeUV)
							++numberOfPoints;
						else if (externalFigure is com.renvonix.geometry.CircleUV)
							++numberOfCircles;
						else if (externalFigure is com.renvonix.geometry.CircularArcUV)
							++numberOfCircularArcs;
						else if (externalFigure is com.renvonix.geometry.EllipseUV)
							++numberOfEllipses;
						else if (externalFigure is com.renvonix.geometry.EllipticalArcUV)
							++numberOfEllipticalArcs;
						else if (externalFigure is com.renvonix.geometry.LineUV)
							++numberOfLines;
						else if (externalFigure is com.renvonix.geometry.SplineUV)
							++numberOfSplines;
						else	//Should no have occur
							System.Console.Out.WriteLine("BlockConstraintsMediator.iniConstants ():" + externalFigure);
					}
				}
			}
			
			
			
			//AZBD-36 definition display points are too difficult to get to, so this makes it possible
			//check if one of items is reference point, and if so, check if definition references display points
			// if there is a reference point that has the same place as a display point, push the display
			// point into geometries as well...
			
			if (this.geometries.size() == 1 && this.geometries.at(0) is com.renvonix.constraint.IReferencePointUV)
			{
				// When the whole selection is one reference point, every reference point of a
				// display primitive that lies within 1e-6 of it is added too. These additions
				// raise geometryCount but not numberOfPoints. For example, one point on top of one
				// display point gives geometryCount 2 and numberOfPoints 1, so ALL_POINTS stays
				// false while HAS_ONLY_ONE_POINT and HAS_ONLY_TWO_ITEMS are set.
				com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV) this.geometries.at(0);
				
				com.fenvovio.jgl.Sequence displayPrimitives = this.context.getDefinition().getDisplayPrimitives();
				
				com.fenvovio.jgl.ForwardIterator displayPrimitiveIter = displayPrimitives.start();
				while (!displayPrimitiveIter.atEnd())
				{
					object next = displayPrimitiveIter.nextElement();
					if (next is com.renvonix.engineering.IBlockPrimitive)
					{
						com.fenvovio.jgl.ForwardIterator displayPointIterator = ((com.renvonix.engineering.IBlockPrimitive) next).getReferenceFigures().start();
						while (!displayPointIterator.atEnd())
						{
							object possibleReferencePoint = displayPointIterator.nextElement();
							// Matching uses a distance tolerance of 0.000001 and skips points that
							// are already present.
							if (possibleReferencePoint is com.renvonix.constraint.IReferencePointUV && ((com.renvonix.constraint.IReferencePointUV) possibleReferencePoint).distance(point.getPoint()) < 0.000001 && !this.geometries.contains(possibleReferencePoint))
							{
								this.geometries.add(possibleReferencePoint);
							}
						}
					}
				}
				//check for match, push in if match is found....
				
				//AZBD-82 Need to include an access to the snap point position
				if (point.distance(com.renvonix.geometry.PointUV.ORIGIN_UV) < 0.000001 && !this.geometries.contains(this.context.getDefinition().getSnapReferencePoint()))
				{
					// A selected point within the same tolerance of the origin also brings in the
					// definition's snap reference point, unless that point is already there.
					this.geometries.add(this.context.getDefinition().getSnapReferencePoint());
				}
			}
			
			
			// Every flag is reset here because the code below only ever sets flags to true.
			// Without the reset, the previous selection's flags would persist.
			vm.setDefaultConstants();
			
			int geometryCount = this.geometries.size();
			if (geometryCount == 0)
				return false;
			
			//set hints for the end truth tester branches
			if (geometryCount < 2)
				this.LESS_THAN_TWO_ITEMS = true;
			
			if (geometryCount < 3)
				this.LESS_THAN_THREE_ITEMS = true;
			
			if (geometryCount < 4)
				this.LESS_THAN_FOUR_ITEMS = true;
			
			this.HAS_AT_LEAST_ONE_ITEM = true;
			
			if (geometryCount > 1)
				this.MORE_THAN_ONE_ITEM = true;
			
			// For example, one point plus two lines gives geometryCount 3, which sets HAS_ONLY_THREE_ITEMS,
			// HAS_ONLY_ONE_POINT, HAS_TWO_LINES and LESS_THAN_FOUR_ITEMS, but not
			// LESS_THAN_THREE_ITEMS.
			if (geometryCount == 2)
				this.HAS_ONLY_TWO_ITEMS = true;
			else if (geometryCount == 3)
				this.HAS_ONLY_THREE_ITEMS = true;
			
			// The ALL_* flags compare one kind's count with the whole geometryCount. Any mix, or
			// any uncounted addition, leaves them false.
			if (numberOfPoints == geometryCount)
				this.ALL_POINTS = true;
			if (numberOfPoints >= 1)
			{
				this.HAS_A_POINT = true;
				if (numberOfPoints == 1)
					this.HAS_ONLY_ONE_POINT = true;
				if (numberOfPoints == 2)
					this.HAS_TWO_POINTS = true;
			}
			
			if (numberOfLines == geometryCount)
				this.ALL_LINES = true;
			if (numberOfLines >= 1)
			{
				this.HAS_A_LINE = true;
				if (numberOfLines == 2)
					this.HAS_TWO_LINES = true;
			}
			
			if (numberOfCircles == geometryCount)
				this.ALL_CIRCLES = true;
			if (numberOfCircles >= 1)
			{
				this.HAS_A_CIRCLE = true;
				if (numberOfCircles == 2)
					this.HAS_TWO_CIRCLES = true;
			}
			
			if (numberOfEllipses == geometryCount)
				this.ALL_ELLIPSES = true;
			if (numberOfEllipses >= 1)
			{
				this.HAS_AN_ELLIPSE = true;
				if (numberOfEllipses == 2)
					this.HAS_TWO_ELLIPSES = true;
			}
			
			if (numberOfCircularArcs == geometryCount)
				this.ALL_CIRCULARARCS = true;
			if (numberOfCircularArcs >= 1)
			{
				this.HAS_A_CIRCULARARC = true;
				if (numberOfCircularArcs == 2)
					this.HAS_TWO_CIRCULARARCS = true;
			}
			
			if (numberOfEllipticalArcs == geometryCount)
				this.ALL_ELLIPTICALARCS = true;
			if (numberOfEllipticalArcs >= 1)
			{
				this.HAS_AN_ELLIPTICALARC = true;
				if (numberOfEllipticalArcs == 2)
					this.HAS_TWO_ELLIPTICALARCS = true;
			}
			
			//splines
			if (numberOfSplines >= 1)
				this.HAS_A_SPLINE = true;
			
			if (numberOfSplines == 2)
				this.HAS_TWO_SPLINES = true;
			
			// stateConsort is given the current entity list after the flags are set, before any
			// check resets it.
			this.stateConsort.setFigures(this.getEntities());
			
			return true;
		}
		
		private  bool isCollinearFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//we should have one line all by itself!!!
			if (this.ALL_LINES && _this.areLinesFree() && this.MORE_THAN_ONE_ITEM && !this.HAS_A_SPLINE)
				return true;
			else
				return false;
		}
		
		private  int isCollinearConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			//in addition will set colors
			if (!vm.getCollinearFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				object entity = elements.nextElement();
				com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) entity;
				
				com.renvonix.geometry.FigureUV figure = primitive.getFigure();
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = primitive.getPrimaryReferenceFigure();				
				com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints(primitive);
				this.stateConsort.add(entity, constraints);
			}
			
			// stateConsort judges bit 4 from the constraints gathered for each entity. Only a
			// mixed result records the entities that lack the constraint.
			int temp = this.stateConsort.getConstraintStatus(4);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(4));
			
			return temp;
		}
		
		private  bool isCoincidentFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			//this bit is for consistency
			if (this.HAS_ONLY_TWO_ITEMS && this.HAS_A_POINT && vm.isPointExternal() && !this.HAS_A_SPLINE)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		private  int isCoincidentConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getCoincidentFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			// Code 6 maps to bit 16 inside isMatching.
			return vm.isMatching(6);
		}
		
		private  bool isConcentricFeasible()
		{
			//curves as requirement
			if ((this.MORE_THAN_ONE_ITEM && (this.ALL_CIRCLES || this.ALL_CIRCULARARCS || this.ALL_ELLIPSES || this.ALL_ELLIPTICALARCS)) || (this.HAS_ONLY_TWO_ITEMS && !this.HAS_A_LINE && !this.HAS_A_SPLINE && !this.ALL_POINTS && (this.HAS_A_POINT || this.HAS_A_CIRCLE || this.HAS_A_CIRCULARARC || this.HAS_AN_ELLIPSE || this.HAS_AN_ELLIPTICALARC)))
				return true;
			else 
				return false;
		}
		
		private  int isConcentricConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getConcentricFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			// Code 2 maps to bit 32 inside isMatching.
			return vm.isMatching(2);
		}
		
		private  bool isCoradialFeasible()
		{
			// Needs at least one circle or circular arc, two or more items, and no point, line,
			// spline, ellipse or elliptical arc.
			if ((this.HAS_A_CIRCLE || this.HAS_A_CIRCULARARC) && (this.MORE_THAN_ONE_ITEM && (!this.HAS_A_POINT && !this.HAS_A_LINE && !this.HAS_A_SPLINE && !this.HAS_AN_ELLIPSE && !this.HAS_AN_ELLIPTICALARC)))
				return true;
			else
				return false;
		}
		
		private  int isCoradialConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//set the filters
			if (!_this.getCoradialFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			this.stateConsort.reset();
			
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				object entity = elements.nextElement();
				primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
				// The reference point at the figure's centroid is looked up so that constraints on
				// the centre can be pooled with those on the primitive.
				com.renvonix.constraint.IReferencePointUV centralPoint = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferencePoint(((com.renvonix.engineering.IBlockPrimitive) entity).getFigure().getCentroid());
				
				com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
				// Copying.copy appends the centre point's constraints onto the primitive's list,
				// so stateConsort judges bit 8 against both sets together.
				com.fenvovio.jgl.algorithms.Copying.copy(session.findExternalConstraints(centralPoint), constraints);
				this.stateConsort.add(entity, constraints);
			}
			
			int temp = this.stateConsort.getConstraintStatus(8);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(8));
			
			return temp;
		}
		
		private  bool isEqualFeasible()
		{
			//we should have one spline point alone or circle
			if ((this.ALL_LINES || this.ALL_CIRCLES || (!this.HAS_A_LINE && !this.HAS_AN_ELLIPTICALARC && !this.HAS_AN_ELLIPSE && !this.HAS_A_POINT && !this.HAS_A_SPLINE)) && (this.MORE_THAN_ONE_ITEM))
				return true;
			else 
				return false;
		}
		
		private  int isEqualConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getEqualFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			this.stateConsort.reset();
			
			//make two line collections per line
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				//other checks have already covered possibilities within, if test is extended
				//should add an extra else clause in this if (which should then consume into
				//its own isEqualConstraint method)
				object entity = elements.nextElement();
				primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
				
				// For lines, the constraints are pooled from the start and end reference points,
				// not taken from the line primitive itself. Other kinds use the primitive's own
				// constraints.
				if (this.ALL_LINES)
				{
					com.renvonix.geometry.FigureUV figure = ((com.renvonix.engineering.IBlockPrimitive) entity).getFigure();
					com.renvonix.constraint.IReferenceFigureUV startPoint = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferencePoint(figure.getStart());
					com.renvonix.constraint.IReferenceFigureUV endPoint = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferencePoint(figure.getEnd());
					
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints(startPoint);
					com.fenvovio.jgl.algorithms.Copying.copy(session.findExternalConstraints(endPoint), constraints);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
					this.stateConsort.add(entity, constraints);
				}
			}
			
			int temp = this.stateConsort.getConstraintStatus(512);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(512));
			
			return temp;
		}
		
		private  bool isFixFeasible()
		{
			// Any non-empty selection without a spline can be fixed.
			if (this.HAS_AT_LEAST_ONE_ITEM && !this.HAS_A_SPLINE)
				return true;
			else
				return false;
		}
		
		private  int isFixConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			if (_this.isFixFeasible() == false)
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//possibilities are: none, one or less than all, all fixed....
			int fixedFigures = 0;

			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				object entity = elements.nextElement();
				if (entity is com.renvonix.constraint.IReferencePointUV)
					primaryFigure = (com.renvonix.constraint.IReferencePointUV) entity;
				else
					primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
				
				if (primaryFigure.isFixed())
					fixedFigures++;
			}
			
			//all fixed
			if (fixedFigures > 0 && fixedFigures == this.getEntities().size())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.ALL_HAVE_SUCH_CONSTRAINT;
			//some unfixed
			
			else if (fixedFigures > 0)
			{
				elements = this.getEntities().elements();
				while (elements.hasMoreElements())
				{
					com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
					object entity = elements.nextElement();
					if (entity is com.renvonix.constraint.IReferencePointUV)
						primaryFigure = (com.renvonix.constraint.IReferencePointUV) entity;
					else
						primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					
					if (!primaryFigure.isFixed())
						this.nonConstrainedGeometries.add(primaryFigure, new java.lang.Integer(8192));
				}
				//some, but not all, are fixed
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NOT_ALL_HAVE_SUCH_CONSTRAINT;
			}
			//none fixed
			else
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
		}
		
		private  bool isHorizontalFeasible()
		{
			// True for any selection made only of lines, even a single line, or for two or more
			// items that are all points.
			if (this.ALL_LINES || (this.ALL_POINTS && this.MORE_THAN_ONE_ITEM))
				return true;
			else 
				return false;
		}
		
		private  int isHorizontalConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getHorizontalFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			
			com.renvonix.constraint.IReferenceAxisUV X_AXIS = session.getSystemHorizontalReferenceAxis();
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				if (this.ALL_LINES)
				{
					// The ALL_LINES test inside the loop picks how each element is read. Each
					// branch fetches exactly one element, so the enumeration advances once per
					// pass.
					object entity = elements.nextElement();
					com.renvonix.constraint.IReferenceFigureUV primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					object entity = elements.nextElement();
					if (entity is com.renvonix.engineering.IBlockPrimitive)
						entity = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV) entity;
					
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints(point);
					this.stateConsort.add(entity, constraints);
				}
			}
			
			int temp = this.stateConsort.getConstraintStatus(1);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT && this.ALL_LINES)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(1));
			else 
			{
				
				//no lines, to help keep them apart...
				com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
				points.add(session.getSystemHorizontalReferenceAxis());
				// In every outcome other than a mixed result on lines, the horizontal axis is
				// passed under bit 1. setNonConstrainedGeometries keeps it only if it equals one
				// of the entities.
				this.setNonConstrainedGeometries(points, new java.lang.Integer(1));
			}
			
			return temp;
		}
		
		private  bool isIntersectionFeasible()
		{
			// Needs exactly three items, exactly one of them a point, and no spline.
			if (this.HAS_ONLY_ONE_POINT && this.HAS_ONLY_THREE_ITEMS && !this.HAS_A_SPLINE)
				return true;
			else 
				return false;
		}
		
		private  int isIntersectionConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getIntersectionFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			this.stateConsort.reset();
			
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				com.fenvovio.jgl.Sequence constraints = null;
				object entity = elements.nextElement();
				// Bare points are judged by their own constraints, and primitives by theirs. Both
				// kinds are added to stateConsort under the original entity.
				if (entity is com.renvonix.constraint.IReferencePointUV)
				{
					primaryFigure = (com.renvonix.constraint.IReferencePointUV) entity;
					constraints = session.findExternalConstraints((com.renvonix.constraint.IReferencePointUV) primaryFigure);
				}
				else
				{
					primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
				}
				this.stateConsort.add(entity, constraints);
			}
			
			int temp = this.stateConsort.getConstraintStatus(2048);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(2048));
			return temp;
		}
		
		/// <summary>
		/// Provides the shared gathering path for the coincident, concentric, parallel,
		/// perpendicular and tangent checks. It returns NO_SUCH_CONSTRAINT for an empty entity
		/// list. For example, isMatching(4) asks stateConsort about bit 128, and any disagreeing
		/// entities are recorded under 128.
		/// </summary>
		private  int isMatching(int constraintType)
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			
			//get the requestor status to avoid attempts on non feassible collections
			com.fenvovio.jgl.Sequence constraintables = this.getEntities();
			if (constraintables.size() == 0)
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			
			java.util.Enumeration elements = constraintables.elements();
			com.fenvovio.jgl.Sequence curves = new com.fenvovio.jgl.Array();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				com.renvonix.geometry.FigureUV figure = null;
				com.fenvovio.jgl.Sequence constraints = null;
				object entity = elements.nextElement();
				
				//handle also points
				if (entity is com.renvonix.constraint.IReferencePointUV)
				{
					primaryFigure = (com.renvonix.constraint.IReferencePointUV) entity;
					constraints = session.findExternalConstraints((com.renvonix.constraint.IReferencePointUV) primaryFigure);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					figure = ((com.renvonix.engineering.IBlockPrimitive) entity).getFigure();
					primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
					this.stateConsort.add(entity, constraints);
				}
			}
			
			// The small code is translated twice, once for the status and once for the map value,
			// so both always use the same bit.
			int temp = this.stateConsort.getConstraintStatus(_this.getProperConstraintType(constraintType));
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(_this.getProperConstraintType(constraintType)));
			return temp;
		}
		
		private  bool isMidpointFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//one point and two more stuff
			if ((this.HAS_ONLY_TWO_ITEMS && !this.ALL_POINTS && _this.isPointExternal() && !this.ALL_LINES && !this.HAS_A_CIRCLE && !this.HAS_AN_ELLIPSE && !this.HAS_A_CIRCULARARC && !this.HAS_AN_ELLIPTICALARC && !this.HAS_A_SPLINE) || (this.HAS_ONLY_THREE_ITEMS && _this.isPointExternal() && ((!this.HAS_A_POINT && this.HAS_TWO_LINES) || this.ALL_POINTS)))
				return true;
			else 
				return false;
		}
		
		private  int isMidpointConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			//set the requestor status to avoid attempts on non feassible collections
			if (!vm.getMidpointFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			com.fenvovio.jgl.Sequence constraintables = this.getEntities();
			if (constraintables.size() == 0)
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			
			java.util.Enumeration elements = constraintables.elements();
			while (elements.hasMoreElements())
			{
				com.renvonix.constraint.IReferenceFigureUV primaryFigure = null;
				com.renvonix.geometry.FigureUV figure = null;
				com.fenvovio.jgl.Sequence constraints = null;
				object entity = elements.nextElement();
				if (entity is com.renvonix.constraint.IReferencePointUV)
				{
					primaryFigure = (com.renvonix.constraint.IReferencePointUV) entity;
					constraints = session.findExternalConstraints((com.renvonix.constraint.IReferencePointUV) primaryFigure);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					// With two lines, each primitive is judged by its own constraints. Otherwise
					// the primitive's constraints are pooled with those found on reference points
					// looked up from the figure's start.
					if (this.HAS_TWO_LINES)
					{
						constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
						this.stateConsort.add(entity, constraints);
					}
					else
					{
						figure = ((com.renvonix.engineering.IBlockPrimitive) entity).getFigure();
						primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
						
						//this might be more refined
						com.renvonix.constraint.IReferencePointUV primaryReferencePoint = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferencePoint(figure.getStart());
						com.renvonix.constraint.IReferencePointUV otherReferencePoint = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferencePoint(figure.getStart());
						
						constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
						com.fenvovio.jgl.algorithms.Copying.copy(session.findExternalConstraints(primaryReferencePoint), constraints);
						com.fenvovio.jgl.algorithms.Copying.copy(session.findExternalConstraints(otherReferencePoint), constraints);
						
						this.stateConsort.add(entity, constraints);
					}
				}
			}
			
			int temp = this.stateConsort.getConstraintStatus(1024);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(1024));
			return temp;
		}
		
		private  bool isParallelFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//lines orED elliptical arcs (this last one unlikely why we have circular and elliptical arcs)
			if ((this.ALL_LINES || ((this.HAS_AN_ELLIPSE || this.HAS_AN_ELLIPTICALARC) && this.HAS_A_LINE)) && (this.MORE_THAN_ONE_ITEM && _this.areLinesFree()))
				return true;
			else 
				return false;
		}
		
		private  int isParallelConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getParallelFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			// Code 4 maps to bit 128 inside isMatching.
			return vm.isMatching(4);
		}
		
		private  bool isPerpendicularFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//lines only, maybe w/some arcs, etc. not
			if (this.HAS_ONLY_TWO_ITEMS && this.ALL_LINES &&_this.areLinesFree())
				return true;
			else 
				return false;
		}
		
		private  int isPerpendicularConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getPerpendicularFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			// Code 5 maps to bit 64 inside isMatching.
			return vm.isMatching(5);
		}
		
		private  bool isSymmetricFeasible()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor _this = this;
			//lines area with two points is good or same curves work
			if ((this.HAS_ONLY_THREE_ITEMS) && (this.ALL_LINES || (this.HAS_A_LINE && ((this.HAS_TWO_POINTS && _this.isPointExternal()) || (this.HAS_TWO_CIRCLES || this.HAS_TWO_ELLIPSES || this.HAS_TWO_CIRCULARARCS || this.HAS_TWO_ELLIPTICALARCS || this.HAS_TWO_SPLINES)))))
				return true;
			else 
				return false;
		}
		
		private  bool isPointExternal()
		{
			// Pools the reference figures of all selected primitives. It returns false if any
			// selected bare point is one of them. With no bare points it returns true. For
			// example, a line selected together with its own endpoint point gives false.
			com.fenvovio.jgl.Sequence referenceFigures = new com.fenvovio.jgl.Array();
			java.util.Enumeration elements = this.geometries.elements();
			while (elements.hasMoreElements())
			{
				object entity = elements.nextElement();
				if (entity is com.renvonix.engineering.IBlockPrimitive)
				{
					//mildest problems could occur
					com.fenvovio.jgl.Sequence figures = ((com.renvonix.engineering.IBlockPrimitive) entity).getReferenceFigures();
					com.fenvovio.jgl.algorithms.Copying.copy(figures, referenceFigures);
				}
			}
			
			com.fenvovio.jgl.ForwardIterator iter = this.geometries.start();
			while (!iter.atEnd())
			{
				object figure = iter.nextElement();
				if (figure is com.renvonix.constraint.IReferencePointUV)
				{
					if (referenceFigures.contains(figure))
						return false;
				}
			}
			return true;
		}
		
		private  int isSymmetricConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getSymmetricFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				object entity = elements.nextElement();
				// Points and primitives are each judged by their own external constraints before
				// stateConsort evaluates bit 4096.
				if (entity is com.renvonix.constraint.IReferencePointUV)
				{
					com.renvonix.constraint.IReferenceFigureUV point = (com.renvonix.constraint.IReferencePointUV) entity;
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints(point);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					com.renvonix.constraint.IReferenceFigureUV primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
					this.stateConsort.add(entity, constraints);
				}
			}
			
			int temp = this.stateConsort.getConstraintStatus(4096);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(4096));
			return temp;
		}
		
		private  bool isTangentFeasible()
		{
			//arcs, circles ...
			bool tempBool;
			// At least one circle, circular arc, ellipse or elliptical arc must be present.
			if (this.HAS_A_CIRCLE == false && this.HAS_A_CIRCULARARC == false && this.HAS_AN_ELLIPSE == false && this.HAS_AN_ELLIPTICALARC == false)
				tempBool = false;
			else 
				tempBool = true;
			bool oneCurvyThing = tempBool;
			
			//...and lines only
			bool tempBool2;
			if (this.HAS_A_LINE == false && !oneCurvyThing)
				tempBool2 = false;
			else 
				tempBool2 = true;
			bool oneLineOrCurve = tempBool2;
			
			//.....but no points
			if (this.HAS_ONLY_TWO_ITEMS && !this.HAS_A_SPLINE && !this.HAS_A_POINT && oneCurvyThing != false && oneLineOrCurve != false)
				return true;
			else 
				return false;
		}
		
		private  int isTangentConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getTangentFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			// Code 7 maps to bit 256 inside isMatching.
			return vm.isMatching(7);
		}
		
		private  bool isVerticalFeasible()
		{
			//no points no
			if (this.ALL_LINES || (this.ALL_POINTS && this.MORE_THAN_ONE_ITEM))
				return true;
			else 
				return false;
		}
		
		private  int isVerticalConstraint()
		{
			com.renvonix.engineering.client.BlockConstraintsVisitor vm = this;
			if (!vm.getVerticalFilterStatus())
				return com.renvonix.engineering.client.BlockConstraintsVisitor.NO_SUCH_CONSTRAINT;
			
			//start over
			this.stateConsort.reset();
			
			com.renvonix.constraint.IReferenceAxisUV Y_AXIS = session.getSystemVerticalReferenceAxis();
			java.util.Enumeration elements = this.getEntities().elements();
			while (elements.hasMoreElements())
			{
				// Mirrors the horizontal check, using the vertical axis and bit 2. Exactly one
				// element is fetched per pass in either branch.
				if (this.ALL_LINES)
				{
					object entity = elements.nextElement();
					com.renvonix.constraint.IReferenceFigureUV primaryFigure = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints((com.renvonix.engineering.IBlockPrimitive) entity);
					this.stateConsort.add(entity, constraints);
				}
				else
				{
					object entity = elements.nextElement();
					if (entity is com.renvonix.engineering.IBlockPrimitive)
						entity = ((com.renvonix.engineering.IBlockPrimitive) entity).getPrimaryReferenceFigure();
					com.renvonix.constraint.IReferencePointUV point = (com.renvonix.constraint.IReferencePointUV) entity;
					
					com.fenvovio.jgl.Sequence constraints = session.findExternalConstraints(point);
					this.stateConsort.add(entity, constraints);
				}
			}
			
			int temp = this.stateConsort.getConstraintStatus(2);
			if (temp == NOT_ALL_HAVE_SUCH_CONSTRAINT && this.ALL_LINES)
			this.setNonConstrainedGeometries(this.stateConsort.getNonConstrained(), new java.lang.Integer(2));
			else 
			{
				//no lines, to help keep them apart...
				com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
				// As in the horizontal check, the vertical axis is passed in every outcome except
				// a mixed result on lines.
				points.add(session.getSystemVerticalReferenceAxis());
				this.setNonConstrainedGeometries(points, new java.lang.Integer(2));
			}
			
			return temp;
		}
		
		private  void  resetHashMap()
		{
			// Clears only the non-constrained map. The shape flags and geometries are left as they
			// are.
			this.nonConstrainedGeometries.clear();
		}
		
		private  void  setDefaultConstants()
		{
			// Sets every shape flag to false. The constructor calls this, and initialize calls it
			// before deriving new flags.
			this.ALL_CIRCLES = false;
			this.ALL_CIRCULARARCS = false;
			this.ALL_ELLIPSES = false;
			this.ALL_ELLIPTICALARCS = false;
			this.ALL_LINES = false;
			this.ALL_POINTS = false;
			this.HAS_A_CIRCLE = false;
			this.HAS_A_CIRCULARARC = false;
			this.HAS_A_LINE = false;
			this.HAS_A_POINT = false;
			this.HAS_AN_ELLIPTICALARC = false;
			this.HAS_AN_ELLIPSE = false;
			this.HAS_AT_LEAST_ONE_ITEM = false;
			this.HAS_ONLY_TWO_ITEMS = false;
			this.HAS_ONLY_THREE_ITEMS = false;
			this.HAS_TWO_CIRCLES = false;
			this.HAS_TWO_CIRCULARARCS = false;
			this.HAS_TWO_ELLIPSES = false;
			this.HAS_TWO_ELLIPTICALARCS = false;
			this.HAS_TWO_LINES = false;
			this.HAS_TWO_POINTS = false;
			this.MORE_THAN_ONE_ITEM = false;
			this.HAS_ONLY_ONE_POINT = false;
			this.LESS_THAN_TWO_ITEMS = false;
			this.LESS_THAN_THREE_ITEMS = false;
			this.LESS_THAN_FOUR_ITEMS = false;
			this.HAS_A_SPLINE = false;
			this.HAS_TWO_SPLINES = false;
		}
		
		private  void  setNonConstrainedGeometries(com.fenvovio.jgl.Sequence referenceFigures, java.lang.Integer type)
		{
			// For each entity, any reference figure that Equals it is stored as a key with the
			// given type. Items reported by stateConsort that are not entities are dropped. The
			// cost is entities times figures.
			com.fenvovio.jgl.Sequence geometries = this.getEntities();
			//geometries are items in program, referencefigures are items internal fromm engine
			com.fenvovio.jgl.ForwardIterator iterator = geometries.start();
			
			while (!iterator.atEnd())
			{
				object figure = iterator.get();
				
				java.util.Enumeration figures = referenceFigures.elements();
				while (figures.hasMoreElements())
				{
					object referenceFigure = figures.nextElement();
					if (figure.Equals(referenceFigure))
						this.nonConstrainedGeometries.add(referenceFigure, type);
				}
				iterator.advance();
			}
		}
		public BlockConstraintsVisitor(com.renvonix.engineering.client.BlockDefinitionContext context)
		{
			// The session is fetched from the context once, and stateConsort is built on it. Both
			// are kept for all later checks.
			this.nonConstrainedGeometries = new com.fenvovio.jgl.HashMap();
			this.geometries = new com.fenvovio.jgl.Array();
			this.context = context;
			this.session = context.getSession();
			this.stateConsort = new com.renvonix.engineering.BlockConstraintsStateConsort(session);
			setDefaultConstants();
		}
		/// <summary>
		/// Runs ObjectImpl.clone(this) before returning the runtime's member-wise copy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			// Delegates the text form to ObjectImpl.jloToString.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Status codes returned by each is*Constraint check and compared in
		/// getExistingAndDisagreedTypes.
		/// </summary>
		public const int NO_SUCH_CONSTRAINT = 0;
		public const int ALL_HAVE_SUCH_CONSTRAINT = 1;
		public const int NOT_ALL_HAVE_SUCH_CONSTRAINT = 2;
		/// <summary>
		/// Shape flags derived by initialize from geometryCount and the per-kind counts. They are
		/// read by every filter and feasibility test.
		/// </summary>
		private bool ALL_LINES;
		private bool ALL_CIRCLES;
		private bool ALL_CIRCULARARCS;
		private bool ALL_POINTS;
		private bool ALL_ELLIPSES;
		private bool ALL_ELLIPTICALARCS;
		private bool HAS_A_CIRCLE;
		private bool HAS_A_CIRCULARARC;
		private bool HAS_A_LINE;
		private bool HAS_A_POINT;
		private bool HAS_AN_ELLIPSE;
		private bool HAS_AN_ELLIPTICALARC;
		private bool HAS_AT_LEAST_ONE_ITEM;
		/// <summary>
		/// The HAS_ONLY flags mean exact counts, while each LESS_THAN flag means below its
		/// threshold.
		/// </summary>
		private bool HAS_ONLY_THREE_ITEMS;
		private bool HAS_ONLY_TWO_ITEMS;
		private bool LESS_THAN_TWO_ITEMS;
		private bool LESS_THAN_THREE_ITEMS;
		private bool LESS_THAN_FOUR_ITEMS;
		private bool HAS_TWO_CIRCLES;
		private bool HAS_TWO_CIRCULARARCS;
		private bool HAS_TWO_ELLIPSES;
		private bool HAS_TWO_ELLIPTICALARCS;
		private bool HAS_TWO_LINES;
		private bool HAS_TWO_POINTS;
		private bool HAS_ONLY_ONE_POINT;
		private bool HAS_A_SPLINE;
		private bool HAS_TWO_SPLINES;
		private bool MORE_THAN_ONE_ITEM;
		
		private int existingConstraintsTypes;
		private int nonAgreedConstraintTypes;
		
		/// <summary>
		/// Resolves candidate objects to primitives and supplies the definition's display
		/// primitives and snap point.
		/// </summary>
		private com.renvonix.engineering.client.BlockDefinitionContext context;
		
		/// <summary>
		/// Scratch state shared by the checks. Each check resets it before adding entities.
		/// </summary>
		private com.renvonix.engineering.BlockConstraintsStateConsort stateConsort;
		private com.renvonix.engineering.IBlockDefinitionSession session;
		
		/// <summary>
		/// Maps a figure to the Integer type bit it disagrees on. It accumulates across the checks
		/// of one getExistingAndDisagreedTypes run.
		/// </summary>
		private com.fenvovio.jgl.HashMap nonConstrainedGeometries;
		/// <summary>
		/// The current selection as built by initialize. It mixes IBlockPrimitive entries with bare
		/// IReferencePointUV entries.
		/// </summary>
		private com.fenvovio.jgl.Sequence geometries;
	}
}

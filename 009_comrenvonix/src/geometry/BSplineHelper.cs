/*
 * Static B-spline and NURBS routines working on IBSplineCurve data. That data is control points
 * stored flat with dimension values per point, an optional weights array for rational curves, and
 * a knot vector whose last index is numControlPoints+degree. findSpanLocal's binary search is the
 * common first step: allBasisFunctionsAtParam, evaluate, insertKnots, removeKnots and split all
 * start from the span it returns. Rational points are kept Cartesian; they are multiplied by their
 * weights for blending and divided back afterwards. Editing methods read the curve's arrays, build
 * or change arrays, and store them back through the set...Internal methods; removeKnots, reverse
 * and split then call resetCachedData, and split calls insertKnots first.
 */
namespace com.renvonix.geometry
{
	/// <summary>
	/// Has no fields; each call reads what it needs from its arguments, so every result depends
	/// only on the curve's arrays at the time of the call.
	/// </summary>
	public class BSplineHelper
	{	
		/// <summary>
		/// Returns the degree+1 basis functions that can be nonzero at param, where values[r]
		/// belongs to control point findSpan(param)-degree+r. Each pass d raises the degree by one
		/// using the knot distances left[d] and right[d]. Example with degree 1, knots {0,0,1,1}
		/// and param 0.25: the span is 1, left[1]=0.25, right[1]=0.75 and temp=1, so values =
		/// {0.75, 0.25}.
		/// </summary>
		public static double[] allBasisFunctionsAtParam(double param, IBSplineCurve splineCurve)
		{ 
			int degree = splineCurve.getDegree(); 
			double[] knotVector = splineCurve.getKnotVector();
			 
			int index = findSpan(param, splineCurve); 
			double[] values = new double[degree + 1]; 
			double[] left = new double[degree + 1]; 
			double[] right = new double[degree + 1];
			 
			// The single degree-0 function on the span is 1; every later pass rewrites the array
			// in place starting from this value.
			values[0] = 1.0;
			 
			for(int d = 1; d <= degree; d++)
			{ 
			  left[d] = param - knotVector[index + 1 - d]; 
			  right[d] = knotVector[index + d] - param;
			   
			  double saved = 0.0; 
			  for(int r = 0; r < d; r++)
			  { 
				// values[r] splits into a right share, kept in values[r] with the previous r's
				// left share added, and a left share carried in saved to r+1; after the inner loop
				// the last carried share becomes values[d].
				double temp = values[r] / (right[r+1] + left[d-r]); 
				values[r] = saved + right[r+1] * temp; 
				saved = left[d-r] * temp; 
			  }
			   
			  values[d] = saved;
			}
			 
			return values; 
		}
	    
		/// <summary>
		/// Evaluates only N(index) at param. It builds the degree-0 functions on the degree+1
		/// intervals of its support and collapses them level by level until the result sits in
		/// values[0].
		/// </summary>
		public static double basisFunctionAtParam(int index, double param, IBSplineCurve splineCurve)
 		{ 
  			int numControlPoints = splineCurve.getNumControlPoints(); 
  			int degree = splineCurve.getDegree(); 
  			double[] knotVector = splineCurve.getKnotVector();
   
  			int m = numControlPoints + degree;
   
  			// The clamped end cases are answered directly before the half-open interval tests
  			// below: function 0 at the first knot, and function m-degree-1 (that is,
  			// numControlPoints-1) at the last knot.
  			if( (index == 0 && param == knotVector[0]) || 
      			(index == ((m-degree)-1) && param == knotVector[m]) ) 
    			return 1.0; 

  			// Outside the support [knot[index], knot[index+degree+1]) the function is 0; the upper
  			// end is excluded, so at an interior knot the function that ends there returns 0.
  			if(param < knotVector[index] || param >= knotVector[index + degree + 1]) 
    			return 0.0;

  			double[] values = new double[degree+1]; 

  			// values[i] starts as the degree-0 function on knot interval index+i, which is 1 only
  			// for the interval holding param.
  			for(int i = 0; i <= degree; i++)
  			{ 
    			if(param >= knotVector[index + i] && param < knotVector[index + i + 1]) 
      			values[i] = 1.0; 
    			else 
      			values[i] = 0.0; 
  			}
   
  			double saved = 0.0; 
   
  			// Each level k shortens the active part of values by one. The zero checks skip any
  			// division whose numerator is 0, so a zero-length knot interval never divides 0 by 0.
  			for(int k = 1; k <= degree; k++)
  			{ 
    			if(values[0] == 0.0) 
      				saved = 0.0; 
    			else   
      				saved = ((param - knotVector[index]) * values[0]) / 
              		(knotVector[index + k] - knotVector[index]);

    			for(int j = 0; j < degree-k+1; j++)
    			{ 
      				double almostLeft = knotVector[index + j + 1]; 
      				double almostRight = knotVector[index + j + k + 1];
      
      				if(values[j+1] == 0.0) 
      				{ 
        					values[j] = saved; 
        					saved = 0.0; 
      				}
      				else
      				{	
        					// Same split as in allBasisFunctionsAtParam, written with the knot
        					// bounds of function index+j at level k; a zero values[j+1]
        					// contributes nothing, so only saved moves down.
        					double temp = values[j+1] / (almostRight - almostLeft); 
        					values[j] = saved + (almostRight - param) * temp; 
        					saved = (param - almostLeft) * temp; 
      				}    
    			} 
  			} 
   
  			return values[0]; 
		} 
 		
		/// <summary>
		/// Index i of the knot interval [knot[i], knot[i+1]) that holds param; see findSpanLocal
		/// for the search and how it treats the end knot.
		/// </summary>
		public static int findSpan(double param, IBSplineCurve splineCurve)
  		{ 
    			return findSpanLocal(splineCurve.getNumControlPoints(), 
        			splineCurve.getDegree(), param, 
      						splineCurve.getKnotVector());
  		}
   
  		/// <summary>
  		/// Returns {span, multiplicity}, where multiplicity counts the knots equal to param, and is
  		/// 0 when param is not a knot. Example with degree 2, knots {0,0,0,1,1,2,2,2} and 5 points:
  		/// param 1 gives span 4 with knots 3 and 4 matching, so {4, 2}; param 2 gives span 4 with
  		/// three matches after it, so {4, 3}.
  		/// </summary>
  		public static int[] findSpanAndMultiplicity(double param, IBSplineCurve splineCurve)
  		{ 
    			int numControlPoints = splineCurve.getNumControlPoints(); 
    			int degree = splineCurve.getDegree(); 
    			double[] knotVector = splineCurve.getKnotVector(); 
    			int[] spanAndMultiplicity = new int[2];	
    			int j;
   
    			// find knot span, test if its the end of curve
    			int knotSpan = findSpan(param, splineCurve);
   
    			int multiplicity = 0; 
   
    			// count matching knots at and before the span
    			for(j = knotSpan; j >= 0 && knotVector[j] == param; j--)	
      				multiplicity++;
   
    			// count matching knots after the span
    			for(j = knotSpan+1; j <= numControlPoints+degree && 
      					knotVector[j] == param; j++) 
    			{ 
      				// While matches continue past the span, the span index moves forward with
      				// them, but it stops at numControlPoints-1, the last span findSpanLocal can
      				// return.
      				multiplicity++;
      	
      				// move forward towards end of knot array
      				if(knotSpan < (numControlPoints-2+1)) 
        				knotSpan++;
    			}
   
    			// return new knot span and its multiplicity
    			spanAndMultiplicity[0] = knotSpan;
    			spanAndMultiplicity[1] = multiplicity;
    			return spanAndMultiplicity; 
  		}
   
  		/// <summary>
  		/// Returns the 3D point at param, or null when param lies outside [first knot, last knot]
  		/// or when the curve's own evaluate call reports false; the call asks for no derivatives
  		/// and fills a three-element buffer.
  		/// </summary>
  		public static PointXYZ getParametricPointXYZ(double param, IBSplineCurve splineCurve)
  		{ 
    			double[] knots = splineCurve.getKnotVector();
    			int degree = splineCurve.getDegree(); 
    			int numControlPoints = splineCurve.getNumControlPoints();
    			double u1 = knots[0]; 
    			double u2 = knots[numControlPoints + degree];
   
    			if(param >= u1 && param <= u2) 
    			{ 
      			double[] xyzPoint = new double[3]; 
      			if(splineCurve.evaluate(param, 0, false, xyzPoint))
        			return new PointXYZ(xyzPoint[0], xyzPoint[1], xyzPoint[2]);
    			}
   
    			return null; 
  		}
   
  		/// <summary>
  		/// The range is {first knot, knot at numControlPoints+degree}; no curve is consulted, so
  		/// the three arguments must describe the same curve.
  		/// </summary>
  		public static double[] getParametricRange(int degree, 
          				int numControlPoints, double[] knotVector)
  		{ 
    			double[] range = new double[2]; 
    			range[0] = knotVector[0]; 
    			range[1]  = knotVector[numControlPoints + degree]; 
    			return range; 
  		} 
   
  		/// <summary>
  		/// Node i is the average of the degree knots after knot i. Example with degree 2, knots
  		/// {0,0,0,1,2,2,2} and 4 points: the nodes are 0, 0.5, 1.5 and 2.
  		/// </summary>
  		public static double[] getNodes(IBSplineCurve splineCurve)
  		{ 
    			int numControlPoints = splineCurve.getNumControlPoints(); 
    			int degree = splineCurve.getDegree(); 
    			double[] knotVector = splineCurve.getKnotVector();
    			double[] n = new double[numControlPoints];
   
    			for(int i = 0; i < numControlPoints; i++)
    			{ 
      				n[i] = 0.0; 
      				for(int k = 1; k <= degree; k++)
        				n[i] += knotVector[i + k];
      				n[i] /= degree;
    			}    
   
    			return n; 
  		} 
   
  		/// <summary>
  		/// Inserts numKnots values from knots, which must be non-empty and ascending, in one pass.
  		/// Points and knots left of the inserted range keep their places, those right of it shift
  		/// up by numKnots, and the affected middle is rebuilt from the right end backwards.
  		/// Example: 4 points of degree 2 (7 knots) plus 2 knots give 6 points and 9 knots.
  		/// </summary>
  		public static void insertKnots(int numKnots, double[] knots, 
        			IBSplineCurve splineCurve)
  		{ 
    			int numControlPoints = splineCurve.getNumControlPoints(); 
    			int degree = splineCurve.getDegree(); 
    			double[] knotVector = splineCurve.getKnotVector();
    			double[] controlPoints = splineCurve.getControlPoints(); 
    			int dim = splineCurve.getDimension();
    			bool isRational = splineCurve.getRational();
    			double[] weights = splineCurve.getWeights();
   
    			int m = numControlPoints + degree;
    			double[] newKnotVector = new double[m + 1 + numKnots];
    			double[] newControlPoints = new double[dim * 
                                           (numControlPoints+numKnots)];  
    			double[] newWeights = isRational ? 
                new double[(numControlPoints+numKnots)] : null;
   
    			// find knot span
    			int leftEnd = findSpan(knots[0], splineCurve);
    			int rightEnd = findSpan(knots[numKnots-1], splineCurve);
    			rightEnd++;
   
    			// save up unaltered left control points
    			for(int i = 0; i <= (leftEnd-degree); i++)
    			{ 
      				// Only basis functions whose support reaches the inserted knots change, so
      				// these leading points keep their indices and weights.
      				for(int j = 0; j < dim; j++)
        				newControlPoints[dim*i+j] = controlPoints[dim*i+j];
                
      				if(isRational)
        				newWeights[i] = weights[i];
    			}
   
    			// save up unaltered right control points
    			for(int i = (rightEnd-1); i <= (numControlPoints-1); i++)
    			{ 
      				// Points from rightEnd-1 on move up by numKnots, one slot for each new point
      				// that appears before them.
      				int index = i + numKnots; 
      				int newStartIndex = dim*(index);
      				int oldStartIndex = dim*(i);
      				for(int j = 0; j < dim; j++)
        				newControlPoints[newStartIndex+j] = 
          					controlPoints[oldStartIndex+j];

      				if(isRational)
        				newWeights[index] = weights[i];
    			}
   
    			// save up unaltered left part of knotvector
    			for(int i = 0; i <= leftEnd; i++)
      				newKnotVector[i] = knotVector[i];
   
    			// save up unaltered right part of knotvector
    			for(int i = (rightEnd + degree); i <= m; i++)
      				newKnotVector[i+numKnots] = knotVector[i];

    			// rightEndLessDegree walks down the old knot vector and rightPartIndex down the
    			// new one; both start at the top of the region still to be filled, and the new
    			// knots are taken from largest to smallest.
    			int rightEndLessDegree = rightEnd + degree - 1;
	    		int rightPartIndex = rightEnd + degree + numKnots - 1;
    			for(int i = (numKnots - 1); i >= 0; i--)
    			{ 
	      			// While the current new knot is not above an old knot, that old knot and its
	      			// point are copied to the top of the remaining new region, so the new knot
	      			// lands below any equal old knots.
	      			while((knots[i] <= knotVector[rightEndLessDegree]) && 
    		  						(rightEndLessDegree > leftEnd))
      				{ 
        				int newIndex = rightPartIndex - degree - 1;
        				int oldIndex = rightEndLessDegree - degree - 1;
        				int newStartIndex = dim * (newIndex);
        				int oldStartIndex = dim * (oldIndex); 
        				for(int j = 0; j < dim; j++)
          					newControlPoints[newStartIndex+j] = controlPoints[oldStartIndex+j];

        				if(isRational)
          					newWeights[newIndex] = weights[oldIndex];

        				newKnotVector[rightPartIndex] = knotVector[rightEndLessDegree];
        				rightPartIndex--; 
        				rightEndLessDegree--;
      				}
     
      				// The point just below the write position starts as a copy of its upper
      				// neighbour, and the blends below then overwrite it.
      				int newIndex2 = rightPartIndex - degree - 1;
      				int oldIndex2 = rightPartIndex - degree;
      				int newStartIndex2 = dim * (newIndex2);
      				int oldStartIndex2 = dim * (oldIndex2); 
      				for(int j = 0; j < dim; j++)
        				newControlPoints[newStartIndex2+j] = newControlPoints[oldStartIndex2+j];

      				if(isRational)
        				newWeights[newIndex2] = newWeights[oldIndex2];
  
      				// Each of the degree points ending at the new knot is blended with its upper
      				// neighbour, with alpha = (newKnot[rightPartIndex+n] - knot) /
      				// (newKnot[rightPartIndex+n] - oldKnot[rightEndLessDegree-degree+n]). An alpha
      				// numerator of 0 means the knot equals that bound, so the neighbour is copied
      				// instead.
      				for(int n = 1; n <= degree; n++)
      				{ 
        				int nn = rightPartIndex - degree + n;
        				double alpha = newKnotVector[rightPartIndex + n]- knots[i];
        
        				if(alpha == 0.0)
        				{ 
          					int startIndex = dim * (nn-1);
          					int endIndex = dim * (nn);
          					for(int j = 0; j < dim; j++)
            					newControlPoints[startIndex+j] = newControlPoints[endIndex+j];
          					if(isRational)
            					newWeights[nn-1] = newWeights[nn];
        				} 
        				else
        				{ 
          					// For rational curves the blend runs on weighted coordinates and
          					// blended weights, then divides back so stored points stay Cartesian.
          					// Example with alpha 0.5, weights 1 and 3, and x values 2 and 4:
          					// (0.5·2·1 + 0.5·4·3) / (0.5·1 + 0.5·3) = 7/2 = 3.5.
          					double ww1 = !isRational ? 1.0 : newWeights[nn-1];
          					double ww2 = !isRational ? 1.0 : newWeights[nn];

          					alpha /= newKnotVector[rightPartIndex + n] - 
              							knotVector[rightEndLessDegree - degree + n];
          					int newStartIndex = dim * (nn-1);
          					int oldStartIndex = dim * (nn);
          					for(int j = 0; j < dim; j++)
            					newControlPoints[newStartIndex+j] = 
              						alpha * newControlPoints[newStartIndex+j] * ww1 + 
              						(1.0 - alpha) * newControlPoints[oldStartIndex+j] * ww2;
                    
          					if(isRational)	
          					{ 
            					newWeights[nn-1] = 
              						alpha * newWeights[nn-1] + (1.0-alpha) *newWeights[nn];
            				
            					int newStart = dim * (nn-1);
            					for(int ii = 0; ii < dim; ii++)
              						newControlPoints[newStart+ii] /= newWeights[nn-1];
          					} 
        				} 
      				}
     
      				// The new knot takes the slot below the points just computed, and the write
      				// position moves down for the next, smaller knot.
      				newKnotVector[rightPartIndex] = knots[i];
      				rightPartIndex--;
    			}

    			// Load new knot vector and control points
    			splineCurve.setNumControlPointsInternal(numControlPoints + numKnots);
    			splineCurve.setControlPointsInternal(newControlPoints);
    			splineCurve.setKnotVectorInternal(newKnotVector);
           
    			if(isRational)
      				splineCurve.setWeightsInternal(newWeights);
  		} 
   
  		/// <summary>
  		/// Tries to remove knotParam up to numRemovals times while the curve stays within TOL, and
  		/// returns how many removals succeeded; 0 means nothing changed. Each try t solves the
  		/// affected points inward from both ends into scratch arrays and accepts only if the two
  		/// solutions meet. Accepted points are written into the curve's arrays before the next,
  		/// wider try. Afterwards the knots and points above the removed ones move down t places.
  		/// </summary>
  		public static int removeKnots(double knotParam, int numRemovals, IBSplineCurve splineCurve)
  		{ 
    			double[] knotVector = splineCurve.getKnotVector(); 
    			int numControlPoints = splineCurve.getNumControlPoints(); 
    			double[] controlPoints = splineCurve.getControlPoints(); 
    			int dim = splineCurve.getDimension();
    			int degree = splineCurve.getDegree();
    			bool isRational = splineCurve.getRational(); 
    			double[] weights =  splineCurve.getWeights();
   
    			// special cases
    			if(knotParam == knotVector[0] || 
        			knotParam == knotVector[knotVector.Length-1])
      				return 0;
   
    			// find knot span, its multiplicity
    			int[] spanAndMultiplicity = findSpanAndMultiplicity(knotParam, splineCurve);
    			int multiplicity = spanAndMultiplicity[1];
    			// Multiplicity 0 means knotParam is not a knot of the curve.
    			if(multiplicity == 0) 
      				return 0;
    			int knotSpan = spanAndMultiplicity[0];
   
    			// The checks compare squared homogeneous distances against TOL*TOL, so no square
    			// root is needed.
    			double TOL = 0.000001;
   
    			// find index for end of knot vector and degree
    			int m = numControlPoints+degree;
    			int ord = degree+1;
   
    			// create space for local control points and weights
    			double[] newControlPoints = new double[dim * (numRemovals+ord)];
    			double[] newWeights = isRational ? new double[numRemovals+ord] : null;
   
    			// Compute the new control points for the removal span 
    			int cpIndex = ((2*knotSpan-multiplicity-degree)/2); 
    			int cpLeft = knotSpan-degree; 
    			int cpRight = knotSpan-multiplicity;

    			// t lives outside the loop because its final value is the number of removals that
    			// passed the check.
    			int t = 0;
    			for(; t < numRemovals; t++)
    			{ 
      				// i is the unchanged point just left of the affected range, and the scratch
      				// arrays are indexed relative to it: slot 0 holds point i and slot cpRight+1-i
      				// holds point cpRight+1.
      				int i = cpLeft-1;

      				// load lefthand side control point
      				for(int k = 0; k < dim; k++)
      				{ 
        				newControlPoints[k] = controlPoints[dim*i+k];
        
        				// load righthand side control point
        				newControlPoints[dim*(cpRight+1-i)+k] = 
						controlPoints[dim*(cpRight+1)+k];
      				}

      				if(isRational)
      				{ 
        				newWeights[0] = weights[i];
        				newWeights[cpRight+1-i] = weights[cpRight+1];
      				}

      				int l = cpLeft;
      				int r = cpRight;
      				int j = 1;
      				int m2 = cpRight-i;
      				bool removable = false;

      				// Each pass solves one point from the left (slot j, from point l and slot j-1)
      				// and one from the right (slot m2, from point r and slot m2+1) by inverting
      				// the insertion blend with alphaLeft and alphaRight. Rational points are
      				// weighted first and then divided by their solved weight.
      				while(r-l > t)
      				{ 
        				double alphaLeft = (knotParam - knotVector[l]) / 
          							(knotVector[l+ord+t] - knotVector[l]);
        
        				double alphaRight = (knotParam - knotVector[r-t]) / 
          							(knotVector[r+ord] - knotVector[r-t]);

        				double lWeight = !isRational ? 1.0 : weights[l];
        				double prevWeight = !isRational ? 1.0 : newWeights[j-1];

        				for(int n = 0; n < dim; n++)
          					newControlPoints[dim*j+n] = (lWeight*
              						controlPoints[dim*l+n] - (1.0-alphaLeft) *
              						prevWeight*newControlPoints[dim*(j-1)+n])/alphaLeft;

        				if(isRational)
        				{ 
          					newWeights[j] = (lWeight - (1.0-alphaLeft)*prevWeight) / alphaLeft;
        	  	
          					for(int n = 0; n < dim; n++)
              					newControlPoints[dim*j+n] /= newWeights[j];
        				}

        				double rWeight = !isRational ? 1.0 : weights[r]; 
        				double prevWeight2 = !isRational ? 1.0 : newWeights[m2+1];

        				for(int n = 0; n < dim; n++)
          					newControlPoints[dim*m2+n] = (rWeight *
              						controlPoints[dim*r+n] - alphaRight *
              						prevWeight2 * newControlPoints[dim*(m2+1)+n]) / 
              						(1.0 - alphaRight);

        				if(isRational)
        				{ 
          					newWeights[m2] = (rWeight - alphaRight*prevWeight2) / 
								(1.0-alphaRight);
          	  				for(int n = 0; n < dim; n++) 
              					newControlPoints[dim*m2+n] /= newWeights[m2];
        				}

        				l++; j++; r--; m2--;
      				}

      				// When the two sides have crossed, removal is accepted if the last left
      				// solution (slot j-1) and the last right solution (slot m2+1) lie within TOL.
      				if((r-l) < t)
      				{ 
        				if(dim == 2)
        				{ 
          					if(weightedDistanceSquare(newControlPoints[2*(j-1)], 
              				newControlPoints[2*(j-1)+1], 
							!isRational?1.0:newWeights[j-1], newControlPoints[2*(m2+1)], 
              				newControlPoints[2*(m2+1)+1],!isRational?1.0:newWeights[m2+1]) <= TOL*TOL)
            				removable = true;
        				}
        				else
        				{ 
          					if(weightedDistanceSquare(newControlPoints[3*(j-1)], 
              					newControlPoints[3*(j-1)+1], newControlPoints[3*(j-1)+2], 
              					!isRational?1.0:newWeights[j-1], 
				  				newControlPoints[3*(m2+1)], newControlPoints[3*(m2+1)+1], 
				  				newControlPoints[3*(m2+1)+2],
				  				!isRational?1.0:newWeights[m2+1]) <= TOL*TOL)
            				removable = true;
        				}
      				}
      				else
      				{ 
        				// Otherwise one original point, l, lies between the solved sides; removal
        				// is accepted if it is within TOL of the alpha blend of slots j-1 and
        				// j+t+1.
        				double alpha = (knotParam-knotVector[l]) / (knotVector[l+ord+t] - 
            							knotVector[l]);
        
        				double nextWeight = !isRational ? 1.0 : newWeights[j+t+1];
        				double prevWeight = !isRational ? 1.0 : newWeights[j-1];
        
        				double ptx = alpha*nextWeight*newControlPoints[dim*(j+t+1)]+(1.0-alpha)
             							*prevWeight*newControlPoints[dim*(j-1)+0];
        				double pty = alpha*nextWeight*newControlPoints[dim*(j+t+1)+1]+
            							(1.0-alpha)* prevWeight*
										newControlPoints[dim*(j-1)+1];
        				double ptz = (dim <= 2) ? 0.0 : alpha*nextWeight*
            							newControlPoints[dim*(j+t+1)+2]+(1.0-alpha)*
										prevWeight*newControlPoints[dim*(j-1)+2];
        				double weight = !isRational ? 1.0 : (alpha * nextWeight + 
            							(1.0-alpha) * prevWeight);
        
        				ptx /= weight; pty /= weight; if(dim > 2) ptz /= weight;
        
        				if(dim == 2)
        				{
          					if(weightedDistanceSquare(controlPoints[2*(l+0)], 
								controlPoints[2*(l+0)+1], !isRational ? 1.0 : weights[l+0], 
								ptx, pty, weight) <= TOL*TOL)
            					removable = true;
        				}
        				else if(dim == 3)
		 				{
          					if(weightedDistanceSquare(controlPoints[dim*(l+0)], 
              					controlPoints[dim*(l+0)+1], controlPoints[dim*(l+0)+2], 
              					!isRational ? 1.0 : weights[l+0],ptx, pty, ptz, weight) <= TOL*TOL)
            					removable = true;
        				}
      				}
      
      				// The first failed check ends all tries, with t holding the successful count;
      				// nothing from the failed try is written back.
      				if(!removable)
        				break;

      				// load final control points
      				l = cpLeft;
      				r = cpRight;
      				while((r-l) > t)
      				{ 
        				for(int n = 0; n < dim; n++)
        				{ 
          					controlPoints[dim*l+n] = newControlPoints[dim*(l-i)+n];
          					controlPoints[dim*r+n] = newControlPoints[dim*(r-i)+n];
        				}
        
        				if(isRational)
        				{ 
          					weights[l] = newWeights[l-i];
          					weights[r] = newWeights[r-i];
        				}

        				l++; r--;
      				}

      				cpLeft--; cpRight++;
    			} /* of numRemovals loop */

				// With no successful try, the knots and points are left exactly as they were.
				if(t == 0)
					return t;

    			// Shift knots up to fill the gap in the knot vector
    			for(int k = knotSpan+1; k <= m; k++)
      				knotVector[k-t] = knotVector[k];
   
    			// Shifted points are taken from last+1 on and written from dest. The k loop
    			// alternates, first raising last and then lowering dest, so the t freed slots sit
    			// around the knot. Example with t=3: last = cpIndex+1 and dest = cpIndex-1.
    			int dest = cpIndex;
				int last = dest;
   
    			// find last control point to shift
    			for(int k = 1; k < t; k++)
    			{ 
      				if((k%2) == 1) 
        				last++;
      				else 
        				dest--;
    			}

    			// shift control points
    			for(int k = last+1; k < numControlPoints; k++)
    			{ 
      				for(int n = 0; n < dim; n++)
        				controlPoints[dim*dest+n] = controlPoints[dim*k+n];
      				if(isRational)
        				weights[dest] = weights[k];
      				dest++;
    			}

    			// get rid of unused control points
    			numControlPoints -= t;
    			// The weights keep one entry a control point, or a copy of the curve is no longer rational.
    			if(isRational)
      				System.Array.Resize(ref weights, numControlPoints);
   
    			// load new weights, control points, knots
    			splineCurve.setControlPointsInternal(controlPoints);
    			splineCurve.setWeightsInternal(weights);
    			splineCurve.setNumControlPointsInternal(numControlPoints);
    			splineCurve.setKnotVectorInternal(knotVector);
    
    			// spline curve data out of date
    			splineCurve.resetCachedData();
   
    			return t;
		}
		 
  		/// <summary>
  		/// Walks the knot vector grouping equal neighbours into runs. Each finished run is passed
  		/// to the curve's removeKnots with its full multiplicity as the count, and the total
  		/// removed is returned. A run is submitted only when a different knot follows it, so the
  		/// last run is never submitted.
  		/// </summary>
  		public static int removeRedundantKnots(IBSplineCurve splineCurve)
  		{
    			int totalNumberOfRemovals = 0;
    			double currentKnot = splineCurve.getKnot(0);
    			int currentKnotMultiplicity = 1;
    
    			for(int i = 1; i < splineCurve.getKnotVectorSize(); i++)
    			{
      				double tempKnot = splineCurve.getKnot(i);
      
      				if(currentKnot == tempKnot)
        				currentKnotMultiplicity++;
      				else
      				{
        				int numberOfRemovals = 
          					splineCurve.removeKnots(currentKnot, 
            						currentKnotMultiplicity);
        
        				if(numberOfRemovals > 0)
        				{
          					totalNumberOfRemovals += numberOfRemovals;
          					// A removal shifts the knot vector, so the scan starts again from the
          					// first knot; getKnotVectorSize is read again on every iteration for
          					// the same reason.
          					i = 1;
          					currentKnot = splineCurve.getKnot(0);
          					currentKnotMultiplicity = 1;
        				}
        				else
        				{ 
          					currentKnot = tempKnot;
          					currentKnotMultiplicity = 1; 
        				}
      				}
    			}
   
    			return totalNumberOfRemovals;
  		}
		  
		/// <summary>
		/// Reverses the curve's direction. Points and weights are stored in reverse order, and new
		/// knot j becomes (last - first) - old knot m-j, where m = numControlPoints+degree.
		/// Example: knots {0,0,1,3,3} give last-first = 3 and the new knots {0,0,2,3,3}. The point
		/// count does not change, so it is not set again.
		/// </summary>
		public static void reverse(IBSplineCurve splineCurve)
		{
			int numControlPoints = splineCurve.getNumControlPoints(); 
    			double[] knotArray = splineCurve.getKnotVector(); 
    			int degree = splineCurve.getDegree(); 
    			int dim = splineCurve.getDimension(); 
    			double[] controlArray = splineCurve.getControlPoints();
    			double[] weights = splineCurve.getWeights(); 
    			bool isRational = splineCurve.getRational();

    			double[] newControlArray = new double[dim * numControlPoints]; 
    			double[] newWeightsArray = splineCurve.getRational() 
                ? new double[numControlPoints] : null;
    			double[] newKnotVector = new double[numControlPoints + degree + 1];
   
    			double endTimes2 = knotArray[numControlPoints + degree] - knotArray[0];
   
    			for(int i = numControlPoints-1, j = 0; j < numControlPoints; j++, i--)
    			{
    				for(int ii = 0; ii < dim; ii++)
      					newControlArray[dim*j+ii] = controlArray[dim*i+ii];
      				if(isRational)
        				newWeightsArray[j] = weights[i];
    			}

    			for(int i = numControlPoints+degree, j = 0; j <= numControlPoints+degree; j++,i--)
      				newKnotVector[j] = endTimes2 - knotArray[i];

    			// load new arrays
    			splineCurve.setKnotVectorInternal(newKnotVector);
    			splineCurve.setControlPointsInternal(newControlArray);
    			splineCurve.setWeightsInternal(newWeightsArray);

    			// splineCurve is out of date
    			splineCurve.resetCachedData();
  		}

		/// <summary>
		/// Cuts the curve at param and keeps the left or right piece. Knots equal to param are
		/// inserted until their multiplicity reaches degree; one side's points and knots are then
		/// copied out and clamped with degree+1 copies of param. Returns false, with the curve
		/// unchanged, when param already has multiplicity degree or more, as at a clamped end.
		/// </summary>
		public static bool split(double param, bool keepLeft, IBSplineCurve splineCurve)
		{ 
    			int[] knotSpanAndMultiplicity = findSpanAndMultiplicity(param, splineCurve);
    			int resultantKnotSpan = knotSpanAndMultiplicity[0];
    			int resultantKnotMultiplicity = knotSpanAndMultiplicity[1];
   
    			int degree = splineCurve.getDegree(); 
    			int dim = splineCurve.getDimension(); 
    			bool isRational = splineCurve.getRational();
    			double[] controlPointArray = splineCurve.getControlPoints(); 
    			int numControlPoints = splineCurve.getNumControlPoints(); 
    			int numOfInsertions;
    			double[] knotsToInsert;
   
    			if(resultantKnotMultiplicity < degree)
    			{
      				numOfInsertions = degree - resultantKnotMultiplicity;
      				knotsToInsert = new double[numOfInsertions];
      				for(int i = 0; i < numOfInsertions; i++)
        				knotsToInsert[i] = param;
      				insertKnots(numOfInsertions, knotsToInsert, splineCurve);
      				controlPointArray = splineCurve.getControlPoints();
      				numControlPoints = splineCurve.getNumControlPoints();
      				double[] weightArray = splineCurve.getWeights();
      				double[] knotVectorResultant = splineCurve.getKnotVector();
      				// After insertion, the old span minus the old multiplicity indexes the point
      				// that both pieces share. Example with degree 2, knots {0,0,0,1,2,2,2} and
      				// param 0.5: span 2 and multiplicity 0, so two 0.5 knots are inserted, giving
      				// 6 points. The left piece keeps points 0..2 with knots {0,0,0,.5,.5,.5}; the
      				// right keeps points 2..5 with knots {.5,.5,.5,1,2,2,2}.
      				resultantKnotSpan -= resultantKnotMultiplicity;

      				if(keepLeft) 
      				{ 
        					// get left side control points and knots
        					double[] keptControlPointArray = 
            						new double[dim * (resultantKnotSpan + 1)];
        					double[] keptWeightArray = isRational ? 
            						new double[resultantKnotSpan+1] : null;
        					double[] keptKnotArray = 
            						new double[resultantKnotSpan+1+(degree+1)];
        			
        					for(int i = 0; i <= resultantKnotSpan; i++)
        					{ 
          						for(int j = 0; j < dim; j++)
            						keptControlPointArray[dim*i+j] = controlPointArray[dim*i+j];
          						if(isRational)
            						keptWeightArray[i] = weightArray[i];
          						keptKnotArray[i] = knotVectorResultant[i];
        					}
        					for(int i = 1; i <= (degree+1); i++) 
          						keptKnotArray[resultantKnotSpan+i] = param;
        			
        					// load new data into splineCurve
        					splineCurve.setNumControlPointsInternal(resultantKnotSpan+1);
        					splineCurve.setControlPointsInternal(keptControlPointArray);
        					splineCurve.setKnotVectorInternal(keptKnotArray);
        					splineCurve.setWeightsInternal(keptWeightArray);
        					splineCurve.setClosedInternal(false);
      				}
      				else 
      				{ 
        					double[] keptControlPointArray =
            						new double[dim*(numControlPoints-resultantKnotSpan)];
        					double[] keptWeightArray = isRational ? 
            						new double[numControlPoints-resultantKnotSpan] : null;
        					double[] keptKnotArray = new double[
            						(numControlPoints+degree)-(resultantKnotSpan+1)+2];

        					for(int i = 0; i <= degree; i++)
          						keptKnotArray[i] = param;
   
        					for(int i = 0; i < numControlPoints-resultantKnotSpan; i++)
        					{ 
          						for(int j = 0; j < dim; j++)
            						keptControlPointArray[dim*i+j] = 
              							controlPointArray[dim*(i+resultantKnotSpan)+j];

          						if(isRational)
            						keptWeightArray[i] = weightArray[i+resultantKnotSpan];
          						keptKnotArray[degree+1+i] = 
            						knotVectorResultant[i+resultantKnotSpan+degree+1];
        					}
        
        					// load new data into splineCurve
        					splineCurve.setNumControlPointsInternal(
								numControlPoints-resultantKnotSpan);
        					splineCurve.setControlPointsInternal(keptControlPointArray);
        					splineCurve.setKnotVectorInternal(keptKnotArray);
        					splineCurve.setWeightsInternal(keptWeightArray);
        					splineCurve.setClosedInternal(false);
      				}
      
      				// the data in splineCurve is out of date
      				splineCurve.resetCachedData();
      				return true;
    			}
    			else
      				return false;
  		}
   
  		/// <summary>
  		/// Builds a clamped uniform knot vector of numControlPoints+degree+1 entries: degree+1
  		/// zeros, interior knots 1, 2, ..., then degree+1 copies of numControlPoints-degree.
  		/// Example with degree 2 and 5 points: {0,0,0,1,2,3,3,3}.
  		/// </summary>
  		public static double[] computeKnotVector(int degree, int numControlPoints, 
           			double[] controlPoints, double[] weights)
  		{ 
    			double[] knotVector = new double[numControlPoints + degree + 1];
    			int i, j;

    			for(i=0; i <= degree; i++)
      				knotVector[i] = 0;
   
    			for(j=degree+1; j < numControlPoints; j++)
      				knotVector[j] = knotVector[j-1] + 1;
   
    			for(i=numControlPoints; i <= numControlPoints + degree; i++)
      				knotVector[i] = numControlPoints - degree;
   
    			return knotVector; 
  		}
////////////////////////////////////////////////////////////////////////////
// LOCAL HELPER METHODS
////////////////////////////////////////////////////////////////////////////
  
		private static int findSpanLocal(int numControlPoints, 
        			int degree, double param, double[] knotVector)
  		{ 
    			// Knot numControlPoints starts the clamped end, so a param equal to it gets the
    			// last span, numControlPoints-1, which has a nonempty interval, rather than the
    			// zero-length span above it.
    			if(param == knotVector[numControlPoints])
      				return numControlPoints - 1; 
   
    			// Binary search over spans degree..numControlPoints for knot[mid] <= param <
    			// knot[mid+1]. Example with degree 2, knots {0,0,0,1,2,3,3,3}, 5 points and param
    			// 2.5: mid 3 fails because 2.5 >= knot[4], so low becomes 3; mid 4 holds because 2
    			// <= 2.5 < 3, giving span 4.
    			int low = degree; 
    			int high = numControlPoints; 
    			int mid = (low + high) / 2; 
   
    			while(param < knotVector[mid] || param >= knotVector[mid+1])
    			{ 
      				if(param < knotVector[mid])
        				high = mid;
      				else 
        				low = mid;
      				// The loop stops once mid no longer moves, which happens for param outside
      				// [knot[degree], knot[numControlPoints]]; the result is then span degree below
      				// the range, or numControlPoints-1 above it.
      				int tempMid = (low + high) / 2;
      				if (mid != tempMid)
      				{
        				mid = tempMid;
      				}
					else 
					{
						break;
					}
    			} 

    			return mid; 
  		}
   
  		/// <summary>
  		/// Squared distance between the two points in homogeneous form, with the coordinates
  		/// multiplied by their weight and the weight as a fourth coordinate. Callers pass weight 1
  		/// for non-rational curves, which reduces it to the ordinary squared distance.
  		/// </summary>
  		private static double weightedDistanceSquare(double x1, double y1, double z1, double w1,
                                      			double x2, double y2, double z2, double w2)
  		{  
    			x1*=w1;y1*=w1;z1*=w1;
    			x2*=w2;y2*=w2;z2*=w2;

    			return (x2-x1)*(x2-x1) + (y2-y1)*(y2-y1) + (z2-z1)*(z2-z1) + (w2-w1)*(w2-w1);  
  		} 
   
  		/// <summary>
  		/// Two-dimensional form of the same measure, using x, y and the weight.
  		/// </summary>
  		private static double weightedDistanceSquare(double x1, double y1, double w1, double x2, 
                                                  	double y2, double w2)
  		{ 
    			x1*=w1; y1*=w1;
    			x2*=w2; y2*=w2;

    			return (x2-x1)*(x2-x1) + (y2-y1)*(y2-y1) + (w2-w1)*(w2-w1);  
		} 
	
		/// <summary>
		/// Writes the point and its first numDerivatives derivatives into results, dimension values
		/// each (point, then C', then C''). Rational curves are evaluated in homogeneous form and
		/// divided back. At a knot, evaluateAtUpperSide takes the span above it, otherwise the one
		/// below. Returns false when param lies outside the knot range.
		/// </summary>
		public static bool evaluate(double param, int numDerivatives, bool evaluateAtUpperSide, double[] results,
			int dimension, int degree, int numControlPoints, double[] knots, double[] controlPoints, double[] weights)
		{
			// At the very end of the range, findSpanLocal returns the last nonempty span, so the
			// end point can still be evaluated.
			if (param < knots[0] || param > knots[numControlPoints + degree])
				return false;
			int span = findSpanLocal(numControlPoints, degree, param, knots);
			// At an interior knot findSpanLocal returns the span that starts there. For the lower
			// side the span moves down past knots equal to param, zero-length spans included, but
			// never below degree, so derivatives at a knot come from the piece ending there.
			while (!evaluateAtUpperSide && span > degree && knots[span] == param)
				span--;
			// Basis derivatives above the degree are zero, so only n orders are computed. Rows of
			// a and w above n stay 0, and the loop below still fills those result slots.
			int n = System.Math.Min(numDerivatives, degree);
			double[,] ders = derivativeBasisFunctions(span, param, degree, n, knots);
			double[,] a = new double[numDerivatives + 1, dimension];
			double[] w = new double[numDerivatives + 1];
			// a accumulates the derivatives of the weighted point sum and w those of the weight
			// sum. With weights null every weight is 1, so w[0] is just the sum of the basis
			// functions.
			for (int k = 0; k <= n; k++)
			{
				for (int j = 0; j <= degree; j++)
				{
					int index = span - degree + j;
					double weight = weights != null ? weights[index] : 1.0;
					for (int d = 0; d < dimension; d++)
						a[k, d] += ders[k, j] * weight * controlPoints[index * dimension + d];
					w[k] += ders[k, j] * weight;
				}
			}
			// A zero weight sum leaves nothing to divide by, so false is returned with results not
			// yet written.
			if (w[0] == 0.0)
				return false;
			// Rational derivatives follow C(k) = (A(k) - sum over i=1..k of
			// binomial(k,i)·w(i)·C(k-i)) / w(0). Orders are computed from low to high because each
			// order reads the lower ones back from results, which must hold
			// (numDerivatives+1)·dimension values. binomial grows as binomial(k,i-1)·(k-i+1)/i, so
			// k=2 gives 2 and then 1.
			for (int k = 0; k <= numDerivatives; k++)
			{
				for (int d = 0; d < dimension; d++)
				{
					double v = a[k, d];
					double binomial = 1;
					for (int i = 1; i <= k; i++)
					{
						binomial = binomial * (k - i + 1) / i;
						v -= binomial * w[i] * results[(k - i) * dimension + d];
					}
					results[k * dimension + d] = v / w[0];
				}
			}
			return true;
		}

		/// <summary>
		/// The nonzero basis functions on the span and their derivatives up to order n:
		/// result[k, j] is the k-th derivative of N(span - degree + j).
		/// </summary>
		private static double[,] derivativeBasisFunctions(int span, double param, int degree, int n, double[] knots)
		{
			// ndu keeps the basis functions of every degree in its upper triangle (ndu[r, j] at
			// degree j) and the knot differences right+left in its lower triangle (ndu[j, r]), so
			// the derivative pass can reuse both.
			double[,] ndu = new double[degree + 1, degree + 1];
			double[] left = new double[degree + 1];
			double[] right = new double[degree + 1];
			ndu[0, 0] = 1.0;
			for (int j = 1; j <= degree; j++)
			{
				left[j] = param - knots[span + 1 - j];
				right[j] = knots[span + j] - param;
				double saved = 0.0;
				for (int r = 0; r < j; r++)
				{
					ndu[j, r] = right[r + 1] + left[j - r];
					// A zero knot difference, from repeated knots, yields 0 here instead of a
					// division by zero.
					double temp = ndu[j, r] == 0.0 ? 0.0 : ndu[r, j - 1] / ndu[j, r];
					ndu[r, j] = saved + right[r + 1] * temp;
					saved = left[j - r] * temp;
				}
				ndu[j, j] = saved;
			}
			double[,] ders = new double[n + 1, degree + 1];
			for (int j = 0; j <= degree; j++)
				ders[0, j] = ndu[j, degree];
			// For each function r, a holds two rows of difference coefficients swapped through s1
			// and s2, so that row s2 of order k is built from row s1 of order k-1.
			double[,] a = new double[2, degree + 1];
			for (int r = 0; r <= degree; r++)
			{
				int s1 = 0, s2 = 1;
				a[0, 0] = 1.0;
				for (int k = 1; k <= n; k++)
				{
					double d = 0.0;
					int rk = r - k, pk = degree - k;
					if (r >= k)
					{
						a[s2, 0] = ndu[pk + 1, rk] == 0.0 ? 0.0 : a[s1, 0] / ndu[pk + 1, rk];
						d = a[s2, 0] * ndu[rk, pk];
					}
					// j1 and j2 make rk+j run from max(rk+1, 0) to min(r-1, pk), the indices of
					// degree-pk functions on this span; the end terms rk and r are handled by the
					// two if blocks.
					int j1 = rk >= -1 ? 1 : -rk;
					int j2 = (r - 1 <= pk) ? k - 1 : degree - r;
					for (int j = j1; j <= j2; j++)
					{
						a[s2, j] = ndu[pk + 1, rk + j] == 0.0 ? 0.0 : (a[s1, j] - a[s1, j - 1]) / ndu[pk + 1, rk + j];
						d += a[s2, j] * ndu[rk + j, pk];
					}
					if (r <= pk)
					{
						a[s2, k] = ndu[pk + 1, r] == 0.0 ? 0.0 : -a[s1, k - 1] / ndu[pk + 1, r];
						d += a[s2, k] * ndu[r, pk];
					}
					ders[k, r] = d;
					int t = s1; s1 = s2; s2 = t;
				}
			}
			// Each order k is multiplied by degree!/(degree-k)!, which factor builds as degree,
			// degree·(degree-1), and so on; for degree 3 the factors are 3, 6 and 6.
			int factor = degree;
			for (int k = 1; k <= n; k++)
			{
				for (int j = 0; j <= degree; j++)
					ders[k, j] *= factor;
				factor *= degree - k;
			}
			return ders;
		}
}
}

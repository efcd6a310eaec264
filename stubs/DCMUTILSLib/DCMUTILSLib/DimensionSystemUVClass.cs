// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a 2D dimension system. It keeps the nodes
// that the application adds and hands each its reference. Geometry is not solved: it stays where the
// application put it, statuses are "unknown" (0), but a radius of zero or less is not consistent (5), and splines are refused (status 1). Equations between
// variables (the parameter tables' "name = expression") are solved: each equation sets its first
// variable (the one its left side names) from the others, by Newton steps on the residual the
// application computes; other variables keep their start values.
namespace DCMUTILSLib
{
	public class DimensionSystemUVClass : IDimensionSystemUV
	{
		private const int NOT_SUPPORTED = 1;
		private const int NOT_CONSISTENT = 5;
		private readonly NodeTable nodes = new NodeTable();

		public void fix(IApplicationGeometryUV geometry) { }
		public void moveToSet(IApplicationGeometryUV geometry, IApplicationGeometryUV set) { }

		public void addDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometryA), referenceOf(geometryB)));
		}

		public void addRadiusDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometry)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometry)));
		}

		public void addSpecialDimensionNode(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD)
		{
			dimension.setReference(nodes.add(dimension, referenceOf(geometryA), referenceOf(geometryB), referenceOf(geometryC), referenceOf(geometryD)));
		}

		public void eraseDimensionNode(IApplicationDimensionUV dimension) { nodes.remove(dimension.getReference()); }
		public void eraseRadiusDimensionNode(IApplicationDimensionUV dimension) { nodes.remove(dimension.getReference()); }
		public int getDimensionNodeStatus(IApplicationDimensionUV dimension) { return 0; }
		/// <summary>A radius of zero or less cannot be met (not consistent); any other is "unknown".</summary>
		public int getRadiusDimensionNodeStatus(IApplicationDimensionUV dimension) { return dimension.getValue() > 0 ? 0 : NOT_CONSISTENT; }

		public void addParameterNode(IApplicationParameterUV parameter, IApplicationGeometryUV geometry, IApplicationDimensionUV dimension)
		{
			parameter.setReference(nodes.add(parameter, referenceOf(geometry), dimension == null ? 0 : dimension.getReference()));
		}

		public void eraseParameterNode(IApplicationParameterUV parameter) { nodes.remove(parameter.getReference()); }
		public void fixParameter(IApplicationParameterUV parameter) { }

		public void addEquationNode(IApplicationEquationUV equation)
		{
			equation.setReference(nodes.add(equation));
			// The application hands a new callback wrapper with every call, so equations and
			// variables are known by their node reference.
			equations[equation.getReference()] = equation;
			equationVariables[equation.getReference()] = new System.Collections.Generic.List<IApplicationVariableUV>();
		}

		public void eraseEquationNode(IApplicationEquationUV equation)
		{
			equations.Remove(equation.getReference());
			equationVariables.Remove(equation.getReference());
			nodes.remove(equation.getReference());
		}
		public int getEquationNodeStatus(IApplicationEquationUV equation) { return 0; }

		public void addSimpleVariableNode(IApplicationVariableUV variable) { variable.setReference(nodes.add(variable)); }
		public void eraseVariableNode(IApplicationVariableUV variable)
		{
			values.Remove(variable.getReference());
			nodes.remove(variable.getReference());
		}

		/// <summary>The solved value, or the start value for a variable no equation sets.</summary>
		public double getVariableValue(IApplicationVariableUV variable)
		{
			double value;
			return values.TryGetValue(variable.getReference(), out value) ? value : variable.getStartValue();
		}

		public void addVariableToLinearEquation(double coefficient, IApplicationEquationUV equation, IApplicationVariableUV variable)
		{
			addEquationVariable(equation, variable);
		}

		public void addVariableToNonLinearEquation(ref int variableReference, IApplicationEquationUV equation, IApplicationVariableUV variable)
		{
			variableReference = variable.getReference();
			addEquationVariable(equation, variable);
		}

		private readonly System.Collections.Generic.SortedDictionary<int, IApplicationEquationUV> equations = new System.Collections.Generic.SortedDictionary<int, IApplicationEquationUV>();
		private readonly System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IApplicationVariableUV>> equationVariables = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IApplicationVariableUV>>();
		private readonly System.Collections.Generic.Dictionary<int, double> values = new System.Collections.Generic.Dictionary<int, double>();
		private readonly System.Collections.Generic.Dictionary<int, IApplicationVariableUV> solvedVariables = new System.Collections.Generic.Dictionary<int, IApplicationVariableUV>();

		/// <summary>
		/// A linear equation (type 0) is sum(coefficient * variable) + constant = 0, from the
		/// coefficients and constant the application gives (for "x = 5": x:1, constant -5); any
		/// other equation gives its residual itself.
		/// </summary>
		private double residualOf(IApplicationEquationUV equation, System.Collections.Generic.List<IApplicationVariableUV> variables)
		{
			if (equation.getType() != 0)
			{
				return equation.getEquationResidual();
			}
			double residual = equation.getEquationConstantTerm();
			foreach (IApplicationVariableUV variable in variables)
			{
				residual += equation.getEquationCoefficient(variable.getReference()) * getVariableValue(variable);
			}
			return residual;
		}

		private void addEquationVariable(IApplicationEquationUV equation, IApplicationVariableUV variable)
		{
			System.Collections.Generic.List<IApplicationVariableUV> variables;
			if (!equationVariables.TryGetValue(equation.getReference(), out variables))
			{
				equationVariables[equation.getReference()] = variables = new System.Collections.Generic.List<IApplicationVariableUV>();
			}
			foreach (IApplicationVariableUV known in variables)
			{
				if (known.getReference() == variable.getReference())
				{
					return;
				}
			}
			variables.Add(variable);
		}

		/// <summary>
		/// Starts every variable from its start value, then sets each equation's first variable
		/// so that the equation's residual is zero (Newton steps with a numeric derivative), in
		/// passes over all equations until nothing moves, so an equation reading a variable that
		/// another equation sets sees its new value. The solved values go back to the variables.
		/// </summary>
		private void solveEquations()
		{
			values.Clear();
			solvedVariables.Clear();
			for (int pass = 0; pass < 50; pass++)
			{
				double largestMove = 0;
				foreach (System.Collections.Generic.KeyValuePair<int, IApplicationEquationUV> node in new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, IApplicationEquationUV>>(equations))
				{
					IApplicationEquationUV equation = node.Value;
					System.Collections.Generic.List<IApplicationVariableUV> variables;
					if (!equationVariables.TryGetValue(node.Key, out variables) || variables.Count == 0)
					{
						continue;
					}
					IApplicationVariableUV variable = variables[0];
					solvedVariables[variable.getReference()] = variable;
					try
					{
						for (int step = 0; step < 30; step++)
						{
							double x = getVariableValue(variable);
							double residual = residualOf(equation, variables);
							if (System.Math.Abs(residual) < 1e-12)
							{
								break;
							}
							double h = 1e-7 * System.Math.Max(1.0, System.Math.Abs(x));
							values[variable.getReference()] = x + h;
							double slope = (residualOf(equation, variables) - residual) / h;
							if (slope == 0 || double.IsNaN(slope) || double.IsInfinity(slope))
							{
								values[variable.getReference()] = x;
								break;
							}
							double next = x - residual / slope;
							values[variable.getReference()] = next;
							largestMove = System.Math.Max(largestMove, System.Math.Abs(next - x));
						}
					}
					catch (System.Exception)
					{
						// An equation the application cannot evaluate (e.g. a division by zero)
						// leaves its variable where it was.
					}
				}
				if (largestMove < 1e-12)
				{
					break;
				}
			}
			foreach (System.Collections.Generic.KeyValuePair<int, IApplicationVariableUV> entry in solvedVariables)
			{
				entry.Value.setNewValue(getVariableValue(entry.Value));
			}
		}

		public int getSplineDerivatives(IApplicationGeometryUV spline, double parameter, int numDerivatives, int side, ref System.Array derivatives) { return NOT_SUPPORTED; }
		public int addSplineFromInterpolationPoints(IApplicationGeometryUV spline, int count, int degree, int periodicity, int rationality, int rigidity, ref System.Array vectors, ref System.Array parameters, ref System.Array types, ref System.Array weights, ref System.Array durations) { return NOT_SUPPORTED; }
		public int enquireSplineProperties(IApplicationGeometryUV spline, ref int controlPointCount, ref int degree, ref int rationality, ref int periodicity, ref int knotCount) { return NOT_SUPPORTED; }
		public int enquireSplineData(IApplicationGeometryUV spline, int controlPointCount, int startIndex, int endIndex, int degree, int rationality, int periodicity, int knotCount, ref System.Array weights, ref System.Array controlPoints, ref System.Array knots, ref System.Array ids) { return NOT_SUPPORTED; }

		private readonly System.Collections.Generic.Dictionary<int, IApplicationGeometryUV> sets = new System.Collections.Generic.Dictionary<int, IApplicationGeometryUV>();
		private readonly System.Collections.Generic.Dictionary<IApplicationGeometryList, System.Collections.Generic.List<IApplicationGeometryUV>> lists = new System.Collections.Generic.Dictionary<IApplicationGeometryList, System.Collections.Generic.List<IApplicationGeometryUV>>();

		public void initialize() { }
		public void terminate() { }

		public void reset()
		{
			sets.Clear();
			lists.Clear();
		}

		public void setResolution(double linear, double size) { }
		public void setOption(int option) { }
		public void addGeometryNode(IApplicationGeometryUV geometry) { geometry.setReference(nodes.add(geometry)); }

		public void eraseGeometryNode(IApplicationGeometryUV geometry)
		{
			nodes.remove(geometry.getReference());
			sets.Remove(geometry.getReference());
		}

		public int getGeometryNodeStatus(IApplicationGeometryUV geometry) { return 0; }

		public IApplicationGeometryUV getSetForGeometry(IApplicationGeometryUV geometry)
		{
			IApplicationGeometryUV set;
			sets.TryGetValue(geometry.getReference(), out set);
			return set;
		}

		public int check(IApplicationDimensionUV dimension, IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, IApplicationGeometryUV geometryC, IApplicationGeometryUV geometryD) { return 0; }
		public int checkDirectedDistance(IApplicationGeometryUV geometryA, IApplicationGeometryUV geometryB, double directionU, double directionV) { return 0; }
		public bool changeChirality(IApplicationDimensionUV dimension) { return false; }
		public System.Array getDimensionsForGeometry(IApplicationGeometryUV geometry) { return nodes.linkedTo(geometry.getReference()); }
		public System.Array getGeometriesForDimension(IApplicationDimensionUV dimension) { return nodes.linksOf(dimension.getReference()); }

		/// <summary>The geometries that share a dimension with the given one.</summary>
		public System.Array getGeometriesForGeometry(IApplicationGeometryUV geometry)
		{
			System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();
			foreach (int dimension in nodes.linkedTo(geometry.getReference()))
				foreach (int other in nodes.linksOf(dimension))
					if (other != geometry.getReference() && !result.Contains(other))
						result.Add(other);
			return result.ToArray();
		}

		public void addGeometryList(IApplicationGeometryList list, IApplicationGeometryUV geometry)
		{
			System.Collections.Generic.List<IApplicationGeometryUV> members;
			if (!lists.TryGetValue(list, out members))
				lists[list] = members = new System.Collections.Generic.List<IApplicationGeometryUV>();
			members.Add(geometry);
		}

		public void removeGeometryList(IApplicationGeometryList list) { lists.Remove(list); }
		public void evaluate(IApplicationGeometryList list, int solvingMode) { solveEquations(); }
		public bool reEvaluate(IApplicationGeometryList list, bool status, int solvingMode) { solveEquations(); return true; }
		public void undoEvaluation(int undoMode) { }
		public void dynamicEvaluateDrag1(IApplicationGeometryUV geometry, double m00, double m01, double m10, double m11, double m20, double m21, int dragTransformType, int dragOptionType, ref int constraintIssue) { constraintIssue = 0; }

		/// <summary>Nothing is solved, so every geometry's transform is the identity.</summary>
		public void transform(IApplicationGeometryUV geometry, ref double m00, ref double m01, ref double m10, ref double m11, ref double m20, ref double m21)
		{
			m00 = m11 = 1.0;
			m01 = m10 = m20 = m21 = 0.0;
		}

		public int getConstraintBalance(ref int dofs, ref int constraints, ref int rigidBody)
		{
			dofs = constraints = rigidBody = 0;
			return 0;
		}

		public int getUnderdefinedStatus(IApplicationGeometryUV geometry) { return 0; }
		public void addAutoDimensionOption(int geometryType1, int geometryType2, int dimensionType, int maskOption, ref System.Array geometries1, ref System.Array geometries2, double directionU, double directionV) { }

		/// <summary>Nothing is solved, so no dimension is proposed to the manager.</summary>
		public int autoDimension(IApplicationAutoDimManagerUV manager) { return 0; }

		public int addSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights) { return NOT_SUPPORTED; }
		public int updateSpline(IApplicationGeometryUV spline, int controlPointCount, int degree, int periodicity, int rationality, int rigidity, ref System.Array knots, ref System.Array controlPoints, ref System.Array weights) { return NOT_SUPPORTED; }
		public int updateSplineRigidity(IApplicationGeometryUV spline, int rigidity) { return NOT_SUPPORTED; }
		public int updateSplineSlope(IApplicationGeometryUV spline, double parameter, double slopeU, double slopeV) { return NOT_SUPPORTED; }
		public void writeDebugFile(string fileName) { }
		public bool writeJournal(string fileName, int options) { return false; }

		private static int referenceOf(IApplicationGeometryUV geometry)
		{
			return geometry == null ? 0 : geometry.getReference();
		}
	}
}

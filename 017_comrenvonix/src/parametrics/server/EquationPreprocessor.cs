/*
 * Checks and rewrites the equation text for a parameter before it goes into the model. The
 * constructor runs the whole pipeline. First, the expression is passed to UnitScaledNormalizer
 * with a getter that tags each unit's scale with a dimension symbol. The parser then decides
 * syntaxLegal, and the dimensionality of the parsed right side is compared with the one the
 * parameter type implies. When both checks pass, DimensionTree splits the raw text at top-level
 * operators and function calls, appends the display unit to plain-number terms of sums, and
 * splices the pieces back. That result is normalized again with a getter giving bare scales.
 * Callers read the outcome through the getters afterwards.
 */
namespace com.renvonix.parametrics.server {
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/parametrics/IEquationPreprocessor;")]
	public partial class EquationPreprocessor : com.renvonix.parametrics.IEquationPreprocessor {
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.engineering.server.EngineeringWorkspace currentWorkspace;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int parameterType = -1;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string inputExpression;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string unitCompletedForm;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string finalNormalizedModelUnitForm;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.parametrics.dimensionality.Dimensionality dimLeft;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool syntaxLegal = false;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool dimensionalityValid = false;
		/// <summary>
		/// Symbols that DimensionedScaleGetter multiplies into each scale, so the parsed normal
		/// form carries a linear or angular dimension.
		/// </summary>
		public static readonly string LINEAR_DIMENSIONALITY = "D";
		public static readonly string ANGULAR_DIMENSIONALITY = "A";
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int OPERATOR_PLUS_MINUS_NODE = 2000;
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int OPERATOR_NON_PLUS_MINUS_NODE = 2001;
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int FUNCTION_NODE = 2002;
		/// <summary>
		/// Runs the full pipeline during construction, so every result getter is ready once it
		/// returns; measurementFormat is dereferenced here and must not be null.
		/// </summary>
		public EquationPreprocessor(int parameterType, com.renvonix.engineering.server.EngineeringWorkspace currentWorkspace, string inputExpression, com.renvonix.engineering.MeasurementFormat measurementFormat, com.renvonix.engineering.DelimiterSet inputSet) {
			this.parameterType = parameterType;
			this.inputExpression = inputExpression;
			this.currentWorkspace = currentWorkspace;
			int preferedUnits = measurementFormat.getUnits();
			string displayUnitString = com.renvonix.engineering.DelimiterSet.getUnitString(preferedUnits);
			if (displayUnitString != null) {
				// Symbol forms of inches and feet become their localized word forms; the metric
				// branches replace a match with the localized text of the same key, so only letter
				// case can change. Any other string, or null, passes through unchanged.
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(displayUnitString, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_INCHES_SYMBOL"))) displayUnitString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_IN"); else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(displayUnitString, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_FEET_SYMBOL"))) displayUnitString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_FT"); else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(displayUnitString, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_M"))) displayUnitString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_M"); else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(displayUnitString, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_CM"))) displayUnitString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_CM"); else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(displayUnitString, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_MM"))) displayUnitString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_MM");
			}
			initializeStrings(displayUnitString, measurementFormat, inputSet);
		}
		/// <summary>
		/// Linear scan over target; an empty target gives false.
		/// </summary>
		public static bool isCharIn(char aChar, string target) {
			for (int i = 0; i < com.ms.vjsharp.lang.StringImpl.length(target); i++) {
				if (aChar == com.ms.vjsharp.lang.StringImpl.charAt(target, i)) return true;
			}
			return false;
		}
		/// <summary>
		/// Only the space character counts, so an empty string is blank and a string holding a tab
		/// is not.
		/// </summary>
		public static bool isBlank(string target) {
			for (int i = 0; i < com.ms.vjsharp.lang.StringImpl.length(target); i++) {
				if (' ' == com.ms.vjsharp.lang.StringImpl.charAt(target, i)) continue;
				return false;
			}
			return true;
		}
		/// <summary>
		/// The getter passed in decides what each unit name turns into: a dimensioned scale for the
		/// checks, a bare scale for the final model form.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string normalizedModelUnitForm(string sourceExpression, EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter, com.renvonix.engineering.DelimiterSet inputSet) {
			com.renvonix.parametrics.dimensionality.UnitScaledNormalizer us = new com.renvonix.parametrics.dimensionality.UnitScaledNormalizer(sourceExpression, inputSet);
			return us.normalize(scaledUnitStringGetter);
		}
		public virtual string getUnitCompletedForm() {
			return unitCompletedForm;
		}
		public virtual string getFinalNormalizedModelUnitForm() {
			return finalNormalizedModelUnitForm;
		}
		public virtual bool isSyntaxLegal() {
			return syntaxLegal;
		}
		public virtual bool isDimensionalityValid() {
			// Requires both flags, so a failed syntax check also reports invalid dimensionality.
			return dimensionalityValid && syntaxLegal;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void initializeStrings(string displayUnitString, com.renvonix.engineering.MeasurementFormat measurementFormat, com.renvonix.engineering.DelimiterSet inputSet) {
			scaledUnitStringGetter = new EquationPreprocessor.DimensionedScaleGetter(this, measurementFormat);
			// This normal form is used only for the two checks; it is not kept.
			string normalForm = normalizedModelUnitForm(inputExpression, scaledUnitStringGetter, inputSet);
			checkSyntax(normalForm);
			checkDimensionality(normalForm, inputSet);
			// Completion works on the raw input, not on the normal form, so the unit names the
			// user typed stay in the text.
			unitCompletedForm = unitCompletion(inputExpression, displayUnitString, inputSet);
			EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter2 = new EquationPreprocessor.PlainScaleGetter(this, measurementFormat);
			// The completed text is normalized again with plain scales to give the form stored in
			// the model.
			finalNormalizedModelUnitForm = normalizedModelUnitForm(unitCompletedForm, scaledUnitStringGetter2, inputSet);
		}
		/// <summary>
		/// For a unit string such as cm, in, or ft, return its scale presented as a string.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string getScaleForUnitString(string unitString, com.renvonix.engineering.MeasurementFormat measurementFormat) {
			// Trims the name, looks up its internal index, and divides the conversion factor from
			// that unit to the preferred units by the format's physical-to-display factor. For
			// example, a factor of 2.0 with a display factor of 4.0 returns "0.5".
			if (unitString != null) unitString = com.ms.vjsharp.lang.StringImpl.trim(unitString);
			int preferedUnits = measurementFormat.getUnits();
			int unitStringIndex = com.renvonix.engineering.DelimiterSet.getInternalUnitIndex(unitString);
			double conversionFactor = com.renvonix.engineering.DelimiterSet.getConversionFactor(unitStringIndex, preferedUnits);
			double documentScaleFactor = measurementFormat.getPhysicalToDisplayUnitConversionFactor();
			return java.lang.Double.toString((conversionFactor / documentScaleFactor));
		}
		/// <summary>
		/// This is a unit-completion function.
		/// <p>
		/// It takes an expression free of unit information and complete the unit information.
		/// <p>
		/// For example, it takes "3.4+d1c^3", and makes it "3.4+d1c^3 <unitToUse>3"
		/// <p>
		/// We do this for distances, but not for numbers. It makes the model much more readable.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string unitCompletion(string expression, string displayUnitString, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
			// When either check failed, the expression comes back unchanged, so unitCompletedForm
			// equals the input.
			if (isDimensionalityValid()) {
				// One parser object serves the dimensionality parse of every node in the tree.
				com.renvonix.constraint.server.EquationParser parser = currentWorkspace.getParameterTable().getParser();
				EquationPreprocessor.DimensionTree dt = new EquationPreprocessor.DimensionTree(this, expression, scaledUnitStringGetter);
				return dt.getUnitCompleteForm(dimLeft, parser, displayUnitString, inputDelimiterSet);
			}
			return expression;
		}
		/// <summary>
		/// The units of an expression, after the getter has put a dimensioned scale for each unit
		/// name; a plain number gives a number dimensionality.
		/// </summary>
		public static com.renvonix.parametrics.dimensionality.Dimensionality computeDimensionality(com.renvonix.constraint.server.EquationParser parser, string expression, EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
			// Parse errors are not caught here and reach the caller. The nonlinear terms are read
			// right after the parse, so no other parse on the shared parser may come between these
			// two calls.
			parser.parseRightSide(normalizedModelUnitForm(expression, scaledUnitStringGetter, inputDelimiterSet));
			return new com.renvonix.constraint.server.NonLinearEquationConsort(parser.getNonLinearTerms()).calculateRightSideDimensionality();
		}
		/// <summary>
		/// The syntax is legal when the parser reads the normal form as a right side.
		/// </summary>
		public virtual void checkSyntax(string normalForm) {
			try {
				currentWorkspace.getParameterTable().getParser().parseRightSide(normalForm);
				syntaxLegal = true;
			}
			catch (System.Exception) {
				// Any exception, of whatever kind, counts as illegal syntax.
				syntaxLegal = false;
			}
		}
		/// <summary>
		/// dimLeft is the parameter's own dimensionality; the expression is valid when its units
		/// match it, a plain number matching any.
		/// </summary>
		public virtual void checkDimensionality(string normalForm, com.renvonix.engineering.DelimiterSet inputSet) {
			// The flag is reset and dimLeft computed before the early return, so a syntax failure
			// leaves the flag false but dimLeft still set.
			dimensionalityValid = false;
			dimLeft = getParameterDimensionality(parameterType);
			if (!syntaxLegal) {
				return;
			}
			try {
				com.renvonix.constraint.server.EquationParser parser = currentWorkspace.getParameterTable().getParser();
				parser.parseRightSide(normalForm);
				com.renvonix.parametrics.dimensionality.Dimensionality dimRight = new com.renvonix.constraint.server.NonLinearEquationConsort(parser.getNonLinearTerms()).calculateRightSideDimensionality();
				// If either side is null, no comparison is made and the expression counts as
				// valid; a mismatch counts only when assertEqual throws.
				if (dimLeft != null && dimRight != null) {
					dimLeft.assertEqual(dimRight);
				}
				dimensionalityValid = true;
			}
			catch (System.Exception) {
				dimensionalityValid = false;
			}
		}
		private com.renvonix.parametrics.dimensionality.Dimensionality getParameterDimensionality(int inputParameterType) {
			// Types 0 to 3 give a distance of level 1.0, a distance of level 0.0, a plain number,
			// and a distance of level 0.0; any other type gives null, which makes
			// checkDimensionality skip the comparison.
			switch (inputParameterType) {
				case 0:
				{
					return new com.renvonix.parametrics.dimensionality.DistanceDimensionality(1.0);
				}
				case 1:
				{
					return new com.renvonix.parametrics.dimensionality.DistanceDimensionality(0.0);
				}
				case 2:
				{
					return new com.renvonix.parametrics.dimensionality.NumberDimensionality();
				}
				case 3:
				{
					return new com.renvonix.parametrics.dimensionality.DistanceDimensionality(0.0);
				}
			}
			return null;
		}
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
		public class DimensionTree {
			private com.renvonix.parametrics.dimensionality.Dimensionality dimLeft;
			private EquationPreprocessor.DimensionTreeNode root;
			private EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter;
			/// <summary>
			/// A node is split by the first group that has any operator outside parentheses, so
			/// these bind looser than * / % ^ :.
			/// </summary>
			private string PLUS_MINUS_OPERATORS = "=+-><";
			private string NON_PLUS_MINUS_OPERATORS = "*/%^:";
			private EquationPreprocessor preprocessor;
			public DimensionTree(EquationPreprocessor preprocessor, string sourceExpression, EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter) {
				this.preprocessor = preprocessor;
				this.scaledUnitStringGetter = scaledUnitStringGetter;
				// The root spans the whole text; its -1 indices are never read, because only
				// children are spliced into a parent.
				root = new EquationPreprocessor.DimensionTreeNode(preprocessor, null, EquationPreprocessor.OPERATOR_PLUS_MINUS_NODE, new EquationPreprocessor.DimensionElement(sourceExpression, -1, -1), scaledUnitStringGetter);
			}
			/// <summary>
			/// Call at most once per tree: the completion pass clears the children that buildTree
			/// made.
			/// </summary>
			public virtual string getUnitCompleteForm(com.renvonix.parametrics.dimensionality.Dimensionality leftDim, com.renvonix.constraint.server.EquationParser parser, string unitString, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
				this.buildTree(parser);
				return unitCompletion(leftDim, parser, unitString, inputDelimiterSet);
			}
			/// <summary>
			/// Splices from the bottom up. Once every child of a node is a leaf, the node's text is
			/// rebuilt with each child's completed form placed over the child's range, keeping the
			/// text between the ranges. The node then becomes a leaf and its parent is tried again.
			/// For "(a+b)" with children at [1,2) and [3,4), the result is "(" + a' + "+" + b' +
			/// ")".
			/// </summary>
			private void evaluateTheCompleteForm(EquationPreprocessor.DimensionTreeNode treeNode) {
				if (treeNode.isLeaf()) return;
				if (treeNode.isAllChildrenAreLeaf()) {
					int lastEndIndex = 0;
					string expression = treeNode.getExpression();
					string reconstructForm = "";
					for (com.fenvovio.jgl.ForwardIterator cit = treeNode.getChildren().start(); !cit.atEnd(); ) {
						EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
						EquationPreprocessor.DimensionElement de = child.getDimensionElement();
						reconstructForm = reconstructForm+com.ms.vjsharp.lang.StringImpl.substring(expression, lastEndIndex, de.startIndex)+child.getCompletedForm();
						lastEndIndex = de.endIndex;
					}
					reconstructForm = reconstructForm+com.ms.vjsharp.lang.StringImpl.substring(expression, lastEndIndex, com.ms.vjsharp.lang.StringImpl.length(expression));
					treeNode.setCompletedForm(reconstructForm);
					// clearChildren installs a new array, so a loop that is already iterating this
					// node's old children is not disturbed.
					treeNode.clearChildren();
					EquationPreprocessor.DimensionTreeNode parent = treeNode.getParent();
					if (parent != null) {
						this.evaluateTheCompleteForm(parent);
					}
				} else {
					// Descends into the children; a child that collapses re-enters its parent
					// through the call above, which moves the splicing upward.
					for (com.fenvovio.jgl.ForwardIterator cit = treeNode.getChildren().start(); !cit.atEnd(); ) {
						EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
						this.evaluateTheCompleteForm(child);
					}
				}
			}
			private void buildTree(com.renvonix.constraint.server.EquationParser parser) {
				this.buildTreeInternal(parser, root);
			}
			/// <summary>
			/// A node with no top-level operator and no function call stays a leaf. Children are
			/// added in text order, which keeps their ranges ascending, as the splice requires.
			/// </summary>
			private void buildTreeInternal(com.renvonix.constraint.server.EquationParser parser, EquationPreprocessor.DimensionTreeNode dimensionTreeNode) {
				string expression = dimensionTreeNode.getExpression();
				if (this.hasTopLevelOperator(expression, PLUS_MINUS_OPERATORS)) {
					com.fenvovio.jgl.Sequence rets = getDimensionElements(expression, PLUS_MINUS_OPERATORS);
					for (com.fenvovio.jgl.ForwardIterator rit = rets.start(); !rit.atEnd(); ) {
						EquationPreprocessor.DimensionTreeNode child = new EquationPreprocessor.DimensionTreeNode(preprocessor, dimensionTreeNode, EquationPreprocessor.OPERATOR_PLUS_MINUS_NODE, ((EquationPreprocessor.DimensionElement) rit.nextElement()), scaledUnitStringGetter);
						dimensionTreeNode.addChildNode(child);
						this.buildTreeInternal(parser, child);
					}
				} else if (this.hasTopLevelOperator(expression, NON_PLUS_MINUS_OPERATORS)) {
					com.fenvovio.jgl.Sequence rets = getDimensionElements(expression, NON_PLUS_MINUS_OPERATORS);
					for (com.fenvovio.jgl.ForwardIterator rit = rets.start(); !rit.atEnd(); ) {
						EquationPreprocessor.DimensionTreeNode child = new EquationPreprocessor.DimensionTreeNode(preprocessor, dimensionTreeNode, EquationPreprocessor.OPERATOR_NON_PLUS_MINUS_NODE, ((EquationPreprocessor.DimensionElement) rit.nextElement()), scaledUnitStringGetter);
						dimensionTreeNode.addChildNode(child);
						this.buildTreeInternal(parser, child);
					}
				} else {
					// The child covers only the parenthesized argument, so the function name stays
					// in the parent's text between splices.
					EquationPreprocessor.DimensionElement functionalDimensionElement = getFunctionalDimensionElement(expression);
					if (functionalDimensionElement != null) {
						EquationPreprocessor.DimensionTreeNode child = new EquationPreprocessor.DimensionTreeNode(preprocessor, dimensionTreeNode, EquationPreprocessor.FUNCTION_NODE, functionalDimensionElement, scaledUnitStringGetter);
						dimensionTreeNode.addChildNode(child);
						this.buildTreeInternal(parser, child);
					}
				}
			}
			private com.fenvovio.jgl.Sequence getDimensionElements(string expression, string operators) {
				// Splits inside the peeled bounds at each operator found at nesting level zero.
				// Each element keeps its substring and its offsets in this expression, and the
				// operator itself is left out. For "(a+b)" the bounds are 1 and 4, giving "a" at
				// [1,2) and "b" at [3,4). An operator at the very start produces an empty first
				// element.
				EquationPreprocessor.ParenthesisPeeler pe = new EquationPreprocessor.ParenthesisPeeler(expression);
				int leftBound = pe.getLeftBound();
				int rightBound = pe.getRightBound();
				int nestLevel = 0;	
				int leftIndex = leftBound;
				int rightIndex = rightBound;
				com.fenvovio.jgl.Array rets = new com.fenvovio.jgl.Array();
				for (int i = leftBound; i < rightBound; i++) {
					char thisChar = com.ms.vjsharp.lang.StringImpl.charAt(expression, i);
					if (thisChar == '(') nestLevel++;
					if (thisChar == ')') nestLevel--;
					if (nestLevel == 0 && EquationPreprocessor.isCharIn(thisChar, operators)) {
						rightIndex = i;
						string subExpression = com.ms.vjsharp.lang.StringImpl.substring(expression, leftIndex, rightIndex);
						EquationPreprocessor.DimensionElement r = new EquationPreprocessor.DimensionElement(subExpression, leftIndex, rightIndex);
						rets.add(r);
						// skip the operator
						leftIndex = rightIndex+1;
					}
				}
				// The piece after the last operator is added only when it is not empty.
				if (rightBound>leftIndex) {
					string subExpression = com.ms.vjsharp.lang.StringImpl.substring(expression, leftIndex, rightBound);
					EquationPreprocessor.DimensionElement r = new EquationPreprocessor.DimensionElement(subExpression, leftIndex, rightBound);
					rets.add(r);															
				}
				return rets;
			}
			private EquationPreprocessor.DimensionElement getFunctionalDimensionElement(string expression) {
				// The non-space characters before the first '(' are collected as a name. A match
				// needs both a '(' and a non-blank name, and the element runs from that '(' to the
				// right bound. For "sqrt(x+1)" the name is "sqrt" and the element is "(x+1)" at
				// [4,9).
				EquationPreprocessor.ParenthesisPeeler pe = new EquationPreprocessor.ParenthesisPeeler(expression);
				int leftBound = pe.getLeftBound();
				int rightBound = pe.getRightBound();
				bool foundParenthesis = false;
				string funcName = "";
				int i;
				// Seek for leading '('
				for (i = leftBound; i<rightBound; ) {
					char thisChar = com.ms.vjsharp.lang.StringImpl.charAt(expression, i++);
					if (thisChar == '(') {
						foundParenthesis = true;
						break;
					} else if (thisChar == ' ') continue; else funcName = funcName+thisChar;
				}
				// i is 0 only when the loop never ran, that is, for an empty span starting at 0.
				if (i==0) return null;
				// i has already stepped past the '(' so one is subtracted to include it.
				int startIndex = i-1;
				string subExpression = com.ms.vjsharp.lang.StringImpl.substring(expression, startIndex, rightBound);
				if (subExpression != null && foundParenthesis == true && !EquationPreprocessor.isBlank(funcName)) return new EquationPreprocessor.DimensionElement(subExpression, startIndex, rightBound); else return null;
			}
			private bool hasTopLevelOperator(string expression, string operators) {
				// Same scan as getDimensionElements, but it stops at the first operator found
				// outside parentheses.
				EquationPreprocessor.ParenthesisPeeler pe = new EquationPreprocessor.ParenthesisPeeler(expression);
				int leftBound = pe.getLeftBound();
				int rightBound = pe.getRightBound();
				int nestLevel = 0;	
				for (int i = leftBound; i < rightBound; i++) {
					char thisChar = com.ms.vjsharp.lang.StringImpl.charAt(expression, i);
					if (thisChar == '(') nestLevel++;
					if (thisChar == ')') nestLevel--;
					if (nestLevel == 0 && EquationPreprocessor.isCharIn(thisChar, operators)) {
						return true;
					}
				}
				return false;
			}
			private string unitCompletion(com.renvonix.parametrics.dimensionality.Dimensionality leftDim, com.renvonix.constraint.server.EquationParser parser, string unitToUse, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
				// Units are marked first and spliced afterwards; a root that was never given a
				// completed form returns its original text.
				this.unitCompletionForNode(leftDim, root, parser, unitToUse, inputDelimiterSet);
				this.evaluateTheCompleteForm(root);
				return root.getCompletedForm();
			}
			private void unitCompletionForNode(com.renvonix.parametrics.dimensionality.Dimensionality expectedDim, EquationPreprocessor.DimensionTreeNode treeNode, com.renvonix.constraint.server.EquationParser parser, string unitToUse, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
				// expectedDim is always the parameter's own dimensionality, passed unchanged to
				// every node. Each call re-parses the node's text, so a parse error on any node
				// propagates out of completion.
				com.renvonix.parametrics.dimensionality.Dimensionality currentDim = treeNode.getDimensionality(parser, inputDelimiterSet);
				// Only plain-number nodes tagged plus/minus get a unit: a leaf, or a term whose
				// children are all products or quotients, is completed whole. With unit "in",
				// "2*3" becomes "2*3 in", while "3+4" recurses and becomes "3 in+4 in". Number
				// nodes with other tags, such as factors or function arguments, are left alone.
				if (currentDim is com.renvonix.parametrics.dimensionality.NumberDimensionality) {
					if (treeNode.getType() == EquationPreprocessor.OPERATOR_PLUS_MINUS_NODE) {
						if (treeNode.isLeaf()) {
							treeNode.completeWithUnit(expectedDim, unitToUse);
						} else if (treeNode.areAllChildrenNonPlusMinus()) {
							treeNode.completeWithUnit(expectedDim, unitToUse);
						} else {
							for (com.fenvovio.jgl.ForwardIterator cit = treeNode.getChildren().start(); !cit.atEnd(); ) {
								EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
								this.unitCompletionForNode(expectedDim, child, parser, unitToUse, inputDelimiterSet);
							}
						}
					}
				} else {
					// A node that already has units is searched below for plain-number terms,
					// whatever its tag.
					for (com.fenvovio.jgl.ForwardIterator cit = treeNode.getChildren().start(); !cit.atEnd(); ) {
						EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
						this.unitCompletionForNode(expectedDim, child, parser, unitToUse, inputDelimiterSet);
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(33)]
		public class DimensionTreeNode {
			private EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter;
			private com.fenvovio.jgl.Array children;
			private int type;
			private EquationPreprocessor.DimensionTreeNode parent;
			private string completedForm;
			private EquationPreprocessor.DimensionElement dimensionElement;
			private EquationPreprocessor preprocessor;
			public DimensionTreeNode(EquationPreprocessor preprocessor, EquationPreprocessor.DimensionTreeNode parent, int type, EquationPreprocessor.DimensionElement dimensionElement, EquationPreprocessor.IGetScaledUnitString scaledUnitStringGetter) {
				this.preprocessor = preprocessor;
				children = new com.fenvovio.jgl.Array();
				this.parent = parent;
				this.dimensionElement = dimensionElement;
				this.type = type;
				this.scaledUnitStringGetter = scaledUnitStringGetter;
			}
			public virtual void addChildNode(EquationPreprocessor.DimensionTreeNode child) {
				children.pushBack(child);
			}
			/// <summary>
			/// Also true for a node with no children.
			/// </summary>
			public virtual bool areAllChildrenNonPlusMinus() {
				for (com.fenvovio.jgl.ForwardIterator cit = children.start(); !cit.atEnd(); ) {
					EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
					if (child.getType() != EquationPreprocessor.OPERATOR_NON_PLUS_MINUS_NODE) return false;
				}
				return true;
			}
			public virtual void clearChildren() {
				children = new com.fenvovio.jgl.Array();
			}
			public virtual com.fenvovio.jgl.Sequence getChildren() {
				return children;
			}
			/// <summary>
			/// Returns the first child whose computed dimensionality is a distance, or null if
			/// there is none.
			/// </summary>
			public virtual com.renvonix.parametrics.dimensionality.DistanceDimensionality getChildrenDistanceDimensionality(com.renvonix.constraint.server.EquationParser parser, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
				for (com.fenvovio.jgl.ForwardIterator cit = children.start(); !cit.atEnd(); ) {
					EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
					com.renvonix.parametrics.dimensionality.Dimensionality childDim = child.getDimensionality(parser, inputDelimiterSet);
					if (childDim is com.renvonix.parametrics.dimensionality.DistanceDimensionality) return (com.renvonix.parametrics.dimensionality.DistanceDimensionality) childDim;
				}
				return null;
			}
			public virtual EquationPreprocessor.DimensionElement getDimensionElement() {
				return dimensionElement;
			}
			public virtual string getExpression() {
				return dimensionElement.expression;
			}
			public virtual string getCompletedForm() {
				if (completedForm != null) return completedForm; else return dimensionElement.expression;
			}
			public virtual bool isLeaf() {
				return children.isEmpty();
			}
			/// <summary>
			/// Also true when there are no children.
			/// </summary>
			public virtual bool isAllChildrenAreLeaf() {
				for (com.fenvovio.jgl.ForwardIterator cit = children.start(); !cit.atEnd(); ) {
					EquationPreprocessor.DimensionTreeNode child = ((EquationPreprocessor.DimensionTreeNode) cit.nextElement());
					if (child.isLeaf()) continue;
					else return false;
				}
				return true;
			}
			public virtual com.renvonix.parametrics.dimensionality.Dimensionality getDimensionality(com.renvonix.constraint.server.EquationParser parser, com.renvonix.engineering.DelimiterSet inputDelimiterSet) {
				return EquationPreprocessor.computeDimensionality(parser, dimensionElement.expression, scaledUnitStringGetter, inputDelimiterSet);
			}
			public virtual void completeWithUnit(com.renvonix.parametrics.dimensionality.Dimensionality targetDim, string unitString) {
				// Only a distance target adds text. A level near 1 appends the unit; any other
				// level above 1e-9 appends the unit with that level as a power, so level 2.0 and
				// unit "in" turn "x" into "x in^2.0". A level at or below 1e-9 appends the bare
				// unit only for parameter type 1.
				if (targetDim is com.renvonix.parametrics.dimensionality.DistanceDimensionality) {
					com.renvonix.parametrics.dimensionality.DistanceDimensionality ddim = (com.renvonix.parametrics.dimensionality.DistanceDimensionality) targetDim;
					double level = ddim.getValue();
					if (level>1e-09) {
						if (System.Math.Abs(level-1.0) < 1e-09) {
							this.setCompletedForm(dimensionElement.expression+" "+unitString);
						} else {
							this.setCompletedForm(dimensionElement.expression+" "+unitString+"^"+java.lang.Double.toString(level));
						}
					} else {
						if (preprocessor.parameterType == 1) this.setCompletedForm(dimensionElement.expression+" "+unitString);
					}
				}
				// Children are dropped in every case, making the node a leaf that
				// evaluateTheCompleteForm splices as it stands.
				children = new com.fenvovio.jgl.Array();
			}
			public virtual EquationPreprocessor.DimensionTreeNode getParent() {
				return parent;
			}
			public virtual int getType() {
				return type;
			}
			public virtual void setCompletedForm(string completedForm) {
				this.completedForm = completedForm;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ParenthesisPeeler {
			private int leftBound;
			private int rightBound;
			private string expression;
			private int leftIndex;
			private int rightIndex;
			
			public ParenthesisPeeler(string expression) {
				this.expression = expression;
				this.leftBound = 0;
				this.rightBound = com.ms.vjsharp.lang.StringImpl.length(expression);
				this.peel();
			}
			public virtual int getLeftBound() {
				return leftBound;
			}
			public virtual int getRightBound() {
				return rightBound;
			}
			private void peel() {
				// On '(' it asks for a closing partner followed only by spaces up to the current
				// right bound, narrows to the inside, and peels again. Any character other than a
				// space or '(' ends the scan.
				for (int i = leftBound; i < rightBound; ) {
					char thisChar = com.ms.vjsharp.lang.StringImpl.charAt(expression, i++);
					if (thisChar == ' ') continue; else if (thisChar == '(') {
						int j = this.getPartnerAtEnd(i);
						if (j > 0){
							this.leftBound = i;
							this.rightBound = j;
							this.peel();
						}
					} else break;
				}
			}
			private int getPartnerAtEnd(int start) {
				// Returns the index of the ')' that closes the '(' just before start, but only if
				// nothing except spaces follows it within the current bounds; otherwise -1.
				int nestLevel = 0;
				for (int i = start; i < rightBound; i++) {
					char thisChar = com.ms.vjsharp.lang.StringImpl.charAt(expression, i);
					if (thisChar == '(') nestLevel++; else if (thisChar == ')') {
						if (nestLevel == 0) {
							if (EquationPreprocessor.isBlank(com.ms.vjsharp.lang.StringImpl.substring(expression, (i+1), rightBound))) return i; else return -1;
						} else nestLevel--;
					}
				}
				return -1;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class DimensionElement {
			public readonly string expression;
			public readonly int startIndex;
			public readonly int endIndex;
			public DimensionElement(string expression, int startIndex, int endIndex) {
				this.expression = expression;
				this.startIndex = startIndex;
				this.endIndex = endIndex;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/parametrics/server/EquationPreprocessor+IGetScaledUnitString;"), com.ms.vjsharp.cor.JavaFlags(32)]
		public class DimensionedScaleGetter : EquationPreprocessor.IGetScaledUnitString {
			private EquationPreprocessor preprocessor;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.MeasurementFormat measurementFormat;
			public virtual string scaledUnitString(string unitString) {
				string scale = preprocessor.getScaleForUnitString(unitString, measurementFormat);
				if (measurementFormat.isAngularUnits()) {
					return "("+scale+"*"+EquationPreprocessor.ANGULAR_DIMENSIONALITY+")";
				} else {
					return "("+scale+"*"+EquationPreprocessor.LINEAR_DIMENSIONALITY+")";
				}
			}
			public DimensionedScaleGetter(EquationPreprocessor preprocessor, com.renvonix.engineering.MeasurementFormat measurementFormat) {
				this.preprocessor = preprocessor;
				this.measurementFormat = measurementFormat;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(1545), com.ms.vjsharp.cor.JavaInterface]
		public interface IGetScaledUnitString {
			string scaledUnitString(string input);
		}
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/parametrics/server/EquationPreprocessor+IGetScaledUnitString;"), com.ms.vjsharp.cor.JavaFlags(32)]
		public class PlainScaleGetter : EquationPreprocessor.IGetScaledUnitString {
			private EquationPreprocessor preprocessor;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.engineering.MeasurementFormat measurementFormat;
			public virtual string scaledUnitString(string input) {
				return preprocessor.getScaleForUnitString(input, measurementFormat);
			}
			public PlainScaleGetter(EquationPreprocessor preprocessor, com.renvonix.engineering.MeasurementFormat measurementFormat) {
				this.preprocessor = preprocessor;
				this.measurementFormat = measurementFormat;
			}
		}
	}
}

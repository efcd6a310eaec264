/*
 * Turns a parameter's entered text into the workspace's display units. ANGLE parameters use the
 * angle format and every other type uses the distance format. Text containing a parenthesis is
 * treated as an equation and is rewritten only if it passes syntax and dimensionality checks.
 * Other text is converted as a single measurement.
 */
namespace com.renvonix.parametrics.server
{
	public class EquationTranslator
	{
		public static string getStringConvertedToDisplayUnits(int paramType, string inputString, com.renvonix.engineering.server.EngineeringWorkspace currentWorkspace)
		{
			string vjBridgeReturnVal;
			// Without a workspace there are no formats, so the text comes back unchanged.
			if (currentWorkspace == null)
				vjBridgeReturnVal = inputString;
			else
			{
				var format = paramType == com.renvonix.parametrics.IParameter.ANGLE?currentWorkspace.getAngleFactory():currentWorkspace.getDistanceFactory();
				if (com.ms.vjsharp.lang.StringImpl.indexOf(inputString,"(") != -1 || com.ms.vjsharp.lang.StringImpl.indexOf(inputString,")") != -1)
				{
					var equationPreprocessor = new ReverseEquationPreprocessor(paramType, currentWorkspace, inputString, format.newFormat(), format.getDelimiters());
					// If either check fails, the caller gets its own text back rather than a
					// partial rewrite.
					if (equationPreprocessor.isSyntaxLegal() && equationPreprocessor.isDimensionalityValid())
						vjBridgeReturnVal = equationPreprocessor.getUnitCompletedForm();
					else
						vjBridgeReturnVal = inputString;
				}
				else
					vjBridgeReturnVal = com.renvonix.engineering.MeasurementParser.convertToDisplayUnits(inputString,format.newFormat());
			}
			return vjBridgeReturnVal;
		}

		#region VJ++Helpers

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		#endregion
	}
}

/*
 * Holds a unit string, its conversion factor and a unit index, all fixed at construction. Equality
 * and the hash code come from the unit string alone, so two delimiters with the same string but
 * different factors or indices are equal and act as the same key in hashed collections.
 */
using System.Runtime;
namespace com.renvonix.engineering
{


	public sealed class Delimiter
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Delimiter(string unitString, double conversionFactor, int unitIndex)
		{
			this.unitString = unitString;
			this.conversionFactor = conversionFactor;
			this.unitIndex = unitIndex;
		}

		public override bool Equals(object @object)
		{
			return @object is com.renvonix.engineering.Delimiter && com.ms.vjsharp.lang.StringImpl.equals(unitString, ((Delimiter)@object).unitString) ? true : false;
		}

		public double getConversionFactor()
		{
			return conversionFactor;
		}

		public int getUnitIndex()
		{
			return unitIndex;
		}

		public string getUnitString()
		{
			return unitString;
		}

		public override int GetHashCode()
		{
			// Hashes only the unit string, matching Equals.
			return com.ms.vjsharp.lang.StringImpl.hashCode(unitString);
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private string unitString;
		private double conversionFactor;
		private int unitIndex;
	}
}

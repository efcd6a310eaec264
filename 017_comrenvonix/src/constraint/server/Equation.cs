/*
 * Abstract equation that keeps its own list of terms, filled at construction, and walks that list
 * with getNextTerm. Variables, validity and removal are left to subclasses.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
	[Serializable()]
	public abstract class Equation
	{
		public abstract Sequence getVariables();
		public abstract bool isValid();
		public abstract void remove();
		private com.fenvovio.jgl.Array terms;
		public Equation(Sequence terms)
		{
			// Terms go into a fresh Array, so later changes to the caller's Sequence container do
			// not alter this list.
			this.terms = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(terms, this.terms);
		}

		/// <java-flags>17</java-flags>
		public Sequence getTerms()
		{
			return (com.fenvovio.jgl.Array) terms.MemberwiseClone();
		}

		/// <java-flags>16</java-flags>
		public EquationTerm getNextTerm(EquationTerm term)
		{
			if (term == null) return null;
			int index = terms.indexOf(term);
			int nextIdx;
			// The check index + 1 > 0 screens out a negative index. For example, with 3 terms,
			// index 2 gives nextIdx 3, which fails the size test and yields null.
			if ((nextIdx = index + 1) > 0 && nextIdx < terms.size())
			{
				return (EquationTerm) terms.at(nextIdx);
			}
			return null;
		}

		/// <java-throws>
		/// <java-name>java/lang/CloneNotSupportedException</java-name>
		///	</java-throws>
		/// <java-flags>4227077</java-flags>
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <java-flags>4227073</java-flags>
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

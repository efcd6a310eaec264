/*
 * Collects mating inferences into three sequences, one for matings to add, one for matings to
 * remove and one for matings to modify, so a caller can apply them as a batch. The add, delete and
 * modify methods only append to their sequence; nothing here filters duplicates or applies the
 * changes.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	using Array = com.fenvovio.jgl.Array;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	public class MatingInferenceSummary
	{
		private Sequence matingsToAdd;
		private Sequence matingsToRemove;
		private Sequence matingsToModify;


		public MatingInferenceSummary()
		{
			matingsToAdd = new Array();
			matingsToRemove = new Array();
			matingsToModify = new Array();
		}
		/// <summary>
		/// Keeps the given sequences by reference, so later additions also appear in the caller's
		/// sequences; the modify list starts empty.
		/// </summary>
		public MatingInferenceSummary(Sequence add, Sequence remove)
		{
			matingsToAdd = add;
			matingsToRemove = remove;
			matingsToModify = new Array();
		}
		public virtual Sequence getMatingToAdd()
		{
			return this.matingsToAdd;
		}
		public virtual Sequence getMatingToModify()
		{
			return this.matingsToModify;
		}
		public virtual Sequence getMatingsToRemove()
		{
			return this.matingsToRemove;
		}
		public virtual void addMating(IMatingInference inference)
		{
			matingsToAdd.add(inference);
		}

		public virtual void deleteMating(IMatingInference inference)
		{
			matingsToRemove.add(inference);
		}

		public virtual void modifyMating(IMatingInference inference)
		{
			matingsToModify.add(inference);
		}
		/// <summary>
		/// Returns a shallow copy, so the copy shares the same three sequences.
		/// </summary>
		public new virtual System.Object MemberwiseClone()
		{
			System.Object tempObject;
			ObjectImpl.clone(this);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

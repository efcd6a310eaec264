/*
 * Holds ObservationNote objects in the order they were added; ObservationContext delivers a
 * summary as one batch. getNotes exposes the live sequence, while getAllNotes returns a clone.
 */
namespace com.renvonix.utils
{
	using System;
	using com.fenvovio.jgl;

	[Serializable]
	public class ObservationSummary
	{
		private com.fenvovio.jgl.Sequence notes;
		
		/// <summary>
		/// Appends without checking for null. ObservationContext drops null notes before calling
		/// this.
		/// </summary>
		public virtual void  addNote(ObservationNote note)
		{
			notes.add(note);
		}
		
		public virtual int countNotes()
		{
            int temp;
		    return temp = notes.size();
		}
		
		/// <summary>
		/// The index is zero-based and follows insertion order.
		/// </summary>
		public virtual ObservationNote getNote(int index)
		{
			return (ObservationNote) notes.at(index);
		}
		
		/// <summary>
		/// Returns the stored sequence itself, so changes made by the caller alter this summary.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getNotes()
		{
			com.fenvovio.jgl.Sequence temp_Sequence = notes;
			com.fenvovio.jgl.Sequence tempSequence = temp_Sequence;
			temp_Sequence = null;
			return tempSequence;
		}
		
		public virtual com.fenvovio.jgl.Sequence getAllNotes()
		{
			// ObservationContext.appendSummary iterates over this clone rather than over the
			// stored field.
			com.fenvovio.jgl.Sequence clonedNotes = (com.fenvovio.jgl.Sequence) notes.MemberwiseClone();
			com.fenvovio.jgl.Sequence notesCopy = clonedNotes;
			clonedNotes = null;
			return notesCopy;
		}
		
		public ObservationSummary()
		{
			notes = new com.fenvovio.jgl.Array();
		}
	}
}

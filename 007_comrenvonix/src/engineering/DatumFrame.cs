/*
 * Holds an ordered list of datum labels stored as strings, together with an integer MCIndex. copy
 * builds a new frame whose list holds the text of each element, so changes to the copy's list do
 * not touch the original. setDatums and getDatums share the sequence by reference instead.
 */
namespace com.renvonix.engineering
{
	
	/// <summary> Title:        DatumFrame
	/// 
	/// </summary>
	[System.Serializable]
	public class DatumFrame
	{
		
		private com.fenvovio.jgl.Sequence datums;
		private int MCIndex;
		
		public DatumFrame()
		{
			datums = new com.fenvovio.jgl.Array();
			MCIndex = 0;
		}
		
		public virtual DatumFrame copy()
		{
			DatumFrame copy = new DatumFrame();
			com.fenvovio.jgl.ForwardIterator copyIterator = datums.start();
			
			while (!copyIterator.atEnd())
			{
				// Each element is turned into its ToString text and joined with an empty string,
				// so the copy holds strings even if the source held other objects.
				copy.datums.add(copyIterator.get().ToString() + com.ms.vjsharp.lang.StringImpl.createString(""));
				copyIterator.advance();
			}
			
			copy.MCIndex = MCIndex;
			return copy;
		}
		
		public virtual void  addDatum(System.String datum)
		{
			datums.add(datum);
		}
		
		public virtual void  clearDatums()
		{
			// Clears only a non-empty list; an empty list is left as it is.
			if (!datums.isEmpty())
				datums.clear();
		}
		
		public virtual com.fenvovio.jgl.Sequence getDatums()
		{
			return datums;
		}
		
		public virtual int getMCIndex()
		{
			return MCIndex;
		}
		
		/// <summary>
		/// Keeps the caller's sequence without copying it, so later changes the caller makes appear
		/// in this frame.
		/// </summary>
		public virtual void  setDatums(com.fenvovio.jgl.Sequence datums)
		{
			this.datums = datums;
		}
		
		public virtual void  setMCIndex(int index)
		{
			MCIndex = index;
		}
		
		/* bridge */
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

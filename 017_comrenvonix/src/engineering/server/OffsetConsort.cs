/*
 * Turns a sequence of offset figures into block primitives through the owning session, then has
 * the session connect their disjoint ends, with a lock on this object held for the whole pass.
 */
namespace com.renvonix.engineering.server
{
	#region Imports

	using PointUV = com.renvonix.geometry.PointUV;
	using FigureUV = com.renvonix.geometry.FigureUV;

	#endregion

	public class OffsetConsort
	{
		private BlockDefinitionSession session;

		public OffsetConsort(BlockDefinitionSession session)
		{
			this.session = session;
		}

		public virtual void generateOffset(com.fenvovio.jgl.Sequence offsetFigures)
		{

			lock(this)
			{
	
				// need to keep the figures in the order that they were received
				com.fenvovio.jgl.Sequence figures = new com.fenvovio.jgl.Array();
	
	
				com.fenvovio.jgl.ForwardIterator it = offsetFigures.start();
	
	
				// loop through all the offset figures
				while (!it.atEnd())
				{
					FigureUV fig = (FigureUV)it.get();
					IBlockPrimitive p = getSession().newPrimitive(fig, true, false, getSession().getHeaderProperties());
					// Figures for which the session returns no primitive are dropped, so the list
					// passed to connectDisjointEnds can be shorter than the input, though it keeps
					// the input order.
					if (p != null)
					{
						figures.add(p);
					}
					it.advance();
				}
	
				// now go see if any disjoint ends are not coincident with any other disjoint ends
				getSession().connectDisjointEnds(figures);
			}
		}

		private BlockDefinitionSession getSession()
		{
			return session;
		}
	}
}

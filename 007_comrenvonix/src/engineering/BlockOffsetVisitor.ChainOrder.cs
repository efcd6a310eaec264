using com.fenvovio.jgl;
using com.renvonix.geometry;
namespace com.renvonix.engineering{
	public partial class BlockOffsetVisitor
	{
		/// <summary>Orders the figures along their chains, closed chains first and then open ones, each chain end to end, so that createOffsets meets every figure next to the one it touches.</summary>
		/// <param name="figures">Figures of the primitives, in any order.</param>
		/// <returns>The figures of every chain in turn.</returns>
		private Sequence getClosedAndOpenFigures(Sequence figures)
		{
			Array ordered = new Array();
			ForwardIterator chains = new CompositeFigureUV(figures).getClosedAndOpenFigures().start();
			while (!chains.atEnd()) {
				FigureUV chain = (FigureUV) chains.nextElement();
				if (chain is CompositeFigureUV) {
					((CompositeFigureUV) chain).getRecursiveFigures(ordered);
				} else {
					ordered.add(chain);
				}
			}
			return ordered;
		}
	}
}

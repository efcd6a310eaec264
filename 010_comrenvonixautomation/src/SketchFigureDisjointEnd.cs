/*
 * Represents an analysed sketch figure tied to disjoint-ends analysis results. root, session and
 * sketch go to AnalyzedSketchFigureHolder, and the BlockAnalysisMediator data object is stored
 * here.
 */
using System.Runtime.InteropServices;
using com.renvonix.engineering.client;
using ValreVo;

namespace com.renvonix.automation {
	/// <include file='doc\SketchFigureType.uex' path='docs/doc[@for="SketchFigureType"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SketchFigureDisjointEnd : AnalyzedSketchFigureHolder, ISketchFigureDisjointEnd
	{
		private BlockAnalysisMediator.DisjointEndsAnalysisData disjointData;

		/// <include file='doc\SketchFigureDisjointEnd.uex' path='docs/doc[@for="SketchFigureDisjointEnd.SketchFigureDisjointEnd"]/*' />
		public SketchFigureDisjointEnd(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, BlockAnalysisMediator.DisjointEndsAnalysisData disjointData)
			: base(root, session, sketch) 
		{
			// The data object is stored as given, with no null check in this constructor.
			this.disjointData = disjointData;
		}
	}
}

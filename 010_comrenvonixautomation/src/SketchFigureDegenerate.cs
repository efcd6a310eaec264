/*
 * Represents an analysed sketch figure that carries degenerate-analysis data. The constructor
 * passes root, session and sketch to AnalyzedSketchFigureHolder and keeps the
 * BlockAnalysisMediator data object in its own field.
 */
using System.Runtime.InteropServices;
using com.renvonix.engineering.client;
using ValreVo;

namespace com.renvonix.automation {
	/// <include file='doc\SketchFigureType.uex' path='docs/doc[@for="SketchFigureType"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SketchFigureDegenerate : AnalyzedSketchFigureHolder, ISketchDegenerateFigure {
		private BlockAnalysisMediator.DegenerateAnalysisData degenerateData;

		/// <include file='doc\SketchFigureDegenerate.uex' path='docs/doc[@for="SketchFigureDegenerate.SketchFigureCheckedDegenerate"]/*' />
		public SketchFigureDegenerate(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, BlockAnalysisMediator.DegenerateAnalysisData degenerateData)
			: base(root, session, sketch) 
		{
			// The data object is kept exactly as passed in; the constructor does not check it for
			// null.
			this.degenerateData = degenerateData;
		}
	}
}

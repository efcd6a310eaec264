/*
 * Represents an analysed sketch figure for an overlap result. root, session and sketch are passed
 * to AnalyzedSketchFigureHolder, and the BlockAnalysisMediator overlap data is kept in this class.
 */
using System.Runtime.InteropServices;
using com.renvonix.engineering.client;
using ValreVo;

namespace com.renvonix.automation {
	/// <include file='doc\SketchFigureType.uex' path='docs/doc[@for="SketchFigureType"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SketchFigureOverlap : AnalyzedSketchFigureHolder, ISketchFigureOverlap
	{
		private BlockAnalysisMediator.OverlapAnalysisData overlapData;

		/// <include file='doc\SketchFigureOverlap.uex' path='docs/doc[@for="SketchFigureOverlap.SketchFigureOverlap"]/*' />
		public SketchFigureOverlap(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, BlockAnalysisMediator.OverlapAnalysisData overlapData)
			: base(root, session, sketch) 
		{
			// The overlap data is stored as given, and this constructor does not check it for
			// null.
			this.overlapData = overlapData;
		}
	}
}

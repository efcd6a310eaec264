/*
 * Represents an analysed sketch figure holding intersection analysis data. The base class
 * AnalyzedSketchFigureHolder receives root, session and sketch, while this class keeps the
 * BlockAnalysisMediator result in its own field.
 */
using System.Runtime.InteropServices;
using com.renvonix.engineering.client;
using ValreVo;

namespace com.renvonix.automation
{
	/// <include file='doc\SketchFigureType.uex' path='docs/doc[@for="SketchFigureType"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SketchFigureIntersection : AnalyzedSketchFigureHolder, ISketchFigureIntersection
	{
		private BlockAnalysisMediator.IntersectionAnalysisData intersectionData;

		/// <include file='doc\SketchFigureIntersection.uex' path='docs/doc[@for="SketchFigureIntersection.SketchFigureIntersection"]/*' />
		public SketchFigureIntersection(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, BlockAnalysisMediator.IntersectionAnalysisData intersectionData)
			: base(root, session, sketch) 
		{
			// The intersection data is stored exactly as passed, and this constructor makes no
			// null check.
			this.intersectionData = intersectionData;
		}
	}
}

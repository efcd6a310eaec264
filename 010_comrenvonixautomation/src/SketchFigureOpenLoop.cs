/*
 * Represents an analysed sketch figure for an open-loop result. The constructor hands root,
 * session and sketch to AnalyzedSketchFigureHolder and stores the BlockAnalysisMediator open-loop
 * data locally.
 */
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.engineering.client;

namespace com.renvonix.automation {
	/// <include file='doc\SketchFigureOpenLoop.uex' path='docs/doc[@for="SketchFigureOpenLoop"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class SketchFigureOpenLoop : AnalyzedSketchFigureHolder, ISketchFigureOpenLoop
	{
		private BlockAnalysisMediator.OpenLoopAnalysisData openLoopData;

		/// <include file='doc\SketchFigureOpenLoop.uex' path='docs/doc[@for="SketchFigureOpenLoop.SketchFigureOpenLoop"]/*' />
		public SketchFigureOpenLoop(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, BlockAnalysisMediator.OpenLoopAnalysisData openLoopData)
			: base(root, session, sketch) 
		{
			// The open-loop data is kept as passed in, and this constructor does not check it for
			// null.
			this.openLoopData = openLoopData;
		}
	}
}

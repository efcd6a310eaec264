/*
 * Turns a sequence of sketch analysis records into automation objects sorted by kind, so a COM
 * client can read disjoint ends, open loops, overlaps, intersections and degenerate figures as
 * separate collections. The full constructor stores the root, session and sketch, then hands the
 * sequence to processData. That method wraps each record with those three references and adds it
 * to the matching collector. The getters and the explicit interface properties only return those
 * collectors, so their contents are fixed once construction ends.
 */
using System;
using System.Runtime.InteropServices;

using com.ms.com;
using com.ms.vjsharp.cor;
using ValreVo;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

using com.renvonix.engineering.client;

namespace com.renvonix.automation
{

[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
public class AnalyzedSketchData : IAnalyzedSketchData
{
	//  The automation wrapper around the sketch analysis data container
	// (from <c>SketchBlock</c>). This container will contain one or more
	// of <c>DisjointEndsAnalysisData</c>, <c>OverlapAnalysisData</c>, 
	// <c>IntersectionAnalysisData</c>, <c>DegenerateFigureAnalysisData</c>.
	// This object is returned by IADDocSketch's <c>get_Analysis</c> method
	/// <exclude />
	public AnalyzedSketchData(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, com.fenvovio.jgl.Sequence data)
	{
		// processData is called through this alias at the end of the constructor. It must run
		// after root, session, sketch and the sequence are assigned, because every wrapper it
		// builds captures those fields.
		AnalyzedSketchData enclosingInstance = this;
		
		this.listOfAnalyzedData = new com.fenvovio.jgl.Array();
		this.listOfDisjointEndsData = new ObjectCollector();
		this.listOfOpenLoopsData = new ObjectCollector();
		this.listOfOverLapsData = new ObjectCollector();
		this.listOfIntersectionsData = new ObjectCollector();
		this.listOfDegenerateFiguresData = new ObjectCollector();
		this.root = null;
		this.session = null;
		this.sketch = null;
		this.root = root;
		this.session = session;
		this.sketch = sketch;
		
		// The supplied sequence replaces the empty array made above. A null here leaves every
		// collector empty, since processData returns at once.
		this.listOfAnalyzedData = data;
		enclosingInstance.processData();
	}
	
	/// <summary>
	/// Builds an object with five empty collectors and null references. No analysis runs, so every
	/// getter returns an empty collection.
	/// </summary>
	public AnalyzedSketchData()
	{
		this.listOfAnalyzedData = new com.fenvovio.jgl.Array();
		this.listOfDisjointEndsData = new ObjectCollector();
		this.listOfOpenLoopsData = new ObjectCollector();
		this.listOfOverLapsData = new ObjectCollector();
		this.listOfIntersectionsData = new ObjectCollector();
		this.listOfDegenerateFiguresData = new ObjectCollector();
		this.root = null;
		this.session = null;
		this.sketch = null;
	}
	
	public virtual IObjectCollector get_DisjointEnds()
	{
		return listOfDisjointEndsData;
	}
	
	public virtual IObjectCollector get_OpenLoops()
	{
		return listOfOpenLoopsData;
	}
	
	public virtual IObjectCollector get_OverLaps()
	{
		return listOfOverLapsData;
	}
	
	public virtual IObjectCollector get_Intersections()
	{
		return listOfIntersectionsData;
	}
	
	public virtual IObjectCollector get_DegenerateFigures()
	{
		return listOfDegenerateFiguresData;
	}
	
	// Iterate through the sequence, create our automation objects 
	// and stick them into our own specific data containers
	private void  processData()
	{
		if (listOfAnalyzedData == null)
			return ;
		// Each element must be a BlockAnalysisData or the cast below throws. A record whose
		// subtype matches none of the five checks is skipped and appears in no collector.
		ForwardIterator ite = listOfAnalyzedData.start();
		while (!ite.atEnd())
		{
			
			BlockAnalysisMediator.BlockAnalysisData BAD = (BlockAnalysisMediator.BlockAnalysisData) ite.nextElement();
			// The checks are tried in order and stop at the first match, so each record lands in
			// exactly one collector. A record that is an instance of several checked types goes to
			// the first one that matches.
			if (BAD is BlockAnalysisMediator.DisjointEndsAnalysisData)
			{
				listOfDisjointEndsData.Add(new SketchFigureDisjointEnd(root, session, sketch, (BlockAnalysisMediator.DisjointEndsAnalysisData) BAD));
			}
			else if (BAD is BlockAnalysisMediator.OpenLoopAnalysisData)
			{
				listOfOpenLoopsData.Add(new SketchFigureOpenLoop(root, session, sketch, (BlockAnalysisMediator.OpenLoopAnalysisData) BAD));
			}
			else if (BAD is BlockAnalysisMediator.OverlapAnalysisData)
			{
				listOfOverLapsData.Add(new SketchFigureOverlap(root, session, sketch, (BlockAnalysisMediator.OverlapAnalysisData) BAD));
			}
			else if (BAD is BlockAnalysisMediator.IntersectionAnalysisData)
			{
				listOfIntersectionsData.Add(new SketchFigureIntersection(root, session, sketch, (BlockAnalysisMediator.IntersectionAnalysisData) BAD));
			}
			else if (BAD is BlockAnalysisMediator.DegenerateAnalysisData)
			{
				listOfDegenerateFiguresData.Add(new SketchFigureDegenerate(root, session, sketch, (BlockAnalysisMediator.DegenerateAnalysisData) BAD));
			}
		}
	}
	
	/// <exclude />
	[JavaFlags(4)]
	public virtual RenvonixSketch getLocalSketch()
	{
		return sketch;
	}
	
	/// <exclude />
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public virtual System.Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		return ObjectImpl.jloToString(this);
	}
	
	private com.fenvovio.jgl.Sequence listOfAnalyzedData;
	private ObjectCollector listOfDisjointEndsData;
	private ObjectCollector listOfOpenLoopsData;
	private ObjectCollector listOfOverLapsData;
	private ObjectCollector listOfIntersectionsData;
	private ObjectCollector listOfDegenerateFiguresData;
	private RenvonixRoot root;
	private RenvonixSession session;
	private RenvonixSketch sketch;
	/// <summary>
	/// COM clients reach the collectors through these explicit interface properties, which forward
	/// to the get_ methods above.
	/// </summary>
	ValreVo.IObjectCollector ValreVo.IAnalyzedSketchData.DegenerateFigures { get { return get_DegenerateFigures(); } }
	ValreVo.IObjectCollector ValreVo.IAnalyzedSketchData.DisjointEnds { get { return get_DisjointEnds(); } }
	ValreVo.IObjectCollector ValreVo.IAnalyzedSketchData.Intersections { get { return get_Intersections(); } }
	ValreVo.IObjectCollector ValreVo.IAnalyzedSketchData.OpenLoops { get { return get_OpenLoops(); } }
	ValreVo.IObjectCollector ValreVo.IAnalyzedSketchData.OverLaps { get { return get_OverLaps(); } }
} // end of class

}

/*
 * Serves as a common base for analysed sketch figure wrappers, holding the root, session and
 * sketch passed in by a derived class's constructor. On top of that it adds only Java-style
 * ToString and MemberwiseClone.
 */
using System;

using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using ValreVo;

using com.renvonix.engineering.client;

namespace com.renvonix.automation
{

public abstract class AnalyzedSketchFigureHolder
{
	//  Base object for the analysed sketch figures. It stores the root,
	// the session and the sketch the analysis data belongs to.
	/// <exclude />
	public AnalyzedSketchFigureHolder(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch)
	{
		this.root = null;
		this.session = null;
		this.sketch = null;
		this.root = root;
		this.session = session;
		this.sketch = sketch;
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

	private RenvonixRoot root;
	private RenvonixSession session;
	private RenvonixSketch sketch;
} // end of class

}

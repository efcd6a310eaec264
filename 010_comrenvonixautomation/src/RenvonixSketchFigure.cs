/*
 * Exposes one sketch figure (a block display primitive inside a sketch) to automation clients
 * through the IADSketchFigure interface. The figure keeps references to the root, the design
 * session, its owning sketch and the display primitive, and it resolves everything else on demand
 * from the session. Validity is checked by asking the session, and the figure's sketch session is
 * looked up through the owning sketch's source. Edits such as deletion, reference conversion and
 * anchoring go through that sketch session. Most failures are wrapped and passed to ExceptionMap
 * instead of reaching the COM caller directly.
 */
using System;
using com.ms.vjsharp;
using System.Runtime.InteropServices;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.com;
using com.ms.com.JCW;
using com.ms.vjsharp.com;
namespace com.renvonix.automation {
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
[com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADSketchFigure;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
public class RenvonixSketchFigure : com.ms.com.IUnknown, ValreVo.IADSketchFigure, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
{
    /// <summary>
    /// Root, session and sketch are fixed by the four-argument constructor; only the sketch can be
    /// replaced later, through setSketch.
    /// </summary>
    private RenvonixRoot root;
    private RenvonixSession session;
    /// <summary>
    /// The engineering object this wrapper stands for; getSource returns it, and a null value makes
    /// isObjectValid report false.
    /// </summary>
    private com.renvonix.engineering.IBlockPrimitive displayPrimitive;
    private RenvonixSketch sketch;
    public RenvonixSketchFigure() : 
            base()
    {
    }
    
    public RenvonixSketchFigure(RenvonixRoot root, RenvonixSession session, RenvonixSketch sketch, com.renvonix.engineering.IBlockPrimitive displayPrimitive) : 
            base()
    {
        this.root = root;
        this.session = session;
        this.displayPrimitive = displayPrimitive;
        this.sketch = sketch;
    }
    
    /// <summary>
    /// Deletes the primitive only while the figure's own sketch is the one being edited in the
    /// design session.
    /// </summary>
    public virtual void Delete()
    {
        try
        {
            if (this.isObjectValid())
            {
                com.renvonix.design.IDesignSketchSession currentSketchSession = ((com.renvonix.design.IDesignSession)this.session.getEngineeringSession()).getCurrentSketchSession();
                com.renvonix.design.IDesignSketchSession sketchSession = ((com.renvonix.design.IDesignSession)this.session.getEngineeringSession()).getSketchSessionForSketch((com.renvonix.design.IDesignSketch)this.sketch.getSource());
                // Both lookups go through the same engineering session, so reference equality
                // means the figure's sketch is the one currently open for editing.
                if (currentSketchSession == sketchSession)
                {
                    // The sketch session is used through its block-definition side, whose
                    // deleteObjects takes a collection, so the single primitive is wrapped in a
                    // one-element Array.
                    com.renvonix.engineering.IBlockDefinitionSession blocks = sketchSession;
                    com.fenvovio.jgl.Array primitives = new com.fenvovio.jgl.Array();
                    primitives.@add(this.displayPrimitive);
                        blocks.deleteObjects(primitives);
                }
                else
                {
                    // This throw lands in the catch below, so a caller editing another sketch gets
                    // whatever handleException produces rather than this exception unchanged.
                    throw ExceptionMap.getSingleton().getCustomException(-2147220946);
                }
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ExceptionMap.getSingleton().handleException(thrown);
        }
    }
    
    public virtual ValreVo.IADRoot get_Root()
    {
        return this.root;
    }
    
    public virtual ValreVo.IADDesignSession get_Session()
    {
        return (ValreVo.IADDesignSession)this.session;
    }
    
    public virtual ValreVo.ADObjectType get_Type()
    {
        return ValreVo.ADObjectType.ADObjectTypeSketchFigure;
    }
    
    public virtual ValreVo.ADGeometryType get_FigureType()
    {
        throw (new com.ms.com.ComFailException(-2147467263));
    }
    
    public virtual ValreVo.IADSketch get_Sketch()
    {
        ValreVo.IADSketch retValue;
        if (this.isObjectValid())
        {
            retValue = this.sketch;
        }
        else
        {
            retValue = null;
        }
        return retValue;
    }
    
    /// <summary>
    /// A primitive counts as a reference when it is absent from the block definition's display
    /// primitives, so membership there means a normal figure.
    /// </summary>
    public virtual bool get_IsReference()
    {
        try
        {
            // If getBlockSession returns null because the figure or sketch is no longer valid,
            // this dereference fails and the failure goes to the catch below.
            com.renvonix.engineering.IBlockDefinition def = this.getBlockSession().getDefinition();
            if (def.getDisplayPrimitives().contains(this.displayPrimitive))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ExceptionMap.getSingleton().handleException(thrown);
        }

        // Reached only when handleException returns without throwing.
        return false;
    }
    
    /// <summary>
    /// Converts only when the requested state differs from the current one, so setting the value a
    /// figure already has makes no engine call.
    /// </summary>
    public virtual void set_IsReference(bool isReference)
    {
        try
        {
            if (isReference)
            {
                if (!this.get_IsReference())
                {
                    // Value 3 is the one passed on the path that turns a normal figure into a
                    // reference; the opposite path passes 4.
                    int convertFlags = 3;
                    ((com.renvonix.engineering.IBlockDefinitionSessionReplicated)this.getBlockSession()).convertBlockPrimitives(new com.fenvovio.jgl.Array(1, (object)this.displayPrimitive), convertFlags);
                }
            }
            else
            {
                if (this.get_IsReference())
                {
                    int convertFlags = 4;
                    ((com.renvonix.engineering.IBlockDefinitionSessionReplicated)this.getBlockSession()).convertBlockPrimitives(new com.fenvovio.jgl.Array(1, (object)this.displayPrimitive), convertFlags);
                }
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ExceptionMap.getSingleton().handleException(thrown);
        }
    }
    
    /// <summary>
    /// Anchoring is read from the primary reference figure behind the primitive, not from the
    /// primitive itself.
    /// </summary>
    public virtual bool get_IsAnchored()
    {
        if (this.isObjectValid())
        {
            return ((com.renvonix.engineering.IPrimitive)this.displayPrimitive).getPrimaryReferenceFigure().isFixed();
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// Fixes or unfixes the same primary reference figure that get_IsAnchored reads, through the
    /// replicated block session.
    /// </summary>
    public virtual void set_IsAnchored(bool isAnchored)
    {
        if (isAnchored)
        {
            ((com.renvonix.engineering.IBlockDefinitionSessionReplicated)this.getBlockSession()).fixReferenceFigure(((com.renvonix.engineering.IPrimitive)this.displayPrimitive).getPrimaryReferenceFigure());
        }
        else
        {
            ((com.renvonix.engineering.IBlockDefinitionSessionReplicated)this.getBlockSession()).unfixReferenceFigure(((com.renvonix.engineering.IPrimitive)this.displayPrimitive).getPrimaryReferenceFigure());
        }
    }
    
    public virtual bool get_IsOwned()
    {
        return false;
    }
    
    /// <summary>
    /// Lets the owning sketch wrapper be replaced after construction; get_Sketch and
    /// getBlockSession read this field.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(0x4)]
    public virtual void setSketch(com.renvonix.automation.RenvonixSketch sketch)
    {
        this.sketch = sketch;
    }
    
    [com.ms.vjsharp.cor.JavaFlags(0x4)]
    public virtual RenvonixSketch getLocalSketch()
    {
        return this.sketch;
    }
    
    public virtual System.Object getSource()
    {
        return this.displayPrimitive;
    }
    
    public virtual System.String getText()
    {
        return null;
    }
    
    /// <summary>
    /// Returns the sketch session for the figure's sketch seen as a block-definition session, or
    /// null unless both this figure and its sketch pass the session's validity check.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(0x0)]
    public virtual com.renvonix.engineering.IBlockDefinitionSession getBlockSession()
    {
        if (this.isObjectValid() && this.session.isObjectValid(this.sketch))
        {
            com.renvonix.design.IDesignSketchSession sketchSession = ((com.renvonix.design.IDesignSession)this.session.getEngineeringSession()).getSketchSessionForSketch((com.renvonix.design.IDesignSketch)this.sketch.getSource());
            com.renvonix.engineering.IBlockDefinitionSession blockSession = sketchSession;
            return blockSession;
        }
        else
        {
            return null;
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(0x0)]
    public virtual bool isObjectValid()
    {
        if ((object)this.displayPrimitive != null)
        {
            return this.session.isObjectValid(this);
        }
        else
        {
            return false;
        }
    }
    
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(0x408005)]
    public virtual object MemberwiseClone()
    {
        // ObjectImpl.clone runs first and can raise the declared CloneNotSupportedException before
        // any shallow copy is made.
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [com.ms.vjsharp.cor.JavaFlags(0x408001)]
    public override System.String ToString()
    {
        return ObjectImpl.jloToString(this);
    }
    /// <summary>
    /// Holds the wrapper that getNETCallableWrapper creates once and then reuses; it is excluded
    /// from serialization.
    /// </summary>
    [NonSerialized][com.ms.vjsharp.cor.JavaFlags(0x8082)][EditorBrowsable(EditorBrowsableState.Never)]
    private object _ncw_obj;
    [com.ms.vjsharp.cor.JavaFlags(0x8001)][EditorBrowsable(EditorBrowsableState.Never)]
    public virtual object getNETCallableWrapper()
    {
        if (_ncw_obj == null)
            _ncw_obj = new com.renvonix.automation.RenvonixSketchFigure_NCW(this);
        return _ncw_obj;
    }
	/// <summary>
	/// These explicit interface properties route the COM property accessors to the get_ and set_
	/// methods above.
	/// </summary>
	ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
	bool ValreVo.IADSketchFigure.IsAnchored { get { return get_IsAnchored(); } set { set_IsAnchored(value); } }
	bool ValreVo.IADSketchFigure.IsOwned { get { return get_IsOwned(); } }
	bool ValreVo.IADSketchFigure.IsReference { get { return get_IsReference(); } set { set_IsReference(value); } }
	ValreVo.IADRoot ValreVo.IADSketchFigure.Root { get { return get_Root(); } }
	ValreVo.IADSketch ValreVo.IADSketchFigure.Sketch { get { return get_Sketch(); } }
	ValreVo.ADObjectType ValreVo.IADSketchFigure.Type { get { return get_Type(); } }
}
}

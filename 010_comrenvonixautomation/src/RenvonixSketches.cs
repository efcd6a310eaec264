/*
 * Exposes a fixed sequence of design sketches as an automation collection and creates new sketches
 * in the session. Every sketch handed out comes from session.getAutomationWrapper, whether it is
 * reached by enumeration, by numeric index or by name. AddSketch trims or generates a name and
 * resolves the target plane from either a plane wrapper or a face wrapper. It then opens a new
 * sketch session and commits it at once, all between startChanging and stopChanging on the
 * session. Most failures are wrapped and handed to ExceptionMap, and the method then returns null
 * if that handler returns.
 */
using System;
using com.ms.vjsharp;
using System.Runtime.InteropServices;
using System.Collections;
using java.util;
using com.ms.vjsharp.lang;
using com.ms.com;
using com.ms.com.JCW;
namespace com.renvonix.automation {
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADSketches;")]
public class RenvonixSketches : ValreVo.IADSketches
{
    private RenvonixRoot root;
    private RenvonixSession session;
    /// <summary>
    /// Raw engineering sketches; wrappers are created on each access rather than stored here.
    /// </summary>
    private com.fenvovio.jgl.Sequence sketches;
    [com.ms.vjsharp.cor.JavaFlags(0x0)]
    public RenvonixSketches(com.renvonix.automation.RenvonixRoot root, com.renvonix.automation.RenvonixSession session, com.fenvovio.jgl.Sequence sketches) : 
            base()
    {
        this.root = root;
        this.session = session;
        this.sketches = sketches;
    }
    
    public virtual com.ms.com.IUnknown get_NewEnum()
    {
        com.renvonix.automation.RenvonixSketches current = this;
        return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(current.getAutoEnum());
    }
    
    /// <summary>
    /// Builds a snapshot list of wrappers sized to the sequence, so later changes to the sequence
    /// do not affect an enumeration already handed out.
    /// </summary>
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        System.Collections.ArrayList sketchList = new System.Collections.ArrayList(this.sketches.size());
        Enumeration valueEnum = this.sketches.elements();
        while (valueEnum.hasMoreElements())
        {
            com.renvonix.design.IDesignSketch node = (com.renvonix.design.IDesignSketch)valueEnum.nextElement();
            sketchList.Add(this.session.getAutomationWrapper(node));
        }
        return sketchList.GetEnumerator();
    }
    
    /// <summary>
    /// Accepts a zero-based Int16 or Int32 index, or a sketch name; other argument types raise a
    /// custom exception, and an invalid session yields null.
    /// </summary>
    public virtual ValreVo.IADSketch Item(object vIndex)
    {
        System.Type typeObj = vIndex.GetType();
        if (this.session.isSessionValid())
        {
            int index = -1;
            switch (System.Type.GetTypeCode(typeObj))
            {
            case TypeCode.Int16: 
            case TypeCode.Int32: 
                // The shared case unboxes with the exact boxed type, since unboxing a short as int
                // would fail.
                if (System.Type.GetTypeCode(typeObj).Equals(TypeCode.Int16))
                {
                    index = (short) vIndex;
                }
                if (System.Type.GetTypeCode(typeObj).Equals(TypeCode.Int32))
                {
                    index = (int) vIndex;
                }
                // Valid indexes run from 0 to size minus one, so with three sketches an index of 3
                // is rejected; this throw is outside the try and reaches the caller directly.
                if (index < 0 || index >= this.sketches.size())
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220986);
                }
                try
                {
                    com.renvonix.design.IDesignSketch node = (com.renvonix.design.IDesignSketch)this.sketches.at(index);
                    return (RenvonixSketch)this.session.getAutomationWrapper(node);
                }
                catch (System.Exception e)
                {
                    java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ExceptionMap.getSingleton().handleException(thrown);
                }
                break;
            
            case TypeCode.String: 
                System.String name = (System.String)vIndex;
                try
                {
                    Enumeration valueEnum = this.sketches.elements();
                    while (valueEnum.hasMoreElements())
                    {
                        com.renvonix.design.IDesignSketch sketch = (com.renvonix.design.IDesignSketch)valueEnum.nextElement();
                        // Java-style compareTo returns 0 only for an exact, case-sensitive match,
                        // and the first matching sketch wins.
                        int compareResult = com.ms.vjsharp.lang.StringImpl.compareTo(name, sketch.getName());
                        if (compareResult == 0)
                        {
                            return (RenvonixSketch)this.session.getAutomationWrapper(sketch);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ExceptionMap.getSingleton().handleException(thrown);
                }
                // An unmatched name falls through to the final return null instead of raising an
                // error.
                break;
            
            default: 
                throw ExceptionMap.getSingleton().getCustomException(-2147220987);
            
            }
        }
        return null;
    }
    
    public virtual int get_Count()
    {
        // A null sequence counts as empty.
        return (object)this.sketches != null?this.sketches.size():0;
    }
    
    /// <summary>
    /// Returns the same kind of EnumVariant that get_NewEnum hands out, but typed as the
    /// collection's own enum interface.
    /// </summary>
    public virtual ValreVo.DIEnum get_Enum()
    {
        com.renvonix.automation.RenvonixSketches current = this;
        return current.getAutoEnum();
    }
    
    public virtual ValreVo.IADDesignSession get_Session()
    {
        return (ValreVo.IADDesignSession)this.session;
    }
    
    /// <summary>
    /// Creates and immediately commits a new sketch on a plane or planar face, optionally under an
    /// occurrence's member, and returns its wrapper.
    /// </summary>
    public virtual ValreVo.IADSketch AddSketch(ValreVo.IADOccurrence occurrence, object sketchPlane, System.String name)
    {
        com.renvonix.automation.RenvonixSketches current = this;
        com.renvonix.design.IDesignSession engSession = (com.renvonix.design.IDesignSession)this.session.getEngineeringSession();
        com.renvonix.design.IMember parentMember = null;
        com.renvonix.design.IDesignSketch resultSketch = null;
        System.Object savedState = null;
        // A blank or whitespace-only name is replaced below by a generated unique name.
        System.String trimmedName = com.ms.vjsharp.lang.StringImpl.trim(name);
        com.renvonix.geometry.IRemotePlaneProducerXYZ plane = null;
        try
        {
            if (com.ms.vjsharp.lang.StringImpl.length(trimmedName) == 0)
            {
                trimmedName = current.getNewName();
            }
            if (occurrence != null)
            {
                parentMember = ((com.renvonix.automation.RenvonixOccurrence)occurrence).getMember();
            }
            // The saved state is returned to stopChanging in the finally block; if an earlier step
            // throws, it is still null when passed there.
            savedState = ((com.renvonix.automation.ObnoFenSession)this.session).startChanging();
            // An open sketch session is cancelled first, discarding its uncommitted edits, before
            // the new one is opened.
            if (engSession.getCurrentSketchSession() != null)
            {
                    engSession.getCurrentSketchSession().cancel();
            }
            // The plane argument must be a valid plane wrapper or a valid face wrapper; anything
            // else, including null, raises a custom exception that the catch below handles.
            if (sketchPlane is ObnoFenPlane && ((com.renvonix.automation.ObnoFenPlane)sketchPlane).isObjectValid())
            {
                plane = ((com.renvonix.automation.ObnoFenPlane)sketchPlane).get_Plane();
            }
            else
            {
                if (sketchPlane is RenvonixFace && ((com.renvonix.automation.RenvonixFace)sketchPlane).isObjectValid())
                {
                    RenvonixFace face = (RenvonixFace)sketchPlane;
                    plane = face.getFace();
                }
                else
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220962);
                }
            }
            // This local holds the new sketch session, while this.session still refers to the
            // automation session field.
            com.renvonix.design.IDesignSketchSession session = engSession.newSketchSession((com.renvonix.design.IDesignMember)parentMember, plane, trimmedName);
            if (session == null)
            {
                throw ExceptionMap.getSingleton().getCustomException(-2147220949);
            }
            else
            {
                // Committing right away leaves no sketch open for editing; a null commit result is
                // returned as null instead of a wrapper.
                resultSketch = engSession.commitSketchSession(true, true);
                return resultSketch == null?null:(RenvonixSketch)this.session.getAutomationWrapper(resultSketch);
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ExceptionMap.getSingleton().handleException(thrown);
        }
        finally
        {
            ((com.renvonix.automation.ObnoFenSession)this.session).stopChanging(savedState);
        }

        return null;
    }
    
    /// <summary>
    /// Wraps every sketch and packs the wrappers into a COM-style EnumVariant; on failure it
    /// returns null after handleException.
    /// </summary>
    private EnumVariant getAutoEnum()
    {
        try
        {
            com.fenvovio.jgl.Array enums = new com.fenvovio.jgl.Array();
            Enumeration valueEnum = this.sketches.elements();
            while (valueEnum.hasMoreElements())
            {
                com.renvonix.design.IDesignSketch node = (com.renvonix.design.IDesignSketch)valueEnum.nextElement();
                enums.@add(this.session.getAutomationWrapper(node));
            }
            return new EnumVariant(enums);
        }
        catch (System.Exception e)
        {
            java.lang.Throwable thrown = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            ExceptionMap.getSingleton().handleException(thrown);
        }

        return null;
    }
    
    /// <summary>
    /// Uniqueness is checked against all sketches of the workspace's owned design, not just this
    /// collection, with a localized base name plus an index.
    /// </summary>
    private System.String getNewName()
    {
        com.renvonix.design.IDesignSession engSession = (com.renvonix.design.IDesignSession)this.session.getEngineeringSession();
        com.fenvovio.jgl.Sequence sketches = engSession.getWorkspace().getOwnedDesign().getSketches();
        return com.renvonix.utils.ObjectDomainNames.createUniqueIndexedName(sketches, com.renvonix.executive.locale.LString.getLocalizedString("DLG_SketchContext_687"));
    }
    
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(0x408005)]
    public virtual object MemberwiseClone()
    {
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    
    [com.ms.vjsharp.cor.JavaFlags(0x408001)]
    public override System.String ToString()
    {
        return ObjectImpl.jloToString(this);
    }
	int ValreVo.IADSketches.Count { get { return get_Count(); } }
	ValreVo.DIEnum ValreVo.IADSketches.Enum { get { return get_Enum(); } }
	ValreVo.IADDesignSession ValreVo.IADSketches.Session { get { return get_Session(); } }
}
}

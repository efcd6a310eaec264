/*
 * Presents a fixed sequence of 2D sketch geometry items as a COM-visible collection belonging to
 * one sketch figure. Every read, whether by index, through a .NET enumerator or through a COM
 * enumeration, converts the stored geometry into new owned sketch-figure wrappers tied to the
 * owning figure, so callers never get the raw geometry. Index lookups depend on the owning figure
 * still being valid, and failures become custom exceptions or go to the shared exception map.
 */
using System;
using System.Collections;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation {

  [System.Runtime.InteropServices.ComVisible(true)]
  [JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADCompositeFigure;com/ms/vjsharp/com/ICOMAccessable;")]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class RenvonixCompositeFigure : com.ms.com.IUnknown, ValreVo.IADCompositeFigure, com.ms.vjsharp.com.ICOMAccessable
  {
  
    private RenvonixRoot root;
      
    private com.renvonix.automation.RenvonixSession session;
    
    private com.fenvovio.jgl.Sequence figures;
    
    /// <summary>
    /// Handed to every wrapper that createOwnedFigure builds and consulted by Item to decide
    /// whether lookups are allowed.
    /// </summary>
    private RenvonixSketchFigure owningSketchFigure;

    [JavaFlags(0)]
    public RenvonixCompositeFigure(RenvonixSketchFigure owningSketchFigure, com.fenvovio.jgl.Sequence figures)
    {
      // Keeps the caller's sequence by reference rather than copying it, so later changes to that
      // sequence show up in Count, Item and enumerations.
      this.figures = figures;
      this.owningSketchFigure = owningSketchFigure;
    }

    public virtual com.ms.com.IUnknown get_NewEnum()
    {
      // Routes the same snapshot enumeration that get_Enum returns through the IUnknown helper for
      // the COM enumeration slot.
      return com.ms.com.JCW.__IUnknown_Helper.AttemptQI(getAutoEnum());
    }

    public virtual System.Collections.IEnumerator GetEnumerator()
    {
      // Builds a snapshot: the list is filled once with new wrappers, so changes to the sequence
      // after this call are not seen by the returned enumerator.
      System.Collections.ArrayList arrayList = new System.Collections.ArrayList(figures.size());
      java.util.Enumeration enum_ = figures.elements();
      while (enum_.hasMoreElements())
      {
        object figure = enum_.nextElement();
        RenvonixOwnedSketchFigure fig = createOwnedFigure((com.renvonix.geometry.FigureUV)figure);
        arrayList.Add(fig);
      }
      return arrayList.GetEnumerator();
    }

    
    public virtual ValreVo.IADSketchFigure Item(object vIndex)
    {
      // vIndex must not be null, since GetType runs on it first; once the owning figure is invalid
      // the method returns null without looking at the index.
      int i = -1;
      System.Type t = vIndex.GetType();
      if(owningSketchFigure.isObjectValid())
      {
        switch(System.Type.GetTypeCode(t))
        {
          case System.TypeCode.Int16:
            i = (short) vIndex;
          // Falls into the Int32 branch to share its bounds check; the type test there skips the
          // (int) unbox, which would throw on a boxed short, so a short 2 sets i to 2 here and
          // keeps it.
          goto case System.TypeCode.Int32;
          
          case System.TypeCode.Int32:
            if(System.Type.GetTypeCode(t).Equals(System.TypeCode.Int32))
            {
              i = (int) vIndex;
            }
            if(i < 0 || i >= this.figures.size())
            {
              throw ExceptionMap.getSingleton().getCustomException(-2147220986);
            }
            else
            {
              try
              {
                object figure = this.figures.at(i);
                return createOwnedFigure((FigureUV)figure);
              }
              catch(System.Exception e_)
              {
                java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
                // If the exception map returns instead of throwing, control falls out of the
                // switch and the method returns null.
                ExceptionMap.getSingleton().handleException(t_);
              }
            }
          break;
          
          default:
            // Any index type other than Int16 or Int32, such as a string or a double, is rejected
            // here.
            throw ExceptionMap.getSingleton().getCustomException(-2147220987);
        }
      }
      return null;
    }

    
    public virtual int get_Count()
    {
      int count = this.figures.size();
      return count;
    }

    
    public virtual ValreVo.DIEnum get_Enum()
    {
      return getAutoEnum();
    }

    
    public virtual ValreVo.IADSketchShapePattern get_ShapePattern()
    {
      // Uses as, so an owning figure that is not a shape pattern gives null rather than an
      // exception, unlike the direct cast in get_SketchFigure.
      return owningSketchFigure as ValreVo.IADSketchShapePattern;
    }

    
    public virtual ValreVo.IADComplexSketchFigure get_SketchFigure()
    {
      return (ValreVo.IADComplexSketchFigure)owningSketchFigure;
    }
    
    private com.renvonix.automation.EnumVariant getAutoEnum()
    {
      try
      {
        com.fenvovio.jgl.Array arrayFigs = new com.fenvovio.jgl.Array();
        java.util.Enumeration enum_ = figures.elements();
        while (enum_.hasMoreElements())
        {
          object figure = enum_.nextElement();
          RenvonixOwnedSketchFigure fig = createOwnedFigure((com.renvonix.geometry.FigureUV)figure);
          arrayFigs.add(fig);
        }
        return new EnumVariant(arrayFigs);
      }
      catch(System.Exception e_)
      {
        java.lang.Throwable t_ = ThrowableWrapper.wrapThrowable(e_);
        ExceptionMap.getSingleton().handleException(t_);
      }
      return null;
    }


    private RenvonixOwnedSketchFigure createOwnedFigure(com.renvonix.geometry.FigureUV figure)
    {
      // Type tests run in this order and the first match wins; each call makes a new wrapper, so
      // two reads of the same figure give distinct objects.
      if (figure is com.renvonix.geometry.LineUV)
      {
        return new RenvonixOwnedSketchLine(owningSketchFigure, figure);
      }
      else if (figure is com.renvonix.geometry.CircleUV)
      {
        return new RenvonixOwnedSketchCircle(owningSketchFigure, figure);
      }
      else if (figure is com.renvonix.geometry.CircularArcUV)
      {
        return new RenvonixOwnedSketchCircularArc(owningSketchFigure, figure);
      }
      else if (figure is com.renvonix.geometry.BSplineCurveUV)
      {
        return new RenvonixOwnedSketchBspline(owningSketchFigure, figure);
      }
      else if (figure is com.renvonix.geometry.EllipseUV)
      {
        return new RenvonixOwnedSketchEllipse(owningSketchFigure, figure);
      }
      else if (figure is com.renvonix.geometry.EllipticalArcUV)
      {
        return new RenvonixOwnedSketchEllipticArc(owningSketchFigure, figure);
      }
      else
      {
        throw ExceptionMap.getSingleton().getCustomException(-2147220916);
      }
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227077)]
    public virtual object MemberwiseClone()
    {
      ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [JavaFlags(4227073)]
    public override string ToString()
    {
      return ObjectImpl.jloToString(this);
    }

    [JavaFlags(32898)]
    [NonSerialized]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private object _ncw_obj;

    [JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual object getNETCallableWrapper()
    {
      if (_ncw_obj == null)
      {
        _ncw_obj = new RenvonixCompositeFigure_NCW(this);
      }
      return _ncw_obj;
    }

      int ValreVo.IADCompositeFigure.Count { get { return get_Count(); } }
      ValreVo.DIEnum ValreVo.IADCompositeFigure.Enum { get { return get_Enum(); } }
      ValreVo.IADSketchShapePattern ValreVo.IADCompositeFigure.ShapePattern { get { return get_ShapePattern(); } }
      ValreVo.IADComplexSketchFigure ValreVo.IADCompositeFigure.SketchFigure { get { return get_SketchFigure(); } }
  }
}

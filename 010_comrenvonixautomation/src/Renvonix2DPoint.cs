/*
 * Wraps a 2D point for COM automation. It holds the same coordinates both as two doubles and as a
 * PointUV, and creates at most one callable wrapper object per instance.
 */
namespace com.renvonix.automation {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ValreVo;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.ms.com;
    using com.ms.com.JCW;
    using com.ms.vjsharp.com;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class Renvonix2DPoint : IUnknown, IAD2DPoint, ICOMAccessable {
        [JavaFlags(0)]
        public Renvonix2DPoint(double x, double y) {
            // Both constructors keep x_ and y_ equal to pntUV's u and v; X and Y read the doubles,
            // and getPoint returns the PointUV object itself.
            this.x_ = x;
            this.y_ = y;
            this.pntUV = new PointUV(x, y);
        }
        
        [JavaFlags(0)]
        public Renvonix2DPoint(PointUV pntUV) {
            // Stores the passed PointUV reference rather than building a new one, so getPoint
            // hands back the caller's own object.
            this.pntUV = pntUV;
            x_ = pntUV.u;
            y_ = pntUV.v;
        }
        
        /// <summary>  This method get point <CODE>X</CODE> coordinate.
        ///  </summary>
        public virtual double X {
            get {
                return x_;
            }
        }

        /// <summary>  This method get point <CODE>Y</CODE> coordinate.
        ///  </summary>
        public virtual double Y {
            get {
                return y_;
            }
        }

        [JavaFlags(0)]
        public virtual PointUV getPoint() {
            return pntUV;
        }
        
        
        private double x_;
        private double y_;
        private PointUV pntUV;


    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaFlags(32769)]
    public virtual object getNETCallableWrapper()	{
      // The wrapper is created on the first call and cached in _ncw_obj, so later calls return
      // that same object.
      if (_ncw_obj == null)
      {
        _ncw_obj = new com.renvonix.automation.Renvonix2DPoint_NCW(this);
      }

      return _ncw_obj;
    }


  [JavaFlags(4227077)]
  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  public new virtual object MemberwiseClone()
  {
    // ObjectImpl.clone is called before the base shallow copy, and its result is not used.
    ObjectImpl.clone(this);
    return base.MemberwiseClone();
  }

  [JavaFlags(4227073)]
  public override String ToString()
  {
    return ObjectImpl.jloToString(this);
  }


    [NonSerialized]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [JavaFlags(32898)]
    private object _ncw_obj;

        
    }
}

/*
 * Exposes the cone geometry behind a face through the COM cone interface, building on the generic
 * surface wrapper. Each property fetches the cone from the face at the time of the call and
 * converts its values into point, vector or angle results, returning null, -1.0 or false when the
 * object is invalid.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation {

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  [JavaInterfaces("3;com/ms/com/IUnknown;ValreVo/IADCone;com/ms/vjsharp/com/ICOMAccessable;")]
  public class RenvonixConicalSurface : com.renvonix.automation.RenvonixSurface, com.ms.com.IUnknown, ValreVo.IADCone, com.ms.vjsharp.com.ICOMAccessable
  {
    private com.renvonix.automation.RenvonixFace face;
    
    public RenvonixConicalSurface(RenvonixFace face) : base(face)
    {
      this.face = face;
    }

    /// <summary>
    /// Overrides the base surface type so callers see a conical surface.
    /// </summary>
    public override ValreVo.ADGeometryType get_SurfaceType()
    {
      return ValreVo.ADGeometryType.CONICAL_SURFACE;
    }

    public virtual ValreVo.IADPoint get_BasePoint()
    {
      ValreVo.IADPoint returnVal = null;
      if((isObjectValid())&&(getFace().isConical() == true))
      {
        ConeXYZ cone = getFace().getCone();
        PointXYZ basePt = cone.getCentroid();
        // The cone's centroid serves as the base point; a null centroid gives null instead of a
        // point wrapper.
        returnVal = basePt == null ? null : new RenvonixPoint(basePt);
      }
      return returnVal;
    }

    public virtual ValreVo.IADVector get_Axis()
    {
      ValreVo.IADVector returnVal = null;
      if((isObjectValid())&&(getFace().isConical() == true))
      {
        ConeXYZ cone = getFace().getCone();
        AxisXYZ axis = cone.getAxis();
        // Only the axis direction is wrapped, not its origin.
        returnVal = axis == null ? null : new RenvonixVector(axis.direction);
      }
      return returnVal;
    }

    public virtual double get_Radius()
    {
      ConeXYZ cone = null;
      double radius = 0;
      if(isObjectValid())
      {
        cone = getFace().getCone();
        radius = cone.getRadius();
      }
      else
      {
        // -1.0 marks an invalid object.
        radius = -1.0;
      }
      return radius;
    }

    public virtual double get_HalfAngle()
    {
      ConeXYZ cone = null;
      AngleUV angle = null;
      double sin, halfAngle;
      if((isObjectValid())&&(getFace().isConical() == true))
      {
        cone = getFace().getCone();
        angle = null;
        sin = cone.getSine();
        // The half angle is derived from the cone's sine alone and returned in radians.
        angle = AngleUV.fromSine(sin);
        halfAngle = angle.getRadians();
      }
      else
      {
        // -1.0 marks an invalid object or a face that is not conical.
        halfAngle = -1.0;
      }
      return halfAngle;
    }

    public virtual bool get_IsExpanding()
    {
      ConeXYZ cone;
      double sin_;
      double cos_;
      bool result;
      if((isObjectValid())&&(getFace().isConical() == true))
      {
        cone = getFace().getCone();
        sin_ = cone.getSine();
        cos_ = cone.getCosine();
        // Expanding means sine and cosine share a sign: sine 0.5 with cosine 0.866 gives 0.433 and
        // true, cosine -0.866 gives false, and a zero in either gives false.
        result = sin_ * cos_ > 0 ? true : false;
      }
      else
      {
        result = false;
      }
      return result;
    }
    
    [JavaFlags(32898)]
    [NonSerialized]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private object _ncw_obj;

    [JavaFlags(32769)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override object getNETCallableWrapper()
    {
      // Created on first request and reused afterwards.
      if (_ncw_obj == null)
      {
        _ncw_obj = new RenvonixConicalSurface_NCW(this);
      }
      return _ncw_obj;
    }

      /// <summary>
      /// Interface properties, including the inherited SurfaceType, forward to the get_ methods so
      /// both access styles run the same code.
      /// </summary>
      ValreVo.IADVector ValreVo.IADCone.Axis { get { return get_Axis(); } }
      ValreVo.IADPoint ValreVo.IADCone.BasePoint { get { return get_BasePoint(); } }
      double ValreVo.IADCone.HalfAngle { get { return get_HalfAngle(); } }
      bool ValreVo.IADCone.IsExpanding { get { return get_IsExpanding(); } }
      double ValreVo.IADCone.Radius { get { return get_Radius(); } }
      ValreVo.ADGeometryType ValreVo.IADSurface.SurfaceType { get { return get_SurfaceType(); } }
  }
}

/*
 * Exposes a decomposed transform to COM clients as read-only scale, shear, translation,
 * rotation-angle and rotation-axis values. Each getter reads the matching field of the wrapped
 * TransformXYZ.DecomposedTransformData on every call, and the explicit interface properties at the
 * end forward to those getters. getNETCallableWrapper creates a DecomposedTransformData_NCW for
 * this object the first time it is asked and returns that same wrapper afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using com.ms.com;
using com.ms.vjsharp.cor;
using ValreVo;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.ms.vjsharp.com;

namespace com.renvonix.automation
{

[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
public class DecomposedTransformData : IUnknown, IDecomposedTransformData, ICOMAccessable
{
	/// <exclude />
	public DecomposedTransformData(TransformXYZ.DecomposedTransformData data)
	{
		// The reference is kept as given and no getter checks it. A null argument therefore makes
		// every value getter throw when called.
		this.data = data;
	}
	
	public virtual double get_ScaleX()
	{
		return data.scaleX;
	}
	
	public virtual double get_ScaleY()
	{
		return data.scaleY;
	}
	
	public virtual double get_ScaleZ()
	{
		return data.scaleZ;
	}
	
	public virtual double get_ShearXY()
	{
		return data.shearXY;
	}
	
	public virtual double get_ShearYZ()
	{
		return data.shearYZ;
	}
	
	public virtual double get_ShearZX()
	{
		return data.shearZX;
	}
	
	public virtual double get_TranslateX()
	{
		return data.translateX;
	}
	
	public virtual double get_TranslateY()
	{
		return data.translateY;
	}
	
	public virtual double get_TranslateZ()
	{
		return data.translateZ;
	}
	
	/// <summary>
	/// RotateX, RotateY and RotateZ, and the axis-angle pair from RotateVector and RotateAngle, are
	/// read from separate fields. This class does not convert between them.
	/// </summary>
	public virtual double get_RotateX()
	{
		return data.rotateX;
	}
	
	public virtual double get_RotateY()
	{
		return data.rotateY;
	}
	
	public virtual double get_RotateZ()
	{
		return data.rotateZ;
	}
	
	public virtual IADVector get_RotateVector()
	{
		// A new RenvonixVector is built around the rotation axis on each call, so two calls return
		// distinct objects.
		return new RenvonixVector(data.rotationAxis);
	}
	
	public virtual double get_RotateAngle()
	{
		return data.rotationAngle;
	}
	
	/// <exclude />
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

	/// <exclude />
	[NonSerialized]
	[JavaFlags(32898)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	private System.Object _ncw_obj;
	private TransformXYZ.DecomposedTransformData data;
	
	/// <exclude />
	[JavaFlags(32769)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual System.Object getNETCallableWrapper()
	{
		// The first call builds the wrapper and caches it in _ncw_obj, so later calls return the
		// same instance.
		if (_ncw_obj == null)
		{
			_ncw_obj = new com.renvonix.automation.DecomposedTransformData_NCW(this);
		}
		
		return _ncw_obj;
	}
	double ValreVo.IDecomposedTransformData.RotateAngle { get { return get_RotateAngle(); } }
	ValreVo.IADVector ValreVo.IDecomposedTransformData.RotateVector { get { return get_RotateVector(); } }
	double ValreVo.IDecomposedTransformData.RotateX { get { return get_RotateX(); } }
	double ValreVo.IDecomposedTransformData.RotateY { get { return get_RotateY(); } }
	double ValreVo.IDecomposedTransformData.RotateZ { get { return get_RotateZ(); } }
	double ValreVo.IDecomposedTransformData.ScaleX { get { return get_ScaleX(); } }
	double ValreVo.IDecomposedTransformData.ScaleY { get { return get_ScaleY(); } }
	double ValreVo.IDecomposedTransformData.ScaleZ { get { return get_ScaleZ(); } }
	double ValreVo.IDecomposedTransformData.ShearXY { get { return get_ShearXY(); } }
	double ValreVo.IDecomposedTransformData.ShearYZ { get { return get_ShearYZ(); } }
	double ValreVo.IDecomposedTransformData.ShearZX { get { return get_ShearZX(); } }
	double ValreVo.IDecomposedTransformData.TranslateX { get { return get_TranslateX(); } }
	double ValreVo.IDecomposedTransformData.TranslateY { get { return get_TranslateY(); } }
	double ValreVo.IDecomposedTransformData.TranslateZ { get { return get_TranslateZ(); } }
} // end of class

}

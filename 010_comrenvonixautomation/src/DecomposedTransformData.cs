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
		this.data = data;
	}
	
	public virtual double get_ScaleX()
	{
		double ScaleX = data.scaleX;
		return ScaleX;
	}
	
	public virtual double get_ScaleY()
	{
		double ScaleY = data.scaleY;
		return ScaleY;
	}
	
	public virtual double get_ScaleZ()
	{
		double ScaleZ = data.scaleZ;
		return ScaleZ;
	}
	
	public virtual double get_ShearXY()
	{
		double ShearXY = data.shearXY;
		return ShearXY;
	}
	
	public virtual double get_ShearYZ()
	{
		double ShearYZ = data.shearYZ;
		return ShearYZ;
	}
	
	public virtual double get_ShearZX()
	{
		double ShearZX = data.shearZX;
		return ShearZX;
	}
	
	public virtual double get_TranslateX()
	{
		double TranslateX = data.translateX;
		return TranslateX;
	}
	
	public virtual double get_TranslateY()
	{
		double TranslateY = data.translateY;
		return TranslateY;
	}
	
	public virtual double get_TranslateZ()
	{
		double TranslateZ = data.translateZ;
		return TranslateZ;
	}
	
	public virtual double get_RotateX()
	{
		double RotateX = data.rotateX;
		return RotateX;
	}
	
	public virtual double get_RotateY()
	{
		double RotateY = data.rotateY;
		return RotateY;
	}
	
	public virtual double get_RotateZ()
	{
		double RotateZ = data.rotateZ;
		return RotateZ;
	}
	
	public virtual IADVector get_RotateVector()
	{
		IADVector RotateVector = new RenvonixVector(data.rotationAxis);
		return RotateVector;
	}
	
	public virtual double get_RotateAngle()
	{
		double RotateAngle = data.rotationAngle;
		return RotateAngle;
	}
	
	/// <exclude />
	public virtual System.Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		System.Object clone = base.MemberwiseClone();
		return clone;
	}
	
	/// <exclude />
	public override System.String ToString()
	{
		System.String jlo_toString = ObjectImpl.jloToString(this);
		return jlo_toString;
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

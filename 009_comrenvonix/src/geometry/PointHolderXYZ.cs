namespace com.renvonix.geometry
{
	using System;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/IPointHolderXYZ;")]
	public class PointHolderXYZ:IPointHolderXYZ
	{
		private PointXYZ point;
		
		public PointHolderXYZ(PointXYZ point)
		{
			this.point = point;
		}
		
		public virtual void  setPoint(PointXYZ point)
		{
			this.point = point;
		}
		
		public virtual PointXYZ getPoint()
		{
			return point;
		}
		
		/// <summary>
		/// A holder with a null point is left untouched. Otherwise the point is replaced with the
		/// transformed result.
		/// </summary>
		public virtual void  applyTransformToHolder(TransformXYZ transform)
		{
			if (point != null)
			{
				point = transform.transform(point);
			}
		}
		
		/// <summary> Creates a new copy of this object.
		/// 
		/// </summary>
		/// <returns> the clone
		/// 
		/// </returns>
		/// <exception cref=" java.lang.CloneNotSupportedException ">
		/// 
		/// </exception>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary> Convert this PointHolderXYZ object to string
		/// </summary>
		/// <returns> String form of this PointHolderXYZ object
		/// 
		/// </returns>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String retv = ObjectImpl.jloToString(this);
			
			return retv;
		}
	}
}

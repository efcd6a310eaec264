/*
 * Bundles a parameter value, a PointXYZ, a reference figure and a flag marking that parameter as
 * fixed into one record. The constructor sets all four fields and nothing here assigns them again,
 * so the getters only hand back what was passed in.
 */
using System;
using com.renvonix.constraint.server;


namespace com.renvonix.constraint.server
{
	
	/// <summary> Abbreviation for interal use.
	/// 
	/// </summary>
	public sealed class HelpDataXYZHelper
	{
		
		
		private double parameter;
		
		private com.renvonix.geometry.PointXYZ point;
		
		private com.renvonix.constraint.IReferenceFigureXYZ referenceFigure;
		
		private bool fixedParameter;
		
		public HelpDataXYZHelper(double parameter, com.renvonix.geometry.PointXYZ point, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure, bool fixedParameter)
		{
			
			this.parameter = parameter;
			this.point = point;
			this.referenceFigure = referenceFigure;
			this.fixedParameter = fixedParameter;
		}
		
		public double getParameter()
		{
			
			return parameter;
		}
		
		public com.renvonix.geometry.PointXYZ getPoint()
		{
			return point;
		}
		public bool getParameterFixed()
		{
			return fixedParameter;
		}
		public com.renvonix.constraint.IReferenceFigureXYZ getReferenceFigure()
		{
			return referenceFigure;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			// This call runs first and its return value is dropped, so the copy returned is the
			// shallow one from base.MemberwiseClone. The attribute above declares
			// CloneNotSupportedException.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			
			{
				return base.MemberwiseClone();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

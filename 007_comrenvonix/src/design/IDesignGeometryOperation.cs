/*
 * Geometry operation that names and returns its reference geometry.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesignGeometryOperation : IDesignOperation
	{
		void setGeometryName(System.String name);
		
		IDesignReferenceGeometry getGeometry();
	}
}

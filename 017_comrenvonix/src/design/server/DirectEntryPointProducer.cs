/*
 * Builds a fixed point from three double parameters given in X, Y, Z order. Each getter narrows
 * its stored parameter through the Orb singleton and casts it to DoubleParameter.
 * calculateGeometry reads the current values on every call, so the point follows later changes to
 * the parameters. getCoordinates and getParameters return the same three parameters in the same
 * order.
 */
using System;
using com;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server{[Serializable]
public class DirectEntryPointProducer : ReferenceGeometryProducer, IDirectEntryPointProducer
{
	private IDoubleParameter xParameter;
	private IDoubleParameter yParameter;
	private IDoubleParameter zParameter;
	/// <summary>
	/// Only the first three entries are read, as X, Y and Z. An array with fewer than three entries
	/// throws IndexOutOfRangeException.
	/// </summary>
	public DirectEntryPointProducer(IDoubleParameter[] coordinates)
		: base()
	{
		xParameter = coordinates[0];
		yParameter = coordinates[1];
		zParameter = coordinates[2];
	}

	public override IGeometryXYZ calculateGeometry()
	{
		// With values 1.5, 0 and -2 the result is the point (1.5, 0, -2).
		return new PointXYZ(getXParameter().getDoubleValue(), getYParameter().getDoubleValue(), getZParameter().getDoubleValue());
	}

	public override string getAttributeName()
	{
		return "_DirectEntryPointProducer";
	}

	public virtual IDoubleParameter[] getCoordinates()
	{
		int length = 3;
		if (length >= 0)
		{
			DoubleParameter[] coordinates = new DoubleParameter[length];
			coordinates[0] = getXParameter();
			coordinates[1] = getYParameter();
			coordinates[2] = getZParameter();
			return coordinates;
		}
		throw new NegativeArraySizeException();
	}

	/// <summary>
	/// Wraps the X, Y, Z parameters from getCoordinates into a sequence, keeping that order.
	/// </summary>
	public override Sequence getParameters()
	{
		return new Array(getCoordinates());
	}

	public virtual DoubleParameter getXParameter()
	{
		return (DoubleParameter)(object)Orb.getSingleton().narrow(xParameter);
	}

	public virtual DoubleParameter getYParameter()
	{
		return (DoubleParameter)(object)Orb.getSingleton().narrow(yParameter);
	}

	public virtual DoubleParameter getZParameter()
	{
		return (DoubleParameter)(object)Orb.getSingleton().narrow(zParameter);
	}
}
}

/*
 * Wraps a plane-based dimension (a DimensionUV on a PlaneXYZ) as a design dimension bound to a
 * parameter. The constructor narrows the parameter through the Orb and gives it a new GUID from
 * the OS adapter only when it has none. getGuid then reports that parameter's GUID. copy
 * duplicates the dimension but shares the same plane and parameter, so both instances report the
 * same GUID.
 */
using System;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.parametrics.server;
using com.renvonix.constraint.server;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.security;
using com.renvonix.parametrics;
using com.renvonix.executive;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.design.server;


namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/design/IDesignDimension;")]
	public sealed class DesignDimension : DimensionXYZ, IDesignDimension
	{
		public DesignDimension(DimensionUV dimension, PlaneXYZ plane, IParameter parameter) : base(dimension, plane, parameter)
		{
			Parameter designParameter = (Parameter)Orb.getSingleton().narrow(parameter);
			// A parameter that narrows to null, or already has a GUID, is left unchanged, so an
			// existing identity survives copying.
			if (null != designParameter && null == designParameter.getGuid())
			{
				designParameter.setGuid(OSAdapter.getSingleton().createNewGuid());
			}
		}

		public DesignDimension copy()
		{
			return new DesignDimension(getDimension().copy(), getPlane(), getParameter());
		}

		[JavaFlags(17)]
		public com.renvonix.utils.Guid getGuid()
		{
			// Returns null rather than failing when no parameter is attached.
			return (null == getParameter() ? null : getParameter().getGuid());
		}

		/// <summary>
		/// The empty body means the base class's plane update does nothing for design dimensions.
		/// </summary>
		[JavaFlags(4)]
		public override void updatePlane()
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

using System;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.inventor;
using com.renvonix.inventorhost;
using com.renvonix.constraint;
using com.renvonix.parametrics.server;
using com.renvonix.constraint.server;
using com.renvonix.net;
using com.renvonix.@object;
using com.renvonix.os;
using com.renvonix.robot;
using com.renvonix.valrevopress;
using com.renvonix.marketing;
using com.renvonix.appgallery;
using com.renvonix.daisy;
using com.renvonix.parts;
using com.renvonix.asset;
using com.renvonix.client;
using com.renvonix.protocol;
using com.renvonix.security;
using com.renvonix.identity;
using com.renvonix.parametrics;
using com.renvonix.executive;
using com.renvonix.interapp;
using com.renvonix.context;
using com.renvonix.utils;
using com.renvonix.composite;
using com.renvonix.design;
using com.renvonix.partstudio;
using com.renvonix.assembly;
using com.renvonix.partstudio.ops;
using com.renvonix.drawing.ansi;
using com.renvonix.drawing.handlers;
using com.renvonix.partstudio.userprefs;
using com.renvonix.parametrics.pardata;
using com.renvonix.parametrics.drawing;
using com.renvonix.engineering;
using com.renvonix.constraint.direct;
using com.renvonix.drawing;
using com.renvonix.parametrics.partstudio;
using com.renvonix.parametrics.assembly;
using com.renvonix.plandx.@object;
using com.renvonix.analysis;
using com.renvonix.crm;
using com.renvonix.design.server;
using com.renvonix.fnchandlers;
using com.renvonix.mathdesigner;
using com.renvonix.navframewrk;
using com.renvonix.ops;
using com.renvonix.toolbar;
using com.renvonix.query;
using com.renvonix.network;


namespace com.renvonix.design.server
{
	/// <summary>
	/// A dimension in 3D space built from a 2D dimension and the plane it lies on, whose driving
	/// parameter is tagged with a unique id so the dimension can be identified across copies.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IDesignDimension;")]
	public sealed class DesignDimension : DimensionXYZ, IDesignDimension
	{
		public DesignDimension(DimensionUV dimension, PlaneXYZ plane, IParameter parameter) : base(dimension, plane, parameter)
		{
			Parameter designParameter = (Parameter)Orb.getSingleton().narrow(parameter);
			// Only a parameter that has no id yet gets one, so an existing id is kept and the
			// constructor can run again on the same parameter without changing it.
			if (null != designParameter && null == designParameter.getGuid())
			{
				designParameter.setGuid(OSAdapter.getSingleton().createNewGuid());
			}
		}

		public DesignDimension copy()
		{
			// Only the 2D dimension is copied; the plane and the parameter are shared with the
			// original, so the copy keeps the same id as the original.
			DesignDimension newDimension = new DesignDimension(getDimension().copy(), getPlane(), getParameter());
			return newDimension;
		}

		[JavaFlags(17)]
		public com.renvonix.utils.Guid getGuid()
		{
			// Without a parameter there is no id, so callers must expect null.
			return (null == getParameter() ? null : getParameter().getGuid());
		}

		/// <summary>
		/// Left empty so the plane given at construction is kept as it is.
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
			object var_object = base.MemberwiseClone();
			return var_object;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			string returnValue = ObjectImpl.jloToString(this);
			return returnValue;
		}
	}
}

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
using com.fenvovio.jgl;


namespace com.renvonix.design.server
{
	/// <summary>
	/// Dispatches a design object to the part or the assembly handler, for use with the library's
	/// unary-function algorithms.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public abstract class DesignFunction : UnaryFunction
	{
		[JavaFlags(17)]
		public object execute(object @object)
		{
			// The part check comes first, so an object that is both a part and an assembly goes to
			// partExecute only. Any other object calls neither handler.
			if (@object is DesignPart)
			{
				partExecute((DesignPart)@object);
			}
			else
			{
				if (@object is DesignAssembly)
				{
					assemblyExecute((DesignAssembly)@object);
				}
			}
			// Runs on every call, whatever type was passed in and whichever handler ran.
			ErrorHandling.errorFound();
			// The argument is returned unchanged, so the result of a handler is never passed back
			// to the caller.
			object var_object = @object;
			return var_object;
		}

		public abstract void assemblyExecute(DesignAssembly assembly);

		public abstract void partExecute(DesignPart part);

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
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

		public DesignFunction() : base()
		{
		}
	}
}

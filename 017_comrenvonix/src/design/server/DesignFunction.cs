/*
 * Lets a jgl UnaryFunction be applied to design objects by dispatching on their runtime type.
 * execute sends a DesignPart to partExecute and a DesignAssembly to assemblyExecute, and
 * subclasses supply both.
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
using com.fenvovio.jgl;


namespace com.renvonix.design.server
{
	[Serializable]
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public abstract class DesignFunction : UnaryFunction
	{
		/// <summary>
		/// Any other object, including null, reaches neither method. In every case
		/// ErrorHandling.errorFound() is then called and the same object is returned unchanged.
		/// DesignPart is tested first, so it takes precedence in the dispatch.
		/// </summary>
		[JavaFlags(17)]
		public object execute(object @object)
		{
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
			ErrorHandling.errorFound();
			return @object;
		}

		public abstract void assemblyExecute(DesignAssembly assembly);

		public abstract void partExecute(DesignPart part);

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		public DesignFunction() : base()
		{
		}
	}
}

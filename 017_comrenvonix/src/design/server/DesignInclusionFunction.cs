/*
 * Adapts an action on a DesignInclusion to the generic UnaryFunction interface. execute casts its
 * argument to DesignInclusion, passes it to the subclass's executeInclusion, and returns the same
 * object unchanged.
 */
namespace com.renvonix.design.server
{
	using System;
	[Serializable][com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]public abstract class DesignInclusionFunction : com.fenvovio.jgl.UnaryFunction
	{
		public abstract void  executeInclusion(DesignInclusion inclusion);
		[com.ms.vjsharp.cor.JavaFlags(17)]public object execute(object @object)
		{
			// An argument that is not a DesignInclusion fails at this cast, before
			// executeInclusion runs.
			executeInclusion((DesignInclusion) @object);
			object result;
			result = @object;
			return result;
		}
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(4227077)]public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object result;
			result = base.MemberwiseClone();
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]public override System.String ToString()
		{
			System.String result;
			result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}

/*
 * Holds the one Variable every kind of equation term refers to; subclasses such as the linear term
 * add their own data on top and read it back through getVariable, since the field is private and
 * set only by the constructor.
 */
using System;
using com.renvonix.constraint.server;


namespace com.renvonix.constraint.server
{
	public abstract class EquationTerm
	{
		
		
		private com.renvonix.constraint.server.Variable variable;
		
		public EquationTerm(com.renvonix.constraint.server.Variable variable)
		{
			this.variable = variable;
		}
		
		public virtual com.renvonix.constraint.server.Variable getVariable()
		{
			return variable;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			
			{
				return base.MemberwiseClone();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			// Text comes from the ObjectImpl.jloToString helper rather than from the default .NET
			// object text.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

/*
 * Two nested UnaryFunction classes let EditCommandMap turn a DesignEditor into a new editing
 * command. Each one's execute passes the editor to one EngineeringCommandFactory method with false
 * as the second argument: one builds a sketch hole command, the other sketch text. Each keeps the
 * owning EditCommandMap it was constructed with and holds no other state, so execute leaves the
 * instance unchanged between calls.
 */
namespace com.renvonix.design.app
{
	using System;

	public partial class EditCommandMap : ViewCommandMap
	{
		[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class NewSketchHoleDoubleDFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private EditCommandMap commandMap;
			/// <summary>
			/// Casts the argument to DesignEditor, so an object of any other type throws
			/// InvalidCastException. It returns whatever
			/// EngineeringCommandFactory.newSketchHoleDoubleD builds for that editor with false as
			/// the flag.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				System.Object result = null;
				result = com.renvonix.engineering.app.EngineeringCommandFactory.newSketchHoleDoubleD((com.renvonix.design.app.DesignEditor) @object, false);
				return result;
			}
			public NewSketchHoleDoubleDFunction(EditCommandMap objParent)
			{
				this.commandMap = objParent;
                if (objParent == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(objParent);
                }
			}
			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual version that calls
			/// ObjectImpl.clone on this instance before it takes the shallow copy. The attribute
			/// lists CloneNotSupportedException.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object result = null;
				result = base.MemberwiseClone();
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String result = null;
				result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return result;
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class NewSketchTextFunction : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private EditCommandMap commandMap;
			/// <summary>
			/// Same cast and false flag as the hole function, but returns the result of
			/// EngineeringCommandFactory.newSketchText.
			/// </summary>
			public virtual System.Object execute(System.Object @object)
			{
				System.Object result = null;
				result = com.renvonix.engineering.app.EngineeringCommandFactory.newSketchText((com.renvonix.design.app.DesignEditor) @object, false);
				return result;
			}
			public NewSketchTextFunction(EditCommandMap objParent)
			{
				this.commandMap = objParent;
                if (objParent == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(objParent);
                }
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object result = null;
				result = base.MemberwiseClone();
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String result = null;
				result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return result;
			}
		}
	}
}

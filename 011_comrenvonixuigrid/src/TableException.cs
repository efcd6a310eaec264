namespace com.renvonix.ui.grid
{
	using System;
	
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	/// <summary> Exception used within the table package</summary>
	/// <seealso cref="Table">
	/// </seealso>
	/// <seealso cref="IntInfo">
	/// </seealso>
	/// <seealso cref="DoubleInfo">
	/// </seealso>
	/// <seealso cref="StringInfo">
	/// </seealso>
	/// <seealso cref="BooleanInfo">
	/// </seealso>
	/// <seealso cref="FieldInfo">
	/// </seealso>
	/// <seealso cref="Record">
	/// </seealso>
	/// <seealso cref="Fields">
	/// </seealso>
	public sealed class TableException
	{
		/// <summary>
		/// Builds and returns the exception; the caller has to throw it.
		/// </summary>
		[JavaFlags(12)]
		public static java.lang.RuntimeException invalidFieldException(string fieldName)
		{
			return new java.lang.RuntimeException(new java.lang.StringBuffer().append("TableException ").append(fieldName).append(" is an invalid field - check to see if the field or getter/setter method is public, or check the spelling or case").ToString());
		}
		
		
		[JavaFlags(12)]
		public static java.lang.RuntimeException recordCreationException()
		{
			// newInstance needs a public constructor with no arguments on the record class.
			return new java.lang.RuntimeException("The objects the table holds must have an empty constructor for loading functionality");
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new object MemberwiseClone()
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

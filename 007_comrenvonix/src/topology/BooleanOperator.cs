/*
 * Three boolean operators (intersection, subtraction and union), each a shared instance built once
 * in the static constructor from an operation code defined on IBooleanOperator. The constructor is
 * private, so no other instances are built here. Equals and GetHashCode compare the code rather
 * than identity, so a deserialized copy still equals its static counterpart.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
namespace com.renvonix.topology
{
	
	
	[Serializable, JavaInterfaces("1;com/renvonix/topology/IBooleanOperator;")]
public sealed class BooleanOperator:IBooleanOperator
	{
		public static BooleanOperator INTERSECTION_OPERATOR;
		public static BooleanOperator SUBTRACTION_OPERATOR;
		public static BooleanOperator UNION_OPERATOR;
		/// <summary>
		/// The operation code is the only basis of equality and of the hash value.
		/// </summary>
		public readonly int operationCode;

		static BooleanOperator()
		{
			INTERSECTION_OPERATOR = new BooleanOperator(IBooleanOperator.INTERSECTION_OPERATION_CODE);
			SUBTRACTION_OPERATOR = new BooleanOperator(IBooleanOperator.SUBTRACTION_OPERATION_CODE);
			UNION_OPERATOR = new BooleanOperator(IBooleanOperator.UNION_OPERATION_CODE);
		}

		private BooleanOperator(int operationCode)
		{
			
			this.operationCode = operationCode;
		}

		public  override bool Equals(System.Object @object)
		{
            bool tempAux;
			if (!(@object is BooleanOperator) || operationCode != ((BooleanOperator) @object).operationCode)
			{
				tempAux = false;
			}
			else
			{
				tempAux = true;
			}
			return tempAux;
		}
		
		public  override int GetHashCode()
		{
			return operationCode;
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

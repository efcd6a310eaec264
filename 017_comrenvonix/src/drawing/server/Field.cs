/*
 * Holds a field attribute and its value as a mutable pair, set and read through plain accessors,
 * with a MemberwiseClone that copies both references.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.drawing.server
{
	public class Field
	{
		private FieldAttribute fieldAttribute;

		private Value value;

		public Field()
		{
		}

		public virtual FieldAttribute getFieldAttribute()
		{
			return this.fieldAttribute;
		}

		public virtual Value getValue()
		{
			return this.value;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// base.MemberwiseClone copies only the references, so the clone and the original share
			// the same attribute and value objects.
			return (Field)base.MemberwiseClone();
		}

		public virtual void setFieldAttribute(FieldAttribute fieldAttribute)
		{
			this.fieldAttribute = fieldAttribute;
		}

		public virtual void setValue(Value value)
		{
			this.value = value;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

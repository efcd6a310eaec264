/*
 * Reads, writes and compares one String-typed member of a record's object, either through getter
 * and setter methods or directly as a field, as isMethod decides. get must run on both records
 * before compare, because compare reads only the cached stringValue. The sort direction comes from
 * the inherited order, by which each nonzero result is multiplied.
 */
using System;

namespace com.renvonix.ui.grid
{
	
	/// <summary> This class is used to get or set information about a string property of a
	/// java bean.
	/// </summary>
	public class StringInfo:FieldInfo
	{
		private bool ignoreCase;
		
		public StringInfo(java.lang.Class recordType, java.lang.reflect.Field field, java.lang.reflect.Method method, int fieldNum):base(recordType, field, method, fieldNum)
		{
			ignoreCase = false;
		}
		
		public override java.lang.Class getFieldType()
		{
			return java.lang.Class.FromType(typeof(System.String));
		}
		
		public override void  get(Record rec)
		{
			rec.fieldType = java.lang.Class.FromType(typeof(System.String));
			try
			{
				if (isMethod())
				{
					// Passing null to invoke calls the getter with no arguments.
					rec.stringValue = (System.String) getMethod.invoke(rec.obj, null);
				}
				else
				{
					rec.stringValue = (System.String) field.get(rec.obj);
				}
			}
			catch (java.lang.IllegalAccessException)
			{
			}
			catch (java.lang.reflect.InvocationTargetException)
			{
			}
		}
		
		public override void  set(Record rec, System.String text)
		{
			try
			{
				if (isMethod())
				{
					java.lang.reflect.Method m = setMethod;
					System.Object target = rec.obj;
					// The setter receives the text as its single argument.
					System.Object[] args = new System.Object[1];
					args[0] = text;
					m.invoke(target, args);
				}
				else
				{
					field.set(rec.obj, text);
				}
			}
			catch (java.lang.IllegalAccessException)
			{
			}
			catch (java.lang.reflect.InvocationTargetException)
			{
			}
		}
		
		public override int compare(Record a, Record b)
		{
			// String == compares by value, so equal texts and two nulls both give 0.
			if (a.stringValue == b.stringValue)
				return 0;
			else if (a.stringValue == null)
				return - order;
			else if (b.stringValue == null)
				return order;
			else if (ignoreCase)
				return compareIgnoreCase(a.stringValue, b.stringValue) * order;
			else
				return System.String.CompareOrdinal(a.stringValue, b.stringValue) * order;
		}
		
		public override System.String toString(FieldValue fv)
		{
			return fv.stringValue;
		}
		
		public virtual bool getIgnoreCase()
		{
			return ignoreCase;
		}
		
		public virtual void  setIgnoreCase(bool value)
		{
			ignoreCase = value;
		}
		
		
		private int compareIgnoreCase(System.String a, System.String b)
		{
			// Texts equal apart from case return 0 early, before the loop.
			if (System.String.Equals(a, b, StringComparison.OrdinalIgnoreCase))
				return 0;
			
			int len = System.Math.Min(a.Length, b.Length);
			for (int i = 0; i < len; ++i)
			{
				// For "Apple" and "cat", 'a' minus 'c' gives -2, so "Apple" ranks first.
				int diff = java.lang.Character.toLowerCase(a[i]) - java.lang.Character.toLowerCase(b[i]);
				if (diff != 0)
					return diff;
			}
			return b.Length - a.Length;
		}
	}
}

/*
 * Boolean field accessor for grid records: get reads through the getter when isMethod() is true,
 * otherwise through the reflected field, into rec.booleanValue; set parses text and writes it the
 * same two ways; compare and toString use the stored booleanValue.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class BooleanInfo : FieldInfo
	{

		public BooleanInfo(java.lang.Class recordType, java.lang.reflect.Field field, java.lang.reflect.Method method, int fieldNum)
			: base(recordType, field, method, fieldNum)
		{
		}

		public override java.lang.Class getFieldType()
		{
			return java.lang.Boolean.TYPE;
		}

		public override void  get(Record rec)
		{
			rec.fieldType = java.lang.Boolean.TYPE;
			java.lang.IllegalAccessException e;
			java.lang.reflect.InvocationTargetException i;
			try
			{
				if(isMethod())
					rec.booleanValue = ((java.lang.Boolean) getMethod.invoke(rec.obj, null)).booleanValue();
				else
					rec.booleanValue = field.getBoolean(rec.obj);
			}
			catch(java.lang.IllegalAccessException _e)
			{
				e = _e;
			}
			catch(java.lang.reflect.InvocationTargetException _i)
			{
				i = _i;
			}
		} // get

		public override void  set(Record rec, System.String text)
		{
			java.lang.Boolean b;
			java.lang.IllegalAccessException e;
			java.lang.reflect.InvocationTargetException ex;
			try
			{
				// Java's Boolean(String) gives true only for "true" in any letter case; any other
				// text, null included, gives false.
				b = new java.lang.Boolean(text);
				if(isMethod())
				{
					setMethod.invoke(rec.obj, new System.Object[]{b});
				} // if
				else
					field.setBoolean(rec.obj, b.booleanValue()); // if not, use reflect field
			} // try
			catch(java.lang.IllegalAccessException _e)
			{
				e = _e;
			} // catch
			catch(java.lang.reflect.InvocationTargetException _ex)
			{
				ex = _ex;
			} // catch
		} // set

		public override int compare(Record a, Record b)
		{
			// Equal values give 0; otherwise a false left side gives -order and a true one order,
			// so with order 1, false sorts before true.
			return (a.booleanValue == b.booleanValue)?0:(!a.booleanValue)?-order:order;
		} // compare

		public override System.String toString(FieldValue fv)
		{
			return new java.lang.Boolean(fv.booleanValue).ToString();
		} // toString

	} // com.renvonix.ui.grid.BooleanInfo
} // end of namespace com.renvonix.ui.grid

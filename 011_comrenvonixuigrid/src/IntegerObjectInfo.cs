/*
 * Handles an Integer member that may be null, storing null as int.MaxValue in the Record's
 * intValue so sorting and display work from one int. get presets that value, set turns null or
 * empty text into null, compare ranks it above every other value, and toString turns it back into
 * null.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;
using java.lang.reflect;


namespace com.renvonix.ui.grid
{


    /**
     * FieldInfo for int fields either with Integer type or an int type whose value
     * is int.MaxValue for a null value.
     */
    public class IntegerObjectInfo: FieldInfo
    {
        public IntegerObjectInfo(Class recordType, java.lang.reflect.Field field, 
            java.lang.reflect.Method method, int fieldNum) : base(recordType, field, method, fieldNum)
        {
        }
        public override Class  getFieldType()
        {
            return Class.FromType(typeof(Integer));
        }
        public override void  get(Record rec)
        {
            rec.fieldType = Class.FromType(typeof(Integer));
            try
            {
                // Set before reading so that a null result or a caught exception leaves
                // int.MaxValue rather than a stale value.
                rec.intValue = int.MaxValue;
                java.lang.Integer tmp;
                if (isMethod())
                {
                    tmp = (Integer) getMethod.invoke(rec.obj, null);
                }
                else
                {
                    tmp = (Integer) field.get(rec.obj);
                }
                if (tmp != null)
                {
                    rec.intValue = tmp.intValue();
                }
            }
            catch (IllegalAccessException e)
            {
            }
            catch (InvocationTargetException e)
            {
            }
        }
        public override void  set(Record rec, String text)
        {
            try
            {
                Integer value = null;
                // Empty text stores null instead of being parsed; other non-numeric text throws
                // NumberFormatException from the constructor.
                if (text != null && ! text.Equals(""))
                {
                    value = new Integer(text);
                }
                if (isMethod())
                {
                    setMethod.invoke(rec.obj, new Object[]{value});
                }
                else
                {
                    field.set(rec.obj, value);
                }
            }
            catch (IllegalAccessException e)
            {
            }
            catch (InvocationTargetException e)
            {
            }
        }
        public override int compare(Record a, Record b)
        {
            // Comparing instead of subtracting keeps the result in -1..1 and cannot wrap when
            // int.MaxValue meets a negative value; with order 1, nulls sort last.
            return ((a.intValue < b.intValue)? - 1: ((a.intValue > b.intValue)? 1: 0)) * order;
        }
        public override String toString(FieldValue fv)
        {
            // A real value equal to int.MaxValue also displays as null.
            if (fv.intValue == int.MaxValue)
            {
                return null;
            }
            return Integer.toString(fv.intValue);
        }
    }

}

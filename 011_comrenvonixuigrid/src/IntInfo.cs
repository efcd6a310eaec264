/*
 * Reads and writes a primitive int member of a record object through reflection, using the getter
 * and setter when isMethod() is true and the field otherwise. get caches the value in the Record's
 * intValue, and compare and toString work only from that cached value.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;
using java.lang.reflect;


namespace com.renvonix.ui.grid
{


    /**
     * FieldInfo for int fields.
     */
    public class IntInfo: FieldInfo
    {	
        public IntInfo(Class recordType, java.lang.reflect.Field field, java.lang.reflect.Method method, int fieldNum) : base(recordType, field, method, fieldNum)
        {
        }
        public override Class  getFieldType()
        {
            return Integer.TYPE;
        }
        public override void  get(Record rec)
        {
            rec.fieldType = Integer.TYPE;
            try
            {
                if (isMethod())
                {
                    // The getter returns a boxed Integer, unboxed here; on either caught exception
                    // intValue keeps whatever it held before.
                    rec.intValue = ((java.lang.Integer) getMethod.invoke(rec.obj, null)).intValue();
                }
                else
                {
                    rec.intValue = field.getInt(rec.obj);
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
                if (isMethod())
                {
                    // Text that is not a valid int makes the Integer constructor throw
                    // NumberFormatException, which neither catch clause handles.
                    setMethod.invoke(rec.obj, new Object[]{new Integer(text)});
                }
                else
                {
                    field.setInt(rec.obj, Integer.parseInt(text));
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
            // Example: intValues 7 and 3 give 4, and the sign then follows order.
            return (a.intValue - b.intValue) * order;
        }
        public override String toString(FieldValue fv)
        {
            return Integer.toString(fv.intValue);
        }
    }

}

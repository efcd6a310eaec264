/*
 * Column descriptor for double-valued record members. It reads the value into a Record's
 * doubleValue slot, writes parsed text back through a field or setter, and orders two records by
 * their loaded values.
 */
using System;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;

namespace com.renvonix.ui.grid
{
	public class DoubleInfo : FieldInfo
	{
	    public DoubleInfo(java.lang.Class recordType, java.lang.reflect.Field  field, java.lang.reflect.Method  method, int fieldNum):
	    	  base(recordType, field, method, fieldNum)
	    {
	    }

	
	    public override java.lang.Class getFieldType()
	    {
	        return java.lang.Double.TYPE;
	    }

	    public override void  get(Record rec)
	    {
	        // The type is set before the read, so it is already in place if the read throws. A
	        // caught access or invocation failure leaves doubleValue as it was.
	        rec.fieldType = java.lang.Double.TYPE;
	        try
	        {
		        if (isMethod()) 
		        {
		          // The getter returns a boxed java.lang.Double, which is unboxed here.
		          rec.doubleValue = ((java.lang.Double)getMethod.invoke(rec.obj, null)).doubleValue();
		        } 
		        else 
		        {
		          rec.doubleValue = field.getDouble(rec.obj);
		        }
	        } 
	        catch (IllegalAccessException e) 
	        {
	        } 
	        catch (InvocationTargetException e) 
	        {
	        }
	    }

	    public override void  set(Record rec, string text)
	    {
	        try
	        {
	            // Text that does not parse raises NumberFormatException. Neither catch clause
	            // takes it, so it reaches the caller.
	            java.lang.Double value = new java.lang.Double(text);
                if (isMethod())
                {
                    System.Object target = rec.obj;
                    System.Object[] args = new System.Object[1];
                    args[0] = value;
                    setMethod.invoke(target, args);
                }
                else
                {
                    field.setDouble(rec.obj, value.doubleValue());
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
            // Both records must already be loaded by get. With order 1, a = 2.5 and b = 1.0 give
            // diff 1.5 and a result of 1; with order -1 the result is -1. A NaN diff fails both
            // tests and yields 0.
            double diff = a.doubleValue - b.doubleValue;
            return (diff > 0) ? order : ((diff < 0) ? -order : 0);
        }
	
	    public override string toString(FieldValue fv)
	    {
	        return java.lang.Double.toString(fv.doubleValue);
	    }
	}
}

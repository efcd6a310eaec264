/*
 * Abstract descriptor of one column taken from a record class, built from either a public field or
 * a get-prefixed method with an optional matching setter. Subclasses supply the typed read, write,
 * compare and text conversion. This base keeps the name, the ordinal, the reflection handles and a
 * sort direction. Entries whose source is unusable are marked invalid so that callers can drop
 * them.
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
	abstract public class FieldInfo : System.ICloneable, ICompareRecord 
	{
	    /// <summary>
	    /// False only when no field was given and the method does not look like a getter; name is
	    /// null in that case.
	    /// </summary>
	    public readonly bool valid;
	    
	    private readonly System.String name;
	    private readonly int fieldNum;
	    public readonly java.lang.reflect.Field field;
	    public readonly java.lang.reflect.Method getMethod;
	    public readonly java.lang.reflect.Method setMethod;
	    /// <summary>
	    /// Sort direction multiplier, 1 for ascending and -1 for descending. Subclasses return it
	    /// or its negation from compare.
	    /// </summary>
	    public int order = 1;
	
	    /**
	     * @return field type
	     */
	    abstract public java.lang.Class getFieldType();

	    /**
	     * Get field value
	     */
	    abstract public void get(Record rec); 

	    /**
	     * Set field value
	     */
	    abstract public void set(Record rec, System.String text); 
	    abstract public int compare(Record a, Record b);
	    abstract public System.String toString(FieldValue fv);
	
	    public FieldInfo(java.lang.Class recordType, java.lang.reflect.Field  field, java.lang.reflect.Method  method, int fieldNum)
	    {
	        this.fieldNum = fieldNum;
	        // A field takes precedence, so method is ignored whenever field is non-null.
	        if (field != null) 
	        {
		        this.name = StringEx.decapitalize(field.getName());
		        this.field = field;
		        this.getMethod = null;
		        this.setMethod = null;
		        this.valid = true;
	        } 
	        else
	        {
		        this.field = null;
		        if (FieldInfo.getGetMethod(method) != null)
		        {
		            // Strips the three-letter get prefix, so getPrice yields
		            // decapitalize("Price").
		            this.name = StringEx.decapitalize(StringImpl.substring(method.getName(), 3));
		            this.getMethod = method;
		            // The setter is searched among the public methods of the record type and stays
		            // null when none matches.
		            this.setMethod = FieldInfo.getSetMethod(recordType.getMethods(), method);
		            this.valid = true;
		        } 
		        else 
		        {
		            this.name = null;
		            this.getMethod = null;
		            this.setMethod = null;
		            this.valid = false;
		        }
	        }
	    }

	    static private java.lang.reflect.Method getGetMethod(java.lang.reflect.Method m)
	    {
	        System.String name = m.getName();
	        java.lang.reflect.Method result;
	        // The test is case-sensitive and needs the exact prefix get, at least one more
	        // character and no parameters. So get alone is rejected, and so is getItem(int).
	        if (StringImpl.length(name) > 3 && StringImpl.equals(StringImpl.substring(name, 0, 3), "get")
	                && m.getParameterTypes().Length == 0)
	        {
	            result = m;
	        } 
	        else
	        {
	            result = null;
	        }
	        return result;
	    }

	    static private java.lang.reflect.Method getSetMethod(java.lang.reflect.Method[] ms, java.lang.reflect.Method getMethod)
	    {
	        // Derives the setter name from the getter, so getPrice becomes setPrice. The first
	        // public method with that name whose single parameter type equals the getter's return
	        // type wins.
	        System.String name = "set" + StringImpl.substring(getMethod.getName(), 3);

            java.lang.reflect.Method result = null;
	        for (int i = 0; i < ms.Length; i++)
	        {
	          if (StringImpl.equals(ms[i].getName(), name)
	                && ms[i].getParameterTypes().Length == 1
	                && ms[i].getParameterTypes()[0] == getMethod.getReturnType())
	          {
	            result = ms[i];
	            break;
	          }
	        }
	        return result;
	    }

	    
    	/**
    	 * @return the true if the field is a method
	     */
	    public virtual bool isMethod()
	    {
	        // Method-based entries are exactly those built without a field.
	        return field == null;
	    }

	    public virtual bool getOrder()
	    {
	        // True means ascending, which is order 1.
	        return ( order == 1);
	    } 

	    public virtual void setOrder(bool value) 
	    {
	        // false stores -1; true stores 1.
	        order = !value ? -1 : 1;
		}

	    /**
    	 * @return field name lowercased
	     */
	    public virtual System.String getName() 
	    {
	        return name;
		}
	    
	    /**
    	 * @return the ordinal number of the field in the record
	     */
	    public virtual int getFieldNum()
	    {
	        return fieldNum;
	    }
	
	    public virtual object Clone()
	    {
	        // A shallow copy: the clone shares the reflection handles but gets its own order
	        // value.
	        return MemberwiseClone();
	    }

	    public virtual System.String toFullString(FieldValue fv)
	    {
	        // Defaults to the plain text form unless a subclass overrides it.
	        return toString(fv);
	    }
	
	    public virtual System.String toString(FieldValue fv, System.String formatString)
	    {
	        // The format string is ignored here; subclasses may use it.
	        return toString(fv);
	    }
	}
}

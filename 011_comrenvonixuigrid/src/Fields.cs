/*
 * Builds the column list of a table's record type and keeps a separate sort-priority list over the
 * same FieldInfo objects. The constructor asks the table for a FieldInfo for each public field,
 * then for each public method, and keeps only valid ones. sortedFields holds the primary sort
 * column at index 0, and hit, bringToTop and setTopFieldOrder rearrange it. storeFields and
 * restoreFields save and bring back that sequence.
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
	public class Fields
	{
	    /// <summary>
	    /// Columns in discovery order; each entry's getFieldNum equals its index.
	    /// </summary>
	    public FieldInfo[] fields;
	    /// <summary>
	    /// These are shallow array copies, so setOrder on an entry here also changes the same entry
	    /// in fields.
	    /// </summary>
	    private FieldInfo[] sortedFields;
	    private FieldInfo[] storedSortedFields;

	
	    /**
	     * Create a new instance in a way of extracting fields from a record 
	     * using both reflection and user-defined methods (like get*() and set*())
	     */
	    public Fields(Table table) 
	    {
	        java.lang.reflect.Field[] fields = table.recordType.getFields();
	        java.lang.reflect.Method[] methods = table.recordType.getMethods();
	
      		// Sized as an upper bound, while fieldNum counts only accepted entries so ordinals
      		// stay dense. Two accepted fields and five methods of which two are valid getters give
      		// seven slots, a final fieldNum of 4 and a trimmed array of four.
      		this.fields = new FieldInfo[fields.Length + methods.Length];
	        int fieldNum = 0;
	        for (int i = 0; i<fields.Length; i++) 
	        {
		        FieldInfo fieldInfo = table.createFieldInfo(fields[i].getType(), fields[i], null, fieldNum);
		        if (fieldInfo != null && fieldInfo.valid)
		        {
		            this.fields[fieldNum++] = fieldInfo;
		        }
	        }
	
	        for (int i = 0; i<methods.Length; i++) 
	        {
		        FieldInfo fieldInfo = table.createFieldInfo(methods[i].getReturnType(), null, methods[i], fieldNum);
		        if (fieldInfo != null && fieldInfo.valid)
		        {
		            this.fields[fieldNum++] = fieldInfo;
		        }
	        }
	        this.fields = (FieldInfo[])ArrayEx.redimension(this.fields, fieldNum);
	        sortedFields = (FieldInfo[]) this.fields.Clone();
	        storedSortedFields = (FieldInfo[]) this.fields.Clone();
	    }

	    public virtual void checkField(System.String field)
	    {
	        field = StringEx.decapitalize(field);
	        // A null name skips the search and throws, like an unknown one.
	        if (field != null) {
	          for (int i = 0; i < fields.Length; i++) {
	            if (StringImpl.equals(fields[i].getName(), field)) {
	              return;
	            }
	          }
	        }
	
	        throw TableException.invalidFieldException(field);
	    }

	    public virtual void bringToTop(System.String field)
	    {
	        field = StringEx.decapitalize(field);
	
	        for (int i = 0; i < sortedFields.Length; i++)
	        {
	          if (StringImpl.equals(sortedFields[i].getName(), field)) {
	            // Moves the match to the front and shifts earlier entries down one place; with no
	            // match the order is unchanged.
	            ArrayEx.moveItem(sortedFields, i, 0);
	          }
	        }
	    }

	    public virtual void bringToTop(int i)
	    {
	        ArrayEx.moveItem(sortedFields, i, 0);
	    }

	    public virtual void hit(System.String field)
	    {
	        bool newOrder = true;

	        field = StringEx.decapitalize(field);

	        // Needs at least one field, because index 0 is read. Hitting the top column again
	        // reverses its direction; any other column moves to the top and keeps its own
	        // direction.
	        if (StringImpl.equals(sortedFields[0].getName(), field))
	        {
	          // getOrder() ^ true is its negation.
	          sortedFields[0].setOrder(sortedFields[0].getOrder() ^ newOrder);
	        }
	        else
	        {
	          bringToTop(field);
	        }
	    }

	    public virtual void setTopFieldOrder(bool order)
	    {
	       sortedFields[0].setOrder(order);
	    }
	
    	public virtual FieldInfo getTopFieldInfo()
	    {
	        return sortedFields[0];
	    }
	
	    public virtual FieldInfo getFieldInfo(System.String field)
	    {
	        field = StringEx.decapitalize(field);
	        // Throws for unknown names, so the loop below always finds a match.
	        checkField(field);
            FieldInfo result = null;
	        for (int i = 0; i < fields.Length; i++)
	        {
	          if (StringImpl.equals(fields[i].getName(), field))
	          {
	            result = fields[i];
	            break;
	          }
	        }
	        return result;
	    }

	    public virtual void storeFields()
	    {
	        // Saves only the sequence. Direction lives in the shared FieldInfo objects and is not
	        // saved.
	        storedSortedFields = (FieldInfo[]) sortedFields.Clone();
	    }

	    public virtual void restoreFields() 
        {
            // Restores a copy, so later reordering leaves the snapshot intact and it can be
            // restored again.
            sortedFields = (FieldInfo[]) storedSortedFields.Clone();	
        }
	}
}

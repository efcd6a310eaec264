/*
 * Extends the alignment enumeration with a DEFAULT value of -1, meaning no explicit alignment. Its
 * property editor shows DEFAULT as empty text and turns empty text back into DEFAULT.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using com.ms.lang;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	
	public class ContentAlignmentEx : ContentAlignment
	{
	    public const int DEFAULT = -1;
	    

	    /// <summary>
	    /// Accepts DEFAULT as well as every value that the base ContentAlignment check accepts.
	    /// </summary>
	    public static bool valid(int value)
	    {
            bool result;
	        if (value != DEFAULT && !ContentAlignment.valid(value)) {
	          result = false;
	        } else {
	          result = true;
	        }
	        return result;
	    }
	    public class Editor : ContentAlignment.Editor 
	    {
            public override int getStyle()
            {
                // Flips the lowest bit of whatever style the base editor reports.
                return base.getStyle() ^ 1;
	        }
	        	        
		    public override System.Object getValueFromText(String value) {
                System.Object result;
	    		if (StringImpl.equals(value, "")) {
	    		  result = new java.lang.Integer(DEFAULT);
	    		} else {
		    	  result = base.getValueFromText(value);
		    	}
		    	return result;
		    }

		    public override string getTextFromValue(System.Object value) {
                string result;
		    	// Compares string forms, so any value whose text is "-1" maps to empty text; a
		    	// boxed Integer of DEFAULT is one such value.
		    	if (StringImpl.equals(value.ToString(), DEFAULT.ToString())) {
		    	  result = "";
		    	} else {
		    	  result = base.getTextFromValue(value);
		    	}
		    	return result;
		    }
		}
	}
}

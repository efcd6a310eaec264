/*
 * A Localizable whose localized object is a java.lang.Integer. Localizer supplies the LInteger for
 * a resource ID, and toLocalizedInteger unboxes the value into an int.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{

public class LInteger : Localizable
{
    //==========================================================================================
    // methods

    public LInteger(System.String resourceID) : base(resourceID)
    {
    }
    
    //==========================================================================================
    // static methods
    
    public static int getLocalizedInteger(System.String resourceID)
    {
        return getLInteger(resourceID).toLocalizedInteger();
    }
    
    public static LInteger getLInteger(System.String resourceID)
    {
        return Localizer.getLInteger(resourceID);
    }
    
    public virtual int toLocalizedInteger()
    {
        // The value comes from Localizer.getLocalizedObject(this). The cast fails if the value is
        // not a java.lang.Integer, and a null result fails at intValue.
        java.lang.Integer markerColor = (java.lang.Integer)Localizer.getLocalizedObject(this);
        return markerColor.intValue();
    }                            
}

}

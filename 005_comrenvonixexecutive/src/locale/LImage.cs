/*
 * A Localizable whose localized object is a wfc Image. The static helpers get the LImage for a
 * resource ID from Localizer and convert it to the image.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{

public sealed class LImage : Localizable
{                                                                            
    //==========================================================================================
    // methods

    public LImage(System.String resourceID) : base(resourceID)
    {
    }
    
    //==========================================================================================
    // static methods
    
    public static com.ms.wfc.ui.Image getLocalizedImage(System.String resourceID)
    {
        return getLImage(resourceID).toLocalizedImage();
    }
    
    public static LImage getLImage(System.String resourceID)
    {
        return Localizer.getLImage(resourceID);
    }
    
    public com.ms.wfc.ui.Image toLocalizedImage()
    {
        // The cast throws if the localized object for this resource is not a com.ms.wfc.ui.Image.
        return (com.ms.wfc.ui.Image)getLocalizedObject();                            
    }
}

}

/*
 * A Localizable whose localized object is a wfc ImageList. Localizer supplies the LImageList for a
 * resource ID, and toLocalizedImageList casts its localized object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{

public class LImageList : Localizable
{
    //==========================================================================================
    // methods

    public LImageList(System.String resourceID) : base(resourceID)
    {
    }
    
    //==========================================================================================
    // static methods
    
    public static com.ms.wfc.ui.ImageList getLocalizedImageList(System.String resourceID)
    {
        return getLImageList(resourceID).toLocalizedImageList();
    }
    
    public static LImageList getLImageList(System.String resourceID)
    {
        return Localizer.getLImageList(resourceID);
    }
    
    public virtual com.ms.wfc.ui.ImageList toLocalizedImageList()
    {
        // The cast throws if the localized object for this resource is not an ImageList.
        return (com.ms.wfc.ui.ImageList)getLocalizedObject();
    }
}

}

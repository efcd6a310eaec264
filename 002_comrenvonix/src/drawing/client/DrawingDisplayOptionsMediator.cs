using System;
using com.ms.vjsharp.cor;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.utils;
namespace com.renvonix.drawing.client
{
using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;

using EngineeringPropertiesMediator = com.renvonix.engineering.client.EngineeringPropertiesMediator;

using Profile = com.renvonix.utils.Profile;
/// <summary> Proceeds the changes in the drawing properties
/// Proceeds the changes in the drawing properties to the effects of
/// visible updates in the gui
/// </summary>
public class DrawingDisplayOptionsMediator:EngineeringPropertiesMediator
{
    private EngineeringContext context;
    private DrawingDisplayOptions localOptions;
    /// <summary> Drawing properties constructor.
    /// 
    /// </summary>
    public DrawingDisplayOptionsMediator(EngineeringContext context):base(context)
    {

        this.context = context;
    }
    /// <summary> Method to test if the drawing has any unprojected legacy views.
    /// </summary>
    public virtual bool areAnyUnprojectedLegacyViews()
    {

        // Assumes the engineering context given at construction is a DrawingContext; otherwise the
        // cast throws.
        bool anyUnprojected = ((DrawingContext) context).getDrawing().areAnyUnprojectedLegacyViews();

        return anyUnprojected;
    }
    /// <summary> Method to get the enable fhl state.
    /// </summary>
    public virtual bool getEnableFHL()
    {

        // localOptions stays null until updateProperties runs, so the getters and setters depend
        // on it having been called first.
        bool enableFHL = localOptions.enableFHL;

        return enableFHL;
    }
    /// <summary> Method to get if the fhl are available
    /// based on the advanced render state.
    /// </summary>
    public virtual bool getIsFHLAvailable()
    {

        // Only advanced render state 1 counts as available; every other value reports false.
        bool available = ApplicationContext.getAdvancedRenderState() == 1;

        return available;
    }
    /// <summary> Method to get the optimize segmentation state.
    /// </summary>
    public virtual bool getOptimizeSegmentation()
    {

        bool optimize = localOptions.optimizeSegmentation;

        return optimize;
    }
    /// <summary> Method to get the show reference nodes state.
    /// </summary>
    public virtual bool getShowReferenceNodes()
    {

        bool showNodes = localOptions.showReferenceNodes;

        return showNodes;
    }
    /// <summary> Method to set the enable fhl state.
    /// </summary>
    public virtual void  setEnableFHL(bool target)
    {

        // Change is signalled only when the value actually differs, so setting the same value
        // leaves the data-changed state alone.
        if (localOptions.enableFHL != target)
        {
            localOptions.enableFHL = target;
            noteDataChanged();
        }
    }
    /// <summary> Method to set the optimize segmentation state.
    /// </summary>
    public virtual void  setOptimizeSegmentation(bool optimizeSegmentation)
    {

        if (localOptions.optimizeSegmentation != optimizeSegmentation)
        {
            localOptions.optimizeSegmentation = optimizeSegmentation;
            noteDataChanged();
        }
    }
    /// <summary> Method to set the show reference nodes state.
    /// </summary>
    public virtual void  setShowReferenceNodes(bool showReferenceNodes)
    {

        if (localOptions.showReferenceNodes != showReferenceNodes)
        {
            localOptions.showReferenceNodes = showReferenceNodes;
            noteDataChanged();
        }
    }
    /// <summary> Method to update the local properties.
    /// </summary>

    public override void  updateProperties()
    {
        // Works on a clone of the context's display options, so the setters change only this copy
        // until the mediator commits, and cancel discards it.
        localOptions = (DrawingDisplayOptions) ((DrawingContext) context).getDrawingDisplayOptions().MemberwiseClone();
    }

    [JavaFlags(4)]
    public override void  cancelPendingChanges()
    {
        // Cancelling simply re-reads the options from the context, dropping any local edits.
        updateProperties();
    }
    [JavaFlags(4)]
    public override void  setPrefixedProperties(Profile properties, System.String prefix)
    {

        // The saved key names differ in style, one containing spaces; readers of the profile must
        // use these exact strings.
        properties.setValue(prefix + "Display_Optimize", localOptions.optimizeSegmentation);
        properties.setValue(prefix + "Enable_FHL", localOptions.enableFHL);
        properties.setValue(prefix + "Show Reference Nodes", localOptions.showReferenceNodes);
    }
}
}

/*
 * Gathers the drawing context's eight option mediators behind one object for a properties dialog.
 * The constructor fetches each mediator from the context and subscribes this facade as an
 * observer, so update relays any mediator change through noteChanges. commit writes mediators into
 * a MemberwiseClone of the workspace properties, choosing which ones by the applyChangesTo scope.
 * In the non-"all" branch it hands that profile to the session and alerts listeners, then resets
 * change flags and cancels pending edits. hasChanged ORs the eight flags, and cancelChanges
 * discards every mediator's edits.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.drawing.client
{
using ClientContext = com.renvonix.client.ClientContext;

using DetailingOptionsMediator = com.renvonix.engineering.client.DetailingOptionsMediator;

using PropertyGeneralOptionsMediator = com.renvonix.engineering.client.PropertyGeneralOptionsMediator;

using EntityLayerOptionsMediator = com.renvonix.engineering.client.EntityLayerOptionsMediator;

using UnitOptionsMediator = com.renvonix.engineering.client.UnitOptionsMediator;

using AnnotationOptionsMediator = com.renvonix.engineering.client.AnnotationOptionsMediator;

using DimensionStylesMediator = com.renvonix.engineering.client.DimensionStylesMediator;

using IEngineeringSessionReplicated = com.renvonix.engineering.IEngineeringSessionReplicated;

using IWorkspace = com.renvonix.utils.IWorkspace;

using Notable = com.renvonix.utils.Notable;

using Profile = com.renvonix.utils.Profile;
/// <summary> Mediates the interaction with the drawing properties and the dialog class.
/// </summary>
[JavaInterfaces("1;java/util/Observer;")]
public class DrawingPropertiesMediatorFacade:Notable, java.util.Observer
{
    /// <summary>
    /// Source of all mediators, of the engineering session and of the change alerter used by
    /// commit.
    /// </summary>
    private DrawingContext context;
    /// <summary>
    /// Each mediator field is filled only by initializeMediators, so none is usable before the
    /// constructor finishes.
    /// </summary>
    private DetailingOptionsMediator detailingOptionsMediator;
    private PropertyGeneralOptionsMediator generalOptionsMediator;
    private EntityLayerOptionsMediator entityLayerOptionsMediator;
    private UnitOptionsMediator unitOptionsMediator;
    private AnnotationOptionsMediator annotationOptionsMediator;
    private DrawingDisplayOptionsMediator drawingDisplayOptionsMediator;
    private ThreadRepresentationOptionsMediator threadRepresentationOptionsMediator;
    private DimensionStylesMediator dimStylesMediator;
    public DrawingPropertiesMediatorFacade(DrawingContext context)
    {

        DrawingPropertiesMediatorFacade insideThis = this;
        // Assigned before initializeMediators because that method reads every mediator from this
        // context.
        this.context = context;
        insideThis.initializeMediators();
    }
    /// <summary> Cancels the pending changes of all mediators.</summary>
    public virtual void  cancelChanges()
    {

        // Calls cancel on all eight mediators, including the entity layer mediator.
        annotationOptionsMediator.cancel();
        unitOptionsMediator.cancel();
        detailingOptionsMediator.cancel();
        entityLayerOptionsMediator.cancel();
        drawingDisplayOptionsMediator.cancel();
        threadRepresentationOptionsMediator.cancel();
        generalOptionsMediator.cancel();
        dimStylesMediator.cancel();
    }
    /// <summary> Commits the changes of all mediators.</summary>
    public virtual void  commit(int applyChangesTo)
    {

        // applyChangesTo 0 means current part only and 1 means all. Any other value makes both
        // flags false. For example, 2 writes every scoped mediator unconditionally, runs the
        // general/entity-layer block, and saves the user profile.
        bool toCurrentPart = applyChangesTo == 0;
        bool toAll = applyChangesTo == 1;
        // Edits accumulate in this profile; it reaches the session only inside the non-"all"
        // branch below.
        Profile workspaceProperties = (Profile)context.getEngineeringSession().getEngineeringWorkspace().getProperties().MemberwiseClone();
        // Units are written together with dimension styles whenever the latter are written. The
        // else branch writes units alone when only they changed for a current-part commit.
        if (dimStylesMediator.hasDataChanged() || !toCurrentPart)
        {
            dimStylesMediator.modifyProperties(applyChangesTo, workspaceProperties);
            unitOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        }
        else if (unitOptionsMediator.hasDataChanged() || !toCurrentPart)
            unitOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        // For a current-part commit each mediator writes only if it changed; for any wider scope
        // it writes regardless.
        if (annotationOptionsMediator.hasDataChanged() || !toCurrentPart)
            annotationOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        if (detailingOptionsMediator.hasDataChanged() || !toCurrentPart)
            detailingOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        if (drawingDisplayOptionsMediator.hasDataChanged() || !toCurrentPart)
            drawingDisplayOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        if (threadRepresentationOptionsMediator.hasDataChanged() || !toCurrentPart)
            threadRepresentationOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
        // For scope 1 this block is skipped, so general and entity-layer options are not written
        // and the edited profile is not passed to setWorkspaceProperties here.
        if (!toAll)
        {
            // Unlike the mediators above, these two write only when changed, whatever the scope.
            if (generalOptionsMediator.hasDataChanged())
                generalOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
            if (entityLayerOptionsMediator.hasDataChanged())
                entityLayerOptionsMediator.modifyProperties(applyChangesTo, workspaceProperties);
                context.getEngineeringSession().setWorkspaceProperties(workspaceProperties);
            // Session properties are set first, then the context reloads its properties and alerts
            // change listeners, in that order.
            context.updateProperties();
                context.getChangeAlerter().noteChanges();
        }
        // Saved for every scope except current part, including values other than 0 and 1.
        if (!toCurrentPart)
            ClientContext.getSingleton().saveUserProfile();
        // Flags are cleared first, then every mediator's cancel runs, so pending edit state is
        // dropped after the write.
        resetDataChanged();
        cancelChanges();
    }
    /// <summary> Tests whether any mediator holds changed data.</summary>
    public override bool hasChanged()
    {

        // Short-circuits at the first mediator reporting a change.
        bool changed = unitOptionsMediator.hasDataChanged() || detailingOptionsMediator.hasDataChanged() || entityLayerOptionsMediator.hasDataChanged() || generalOptionsMediator.hasDataChanged() || annotationOptionsMediator.hasDataChanged() || drawingDisplayOptionsMediator.hasDataChanged() || threadRepresentationOptionsMediator.hasDataChanged() || dimStylesMediator.hasDataChanged();

        return changed;
    }
    /// <summary> Resets the changed state of the mediators.</summary>
    public virtual void  resetDataChanged()
    {

        // A null unit mediator is taken to mean the mediators are not yet initialised, and nothing
        // is reset. The entity layer mediator is not among those reset here.
        if (unitOptionsMediator == null)
            return ;
        unitOptionsMediator.resetDataChanged();
        annotationOptionsMediator.resetDataChanged();
        detailingOptionsMediator.resetDataChanged();
        drawingDisplayOptionsMediator.resetDataChanged();
        threadRepresentationOptionsMediator.resetDataChanged();
        generalOptionsMediator.resetDataChanged();
        dimStylesMediator.resetDataChanged();
    }
    /// <summary> Forwards the changes of an observed mediator.</summary>
    public virtual void  update(java.util.Observable sender, System.Object argument)
    {

        // Relays the mediator's argument unchanged to observers of this facade.
        noteChanges(argument);
    }
    private void  initializeMediators()
    {

        // Each mediator is fetched from the context and paired with a subscription, so its changes
        // reach update and flow on through noteChanges.
        unitOptionsMediator = context.getUnitOptionsMediator();
        unitOptionsMediator.addObserver(this);
        annotationOptionsMediator = context.getAnnotationOptionsMediator();
        annotationOptionsMediator.addObserver(this);
        detailingOptionsMediator = context.getDetailingOptionsMediator();
        detailingOptionsMediator.addObserver(this);
        drawingDisplayOptionsMediator = context.getDrawingDisplayOptionsMediator();
        drawingDisplayOptionsMediator.addObserver(this);
        threadRepresentationOptionsMediator = context.getThreadRepresentationOptionsMediator();
        threadRepresentationOptionsMediator.addObserver(this);
        entityLayerOptionsMediator = context.getEntityLayerOptionsMediator();
        entityLayerOptionsMediator.addObserver(this);
        generalOptionsMediator = context.getGeneralOptionsMediator();
        generalOptionsMediator.addObserver(this);
        dimStylesMediator = context.getDimensionStylesMediator();
        dimStylesMediator.addObserver(this);
    }
    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override System.Object MemberwiseClone()
    {

        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    [JavaFlags(4227073)]
    public override System.String ToString()
    {

        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // DrawingPropertiesMediatorFacade // DrawingPropertiesMediatorFacade
}

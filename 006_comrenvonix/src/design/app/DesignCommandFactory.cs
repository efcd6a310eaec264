using System;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.net.collaboration;
using com.renvonix.collaboration.ui;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

namespace com.renvonix.design.app
{
  public partial class DesignCommandFactory
  {
    /// <summary>
    /// Each call builds a new command object and nothing is cached, so two commands made for the
    /// same editor share state only through that editor.
    /// </summary>
    public static MenuCommand newAutoExplosion(DesignEditor editorIn)
    {
      return new AutoExplosionCommand(editorIn);
    }

    /// <summary>
    /// Adds an automatic explosion to the exploded view being edited, then refreshes the scene zoom
    /// and fires change and selection alerts.
    /// </summary>
    public class AutoExplosionCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        IAssemblyExplodedViewSession session;
        AssemblyInstance tempInstance;
        // Outside exploded-view editing the command does nothing at all, not even the alerts
        // below.
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          tempInstance = (AssemblyInstance)(Object)editor.getCurrentDesign();
          if (session != null)
          {
                        // The zoom is refreshed only after an explosion was actually added,
                        // because both calls sit inside the session null check.
                        session.addExplosionToExplodedView();
            editor.getActiveSceneViewer().getDesignSceneBuilder().updateZoom();
          }
                    // These alerts fire whenever exploded-view editing is on, even when no session
                    // was found and nothing changed.
                    editor.getChangeAlerter().noteChanges();
                    editor.getSelectionAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      /// <summary>
      /// Not a toggle: the command reports itself as unchecked in every state.
      /// </summary>
      public override Boolean isActive()
      {
        return false;
      }

      /// <summary>
      /// Tied to assembly designs; a part design makes this return false.
      /// </summary>
      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Available only while an exploded view is being edited, its session exists and its view is
      /// not already auto-exploded; every other path yields false.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        IAssemblyExplodedViewSession session;
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session == null)
          {
            available = 0 != 0;
          }
          else
          {
            // Once the view reports itself auto-exploded this returns false, so the automatic
            // explosion cannot be added twice through this command.
            available = !session.getAssemblyExplodedView().isAutoExploded();
          }
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public AutoExplosionCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newBigAssemblyMode(DesignEditor editorIn)
    {
      return new BigAssemblyModeCommand(editorIn);
    }

    /// <summary>
    /// Switches big assembly mode on or off; the on state is read from the active scene viewer but
    /// written through the root session.
    /// </summary>
    public class BigAssemblyModeCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Boolean getValue;
        // Reusing isActive makes execute and the checked state read the same flag; the value
        // written is its negation.
        getValue = isActive();
                editor.getContext().getRootSession().setBamActive(!getValue);
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getViewer().getAlerter();
      }

      public override Boolean isActive()
      {
        return editor.getActiveSceneViewer().isBamActive();
      }

      /// <summary>
      /// Needs only a loaded design, not an assembly, unlike most commands here.
      /// </summary>
      public override Boolean isAvailable()
      {
        return editor.hasDesignLoaded();
      }

      public BigAssemblyModeCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newCircularComponentPattern(DesignEditor editorIn)
    {
      return new CircularComponentPatternCommand(editorIn);
    }

    /// <summary>
    /// Starts the circular component pattern workflow: a pattern listener on the active scene
    /// viewer, then the matching page.
    /// </summary>
    public class CircularComponentPatternCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        // No reference to the new listener is kept by this command; it is constructed before the
        // page is shown.
        new CircularComponentPatternListener(editor.getActiveSceneViewer());
        new CircularComponentPatternPage(editor).showPage();
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isAvailable()
      {
        // Both required and available only for assembly designs.
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public CircularComponentPatternCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newLinearComponentPattern(DesignEditor editorIn)
    {
      return new LinearComponentPatternCommand(editorIn);
    }

    /// <summary>
    /// Same flow as the circular pattern command, using the linear pattern listener and page.
    /// </summary>
    public class LinearComponentPatternCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        new LinearComponentPatternListener(editor.getActiveSceneViewer());
        new LinearComponentPatternPage(editor).showPage();
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Unlike the circular pattern command, availability does not depend on the design being an
      /// assembly; isRequired still does.
      /// </summary>
      public override Boolean isAvailable()
      {
        return true;
      }

      public LinearComponentPatternCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newMinimumMoveMode(DesignEditor editorIn)
    {
      return new MinimumMoveModeCommand(editorIn);
    }

    /// <summary>
    /// Flips the context's minimum move mode; the edit alerter it notifies is also the alerter this
    /// command reports.
    /// </summary>
    public class MinimumMoveModeCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Boolean minimumMoveMode;
        // Read then write the negation, so on becomes off and off becomes on.
        minimumMoveMode = editor.getContext().getMinimumMoveMode();
        editor.getContext().setMinimumMoveMode(!minimumMoveMode);
                editor.getEditAlerter().noteChanges();
      }

      public override Alerter getAlerter()
      {
        return editor.getEditAlerter();
      }

      public override Boolean isActive()
      {
        return editor.getContext().getMinimumMoveMode();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isAvailable()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public MinimumMoveModeCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newManualExplodeMode(DesignEditor editorIn)
    {
      return new ManualExplodeModeCommand(editorIn);
    }

    /// <summary>
    /// Turns on manual exploding in the exploded view, reusing the exploded-view listener when it
    /// is already current.
    /// </summary>
    public class ManualExplodeModeCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        if (editor.isEditingAssemblyExplodedView())
        {
          // If the exploded-view listener is already current it gets activateLast; otherwise the
          // editor's exploded-view listener, when one exists, gets activate.
          if (editor.getViewer().getCurrentListener() is AssemblyExplodedViewListener)
          {
            editor.getViewer().getCurrentListener().activateLast();
          }
          else
          {
            AssemblyExplodedViewListener listener = editor.getAssemblyExplodedViewListener();
            if (listener != null)
            {
              listener.activate();
            }
          }
                    // The change alert fires in both branches, even when no listener was found to
                    // activate.
                    editor.getChangeAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getViewer().getAlerter();
      }

      public override Boolean isActive()
      {
        // The null check comes first, so an editor without an exploded-view listener reports
        // inactive instead of calling through null.
        return editor.getAssemblyExplodedViewListener() != null && editor.getAssemblyExplodedViewListener().isActive();
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isAvailable()
      {
        return editor.isEditingAssemblyExplodedView();
      }

      public ManualExplodeModeCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    /// <summary>
    /// expandFlag is stored on the command and handed to scaleExplosion, so one class serves both
    /// scaling directions.
    /// </summary>
    public static MenuCommand newScaleExplosion(DesignEditor editorIn, Boolean expandFlag)
    {
      return new ScaleExplosionCommand(editorIn, expandFlag);
    }

    public class ScaleExplosionCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      public readonly Boolean expandFlag;

      public override void execute()
      {
        if (editor.isEditingAssemblyExplodedView())
        {
          IAssemblyExplodedViewSession session;
          AssemblyInstance tempInstance;
          session = editor.getContext().getAssemblyExplodedViewSession();
          tempInstance = (AssemblyInstance)(Object)editor.getCurrentDesign();
          if (session != null)
          {
                        // The direction comes from expandFlag fixed at construction; the zoom
                        // refresh follows inside the same session null check.
                        session.scaleExplosion(expandFlag);
            editor.getActiveSceneViewer().getDesignSceneBuilder().updateZoom();
          }
                    editor.getChangeAlerter().noteChanges();
                    editor.getSelectionAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getViewer().getAlerter();
      }

      public override Boolean isActive()
      {
        return false;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Checks run in order: exploded-view editing, a session, a view, the steps editor not being
      /// current, and finally whether the view is exploded. Example: editing a view that is not yet
      /// exploded passes every check but returns false at the last one.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        IAssemblyExplodedViewSession session;
        IAssemblyExplodedView ratView;
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session == null)
          {
            available = 0 != 0;
          }
          else
          {
            ratView = session.getAssemblyExplodedView();
            if (ratView == null)
            {
              available = 0 != 0;
            }
            else if (editor.getActiveSceneViewer().getCurrentListener() is AssemblyExplodedViewEditStepsListener)
            {
              // While the exploded-view steps editor listener is current, scaling is refused.
              available = 0 != 0;
            }
            else
            {
              available = ratView.isExploded();
            }
          }
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public ScaleExplosionCommand(DesignEditor editor, Boolean expandFlag)
      {
        this.editor = editor;
        this.expandFlag = expandFlag;
      }
    }

    public static MenuCommand newToggleTriadVisibility(DesignEditor editorIn)
    {
      return new ToggleTriadVisibilityCommand(editorIn);
    }

    /// <summary>
    /// Flips triad visibility, clears the selection and, when hiding, hides the triad shown by a
    /// current part-instance listener.
    /// </summary>
    public class ToggleTriadVisibilityCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Boolean triadVisibility;
        // Holds the new value, not the old one, so the test below checks whether triads are being
        // hidden.
        triadVisibility = !editor.getContext().getTriadVisibility();
        editor.getContext().setTriadVisibility(triadVisibility);
                // The selection is cleared on every toggle, in both directions.
                editor.getContext().clearSelection();
        if (!triadVisibility)
        {
          // Only a PartInstanceListener is told to hide its triad; any other current listener is
          // left alone.
          GeometryListener listener = editor.getViewer().getCurrentListener();
          if (listener is PartInstanceListener)
          {
            ((PartInstanceListener)(Object)listener).hideTriad();
          }
        }
                editor.getEditAlerter().noteChanges();
      }

      public override Alerter getAlerter()
      {
        return editor.getEditAlerter();
      }

      public override Boolean isActive()
      {
        return editor.getContext().getTriadVisibility();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isAvailable()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public ToggleTriadVisibilityCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newToggleTrailVisibility(DesignEditor editorIn)
    {
      return new ToggleTrailVisibilityCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides the exploded-view trails of the selected parts. processSelection computes the
    /// allVisible and allInvisible flags that both query methods and execute use.
    /// </summary>
    public class ToggleTrailVisibilityCommand : MenuCommand
    {
      /// <summary>
      /// True unless processSelection met a hidden trail in the last examined selection.
      /// </summary>
      private Boolean allVisible;
      /// <summary>
      /// True unless processSelection met a visible trail. Both flags start true in the
      /// constructor.
      /// </summary>
      private Boolean allInvisible;
      public readonly DesignEditor editor;

      public override void execute()
      {
        // execute does not recompute the flags; it acts on the values left by the last isActive or
        // isAvailable call.
        if (editor.isEditingAssemblyExplodedView())
        {
          DesignContext context;
          IAssemblyExplodedViewSession session;
          AssemblyInstance tempInstance;
          context = editor.getContext();
          session = context.getAssemblyExplodedViewSession();
          tempInstance = (AssemblyInstance)(Object)editor.getCurrentDesign();
          Sequence selectedElements = context.getCurrentSelectedElements();
          Sequence members = new com.fenvovio.jgl.Array();
          ForwardIterator fit = selectedElements.start();
          while (!fit.atEnd())
          {
            Object selectedObject = fit.nextElement();
            if (selectedObject is PartInstance)
            {
                            // Parts map to their member directly; topology maps through its owning
                            // part's member.
                            members.add(((PartInstance)selectedObject).getMember());
            }
            else if (selectedObject is TopologyInstance)
            {
                            members.add(((TopologyInstance)selectedObject).getPart().getMember());
            }
          }
          // All visible hides the trails, else all invisible shows them, else nothing is written.
          // If both flags are still true, because no trail definition was met, allVisible wins and
          // false is written.
          if (allVisible)
          {
                        session.setTrailVisibility(members, 0 != 0);
          }
          else if (allInvisible)
          {
                        session.setTrailVisibility(members, 1 != 0);
          }
                    // Alerts fire even when neither flag was set and nothing was written.
                    editor.getChangeAlerter().noteChanges();
                    editor.getSelectionAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      /// <summary>
      /// Checked means every examined trail is hidden. allVisible is tested first and returns
      /// false, so a selection where neither flag moved reads as unchecked.
      /// </summary>
      public override Boolean isActive()
      {
        Boolean hasValidSelection;
        hasValidSelection = this.processSelection();
        if (hasValidSelection)
        {
          if (allVisible)
          {
            return 0 != 0;
          }
          if (allInvisible)
          {
            return 1 != 0;
          }
        }
        return 0 != 0;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Available when the selection is valid and its trails share one visibility, or none of
      /// several parts has a trail. Example: one shown and one hidden trail clear both flags, so
      /// this returns false.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean hasValidSelection;
        hasValidSelection = this.processSelection();
        if (hasValidSelection && (allVisible || allInvisible))
        {
          return 1 != 0;
        }
        return 0 != 0;
      }

      /// <summary>
      /// Validates the selection and recomputes both flags in one pass. Returns false when no
      /// exploded view is edited, there is no session, the selection is empty, an item is neither
      /// part, topology nor DisplayAxis, a member is missing or suppressed, or both flags end
      /// false.
      /// </summary>
      private Boolean processSelection()
      {
        IAssemblyExplodedViewSession session;
        IAssemblyExplodedView ratView;
        Sequence selected;
        Boolean returnValue;
        ForwardIterator fit;
        Object selectedObject;
        IDesignMember partMember;
        IDesignMemberExplodedViewInfoHolder partInfo;
        ITrailDefinition trailDef;
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session == null)
          {
            return 0 != 0;
          }
          ratView = session.getAssemblyExplodedView();
          selected = editor.getContext().getCurrentSelectedElements();
          returnValue = 1 != 0;
          // Returns before the flags are reset, so an empty selection leaves them as the previous
          // call set them.
          if (selected.size() == 0)
          {
            return 0 != 0;
          }
          // Reset to true so each pass starts from no trail seen; each trail then clears the
          // opposite flag.
          allVisible = 1 != 0;
          allInvisible = 1 != 0;
          fit = selected.start();
          while (!fit.atEnd())
          {
            selectedObject = fit.nextElement();
            if (selectedObject is PartInstance || selectedObject is TopologyInstance)
            {
              partMember = null;
              if (selectedObject is PartInstance)
              {
                partMember = ((PartInstance)selectedObject).getMember();
              }
              else
              {
                // Here topology uses its own getMember, whereas execute goes through
                // getPart().getMember().
                partMember = ((TopologyInstance)selectedObject).getMember();
              }
              if (partMember == null)
              {
                returnValue = 0 != 0;
              }
              else if (partMember.isSuppressed())
              {
                returnValue = 0 != 0;
              }
              else
              {
                // A visible trail rules out all-invisible; a hidden trail rules out all-visible.
                partInfo = ratView.getMemberInfoHolder(partMember);
                trailDef = partInfo.getTrailDefinition();
                if (trailDef != null)
                {
                  if (trailDef.getVisible())
                  {
                    allInvisible = 0 != 0;
                  }
                  else
                  {
                    allVisible = 0 != 0;
                  }
                }
                else if (selected.size() == 1)
                {
                  // A part without a trail definition invalidates only a one-item selection; in a
                  // larger selection it is skipped and leaves both flags untouched.
                  returnValue = 0 != 0;
                }
              }
            }
            else if (!(selectedObject is DisplayAxis))
            {
              // DisplayAxis items are tolerated and ignored; any other object invalidates the
              // selection.
              returnValue = 0 != 0;
            }
          }
          if (returnValue && (allInvisible || allVisible))
          {
            return 1 != 0;
          }
        }
        return 0 != 0;
      }

      public ToggleTrailVisibilityCommand(DesignEditor editor)
      {
        this.editor = editor;
        // Both flags start true, matching the reset at the top of processSelection.
        allVisible = 1 != 0;
        allInvisible = 1 != 0;
      }
    }

    public static MenuCommand newRestoreParts(DesignEditor editorIn)
    {
      return new RestorePartsCommand(editorIn);
    }

    /// <summary>
    /// Restores the selected parts in the exploded view being edited, gathering their members into
    /// one session call.
    /// </summary>
    public class RestorePartsCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        if (editor.isEditingAssemblyExplodedView())
        {
          Sequence members;
          DesignContext context;
          IAssemblyExplodedViewSession session;
          AssemblyInstance tempInstance;
          context = editor.getContext();
          session = context.getAssemblyExplodedViewSession();
          tempInstance = (AssemblyInstance)(Object)editor.getCurrentDesign();
          Sequence selectedElements = context.getCurrentSelectedElements();
          members = new com.fenvovio.jgl.Array();
          ForwardIterator fit = selectedElements.start();
          while (!fit.atEnd())
          {
            Object selectedObject = fit.nextElement();
            if (selectedObject is PartInstance)
            {
                            members.add(((PartInstance)selectedObject).getMember());
            }
            else if (selectedObject is TopologyInstance)
            {
                            // Topology is mapped through its owning part's member, as in the trail
                            // command.
                            members.add(((TopologyInstance)selectedObject).getPart().getMember());
            }
          }
                    // All gathered members go to one restoreParts call; items that are not parts
                    // or topology were skipped.
                    session.restoreParts(members);
                    editor.getChangeAlerter().noteChanges();
                    editor.getSelectionAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      public override Boolean isActive()
      {
        return false;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Every selected item must be a part or topology with a present, unsuppressed member whose
      /// trail definition has at least one segment; one failing item makes the whole selection
      /// unavailable.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        IAssemblyExplodedViewSession session;
        Sequence selected;
        ForwardIterator fit;
        Object selectedObject;
        IDesignMember partMember;
        IDesignMemberExplodedViewInfoHolder partInfo;
        ITrailDefinition trailDef;
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session == null)
          {
            available = 0 != 0;
          }
          else
          {
            selected = editor.getContext().getCurrentSelectedElements();
            if (selected.size() <= 0)
            {
              available = 0 != 0;
            }
            else
            {
              Boolean canRestore;
              canRestore = 1 != 0;
              fit = selected.start();
              while (!fit.atEnd())
              {
                selectedObject = fit.nextElement();
                if (!(selectedObject is PartInstance) && !(selectedObject is TopologyInstance))
                {
                  canRestore = 0 != 0;
                  // continue skips the remaining checks for this item; canRestore stays false for
                  // the rest of the loop because nothing sets it back to true.
                  continue;
                }
                partMember = null;
                if (selectedObject is PartInstance)
                {
                  partMember = ((PartInstance)selectedObject).getMember();
                }
                else
                {
                  partMember = ((TopologyInstance)selectedObject).getMember();
                }
                if (partMember == null || partMember.isSuppressed())
                {
                  canRestore = 0 != 0;
                  continue;
                }
                partInfo = session.getAssemblyExplodedView().getMemberInfoHolder(partMember);
                trailDef = partInfo.getTrailDefinition();
                if (trailDef != null)
                {
                  // A null segment list and an empty one both count as nothing to restore.
                  if (trailDef.getSegments() == null || trailDef.getSegments().size() <= 0)
                  {
                    canRestore = 0 != 0;
                  }
                }
                else
                {
                  canRestore = 0 != 0;
                }
              }
              // The steps editor listener blocks restore regardless of the selection.
              if (editor.getActiveSceneViewer().getCurrentListener() is AssemblyExplodedViewEditStepsListener)
              {
                canRestore = 0 != 0;
              }
              available = canRestore;
            }
          }
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public RestorePartsCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newShowComponentGeometry(DesignEditor editorIn)
    {
      return new ShowComponentGeometryCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides the geometry of selected designs that belong to the current edit, switching
    /// them all to one value.
    /// </summary>
    public class ShowComponentGeometryCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements = context.getCurrentSelectedElements();
        Boolean geometryVisible;
        // isActive is true when any eligible design shows geometry, so a mixed selection is all
        // hidden; only an all-hidden selection is shown. Example: one visible and one hidden part
        // both become hidden.
        geometryVisible = isActive();
        ForwardIterator fit = selectedElements.start();
        while (!fit.atEnd())
        {
          Object selectedObject = fit.nextElement();
          DesignInstance selectedDesign = null;
          if (selectedObject is DesignInstance)
          {
            selectedDesign = (DesignInstance)selectedObject;
          }
          else if (selectedObject is TopologyInstance)
          {
            selectedDesign = ((TopologyInstance)selectedObject).getPart();
          }
          // Designs outside the current edit are skipped without notice.
          if (selectedDesign != null && DesignContext.isPartOfCurrentEdit(selectedDesign))
          {
            selectedDesign.setGeometryVisible(!geometryVisible);
          }
        }
        // One visibility update runs after the loop instead of one per design.
        context.getRootSession().updateGeometryVisibility();
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      public override Boolean isActive()
      {
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements = context.getCurrentSelectedElements();
        Boolean active;
        active = false;
        ForwardIterator fit = selectedElements.start();
        Object selectedObject;
        DesignInstance selectedDesign;
        while (!fit.atEnd())
        {
          selectedObject = fit.nextElement();
          selectedDesign = null;
          if (selectedObject is DesignInstance)
          {
            selectedDesign = (DesignInstance)selectedObject;
          }
          else if (selectedObject is TopologyInstance)
          {
            selectedDesign = ((TopologyInstance)selectedObject).getPart();
          }
          // Stops at the first eligible design that shows geometry.
          if (selectedDesign != null && DesignContext.isPartOfCurrentEdit(selectedDesign) && selectedDesign.isGeometryVisible())
          {
            active = true;
            break;
          }
        }
        return active;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        DesignContext context;
        Sequence selectedElements;
        Boolean result;
        ForwardIterator fit;
        Object selectedObject;
        DesignInstance selectedDesign;
        // Gates run in order: a foreign inclusion in a design-boolean context, no loaded design,
        // then the selection scan.
        if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
        {
          available = 0 != 0;
        }
        else if (!editor.hasDesignLoaded())
        {
          available = 0 != 0;
        }
        else
        {
          context = editor.getContext();
          selectedElements = context.getCurrentSelectedElements();
          result = 0 != 0;
          fit = selectedElements.start();
          while (!fit.atEnd())
          {
            selectedObject = fit.nextElement();
            selectedDesign = null;
            if (selectedObject is DesignInstance)
            {
              selectedDesign = (DesignInstance)selectedObject;
            }
            else if (selectedObject is TopologyInstance)
            {
              selectedDesign = ((TopologyInstance)selectedObject).getPart();
            }
            if (selectedDesign != null)
            {
              // One selected design with a missing configuration makes the command unavailable at
              // once, even if the others are fine.
              if (selectedDesign.isMissingConfiguration())
              {
                return 0 != 0;
              }
              // At least one selected design in the current edit is needed for availability.
              if (DesignContext.isPartOfCurrentEdit(selectedDesign))
              {
                result = 1 != 0;
              }
            }
          }
          available = result;
        }
        return available;
      }

      public ShowComponentGeometryCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newToggleGlobalTrailVisibility(DesignEditor editorIn)
    {
      return new ToggleGlobalTrailVisibilityCommand(editorIn);
    }

    /// <summary>
    /// Toggles the exploded view's global trail visibility through its session.
    /// </summary>
    public class ToggleGlobalTrailVisibilityCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        if (editor.isEditingAssemblyExplodedView())
        {
          IAssemblyExplodedViewSession session;
          IAssemblyExplodedView ratView;
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session != null)
          {
            ratView = session.getAssemblyExplodedView();
            Boolean trailVisibility;
            // The new value is read from the view and written through the session.
            trailVisibility = !ratView.getGlobalTrailVisibility();
                        session.setGlobalTrailVisibility(trailVisibility);
          }
                    // These alerts fire during exploded-view editing even when no session was
                    // found.
                    editor.getChangeAlerter().noteChanges();
                    editor.getSelectionAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getChangeAlerter();
      }

      public override Boolean isActive()
      {
        IAssemblyExplodedViewSession session;
        IAssemblyExplodedView ratView;
        if (editor.isEditingAssemblyExplodedView())
        {
          session = editor.getContext().getAssemblyExplodedViewSession();
          if (session != null)
          {
            ratView = session.getAssemblyExplodedView();
            // Checked state mirrors the view's global trail visibility; without exploded-view
            // editing or a session it is false.
            return ratView.getGlobalTrailVisibility();
          }
        }
        return 0 != 0;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      public override Boolean isAvailable()
      {
        // Available throughout exploded-view editing, even before a session exists, in which case
        // execute only fires alerts.
        return editor.isEditingAssemblyExplodedView();
      }

      public ToggleGlobalTrailVisibilityCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    /// <summary>
    /// Packs a member's color settings and its part's defaults into a ten-slot Array in the order
    /// MemberColorCommand reads by index: 0 hide feature colors, 1 use part color, 2 to 5 member
    /// face color, edge color, reflectivity, opacity, 6 to 9 part face color, edge color,
    /// reflectivity, opacity.
    /// </summary>
    private static com.fenvovio.jgl.Array getMemberColorProps(IDesignMember member)
    {
      Boolean hideFeatureColors;
      hideFeatureColors = member.getMemberHideFeatureColors(null);
      Boolean usePartColor;
      usePartColor = member.getMemberUsePartColor(null);
      Int32[] partColorProperties;
      // The part array supplies face color, edge color and reflectivity at indices 0 to 2.
      partColorProperties = member.getPartColorProperties(null);
      Int32 partColor = partColorProperties[0];
      Int32 partEdgeColor = partColorProperties[1];
      Int32 partReflectivity = partColorProperties[2];
      Int32 memberColor = member.getMemberColor().intValue();
      Int32 memberEdgeColor = member.getMemberEdgeColor().intValue();
      Int32 memberReflectivity = member.getMemberReflectivity().intValue();
      // Opacity is derived from each face color int only; edge colors are converted without an
      // opacity of their own.
      Color memberFaceColor = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(memberColor);
      Int32 memberOpacity = com.renvonix.utils.ColorScheme.getPercentOpacity(memberColor);
      Color memberEdgeWfcColor = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(memberEdgeColor);
      Color partFaceColor = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(partColor);
      Int32 partOpacity = com.renvonix.utils.ColorScheme.getPercentOpacity(partColor);
      Color partEdgeWfcColor = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(partEdgeColor);
      com.fenvovio.jgl.Array props = new com.fenvovio.jgl.Array();
      // Booleans and ints are boxed as java.lang types because the Array holds objects; callers
      // unbox them with the same types.
      props.pushBack(new java.lang.Boolean(hideFeatureColors));
      props.pushBack(new java.lang.Boolean(usePartColor));
      props.pushBack(memberFaceColor);
      props.pushBack(memberEdgeWfcColor);
      props.pushBack(new java.lang.Integer(memberReflectivity));
      props.pushBack(new java.lang.Integer(memberOpacity));
      props.pushBack(partFaceColor);
      props.pushBack(partEdgeWfcColor);
      props.pushBack(new java.lang.Integer(partReflectivity));
      props.pushBack(new java.lang.Integer(partOpacity));
      // Reordering these pushBack calls would shift every index read in
      // MemberColorCommand.execute.
      return props;
    }

    public static MenuCommand newMemberColor(DesignEditor editorIn)
    {
      return new MemberColorCommand(editorIn);
    }

    /// <summary>
    /// Opens the color picker for the selected part or assembly, or for the edited part itself, and
    /// writes back only the values the user changed, either at design level or as member overrides.
    /// </summary>
    public class MemberColorCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Sequence selectedElements;
        selectedElements = editor.getContext().getCurrentSelectedElements();
        Object singleSelection;
        singleSelection = editor.getContext().getCurrentFirstSelectedElement();
        com.renvonix.utils.ColorScheme colorScheme;
        colorScheme = editor.getColorScheme();
        Boolean isPartScope;
        // Part scope means the root design is a part; a design-boolean context is treated as
        // assembly scope even then.
        isPartScope = editor.getRootDesign().isPart();
        if (editor.getContext().getIsDesignBooleanContext())
        {
          isPartScope = 0 != 0;
        }
        Int32 pickerMode;
        // pickerMode stays 3 unless the target is the current part: 0 in part scope, 1 for a
        // current part inside an assembly. Only mode 0 gives the page the editor context.
        pickerMode = 3;
        Color overrideColorFromMember;
        overrideColorFromMember = null;
        Color overrideEdgeColorFromMember;
        overrideEdgeColorFromMember = null;
        Int32 overrideOpacityFromMember;
        overrideOpacityFromMember = 0;
        Int32 overrideReflectivityFromMember;
        overrideReflectivityFromMember = 0;
        Color originalColorFromMember;
        originalColorFromMember = null;
        Color originalEdgeColorFromMember;
        originalEdgeColorFromMember = null;
        Int32 originalOpacityFromMember;
        originalOpacityFromMember = 0;
        Int32 originalReflectivityFromMember;
        originalReflectivityFromMember = 0;
        Boolean overrideFromMember;
        // overrideFromMember receives the member's use-part-color setting (index 1) and stays
        // false for a current part or a workspace default.
        overrideFromMember = 0 != 0;
        Boolean hideFeatureColorsFromMember;
        hideFeatureColorsFromMember = 0 != 0;
        PartInstance partInstance;
        partInstance = null;
        AssemblyInstance assemblyInstance;
        assemblyInstance = null;
        if (isPartScope)
        {
          // In part scope the root design is the target when it is a PartInstance; otherwise
          // partInstance stays null and the check below aborts.
          partInstance = !(editor.getRootDesign() is PartInstance) ? null : (PartInstance)(Object)editor.getRootDesign();
        }
        else if (singleSelection is TopologyInstance)
        {
          // Topology picks its owning part; an assembly selection is resolved later through its
          // first sub part.
          partInstance = ((TopologyInstance)singleSelection).getPart();
        }
        else if (singleSelection is PartInstance)
        {
          partInstance = (PartInstance)singleSelection;
        }
        else if (singleSelection is AssemblyInstance)
        {
          assemblyInstance = (AssemblyInstance)singleSelection;
        }
        // No usable target: a console message is printed and no dialog is shown.
        if (partInstance == null && assemblyInstance == null)
        {
          java.lang.System.@out.println("Unexpected selection for DesignCommandFactory.newMemberColor()!");
          return;
        }
        if (partInstance != null)
        {
          // A part that is not the current design is colored through its member, so values come
          // from getMemberColorProps: member values become the override values and part values the
          // originals.
          if (!partInstance.isCurrent())
          {
            pickerMode = 3;
            IDesignMember partMem;
            partMem = partInstance.getMember();
            com.fenvovio.jgl.Array colorProps;
            colorProps = DesignCommandFactory.getMemberColorProps(partMem);
            hideFeatureColorsFromMember = ((java.lang.Boolean)colorProps.at(0)).booleanValue();
            overrideFromMember = ((java.lang.Boolean)colorProps.at(1)).booleanValue();
            originalColorFromMember = (Color)colorProps.at(6);
            originalEdgeColorFromMember = (Color)colorProps.at(7);
            originalReflectivityFromMember = ((java.lang.Integer)colorProps.at(8)).intValue();
            originalOpacityFromMember = ((java.lang.Integer)colorProps.at(9)).intValue();
            overrideColorFromMember = (Color)colorProps.at(2);
            overrideEdgeColorFromMember = (Color)colorProps.at(3);
            overrideReflectivityFromMember = ((java.lang.Integer)colorProps.at(4)).intValue();
            overrideOpacityFromMember = ((java.lang.Integer)colorProps.at(5)).intValue();
          }
          else
          {
            // The current part is colored at design level, so original and override values both
            // start from the design's own color, edge color and reflectivity.
            if (isPartScope)
            {
              pickerMode = 0;
            }
            else
            {
              pickerMode = 1;
            }
            IDesign design;
            design = partInstance.getDesign();
            IDesignPart p;
            // The design of a current part is cast to IDesignPart to read its hide-feature-colors
            // flag.
            p = (IDesignPart)(Object)design;
            hideFeatureColorsFromMember = p.isHidingFeatureColors(null);
            Int32 primaryColorInt;
            primaryColorInt = design.getColor();
            Int32 edgeColorInt;
            edgeColorInt = design.getEdgeColor();
            originalReflectivityFromMember = design.getReflectivity();
            originalColorFromMember = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(primaryColorInt);
            originalOpacityFromMember = com.renvonix.utils.ColorScheme.getPercentOpacity(primaryColorInt);
            originalEdgeColorFromMember = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(edgeColorInt);
            overrideColorFromMember = originalColorFromMember;
            overrideOpacityFromMember = originalOpacityFromMember;
            overrideEdgeColorFromMember = originalEdgeColorFromMember;
            overrideReflectivityFromMember = originalReflectivityFromMember;
          }
        }
        else
        {
          Sequence members;
          // All sub parts are collected but only the front one supplies the starting colors for
          // the dialog.
          members = new com.fenvovio.jgl.SList();
          assemblyInstance.collectAllSubParts(members);
          PartInstance pi;
          pi = null;
          if (!members.isEmpty())
          {
            pi = (PartInstance)members.front();
          }
          // An assembly with no sub parts falls back to workspace properties of the assembly
          // design's owner.
          if (pi != null)
          {
            IDesignMember pim;
            pim = pi.getMember();
            com.fenvovio.jgl.Array pColorProps;
            pColorProps = DesignCommandFactory.getMemberColorProps(pim);
            hideFeatureColorsFromMember = ((java.lang.Boolean)pColorProps.at(0)).booleanValue();
            overrideFromMember = ((java.lang.Boolean)pColorProps.at(1)).booleanValue();
            originalColorFromMember = (Color)pColorProps.at(6);
            originalEdgeColorFromMember = (Color)pColorProps.at(7);
            originalReflectivityFromMember = ((java.lang.Integer)pColorProps.at(8)).intValue();
            originalOpacityFromMember = ((java.lang.Integer)pColorProps.at(9)).intValue();
            overrideColorFromMember = (Color)pColorProps.at(2);
            overrideEdgeColorFromMember = (Color)pColorProps.at(3);
            overrideReflectivityFromMember = ((java.lang.Integer)pColorProps.at(4)).intValue();
            overrideOpacityFromMember = ((java.lang.Integer)pColorProps.at(5)).intValue();
          }
          else
          {
            IDesign assemblyDesign;
            assemblyDesign = assemblyInstance.getDesign();
            Object workspaceProp;
            workspaceProp = assemblyDesign.getOwner().getProperty("Face Color");
            java.lang.Integer designColor;
            // A missing or non-Integer property falls back to the IEngineeringWorkspace default;
            // edge color and reflectivity below follow the same rule.
            designColor = !(workspaceProp is java.lang.Integer) ? IEngineeringWorkspace.DEFAULT_FACE_COLOR : (java.lang.Integer)workspaceProp;
            workspaceProp = assemblyDesign.getOwner().getProperty("Edge Color");
            java.lang.Integer designEdgeColor;
            designEdgeColor = !(workspaceProp is java.lang.Integer) ? IEngineeringWorkspace.DEFAULT_EDGE_COLOR : (java.lang.Integer)workspaceProp;
            workspaceProp = assemblyDesign.getOwner().getProperty("Face Reflectivity");
            originalReflectivityFromMember = !(workspaceProp is java.lang.Integer) ? IEngineeringWorkspace.DEFAULT_FACE_REFLECTIVITY.intValue() : ((java.lang.Integer)workspaceProp).intValue();
            originalColorFromMember = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(designColor.intValue());
            originalOpacityFromMember = com.renvonix.utils.ColorScheme.getPercentOpacity(designColor.intValue());
            originalEdgeColorFromMember = com.renvonix.utils.ColorScheme.convertABGRColorIntToWFCColor(designEdgeColor.intValue());
            overrideColorFromMember = originalColorFromMember;
            overrideOpacityFromMember = originalOpacityFromMember;
            overrideEdgeColorFromMember = originalEdgeColorFromMember;
            overrideReflectivityFromMember = originalReflectivityFromMember;
          }
        }
        ColorPickerPage colorPicker;
        // Checkbox flags are inverted on the way in (!overrideFromMember,
        // !hideFeatureColorsFromMember) and again on the way out. Example: a member using the part
        // color passes false, an untouched box returns false, and the read-back becomes true
        // again, so nothing counts as changed.
        colorPicker = new ColorPickerPage(colorScheme, pickerMode, pickerMode != 0 ? null : editor.getContext(), !overrideFromMember, !hideFeatureColorsFromMember, overrideColorFromMember, overrideEdgeColorFromMember, overrideOpacityFromMember, overrideReflectivityFromMember, originalColorFromMember, originalEdgeColorFromMember, originalOpacityFromMember, originalReflectivityFromMember);
        // Custom colors are loaded into the page's color dialog before it is shown.
        ColorDialogHelper.setCustomColors(colorPicker.getColorDialog());
        StandardDialog dialog;
        dialog = new StandardDialog(editor, colorPicker, colorPicker);
        Int32 result;
        result = dialog.showDialog();
        // Any dialog result other than 1 leaves everything unchanged.
        if (result != 1)
        {
          return;
        }
        Color overrideFaceColor;
        overrideFaceColor = colorPicker.getOverrideFaceColor();
        Color overrideEdgeColor;
        Int32 overrideOpacity;
        Int32 overrideReflectivity;
        Boolean useOverrideColor;
        Boolean userChoiceHideFeatureColors;
        Boolean hideFeatureColorsChanged;
        Boolean useOverrideColorChanged;
        Boolean faceColorChanged;
        Boolean edgeColorChanged;
        Boolean reflectivityChanged;
        overrideEdgeColor = colorPicker.getOverrideEdgeColor();
        overrideOpacity = colorPicker.getOverrideOpacity();
        overrideReflectivity = colorPicker.getOverrideReflectivity();
        // useOverrideColor holds the use-part-color value: it is compared with overrideFromMember
        // and passed to setMemberUsePartColor.
        useOverrideColor = !colorPicker.getUseOverrideColor();
        userChoiceHideFeatureColors = !colorPicker.getShowFeatureColors();
        faceColorChanged = 0 != 0;
        edgeColorChanged = 0 != 0;
        reflectivityChanged = 0 != 0;
        // Each flag compares the dialog's value with the starting value, so unchanged settings are
        // not written.
        hideFeatureColorsChanged = userChoiceHideFeatureColors != hideFeatureColorsFromMember;
        useOverrideColorChanged = useOverrideColor != overrideFromMember;
        // Opacity is encoded into both the face and edge color ints below, so an opacity change
        // marks both as changed. Example: changing only opacity from 100 to 50 rewrites face and
        // edge colors with their old RGB and opacity 50.
        if (overrideOpacityFromMember != overrideOpacity)
        {
          faceColorChanged = 1 != 0;
          edgeColorChanged = 1 != 0;
        }
        if (!overrideColorFromMember.Equals(overrideFaceColor))
        {
          faceColorChanged = 1 != 0;
        }
        if (!overrideEdgeColorFromMember.Equals(overrideEdgeColor))
        {
          edgeColorChanged = 1 != 0;
        }
        if (overrideReflectivityFromMember != overrideReflectivity)
        {
          reflectivityChanged = 1 != 0;
        }
        // Part scope writes design-level values through the editor's current session inside one
        // changing session.
        if (isPartScope)
        {
          IDesignSession partSession;
          partSession = editor.getCurrentSession();
                    partSession.startChangingSession();
          Int32 colorInt;
          if (faceColorChanged)
          {
            colorInt = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideFaceColor, overrideOpacity);
                        partSession.setDesignColor(colorInt);
          }
          Int32 edgeColorInt_1;
          if (edgeColorChanged)
          {
            edgeColorInt_1 = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideEdgeColor, overrideOpacity);
                        partSession.setDesignEdgeColor(edgeColorInt_1);
          }
          if (reflectivityChanged)
          {
                        partSession.setDesignReflectivity(overrideReflectivity);
          }
          if (hideFeatureColorsChanged)
          {
                        partSession.setDesignHideFeatureColors(userChoiceHideFeatureColors);
          }
                    partSession.stopChangingSession();
        }
        else
        {
          // Assembly scope splits the selection: blank-part inclusions are skipped, current parts
          // are written at design level, other parts in the current edit are collected as members,
          // and assemblies add their sub parts through addAssemblyMembers.
          Sequence memList;
          memList = new com.fenvovio.jgl.Array();
          ForwardIterator fit = selectedElements.start();
          while (!fit.atEnd())
          {
            Object selectedObject = fit.nextElement();
            if (selectedObject is TopologyInstance)
            {
              // Topology is replaced by its part so the part checks below apply to it.
              selectedObject = ((TopologyInstance)selectedObject).getPart();
            }
            if (selectedObject is PartInstance)
            {
              InclusionInstance inclusion;
              inclusion = ((PartInstance)selectedObject).getOwner();
              if (inclusion != null && inclusion.getInclusion().isBlankPart())
              {
                continue;
              }
              // Each current part gets its own changing session, separate from the batched member
              // session below.
              if (((PartInstance)selectedObject).isCurrent())
              {
                Int32 colorInt_1;
                IDesignSession session;
                session = editor.getCurrentSession();
                                session.startChangingSession();
                if (faceColorChanged)
                {
                  colorInt_1 = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideFaceColor, overrideOpacity);
                                    session.setDesignColor(colorInt_1);
                }
                Int32 edgeColorInt_2;
                if (edgeColorChanged)
                {
                  edgeColorInt_2 = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideEdgeColor, overrideOpacity);
                                    session.setDesignEdgeColor(edgeColorInt_2);
                }
                if (reflectivityChanged)
                {
                                    session.setDesignReflectivity(overrideReflectivity);
                }
                if (hideFeatureColorsChanged)
                {
                                    session.setDesignHideFeatureColors(userChoiceHideFeatureColors);
                }
                                session.stopChangingSession();
              }
              else if (((PartInstance)selectedObject).isPartofCurrentEdit())
              {
                                // Parts outside the current edit are ignored.
                                memList.add(((PartInstance)selectedObject).getMember());
              }
            }
            else if (selectedObject is AssemblyInstance)
            {
              this.addAssemblyMembers((AssemblyInstance)selectedObject, memList);
            }
          }
          // Member writes happen only when at least one member was collected, all inside one
          // changing session.
          if (!memList.isEmpty())
          {
            IDesignSession session_1;
            session_1 = editor.getCurrentSession();
                        session_1.startChangingSession();
            Boolean switchedToPartColor;
            Boolean colorChanged;
            // switchedToPartColor is true only when use-part-color was turned on in this dialog;
            // member color values are then not written.
            switchedToPartColor = useOverrideColorChanged && useOverrideColor;
            colorChanged = faceColorChanged || edgeColorChanged || reflectivityChanged;
            // The use-part-color flag is also written when only a color changed, so editing a
            // color writes the current flag alongside it.
            if (useOverrideColorChanged || colorChanged)
            {
                            session_1.setMemberUsePartColor(memList, useOverrideColor);
            }
            if (!switchedToPartColor)
            {
              if (faceColorChanged)
              {
                Int32 colorInt_2;
                colorInt_2 = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideFaceColor, overrideOpacity);
                                session_1.setMemberColor(memList, colorInt_2);
              }
              if (edgeColorChanged)
              {
                Int32 edgeColorInt_3;
                edgeColorInt_3 = com.renvonix.utils.ColorScheme.convertWFCColorToABGRInt(overrideEdgeColor, overrideOpacity);
                                session_1.setMemberEdgeColor(memList, edgeColorInt_3);
              }
              if (reflectivityChanged)
              {
                                session_1.setMemberReflectivity(memList, overrideReflectivity);
              }
            }
            // Hide-feature-colors is written whether or not the part-color switch happened.
            if (hideFeatureColorsChanged)
            {
                            session_1.setMemberHideFeatureColors(memList, userChoiceHideFeatureColors);
            }
                        session_1.stopChangingSession();
          }
        }
      }

      /// <summary>
      /// Appends the members of every sub part of an assembly that lies in the current edit,
      /// skipping blank-part inclusions; the given list is added to, not cleared.
      /// </summary>
      public virtual void addAssemblyMembers(AssemblyInstance tempInstance, Sequence memberList)
      {
        Sequence subParts;
        subParts = new com.fenvovio.jgl.SList();
        tempInstance.collectAllSubParts(subParts);
        ForwardIterator it;
        it = subParts.start();
        while (!it.atEnd())
        {
          PartInstance ratPi;
          ratPi = (PartInstance)it.nextElement();
          InclusionInstance owner;
          owner = ratPi.getOwner();
          if (owner != null && owner.getInclusion().isBlankPart())
          {
            continue;
          }
          if (ratPi.isPartofCurrentEdit())
          {
                        memberList.add(ratPi.getMember());
          }
        }
      }

      /// <summary>
      /// Checks run in order: design-boolean view command map, blank inclusion in a design-boolean
      /// context, foreign inclusion in that context, a part root design (true), then the first
      /// selected design or topology part must have its configuration.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        PartInstance part;
        if (editor.getCommandMap() is DesignBooleanViewCommandMap)
        {
          available = 0 != 0;
        }
        else if (editor.getContext().getIsDesignBooleanContext() && DesignCommandFactory.isDesignBooleanBlankInclusionSelected(selected))
        {
          available = 0 != 0;
        }
        else if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
        {
          available = 0 != 0;
        }
        else if (editor.getRootDesign().isPart())
        {
          available = 1 != 0;
        }
        else if (selected is DesignInstance)
        {
          if (((DesignInstance)selected).isMissingConfiguration())
          {
            available = 0 != 0;
          }
          else
          {
            available = 1 != 0;
          }
        }
        else if (selected is TopologyInstance)
        {
          part = ((TopologyInstance)selected).getPart();
          // A topology without a part is unavailable as well.
          if (part == null || part.isMissingConfiguration())
          {
            available = 0 != 0;
          }
          else
          {
            available = 1 != 0;
          }
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public override Alerter getAlerter()
      {
        // The selection alerter is reported because availability depends on the first selected
        // element.
        return editor.getSelectionAlerter();
      }

      public override Boolean isRequired()
      {
        Boolean required;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignInstance selectedDesign;
        // An inclusion resolves to its included design; only a dedicated assembly makes the
        // command not required, and any other selection keeps it required.
        selectedDesign = !(selected is DesignInstance) ? !(selected is InclusionInstance) ? null : ((InclusionInstance)selected).getIncludedDesign() : (DesignInstance)selected;
        if (selectedDesign != null && selectedDesign.isDedicatedAssembly())
        {
          required = 0 != 0;
        }
        else
        {
          required = 1 != 0;
        }
        return required;
      }

      public MemberColorCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newEditEquation(DesignEditor editorIn)
    {
      return new EditEquationCommand(editorIn);
    }

    /// <summary>
    /// Opens the equation editor page on the mediator of the active editing mode: 2D sketch, 3D
    /// sketch, or the design itself.
    /// </summary>
    public class EditEquationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        if (editor.isSketching())
        {
          BlockListener blockListener;
          blockListener = editor.getBlockListener();
          // The sketch listener gets an equation editor plugin on its own mediator, and the page
          // is then shown for that same mediator.
          blockListener.setPlugin(new com.renvonix.engineering.app.EquationEditorPlugin(blockListener.getEquationEditorMediator()));
          new com.renvonix.engineering.ui.EquationEditorPage(editor, blockListener.getEquationEditorMediator()).showEditorPage(0 != 0);
        }
        else if (editor.isSketchingXYZ())
        {
          com.renvonix.design.app.sketchXYZ.SketchXYZListener sketchListener;
          sketchListener = editor.getSketchXYZListener();
          sketchListener.setPlugin(new com.renvonix.design.app.sketchXYZ.EquationEditorPlugin(sketchListener.getEquationEditorMediator()));
          new com.renvonix.engineering.ui.EquationEditorPage(editor, sketchListener.getEquationEditorMediator()).showEditorPage(0 != 0);
        }
        else
        {
          // Outside sketching a new equation editor listener is made for the scene viewer and the
          // context's mediator is used.
          new EquationEditorListener(editor.getActiveSceneViewer());
          new com.renvonix.engineering.ui.EquationEditorPage(editor, editor.getContext().getEquationEditorMediator()).showEditorPage(0 != 0);
        }
      }

      public EditEquationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newFixMember(DesignEditor editorIn)
    {
      return new FixMemberCommand(editorIn);
    }

    /// <summary>
    /// Toggles whether the selected part or sub-assembly's inclusion is fixed.
    /// </summary>
    public class FixMemberCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Object singleSelection;
        singleSelection = editor.getContext().getCurrentFirstSelectedElement();
        IDesignInclusion inclusion;
        inclusion = null;
        if (singleSelection is TopologyInstance)
        {
          // Topology resolves to its part, so a selected face or edge fixes the whole part.
          singleSelection = ((TopologyInstance)singleSelection).getPart();
        }
        if (singleSelection is DesignInstance)
        {
          if (singleSelection is PartInstance)
          {
            // Parts reach their inclusion through their member, assemblies directly.
            inclusion = ((PartInstance)singleSelection).getMember().getInclusion();
          }
          else if (singleSelection is AssemblyInstance)
          {
            inclusion = ((AssemblyInstance)singleSelection).getInclusion();
          }
          if (inclusion != null)
          {
                        // Writes the negation of the inclusion's current fixed state.
                        editor.getCurrentSession().fixInclusion(inclusion, !inclusion.isFixed());
          }
        }
      }

      public override Boolean isStateful()
      {
        return true;
      }

      /// <summary>
      /// Needs an assembly as current design, no blank or foreign inclusion in a design-boolean
      /// context, a configured selection, and an inclusion owned by the current design; a root
      /// assembly is excluded.
      /// </summary>
      public override Boolean isAvailable()
      {
        Object selected;
        Boolean available;
        if (!editor.getCurrentDesign().isAssembly())
        {
          available = 0 != 0;
        }
        else
        {
          selected = editor.getContext().getCurrentFirstSelectedElement();
          if (editor.getContext().getIsDesignBooleanContext() && DesignCommandFactory.isDesignBooleanBlankInclusionSelected(selected))
          {
            available = 0 != 0;
          }
          else if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
          {
            available = 0 != 0;
          }
          else
          {
            if (selected is TopologyInstance)
            {
              selected = ((TopologyInstance)selected).getPart();
            }
            if (selected is PartInstance)
            {
              if (((PartInstance)selected).isMissingConfiguration())
              {
                available = 0 != 0;
              }
              else
              {
                // getOwner().getOwner() is the design holding the part's inclusion, which must be
                // the current design.
                available = ((PartInstance)selected).getOwner().getOwner().isCurrent();
              }
            }
            else if (selected is AssemblyInstance)
            {
              if (((AssemblyInstance)selected).isMissingConfiguration())
              {
                available = 0 != 0;
              }
              else
              {
                available = !((AssemblyInstance)selected).isRoot() && ((AssemblyInstance)selected).getOwner().getOwner().isCurrent();
              }
            }
            else
            {
              available = 0 != 0;
            }
          }
        }
        return available;
      }

      /// <summary>
      /// For a part the owning inclusion's fixed flag is read, and a part without one falls through
      /// to false. For an assembly the inclusion holding it in the current design is searched,
      /// falling back to its root inclusion.
      /// </summary>
      public override Boolean isActive()
      {
        Boolean active;
        Object selected;
        if (!editor.getCurrentDesign().isAssembly())
        {
          active = 0 != 0;
        }
        else if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
        {
          active = 0 != 0;
        }
        else
        {
          selected = editor.getContext().getCurrentFirstSelectedElement();
          if (selected is TopologyInstance)
          {
            selected = ((TopologyInstance)selected).getPart();
          }
          if (selected is PartInstance)
          {
            InclusionInstance partInclusion;
            partInclusion = ((PartInstance)selected).getOwner();
            if (partInclusion != null)
            {
              return partInclusion.getInclusion().isFixed();
            }
          }
          if (selected is AssemblyInstance)
          {
            InclusionInstance owningInclusion;
            owningInclusion = DesignContext.findInclusionWhichHoldsDesign(editor.getCurrentDesign(), (DesignInstance)selected, 1 != 0);
            if (owningInclusion == null)
            {
              if (((DesignInstance)selected).getRootInclusion() != null)
              {
                active = ((DesignInstance)selected).getRootInclusion().isFixed();
              }
              else
              {
                active = 0 != 0;
              }
            }
            else
            {
              active = owningInclusion.getInclusion().isFixed();
            }
          }
          else
          {
            active = 0 != 0;
          }
        }
        return active;
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      public override Boolean isRequired()
      {
        return editor.getCurrentDesign().isAssembly();
      }

      public FixMemberCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newExitAssemblyExplodedView(DesignEditor editorIn)
    {
      return new ExitAssemblyExplodedViewCommand(editorIn);
    }

    /// <summary>
    /// Leaves exploded-view editing by asking the current session to edit a null view.
    /// </summary>
    public class ExitAssemblyExplodedViewCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        if (context.getCurrentDesign() is AssemblyInstance)
        {
          IDesignSession session;
          session = context.getCurrentSession();
                    session.editAssemblyExplodedView(null, 1 != 0);
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Available while a view is being edited and either no view is selected or the selected one
      /// has the same id. Example: editing view A with view B selected returns false.
      /// </summary>
      public override Boolean isAvailable()
      {
        IAssemblyExplodedView selectedRat;
        IAssemblyExplodedView curentRat;
        Object selected;
        selectedRat = null;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is IAssemblyExplodedView)
        {
          selectedRat = (IAssemblyExplodedView)selected;
        }
        curentRat = editor.getContext().getAssemblyExplodedView();
        Boolean available;
        if (curentRat != null && selectedRat == null)
        {
          available = 1 != 0;
        }
        else if (curentRat == null)
        {
          available = 0 != 0;
        }
        else
        {
          available = curentRat.getId().Equals(selectedRat.getId());
        }
        return available;
      }

      public ExitAssemblyExplodedViewCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newEditAssemblyExplodedView(DesignEditor editorIn)
    {
      return new EditAssemblyExplodedViewCommand(editorIn);
    }

    /// <summary>
    /// Starts editing the selected exploded view through the current session.
    /// </summary>
    public class EditAssemblyExplodedViewCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        Object selected;
        selected = context.getCurrentFirstSelectedElement();
        if (context.getCurrentDesign() is AssemblyInstance && selected is IAssemblyExplodedView)
        {
          IAssemblyExplodedView ratView;
          IDesignSession session;
          ratView = (IAssemblyExplodedView)selected;
          session = editor.getContext().getCurrentSession();
                    session.editAssemblyExplodedView(ratView, 1 != 0);
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Only on the root design, when it is an assembly and a view is selected that differs from
      /// the one being edited or when none is being edited.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        DesignContext context;
        Boolean notRoot;
        IAssemblyExplodedView curentRat;
        Object selected;
        IAssemblyExplodedView selectedRat;
        context = editor.getContext();
        notRoot = !context.getCurrentDesign().isRoot();
        if (notRoot)
        {
          available = 0 != 0;
        }
        else
        {
          selected = context.getCurrentFirstSelectedElement();
          if (context.getCurrentDesign() is AssemblyInstance && selected is IAssemblyExplodedView)
          {
            curentRat = editor.getCurrentSession().getCurrentAssemblyExplodedView();
            selectedRat = (IAssemblyExplodedView)selected;
            if (curentRat == null)
            {
              return 1 != 0;
            }
            if (curentRat.getId() != selectedRat.getId())
            {
              return 1 != 0;
            }
          }
          available = 0 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        // Required exactly when available.
        return this.isAvailable();
      }

      public EditAssemblyExplodedViewCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newEditExplodedStepsCommand(DesignEditor editorIn)
    {
      return new EditExplodedStepsCommand(editorIn);
    }

    public class EditExplodedStepsCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        if (editor.isEditingAssemblyExplodedView())
        {
          IAssemblyExplodedView origView;
          // The view being edited is handed to the new steps listener, created before its page is
          // shown; no reference to the listener is kept.
          origView = editor.getCurrentSession().getCurrentAssemblyExplodedView();
          new AssemblyExplodedViewEditStepsListener(editor, editor.getActiveSceneViewer(), "ACTION_AssemblyExplodedViewEditStepsListener", origView);
          new AssemblyExplodedViewEditStepsPage(editor).showPage();
                    editor.getChangeAlerter().noteChanges();
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getViewer().getAlerter();
      }

      /// <summary>
      /// Needs an exploded current view and no steps editor already running; a selected view must
      /// be the one being edited, while any non-view selection is accepted.
      /// </summary>
      public override Boolean isAvailable()
      {
        IDesignSession session;
        session = (IDesignSession)(Object)editor.getEngineeringContext().getEngineeringSession();
        IAssemblyExplodedView origView;
        origView = session.getCurrentAssemblyExplodedView();
        Boolean available;
        if (origView != null && origView.isExploded())
        {
          if (editor.getActiveSceneViewer().getCurrentListener() is AssemblyExplodedViewEditStepsListener)
          {
            available = 0 != 0;
          }
          else
          {
            DesignContext context;
            Object selected;
            IAssemblyExplodedView curentRat;
            IAssemblyExplodedView selectedRat;
            context = editor.getContext();
            selected = context.getCurrentFirstSelectedElement();
            if (selected is IAssemblyExplodedView)
            {
              curentRat = editor.getCurrentSession().getCurrentAssemblyExplodedView();
              selectedRat = (IAssemblyExplodedView)selected;
              if (curentRat == null)
              {
                available = 0 != 0;
              }
              else if (curentRat.getId() != selectedRat.getId())
              {
                available = 0 != 0;
              }
              else
              {
                available = 1 != 0;
              }
            }
            else
            {
              available = 1 != 0;
            }
          }
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public EditExplodedStepsCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newInsertAssemblyExplodedView(DesignEditor editorIn)
    {
      return new InsertAssemblyExplodedViewCommand(editorIn);
    }

    /// <summary>
    /// Creates a new exploded view for the root assembly under a name proposed by the shell and
    /// opens it for editing at once.
    /// </summary>
    public class InsertAssemblyExplodedViewCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        IAssemblyExplodedView newRat;
        DesignContext context;
        context = editor.getContext();
        if (context.getCurrentDesign() is AssemblyInstance)
        {
          String nextNameCheck;
          nextNameCheck = ((ClientShell)(Object)editor.getCommandShell()).getNextNewExplodedViewName();
          // When the shell returns no name, its exploded view number is decremented and no view is
          // created.
          if (nextNameCheck != null)
          {
            newRat = editor.getCurrentSession().newAssemblyExplodedView(nextNameCheck, null);
                        context.getCurrentSession().editAssemblyExplodedView(newRat, 1 != 0);
          }
          else
          {
            ((ClientShell)(Object)editor.getCommandShell()).decrementNextNewExplodedViewNumber();
          }
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Only on the root design, and only when it is an assembly.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        DesignContext context;
        context = editor.getContext();
        Boolean notRoot;
        notRoot = !context.getCurrentDesign().isRoot();
        if (notRoot)
        {
          available = 0 != 0;
        }
        else
        {
          available = context.getCurrentDesign() is AssemblyInstance;
        }
        return available;
      }

      public InsertAssemblyExplodedViewCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newCopyAssemblyExplodedView(DesignEditor editorIn)
    {
      return new CopyAssemblyExplodedViewCommand(editorIn);
    }

    /// <summary>
    /// Makes a new copy of the selected exploded view through the current session.
    /// </summary>
    public class CopyAssemblyExplodedViewCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        Object selected;
        selected = context.getCurrentFirstSelectedElement();
        if (context.getCurrentDesign() is AssemblyInstance && selected is IAssemblyExplodedView)
        {
                    editor.getCurrentSession().newCopyOfAssemblyExplodedView((IAssemblyExplodedView)selected);
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Available whenever an exploded view is the first selection; the assembly check is left to
      /// execute and isRequired.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        DesignContext context;
        Object selected;
        context = editor.getContext();
        selected = context.getCurrentFirstSelectedElement();
        if (selected is IAssemblyExplodedView)
        {
          available = 1 != 0;
        }
        else
        {
          available = 0 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        Boolean required;
        DesignContext context;
        context = editor.getContext();
        if (context.getCurrentDesign() is AssemblyInstance)
        {
          required = 1 != 0;
        }
        else
        {
          required = 0 != 0;
        }
        return required;
      }

      public CopyAssemblyExplodedViewCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newInsertRedlineEllipse(DesignEditor editorIn)
    {
      return new InsertRedlineEllipseCommand(editorIn);
    }

    /// <summary>
    /// Sets the redline ellipse plugin on a design redline listener, creating the listener when a
    /// different one is current.
    /// </summary>
    public class InsertRedlineEllipseCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GeometryListener currentListener;
        currentListener = editor.getActiveSceneViewer().getCurrentListener();
        // A current DesignRedlineListener is reused, so only the plugin changes; any other
        // listener is replaced by a new one.
        if (!(currentListener is DesignRedlineListener))
        {
          currentListener = new DesignRedlineListener(editor.getActiveSceneViewer(), (DesignRedlineMediator)(Object)editor.getContext().getRedlineMediator());
        }
        ((RedlineListener)(Object)currentListener).setPlugin(new RedlineEllipsePlugin());
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isActive()
      {
        GeometryListener theListener;
        theListener = editor.getActiveSceneViewer().getCurrentListener();
        // Checked only while a redline listener is current and its plugin is an ellipse plugin.
        return theListener is RedlineListener && ((RedlineListener)(Object)theListener).getPlugin() is RedlineEllipsePlugin;
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        // collaborativeSketch is 1 only when sketching in 2D or 3D while collaborating; && binds
        // before ||.
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        // XOR with 1 flips the value: 1 gives 0 (unavailable), 0 gives 1 (available). Example:
        // sketching without collaborating sets 0, so the command is available.
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public InsertRedlineEllipseCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newInsertRedlineRectangle(DesignEditor editorIn)
    {
      return new InsertRedlineRectangleCommand(editorIn);
    }

    /// <summary>
    /// Same as the ellipse command with a rectangle plugin and the same collaborative-sketch
    /// availability rule.
    /// </summary>
    public class InsertRedlineRectangleCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GeometryListener currentListener;
        currentListener = editor.getActiveSceneViewer().getCurrentListener();
        if (!(currentListener is DesignRedlineListener))
        {
          currentListener = new DesignRedlineListener(editor.getActiveSceneViewer(), (DesignRedlineMediator)(Object)editor.getContext().getRedlineMediator());
        }
        ((RedlineListener)(Object)currentListener).setPlugin(new RedlineRectanglePlugin());
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isActive()
      {
        GeometryListener theListener;
        theListener = editor.getActiveSceneViewer().getCurrentListener();
        return theListener is RedlineListener && ((RedlineListener)(Object)theListener).getPlugin() is RedlineRectanglePlugin;
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public InsertRedlineRectangleCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newInsertRedlineFreehand(DesignEditor editorIn)
    {
      return new InsertRedlineFreehandCommand(editorIn);
    }

    /// <summary>
    /// Same as the ellipse command with a freehand plugin and the same availability rule.
    /// </summary>
    public class InsertRedlineFreehandCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GeometryListener currentListener;
        currentListener = editor.getActiveSceneViewer().getCurrentListener();
        if (!(currentListener is DesignRedlineListener))
        {
          currentListener = new DesignRedlineListener(editor.getActiveSceneViewer(), (DesignRedlineMediator)(Object)editor.getContext().getRedlineMediator());
        }
        ((RedlineListener)(Object)currentListener).setPlugin(new RedlineFreehandPlugin());
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isActive()
      {
        GeometryListener theListener;
        theListener = editor.getActiveSceneViewer().getCurrentListener();
        return theListener is RedlineListener && ((RedlineListener)(Object)theListener).getPlugin() is RedlineFreehandPlugin;
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public InsertRedlineFreehandCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newInsertRedlineNote(DesignEditor editorIn)
    {
      return new InsertRedlineNoteCommand(editorIn);
    }

    /// <summary>
    /// Same as the ellipse command with a note plugin and the same availability rule.
    /// </summary>
    public class InsertRedlineNoteCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GeometryListener currentListener;
        currentListener = editor.getActiveSceneViewer().getCurrentListener();
        if (!(currentListener is DesignRedlineListener))
        {
          currentListener = new DesignRedlineListener(editor.getActiveSceneViewer(), (DesignRedlineMediator)(Object)editor.getContext().getRedlineMediator());
        }
        ((RedlineListener)(Object)currentListener).setPlugin(new RedlineNotePlugin());
        // The note command also shows the note page once the plugin is set.
        RedlineNotePage.showPage(editor);
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean isActive()
      {
        GeometryListener theListener;
        theListener = editor.getActiveSceneViewer().getCurrentListener();
        return theListener is RedlineListener && ((RedlineListener)(Object)theListener).getPlugin() is RedlineNotePlugin;
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public InsertRedlineNoteCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newMakeSubAssemblyFlexible(DesignEditor editorIn)
    {
      return new MakeSubAssemblyFlexibleCommand(editorIn);
    }

    /// <summary>
    /// Makes the selected sub-assembly inclusions flexible or rigid together.
    /// </summary>
    public class MakeSubAssemblyFlexibleCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Boolean makeFlexible;
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements;
        selectedElements = context.getCurrentSelectedElements();
        // The target is the opposite of isActive: all flexible makes them rigid, anything else
        // makes them flexible.
        makeFlexible = !isActive();
        Sequence inclusionsToFlex;
        inclusionsToFlex = new com.fenvovio.jgl.Array();
        ForwardIterator fit = selectedElements.start();
        while (!fit.atEnd())
        {
          Object selectedObject = fit.nextElement();
          if (selectedObject is InclusionInstance)
          {
            InclusionInstance inclInst;
            DesignInstance design;
            inclInst = (InclusionInstance)selectedObject;
            design = ((InclusionInstance)selectedObject).getIncludedDesign();
            // Inclusions of parts are skipped; only inclusions of assemblies are collected.
            if (design is AssemblyInstance)
            {
                            inclusionsToFlex.add(inclInst.getInclusion());
            }
          }
          else if (selectedObject is AssemblyInstance)
          {
            InclusionInstance inclusionInst;
            inclusionInst = ((AssemblyInstance)selectedObject).getOwner();
                        // An assembly selection contributes the inclusion that owns it.
                        inclusionsToFlex.add(inclusionInst.getInclusion());
          }
        }
        if (!inclusionsToFlex.isEmpty())
        {
          IDesignSession session;
          session = context.getCurrentSession();
                    session.setInclusionFlexibility(inclusionsToFlex, makeFlexible);
        }
                // The change alert fires even when nothing was collected.
                editor.getChangeAlerter().noteChanges();
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Returns true only when every selected sub-assembly inclusion is flexible; a non-assembly
      /// inclusion, a missing owner, or an owner outside the current design returns false at once.
      /// Other object types are ignored, so an empty selection returns true.
      /// </summary>
      public override Boolean isActive()
      {
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements;
        selectedElements = context.getCurrentSelectedElements();
        Boolean active;
        active = 1 != 0;
        ForwardIterator fit = selectedElements.start();
        while (!fit.atEnd())
        {
          InclusionInstance incIns;
          DesignInstance idsn;
          AssemblyInstance asm;
          InclusionInstance ownerIncl;
          Object selectedObject;
          selectedObject = fit.nextElement();
          if (selectedObject is InclusionInstance)
          {
            incIns = (InclusionInstance)selectedObject;
            idsn = ((InclusionInstance)selectedObject).getIncludedDesign();
            if (!(idsn is AssemblyInstance))
            {
              return 0 != 0;
            }
            asm = (AssemblyInstance)(Object)idsn;
            if (!asm.getOwner().getOwner().isCurrent())
            {
              return 0 != 0;
            }
            if (!incIns.getInclusion().isFlexible())
            {
              active = 0 != 0;
            }
          }
          else if (selectedObject is AssemblyInstance)
          {
            ownerIncl = ((AssemblyInstance)selectedObject).getOwner();
            if (ownerIncl == null)
            {
              return 0 != 0;
            }
            if (!ownerIncl.getOwner().isCurrent())
            {
              return 0 != 0;
            }
            if (!ownerIncl.getInclusion().isFlexible())
            {
              active = 0 != 0;
            }
          }
        }
        return active;
      }

      public override Boolean isAvailable()
      {
        DesignContext context;
        Sequence selectedElements;
        Boolean hasOne;
        Boolean hasOther;
        ForwardIterator fit;
        Object selectedObject;
        InclusionInstance incIns;
        DesignInstance idsn;
        AssemblyInstance asm;
        Boolean available;
        if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
        {
          available = 0 != 0;
        }
        else
        {
          context = editor.getContext();
          selectedElements = context.getCurrentSelectedElements();
          hasOne = 0 != 0;
          hasOther = 0 != 0;
          fit = selectedElements.start();
          while (!fit.atEnd())
          {
            selectedObject = fit.nextElement();
            incIns = null;
            idsn = null;
            asm = null;
            if (selectedObject is InclusionInstance)
            {
              incIns = (InclusionInstance)selectedObject;
              idsn = ((InclusionInstance)selectedObject).getIncludedDesign();
              // A selected inclusion must include a configured assembly.
              if (idsn == null || !idsn.isAssembly() || idsn.isMissingConfiguration())
              {
                return 0 != 0;
              }
              asm = (AssemblyInstance)(Object)idsn;
            }
            else if (selectedObject is AssemblyInstance)
            {
              asm = (AssemblyInstance)selectedObject;
              if (asm.isMissingConfiguration())
              {
                return 0 != 0;
              }
              incIns = asm.getOwner();
            }
            else
            {
              return 0 != 0;
            }
            if (incIns == null)
            {
              return 0 != 0;
            }
            if (!incIns.getOwner().isCurrent())
            {
              return 0 != 0;
            }
            // Inclusions tied to patterns or master/slave relations anywhere below make the
            // command unavailable.
            if (this.checkForMastersOrPatterns(incIns))
            {
              return 0 != 0;
            }
            // hasOne records a rigid inclusion, hasOther a flexible one.
            hasOne |= !incIns.getInclusion().isFlexible();
            hasOther |= incIns.getInclusion().isFlexible();
          }
          // XOR requires exactly one kind: two rigid inclusions give true, one rigid and one
          // flexible give false, and an empty selection gives false.
          available = hasOne ^ hasOther;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        return editor.getContext().getCurrentDesign().isAssembly();
      }

      /// <summary>
      /// Walks the inclusion and every nested sub inclusion through a queue and returns true at the
      /// first pattern inclusion, inclusion with masters, or included design with slaves; returns
      /// false once the queue is empty.
      /// </summary>
      private Boolean checkForMastersOrPatterns(InclusionInstance inputInclusion)
      {
        com.fenvovio.jgl.Queue inclusionsToSearch;
        inclusionsToSearch = new com.fenvovio.jgl.Queue();
        inclusionsToSearch.add(inputInclusion);
        while (!inclusionsToSearch.isEmpty())
        {
          InclusionInstance ii;
          DesignInstance id;
          ii = (InclusionInstance)inclusionsToSearch.pop();
          id = ii.getIncludedDesign();
          if (ii.getInclusion().isPatternInclusion())
          {
            return 1 != 0;
          }
          if (!ii.getInclusion().getMasters().isEmpty())
          {
            return 1 != 0;
          }
          // A null included design is not searched further.
          if (id != null && id.getDesign().hasSlaves())
          {
            return 1 != 0;
          }
          if (id != null && id.isAssembly())
          {
            Sequence subIncs;
            subIncs = ((AssemblyInstance)(Object)id).getSubInclusions();
            ForwardIterator subIncsIT;
            subIncsIT = subIncs.start();
            while (!subIncsIT.atEnd())
            {
              inclusionsToSearch.push(subIncsIT.nextElement());
            }
          }
        }
        return 0 != 0;
      }

      public MakeSubAssemblyFlexibleCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newPrintDesign(DesignEditor editorIn)
    {
      return new PrintDesignCommand(editorIn);
    }

    /// <summary>
    /// Prints the active 3D canvas to the printer chosen in the design print dialog as a one-page
    /// Win32 document.
    /// </summary>
    public class PrintDesignCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignPrintDialog dlg;
        dlg = new DesignPrintDialog();
        Int32 result;
        // Only result 1 from the print dialog continues.
        result = dlg.showDialog(editor);
        if (result == 1)
        {
          Cursor oldCurs;
          oldCurs = editor.getCursor();
          // The cursor is restored in finally, even if printing throws.
          try
          {
                        editor.setCursor(Cursor.WAIT);
            Int32 printerDC;
            printerDC = dlg.getPrinterDC();
            Boolean whiteBackground;
            whiteBackground = dlg.getPrintWhiteBackground();
            // result is reused to track the Win32 calls, where a value above 0 means success.
            result = 0;
            Graphics graphics;
            graphics = new Graphics(printerDC);
            graphics.setOpaque(0 != 0);
            com.ms.win32.DOCINFO doc;
            doc = new com.ms.win32.DOCINFO();
            // The document name is the editor's title.
            doc.lpszDocName = editor.getTitleString();
            result = com.ms.wfc.win32.Windows.StartDoc(printerDC, doc);
            if (result > 0)
            {
              result = com.ms.wfc.win32.Windows.StartPage(printerDC);
              if (result > 0)
              {
                Int32 printerWidth;
                Int32 printerHeight;
                // The two device capability values are passed to print3D as the printable width
                // and height.
                printerWidth = com.ms.wfc.win32.Windows.GetDeviceCaps(printerDC, 8);
                printerHeight = com.ms.wfc.win32.Windows.GetDeviceCaps(printerDC, 10);
                editor.getActiveSceneViewer().getActiveCanvas().print3D(graphics, printerWidth, printerHeight, whiteBackground);
                // EndPage runs only when StartPage succeeded and EndDoc whenever StartDoc
                // succeeded, keeping the Win32 start and end calls paired.
                com.ms.wfc.win32.Windows.EndPage(printerDC);
              }
              com.ms.wfc.win32.Windows.EndDoc(printerDC);
            }
            // A failed StartDoc or StartPage leaves result at 0 or below and shows the last Win32
            // error. Example: StartPage failing still reaches EndDoc first, then the message.
            if (result <= 0)
            {
              FlatMessageBox.show(com.ms.wfc.util.Utils.getSystemErrorMessage(com.ms.dll.DllLib.getLastWin32Error()), LString.getLocalizedString("RENVONIX_ERROR_WHILE_PRINTING"), 16);
            }
            graphics.dispose();
          }
          finally
          {
                        editor.setCursor(oldCurs);
          }
        }
      }

      public PrintDesignCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newPrintDesignPreview(DesignEditor editorIn)
    {
      return new PrintDesignPreviewCommand(editorIn);
    }

    public class PrintDesignPreviewCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Profile prefs;
        prefs = ClientContext.getSingleton().getUserProfile();
        Profile generalOptions;
        generalOptions = (Profile)prefs.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
        Boolean whiteBackground;
        // TRUE.Equals treats a missing or non-Boolean profile value as false.
        whiteBackground = java.lang.Boolean.TRUE.Equals(generalOptions.getValue("Use white background"));
        editor.getActiveSceneViewer().getActiveCanvas().printPreview3D(whiteBackground);
      }

      public PrintDesignPreviewCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newRedlineColor(DesignEditor editorIn)
    {
      return new RedlineColorCommand(editorIn);
    }

    public partial class RedlineColorCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      /// <summary>The colour of a colour reference (0x00BBGGRR), as the redline mediator keeps it (as the drawing's RedlineColorCommand).</summary>
      private Color getColor(int colorRef)
      {
        return new Color(colorRef);
      }

      /// <summary>The colour reference (0x00BBGGRR) of a colour.</summary>
      private int getColorRef(Color color)
      {
        return color.getRGB();
      }

      /// <summary>
      /// Opens a solid-color dialog seeded with the mediator's current color; custom colors are
      /// loaded before showing and saved back only when the user accepts.
      /// </summary>
      public override void execute()
      {
        RedlineMediator mediator;
        mediator = editor.getContext().getRedlineMediator();
        ColorDialog colorDialog;
        colorDialog = new ColorDialog();
        colorDialog.setAllowFullOpen(1 != 0);
        colorDialog.setSolidColorOnly(1 != 0);
        colorDialog.setColor(this.getColor(mediator.getColor()));
        ColorDialogHelper.setCustomColors(colorDialog);
        Int32 result;
        result = colorDialog.showDialog();
        // Only result 1 writes the color and saves custom colors.
        if (result == 1)
        {
          Color redlineColor;
          redlineColor = colorDialog.getColor();
          mediator.setColor(this.getColorRef(redlineColor));
          ColorDialogHelper.saveCustomColors(colorDialog);
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      /// <summary>
      /// Same rule as the redline shape commands: unavailable only while sketching during
      /// collaboration.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public RedlineColorCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newRedlineWidth(DesignEditor editorIn)
    {
      return new RedlineWidthCommand(editorIn);
    }

    public class RedlineWidthCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        RedlineMediator mediator;
        mediator = editor.getContext().getRedlineMediator();
        RedlineWidthPage page;
        page = new RedlineWidthPage(editor, mediator);
        // The width page works on the context's redline mediator directly.
        page.showPageModel();
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Int32 collaborativeSketch;
        if (!editor.isSketching() && !editor.isSketchingXYZ() || !editor.getContext().isCollaborating())
        {
          collaborativeSketch = 0;
        }
        else
        {
          collaborativeSketch = 1;
        }
        available = (collaborativeSketch ^ 1) != 0;
        return available;
      }

      public RedlineWidthCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    /// <summary>
    /// This overload opens the design in place, not in a new window.
    /// </summary>
    public static MenuCommand newLaunchEditPart(DesignEditor editorIn, Boolean executeSearch)
    {
      return DesignCommandFactory.newLaunchEditPart(editorIn, executeSearch, 0 != 0);
    }

    /// <summary>
    /// Argument order differs: the factory takes executeSearch then openInNewWindow, the
    /// constructor takes openInNewWindow then executeSearch, and this call swaps them to match.
    /// </summary>
    public static MenuCommand newLaunchEditPart(DesignEditor editorIn, Boolean executeSearch, Boolean openInNewWindow)
    {
      return new LaunchEditPartCommand(editorIn, openInNewWindow, executeSearch);
    }

    public partial class LaunchEditPartCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      /// <summary>
      /// Passed to changeCurrentContextOfEdit when editing in place; not used when opening a new
      /// window.
      /// </summary>
      public readonly Boolean executeSearch;
      /// <summary>
      /// Chooses between launching a separate editor and changing the edit context in place.
      /// </summary>
      public readonly Boolean openInNewWindow;

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Checked when the selected design, or an inclusion's included design, is the current design
      /// and not the root, that is, while a sub-design is edited in place; topology is not resolved
      /// here.
      /// </summary>
      public override Boolean isActive()
      {
        DesignContext context;
        DesignInstance editedDesign;
        Boolean active;
        context = editor.getContext();
        Object csfe;
        csfe = editor.getContext().getCurrentFirstSelectedElement();
        editedDesign = !(csfe is DesignInstance) ? !(csfe is InclusionInstance) ? null : ((InclusionInstance)csfe).getIncludedDesign() : (DesignInstance)csfe;
        if (editedDesign != null && editedDesign.Equals(context.getCurrentDesign()) && !editedDesign.isRoot())
        {
          active = 1 != 0;
        }
        else
        {
          active = 0 != 0;
        }
        return active;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      /// <summary>
      /// Rejects a missing, suppressed or unconfigured design, any design-boolean context, a
      /// pattern inclusion, and sheet metal or assemblies the client may not use. From the root it
      /// is available for any non-root design; from a sub-design it is available for any design,
      /// root included.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignContext context;
        context = editor.getContext();
        DesignInstance selectedDesign;
        if (selected is DesignInstance)
        {
          selectedDesign = (DesignInstance)selected;
        }
        else if (selected is InclusionInstance)
        {
          selectedDesign = ((InclusionInstance)selected).getIncludedDesign();
        }
        else if (selected is TopologyInstance)
        {
          selectedDesign = ((TopologyInstance)selected).getPart();
        }
        else
        {
          selectedDesign = null;
        }
        DesignInstance editedDesign;
        editedDesign = selectedDesign;
        InclusionInstance inclusion;
        DesignInstance cd;
        if (editedDesign == null || editedDesign.isSuppressed() || editedDesign.isMissingConfiguration())
        {
          available = 0 != 0;
        }
        else if (editor.getContext().getIsDesignBooleanContext())
        {
          available = 0 != 0;
        }
        else
        {
          inclusion = editedDesign.getOwner();
          if (inclusion != null && inclusion.getInclusion().isPatternInclusion())
          {
            available = 0 != 0;
          }
          else if (editedDesign.isSheetMetal() && !ClientContext.getSingleton().mayUseSheetMetal())
          {
            available = 0 != 0;
          }
          else if (editedDesign.isAssembly() && !ClientContext.getSingleton().mayUseAssemblies())
          {
            available = 0 != 0;
          }
          else
          {
            cd = context.getCurrentDesign();
            Boolean editedIsRoot;
            editedIsRoot = editedDesign.isRoot();
            if (cd.isRoot())
            {
              available = !editedIsRoot;
            }
            else
            {
              available = 1 != 0;
            }
          }
        }
        return available;
      }

      public override Boolean isRequired()
      {
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignContext context;
        context = editor.getContext();
        Boolean required;
        // While the edit context is changing the command stays required regardless of selection.
        if (context.isChangingEditContext())
        {
          required = 1 != 0;
        }
        else
        {
          DesignInstance selectedDesign;
          if (selected is DesignInstance)
          {
            selectedDesign = (DesignInstance)selected;
          }
          else if (selected is InclusionInstance)
          {
            selectedDesign = ((InclusionInstance)selected).getIncludedDesign();
          }
          else if (selected is TopologyInstance)
          {
            selectedDesign = ((TopologyInstance)selected).getPart();
          }
          else
          {
            selectedDesign = null;
          }
          DesignInstance editedDesign;
          editedDesign = selectedDesign;
          if (editedDesign == null)
          {
            required = 0 != 0;
          }
          else if (editedDesign.isSheetMetal() && !ClientContext.getSingleton().mayUseSheetMetal())
          {
            required = 0 != 0;
          }
          else if (editedDesign.isAssembly() && !ClientContext.getSingleton().mayUseAssemblies())
          {
            required = 0 != 0;
          }
          else if (editedDesign.isDedicatedAssembly())
          {
            required = 0 != 0;
          }
          else if (editedDesign.isRoot() || !editedDesign.isRoot() && !editedDesign.isCurrent())
          {
            // The condition reduces to isRoot() || !isCurrent(): required for the root or any
            // design not being edited, but not for a non-root design already edited in place.
            required = 1 != 0;
          }
          else
          {
            required = 0 != 0;
          }
        }
        return required;
      }

      /// <summary>
      /// Opens the selected sub-design in its own window, or makes it the design edited in place;
      /// run on the design already edited in place, it goes back to the root.
      /// </summary>
      public override void execute()
      {
        Object selected = editor.getContext().getCurrentFirstSelectedElement();
        // Resolves the selection the same way as isAvailable, including topology to its part.
        DesignInstance editedDesign = selected is DesignInstance ? (DesignInstance)selected : selected is InclusionInstance ? ((InclusionInstance)selected).getIncludedDesign() : selected is TopologyInstance ? ((TopologyInstance)selected).getPart() : null;
        if (editedDesign == null)
        {
          return;
        }
        // The default listener is activated before leaving the current edit context or launching
        // the other editor.
        editor.getActiveSceneViewer().activateDefaultListener();
        if (openInNewWindow)
        {
          ((ClientShell)editor.getCommandShell()).launchEditor(editor.getBusyBodyContextObject(), editedDesign.getVersion(), true, true);
        }
        else
        {
          DesignContext context = editor.getContext();
          context.changeCurrentContextOfEdit(editedDesign.isCurrent() ? context.getRootDesign() : editedDesign, executeSearch);
        }
      }

      public LaunchEditPartCommand(DesignEditor editor, Boolean openInNewWindow, Boolean executeSearch)
      {
        this.editor = editor;
        this.openInNewWindow = openInNewWindow;
        this.executeSearch = executeSearch;
      }
    }

    public static MenuCommand newEditRootAssembly(DesignEditor editorIn)
    {
      return new EditRootAssemblyCommand(editorIn);
    }

    /// <summary>
    /// Returns to editing the root assembly by running a launch-edit command on the current
    /// selection.
    /// </summary>
    public class EditRootAssemblyCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        // Runs a new LaunchEditPartCommand without search or new window; because isRequired
        // demands that the selected design be the current one, that command's execute takes its
        // go-to-root branch. The launch command's own availability checks are not run.
        DesignCommandFactory.newLaunchEditPart(editor, 0 != 0).execute();
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      public override Boolean isAvailable()
      {
        // Available exactly when required.
        return this.isRequired();
      }

      public override Boolean isRequired()
      {
        Boolean required;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignInstance editedDesign;
        editedDesign = !(selected is DesignInstance) ? !(selected is InclusionInstance) ? null : ((InclusionInstance)selected).getIncludedDesign() : (DesignInstance)selected;
        if (editedDesign != null && editedDesign.isDedicatedAssembly())
        {
          required = 0 != 0;
        }
        else if (editedDesign != null && editedDesign.isCurrent() && editor.getRootDesign().isAssembly() && !editedDesign.isRoot())
        {
          // Required when a non-root design being edited in place is selected inside a root
          // assembly; dedicated assemblies are excluded first.
          required = 1 != 0;
        }
        else
        {
          required = 0 != 0;
        }
        return required;
      }

      public EditRootAssemblyCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newMakeDrawing(DesignEditor editorIn)
    {
      return new MakeDrawingCommand(editorIn);
    }

    /// <summary>
    /// Opens an empty drawing browser for the selected design's repository version, offering to
    /// stop first when the session has unsaved changes.
    /// </summary>
    public class MakeDrawingCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Int32 result;
        if (editor.getCurrentSession().isDirty())
        {
          // The prompt appears only for a dirty session, and any answer other than 6 stops the
          // command.
          result = FlatMessageBox.show(LString.getLocalizedString("SAVE_DESIGN_BEFORE_DRAWING"), LString.getLocalizedString("SAVE_DESIGN_BEFORE_DRAWING_TITLE"), 4);
          if (result != 6)
          {
            return;
          }
        }
        ClientShell clShell;
        clShell = (ClientShell)(Object)editor.getCommandShell();
        clShell.launchEmptyDrawingBrowser(this.getSelectedDesignVersion(), editor.getBusyBodyContextObject(), null);
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        RepositoryVersionReference version;
        version = this.getSelectedDesignVersion();
        // A null version or a temporary reference makes the command unavailable.
        if (version == null || version.isTemporaryReference())
        {
          available = 0 != 0;
        }
        else
        {
          DesignInstance design;
          design = this.getSelectedDesign();
          if (design == null || design.isSuppressed() || design.isMissingConfiguration())
          {
            available = 0 != 0;
          }
          else if (design.isDedicatedAssembly())
          {
            available = 0 != 0;
          }
          else
          {
            available = 1 != 0;
          }
        }
        return available;
      }

      public override Boolean isRequired()
      {
        // Required depends only on the client's permission to use drawings.
        return ClientContext.getSingleton().mayUseDrawings();
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      /// <summary>
      /// Topology selections are not resolved here, so a selected face yields null and the command
      /// becomes unavailable.
      /// </summary>
      private DesignInstance getSelectedDesign()
      {
        Object selected;
        DesignInstance selectedDesign;
        selectedDesign = null;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is DesignInstance)
        {
          selectedDesign = (DesignInstance)selected;
        }
        else if (selected is InclusionInstance)
        {
          selectedDesign = ((InclusionInstance)selected).getIncludedDesign();
        }
        return selectedDesign;
      }

      private RepositoryVersionReference getSelectedDesignVersion()
      {
        DesignInstance design;
        design = this.getSelectedDesign();
        RepositoryVersionReference version;
        if (design != null)
        {
          // The root design's version comes from the root session's current version; other designs
          // supply their own.
          if (design.isRoot())
          {
            version = editor.getContext().getRootSession().getCurrentVersion();
          }
          else
          {
            version = design.getVersion();
          }
        }
        else
        {
          version = null;
        }
        return version;
      }

      public MakeDrawingCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newCommitDesignBooleanOperationCommand(DesignEditor editorIn)
    {
      return new CommitDesignBooleanOperationCommand(editorIn);
    }

    /// <summary>
    /// Leaves the dedicated assembly session keeping its changes: the first argument is true here,
    /// while the discard commands pass false.
    /// </summary>
    public class CommitDesignBooleanOperationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        try
        {
          // The default listener and the selection are reset before the session ends.
          editor.getActiveSceneViewer().activateDefaultListener();
                    editor.getContext().clearSelection();
                    editor.getCurrentSession().exitDedicatedAssemblySession(1 != 0, 0 != 0);
        }
        catch (Exception e1)
        {
          java.lang.Throwable exc;
          // Failures are wrapped as a Throwable and reported, not thrown to the caller.
          exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
          ApplicationContext.report(exc);
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        // Unavailable inside the design-boolean view command map.
        if (editor.getCommandMap() is DesignBooleanViewCommandMap)
        {
          available = 0 != 0;
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        return true;
      }

      public CommitDesignBooleanOperationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newCommitDesignBooleanOperationCommand2(DesignEditor editorIn)
    {
      return new CommitDesignBooleanOperationCommand2(editorIn);
    }

    /// <summary>
    /// Same action and availability as CommitDesignBooleanOperationCommand; only isRequired
    /// differs.
    /// </summary>
    public class CommitDesignBooleanOperationCommand2 : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        try
        {
          editor.getActiveSceneViewer().activateDefaultListener();
                    editor.getContext().clearSelection();
                    editor.getCurrentSession().exitDedicatedAssemblySession(1 != 0, 0 != 0);
        }
        catch (Exception e1)
        {
          java.lang.Throwable exc;
          exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
          ApplicationContext.report(exc);
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        if (editor.getCommandMap() is DesignBooleanViewCommandMap)
        {
          available = 0 != 0;
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        Boolean required;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignInstance selectedDesign;
        selectedDesign = !(selected is DesignInstance) ? !(selected is InclusionInstance) ? null : ((InclusionInstance)selected).getIncludedDesign() : (DesignInstance)selected;
        // Required unless a non-dedicated design is selected: no design selected or a dedicated
        // assembly both keep it required.
        if (selectedDesign != null && !selectedDesign.isDedicatedAssembly())
        {
          required = 0 != 0;
        }
        else
        {
          required = 1 != 0;
        }
        return required;
      }

      public CommitDesignBooleanOperationCommand2(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newDiscardDesignBooleanOperationCommand(DesignEditor editorIn)
    {
      return new DiscardDesignBooleanOperationCommand(editorIn);
    }

    /// <summary>
    /// Leaves the dedicated assembly session dropping its changes, asking first when the session is
    /// dirty.
    /// </summary>
    public class DiscardDesignBooleanOperationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        try
        {
          editor.getActiveSceneViewer().activateDefaultListener();
          Int32 answer;
          if (editor.getCurrentSession().isDirty())
          {
            String message;
            Int32 flags;
            message = LString.getLocalizedString("DLG_DISCARD_OPERATION_ARE_YOU_SURE");
            flags = 52;
            answer = FlatMessageBox.show(message, LString.getLocalizedString("DLG_DISCARD_OPERATION_TITLE"), flags);
          }
          else
          {
            // A clean session skips the prompt and is treated as answer 6, the value that
            // proceeds.
            answer = 6;
          }
          if (answer == 6)
          {
                        editor.getCurrentSession().exitDedicatedAssemblySession(0 != 0, 0 != 0);
          }
        }
        catch (Exception e1)
        {
          java.lang.Throwable exc;
          exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
          ApplicationContext.report(exc);
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        if (editor.getCommandMap() is DesignBooleanViewCommandMap)
        {
          available = 0 != 0;
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        return true;
      }

      public DiscardDesignBooleanOperationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newDiscardDesignBooleanOperationCommand2(DesignEditor editorIn)
    {
      return new DiscardDesignBooleanOperationCommand2(editorIn);
    }

    /// <summary>
    /// Same action and availability as DiscardDesignBooleanOperationCommand, with the isRequired
    /// rule of CommitDesignBooleanOperationCommand2.
    /// </summary>
    public class DiscardDesignBooleanOperationCommand2 : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        try
        {
          editor.getActiveSceneViewer().activateDefaultListener();
          Int32 answer;
          if (editor.getCurrentSession().isDirty())
          {
            String message;
            Int32 flags;
            message = LString.getLocalizedString("DLG_DISCARD_OPERATION_ARE_YOU_SURE");
            flags = 52;
            answer = FlatMessageBox.show(message, LString.getLocalizedString("DLG_DISCARD_OPERATION_TITLE"), flags);
          }
          else
          {
            answer = 6;
          }
          if (answer == 6)
          {
                        editor.getCurrentSession().exitDedicatedAssemblySession(0 != 0, 0 != 0);
          }
        }
        catch (Exception e1)
        {
          java.lang.Throwable exc;
          exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
          ApplicationContext.report(exc);
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        if (editor.getCommandMap() is DesignBooleanViewCommandMap)
        {
          available = 0 != 0;
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        Boolean required;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        DesignInstance selectedDesign;
        selectedDesign = !(selected is DesignInstance) ? !(selected is InclusionInstance) ? null : ((InclusionInstance)selected).getIncludedDesign() : (DesignInstance)selected;
        if (selectedDesign != null && !selectedDesign.isDedicatedAssembly())
        {
          required = 0 != 0;
        }
        else
        {
          required = 1 != 0;
        }
        return required;
      }

      public DiscardDesignBooleanOperationCommand2(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newDesignProperties(DesignEditor editorIn)
    {
      return new DesignPropertiesCommand(editorIn);
    }

    public class DesignPropertiesCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        // In sheet metal the viewer's default listener is activated before the page opens.
        if (editor.getContext().isSheetMetal())
        {
          editor.getViewer().activateDefaultListener();
        }
        DesignPropertiesPage page;
        page = new DesignPropertiesPage(editor);
        page.setSelectedTab(0);
        page.show(editor);
      }

      public override Boolean isAvailable()
      {
        // Not offered in a design-boolean context.
        return !editor.getContext().getIsDesignBooleanContext();
      }

      public DesignPropertiesCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newPhysicalProperties(DesignEditor editorIn)
    {
      return new PhysicalPropertiesCommand(editorIn);
    }

    public class PhysicalPropertiesCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        PhysicalPropertiesPage.show(editor);
      }

      public PhysicalPropertiesCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newCustomOrientation(IDesignSceneOwner editorIn)
    {
      return new CustomOrientationCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides the custom orientation dialog of any IDesignSceneOwner; whether the dialog is
    /// showing is the checked state.
    /// </summary>
    public class CustomOrientationCommand : MenuCommand
    {
      public readonly IDesignSceneOwner sceneOwner;

      public override void execute()
      {
        sceneOwner.showOrientationDialog(!sceneOwner.isOrientationDialogShowing());
      }

      public override Boolean isActive()
      {
        return sceneOwner.isOrientationDialogShowing();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return sceneOwner.getActiveSceneViewer().getAlerter();
      }

      public CustomOrientationCommand(IDesignSceneOwner editor)
      {
        sceneOwner = editor;
      }
    }

    /// <summary>
    /// The one-argument overload gives the shallow regenerate.
    /// </summary>
    public static MenuCommand newRegenerate(DesignEditor editorIn)
    {
      return DesignCommandFactory.newRegenerate(editorIn, 0 != 0);
    }

    public static MenuCommand newRegenerate(DesignEditor editorIn, Boolean deepRegenerate)
    {
      return new RegenerateCommand(editorIn, deepRegenerate);
    }

    /// <summary>
    /// Regenerates the current design, optionally deeply, after moving it to its last state, and
    /// logs the time taken.
    /// </summary>
    public class RegenerateCommand : MenuCommand
    {
      public readonly Boolean deepRegenerate;
      public readonly DesignEditor editor;

      public override void execute()
      {
        Int64 currentTime;
        currentTime = java.lang.System.currentTimeMillis();
                editor.getContext().clearSelection();
        IDesignSession session;
        session = editor.getCurrentSession();
        DesignInstance cd;
        cd = editor.getCurrentDesign();
        Sequence posStates;
        posStates = cd.getDesign().getStates();
        // The start and stop change notes bracket the listener reset, state switch and
        // regeneration.
        editor.getContext().noteStartChange();
        editor.getActiveSceneViewer().activateDefaultListener();
        if (!posStates.isEmpty())
        {
                    // The last state of the design's state list becomes current before
                    // regenerating; an empty list leaves the current state alone.
                    session.setCurrentState((IDesignState)posStates.back());
        }
                session.regenerateDesign(deepRegenerate);
                // The session is marked dirty after every regenerate, whether or not anything
                // changed.
                session.makeDirty();
        editor.getContext().noteStopChange();
                editor.getChangeAlerter().noteChanges();
        String prefix;
        Int64 elapsed;
        prefix = !deepRegenerate ? "" : "Deep ";
        // elapsed / 1000L is integer division, so 2500 ms logs as 2 seconds; the line is printed
        // only at log level 3 or more.
        elapsed = java.lang.System.currentTimeMillis() - currentTime;
        if (ApplicationContext.getSingleton().getLogLevel() >= 3)
        {
          java.lang.System.@out.println(new java.lang.StringBuffer().append("[").append(prefix).append("Regenerate Time]... Elapsed Time: ").append(elapsed / 1000L).append(" seconds").ToString());
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        // Deep regenerate is refused when the current design is a part other than the root design.
        if (deepRegenerate && editor.getCurrentDesign() is PartInstance && editor.getRootDesign() != editor.getCurrentDesign())
        {
          available = 0 != 0;
        }
        else
        {
          CollaborationContext cc;
          cc = editor.getCollaborationContext();
          // Otherwise available outside collaboration, or to the baton holder.
          available = cc == null || cc.isBatonHolder();
        }
        return available;
      }

      public override Alerter getAlerter()
      {
        return editor.getCollaborationAlerter();
      }

      public RegenerateCommand(DesignEditor editor, Boolean deepRegenerate)
      {
        this.editor = editor;
        this.deepRegenerate = deepRegenerate;
      }
    }

    public static MenuCommand newGenerateToEnd(DesignEditor editorIn)
    {
      return new GenerateToEndCommand(editorIn);
    }

    /// <summary>
    /// Same steps as RegenerateCommand without regenerateDesign: moves to the last state, marks the
    /// session dirty, alerts and logs the time.
    /// </summary>
    public class GenerateToEndCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Int64 currentTime;
        currentTime = java.lang.System.currentTimeMillis();
                editor.getContext().clearSelection();
        IDesignSession session;
        session = editor.getCurrentSession();
        DesignInstance cd;
        cd = editor.getCurrentDesign();
        Sequence posStates;
        posStates = cd.getDesign().getStates();
        editor.getContext().noteStartChange();
        editor.getActiveSceneViewer().activateDefaultListener();
        if (!posStates.isEmpty())
        {
                    session.setCurrentState((IDesignState)posStates.back());
        }
                session.makeDirty();
        editor.getContext().noteStopChange();
                editor.getChangeAlerter().noteChanges();
        Int64 elapsed;
        elapsed = java.lang.System.currentTimeMillis() - currentTime;
        if (ApplicationContext.getSingleton().getLogLevel() >= 3)
        {
          java.lang.System.@out.println(new java.lang.StringBuffer().append("[Generate To End Time]... Elapsed Time: ").append(elapsed / 1000L).append(" seconds").ToString());
        }
      }

      public override Boolean isAvailable()
      {
        CollaborationContext cc;
        Boolean available;
        cc = editor.getCollaborationContext();
        available = cc == null || cc.isBatonHolder();
        return available;
      }

      public override Alerter getAlerter()
      {
        return editor.getCollaborationAlerter();
      }

      public GenerateToEndCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newSelectionFilter(DesignEditor editorIn)
    {
      return new SelectionFilterCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides the editor's selection filter dialog; whether it is showing is the checked
    /// state.
    /// </summary>
    public class SelectionFilterCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        editor.showSelectionFilterDialog(!editor.isSelectionFilterDialogShowing());
      }

      public override Boolean isActive()
      {
        return editor.isSelectionFilterDialogShowing();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public SelectionFilterCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    /// <summary>
    /// The editor is passed twice, as the EngineeringBrowser the SketchCommand base takes and as
    /// the editor the helper uses.
    /// </summary>
    public static MenuCommand newSketchDwg(DesignEditor designEditorIn, Boolean isConstruction)
    {
      return new SketchDwgCommand(designEditorIn, designEditorIn);
    }

    public class SketchDwgCommand : SketchCommand
    {
      public readonly DesignEditor editor;

      /// <summary>
      /// The argument is ignored; the helper performs the whole insertion.
      /// </summary>
      public override void execute(Object argument)
      {
        InsertDwgSketchHelper helper;
        helper = new InsertDwgSketchHelper(editor);
        helper.insertDwgSketch();
      }

      public SketchDwgCommand(EngineeringBrowser browser, DesignEditor editor)
        : base(browser)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newSnapToGrid(DesignEditor editorIn)
    {
      return new SnapToGridCommand(editorIn);
    }

    /// <summary>
    /// Toggles snap-to-grid in the grid options and commits them.
    /// </summary>
    public class SnapToGridCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GridOptionsMediator options;
        // A new mediator is built on each call; commit applies the change.
        options = new GridOptionsMediator(0 != 0);
        Boolean value;
        value = options.snapToGrid();
        options.setSnapToGrid(!value);
                options.commit();
      }

      /// <summary>
      /// Offered only while sketching in 2D.
      /// </summary>
      public override Boolean isAvailable()
      {
        return editor.isSketching();
      }

      public override Boolean isActive()
      {
        Boolean active;
        GridOptionsMediator options;
        options = new GridOptionsMediator(0 != 0);
        active = options.snapToGrid();
        return active;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        // The user profile serves as the alerter, as in ToggleGridCommand.
        return ClientContext.getSingleton().getUserProfile();
      }

      public SnapToGridCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newToggleSelectionFilter(DesignEditor editorIn, Int32 filter)
    {
      return new ToggleSelectionFilterCommand(editorIn, filter);
    }

    /// <summary>
    /// Turns one selection filter flag on or off in the active scene viewer's filter bits.
    /// </summary>
    public class ToggleSelectionFilterCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      /// <summary>
      /// May hold several bits; execute and isActive treat them as all or nothing.
      /// </summary>
      public readonly Int32 selectionFlag;

      public override void execute()
      {
        DesignSceneViewer sceneViewer;
        sceneViewer = editor.getActiveSceneViewer();
        Int32 filter;
        filter = sceneViewer.getSelectionFilter();
        // The flag counts as on only when all its bits are set. Example: filter 0b0110 with flag
        // 0b0010 clears to 0b0100; with flag 0b1001 it ORs to 0b1111.
        if ((filter & selectionFlag) == selectionFlag)
        {
          Int32 notFilter;
          // selectionFlag ^ -1 flips every bit, the same as ~selectionFlag.
          notFilter = selectionFlag ^ -1;
          sceneViewer.setSelectionFilter(filter & notFilter);
        }
        else
        {
          sceneViewer.setSelectionFilter(filter | selectionFlag);
        }
      }

      public override Boolean isActive()
      {
        // A missing active scene viewer reads as inactive.
        return editor.getActiveSceneViewer() != null && (editor.getActiveSceneViewer().getSelectionFilter() & selectionFlag) == selectionFlag;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public ToggleSelectionFilterCommand(DesignEditor editor, Int32 filter)
      {
        this.editor = editor;
        selectionFlag = filter;
      }
    }

    public static MenuCommand newSetTopologySelectionFilter(DesignEditor editorIn, Int32 filter)
    {
      return new SetTopologySelectionFilterCommand(editorIn, filter);
    }

    /// <summary>
    /// Sets the topology part of the selection filter to one value; with inSet true, each entry of
    /// the set is checked only when the masked filter equals its own value.
    /// </summary>
    public class SetTopologySelectionFilterCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      /// <summary>
      /// Passed whole to setTopologySelectionFilter and compared with the masked filter in
      /// isActive.
      /// </summary>
      public readonly Int32 topologyFilter;

      public override void execute()
      {
        editor.getActiveSceneViewer().setTopologySelectionFilter(topologyFilter);
      }

      public override Boolean isActive()
      {
        // The filter is masked with the constant before comparing, so bits outside the mask do not
        // affect the result; equality, not a subset test, decides.
        return editor.getActiveSceneViewer() != null && (editor.getActiveSceneViewer().getSelectionFilter() & 622637) == topologyFilter;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean inSet()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public SetTopologySelectionFilterCommand(DesignEditor editor, Int32 filter)
      {
        this.editor = editor;
        topologyFilter = filter;
      }
    }

    public static MenuCommand newSetSurfaceSelectionFilter(DesignEditor editorIn, Int32 filter)
    {
      return new SetSurfaceSelectionFilterCommand(editorIn, filter);
    }

    /// <summary>
    /// Same pattern as the topology filter command, for the surface part of the selection filter
    /// with its own mask.
    /// </summary>
    public class SetSurfaceSelectionFilterCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      public readonly Int32 surfaceFilter;

      public override void execute()
      {
        editor.getActiveSceneViewer().setSurfaceSelectionFilter(surfaceFilter);
      }

      public override Boolean isActive()
      {
        return editor.getActiveSceneViewer() != null && (editor.getActiveSceneViewer().getSelectionFilter() & 278546) == surfaceFilter;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Boolean inSet()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getActiveSceneViewer().getAlerter();
      }

      public SetSurfaceSelectionFilterCommand(DesignEditor editor, Int32 filter)
      {
        this.editor = editor;
        surfaceFilter = filter;
      }
    }

    public static MenuCommand newCustomRotation(IDesignSceneOwner editorIn)
    {
      return new CustomRotationCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides the custom rotation dialog of any IDesignSceneOwner; whether it is showing is
    /// the checked state.
    /// </summary>
    public class CustomRotationCommand : MenuCommand
    {
      public readonly IDesignSceneOwner sceneOwner;

      public override void execute()
      {
        sceneOwner.showRotationDialog(!sceneOwner.isRotationDialogShowing());
      }

      public override Boolean isActive()
      {
        return sceneOwner.isRotationDialogShowing();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return sceneOwner.getActiveSceneViewer().getAlerter();
      }

      public CustomRotationCommand(IDesignSceneOwner editor)
      {
        sceneOwner = editor;
      }
    }

    public static MenuCommand newEditLayers(DesignEditor editorIn)
    {
      return new EditLayersCommand(editorIn);
    }

    /// <summary>
    /// Opens the configuration listener and page on the context's configuration mediator; during
    /// collaboration only the baton holder may.
    /// </summary>
    public class EditLayersCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        new ConfigurationListener(editor.getActiveSceneViewer());
        new ConfigurationPage(editor, editor.getContext().getConfigurationMediator()).showPage();
      }

      public override Boolean isAvailable()
      {
        CollaborationContext cc;
        Boolean available;
        cc = editor.getCollaborationContext();
        if (cc != null)
        {
          available = cc.isBatonHolder();
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public EditLayersCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newToggleArrowStatus(DesignEditor editorIn)
    {
      return new ToggleArrowStatusCommand(editorIn);
    }

    /// <summary>
    /// Shows or hides collaboration arrows.
    /// </summary>
    public class ToggleArrowStatusCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GeometryListener currentListener;
        currentListener = editor.getActiveSceneViewer().getCurrentListener();
        // A current arrow listener gets activateLast before the arrows are toggled.
        if (currentListener != null && currentListener is ArrowListener)
        {
          currentListener.activateLast();
        }
        try
        {
          editor.showArrows(!editor.areArrowsVisible());
                    // The collaboration alerter gets a null change note after the toggle.
                    editor.getCollaborationAlerter().noteChanges(null);
        }
        catch (Exception e1)
        {
          java.lang.Throwable exc;
          exc = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
          // Failures are reported through the problem reporter, not rethrown.
          ApplicationContext.getSingleton().getProblemReporter().report(exc);
        }
      }

      public override Alerter getAlerter()
      {
        return editor.getCollaborationAlerter();
      }

      public override Boolean isActive()
      {
        return editor.areArrowsVisible();
      }

      public override Boolean isAvailable()
      {
        // Needs a collaboration context and no 2D sketch in progress.
        return editor.getCollaborationContext() != null && !editor.isSketching();
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public ToggleArrowStatusCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newToggleGrid(DesignEditor editorIn)
    {
      return new ToggleGridCommand(editorIn);
    }

    public class ToggleGridCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        GridOptionsMediator options;
        options = new GridOptionsMediator(0 != 0);
        Boolean isVisible;
        // Hiding the grid also turns snapping off. Example: a visible grid with snap on becomes
        // hidden with snap off; showing it again leaves snap off.
        isVisible = !options.isVisible();
        options.setVisible(isVisible);
        if (!isVisible)
        {
          options.setSnapToGrid(0 != 0);
        }
                options.commit();
      }

      public override Boolean isAvailable()
      {
        return editor.isSketching();
      }

      public override Boolean isActive()
      {
        Boolean active;
        GridOptionsMediator options;
        options = new GridOptionsMediator(0 != 0);
        active = options.isVisible();
        return active;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return ClientContext.getSingleton().getUserProfile();
      }

      public ToggleGridCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand hideSelection(DesignEditor editorIn)
    {
      return new HideSelectionCommand(editorIn);
    }

    /// <summary>
    /// Hides the selection, or shows it when every selected item is already hidden, batching member
    /// and reference-geometry changes into single session calls.
    /// </summary>
    public class HideSelectionCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        ForwardIterator it;
        it = editor.getContext().getCurrentSelectedElements().start();
        Boolean makeVisible;
        // isActive is true only when all items are hidden, so a mixed selection is hidden.
        makeVisible = this.isActive();
        // The editor is marked dirty and alerted before the changes are applied.
        editor.setDirty(1 != 0);
                editor.getChangeAlerter().noteChanges();
        IDesignSession session;
        session = editor.getContext().getCurrentSession();
                // The change note and changing session opened here are closed in finally in
                // reverse order.
                session.noteStartChange();
                session.startChangingSession();
        try
        {
          Sequence deletableMembers;
          Sequence surfaces;
          deletableMembers = new com.fenvovio.jgl.SList();
          surfaces = new com.fenvovio.jgl.SList();
          while (it.hasMoreElements())
          {
            Object sel;
            sel = it.nextElement();
            // Non-surface topology hides its part's member unless the member's inclusion is a
            // blank part; a member with no inclusion is included.
            if (sel is TopologyInstance && !(sel is SurfaceInstance))
            {
              IDesignMember member;
              member = ((TopologyInstance)sel).getPart().getMember();
              if (member != null)
              {
                IDesignInclusion inclusion;
                inclusion = member.getInclusion();
                if (inclusion == null || !inclusion.isBlankPart())
                {
                                    deletableMembers.add(member);
                }
              }
            }
            else if (sel is DesignInstance)
            {
              // A design selection hides every sub part, skipping blank-part inclusions.
              Sequence subParts;
              subParts = new com.fenvovio.jgl.SList();
              ((DesignInstance)sel).collectAllSubParts(subParts);
              ForwardIterator pit;
              pit = subParts.start();
              while (pit.hasMoreElements())
              {
                IDesignMember member_1;
                PartInstance pi;
                pi = (PartInstance)pit.nextElement();
                member_1 = pi.getMember();
                if (member_1 != null)
                {
                  IDesignInclusion inclusion_1;
                  inclusion_1 = member_1.getInclusion();
                  if (inclusion_1 != null && inclusion_1.isBlankPart())
                  {
                    continue;
                  }
                                    deletableMembers.add(member_1);
                }
              }
            }
            else if (sel is IAdapter)
            {
              // Adapted objects are unwrapped; reference geometry and surfaces are gathered as
              // states for one batch call, and other visible objects are set at once.
              Object vsource;
              vsource = ((IAdapter)sel).getSource();
              if (vsource is IVisible)
              {
                if (vsource is IDesignReferenceGeometry)
                {
                  IDesignReferenceGeometry refGeomIn;
                  IDesign oDes;
                  IDesignState refGeomState;
                  refGeomIn = (IDesignReferenceGeometry)vsource;
                  oDes = refGeomIn.getOwner().getOwnedDesign();
                  refGeomState = oDes.findReferenceGeometryState(refGeomIn);
                                    surfaces.add(refGeomState);
                }
                else if (vsource is IDesignSurface)
                {
                  IDesignSurface surfIn;
                  IDesign oDes_1;
                  IDesignState surfState;
                  surfIn = (IDesignSurface)vsource;
                  oDes_1 = surfIn.getOwner().getOwnedDesign();
                  surfState = oDes_1.findDesignSurfaceState(surfIn);
                                    surfaces.add(surfState);
                }
                else
                {
                                    session.setVisibility((IVisible)vsource, makeVisible);
                }
              }
            }
            // A selected plane also becomes the current plane.
            if (sel is PlaneInstance)
            {
              editor.getContext().setCurrentPlane((PlaneInstance)sel);
            }
          }
          // Members and reference-geometry states each go in one batched call after the loop.
          if (deletableMembers.size() > 0)
          {
                        session.setMemberVisibility(deletableMembers, makeVisible);
          }
          if (surfaces.size() > 0)
          {
                        session.setReferenceGeometryVisibility(surfaces, makeVisible);
          }
        }
        finally
        {
                    session.stopChangingSession();
                    session.noteStopChange();
        }
                // The selection is cleared after the session is closed.
                editor.getContext().clearSelection();
      }

      /// <summary>
      /// allHidden starts as whether anything is selected, so an empty selection gives false, and
      /// any unsupported item also gives false. Example: two hidden parts give true; adding one
      /// visible part gives false.
      /// </summary>
      public override Boolean isActive()
      {
        ForwardIterator fit;
        fit = editor.getContext().getCurrentSelectedElements().start();
        Boolean allHidden;
        allHidden = fit.hasMoreElements();
        while (fit.hasMoreElements() && allHidden)
        {
          Object selected;
          selected = fit.nextElement();
          if (selected is DesignInstance)
          {
            allHidden &= !((DesignInstance)selected).isVisible();
          }
          else if (selected is SurfaceInstance)
          {
            allHidden &= !((SurfaceInstance)selected).isVisible();
          }
          else if (selected is TopologyInstance)
          {
            allHidden &= !((TopologyInstance)selected).isVisible();
          }
          else if (selected is IAdapter && ((IAdapter)selected).getSource() is IVisible)
          {
            allHidden &= !((IVisible)((IAdapter)selected).getSource()).isVisible();
          }
          else
          {
            allHidden = 0 != 0;
          }
        }
        return allHidden;
      }

      /// <summary>
      /// A collaborator needs the baton; then the first selected element decides: a design must not
      /// be dedicated, a foreign design-boolean inclusion or unconfigured; surfaces and reference
      /// geometry need a current owner and their show setting; topology needs a part member.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        CollaborationContext cc;
        Object selected;
        DesignInstance owner;
        cc = editor.getCollaborationContext();
        if (cc != null && !cc.isBatonHolder())
        {
          available = 0 != 0;
        }
        else
        {
          selected = editor.getContext().getCurrentFirstSelectedElement();
          if (editor.getContext().getIsDesignBooleanContext() && DesignCommandFactory.isDesignBooleanBlankInclusionSelected(selected))
          {
            available = 0 != 0;
          }
          else if (selected is DesignInstance)
          {
            if (((DesignInstance)selected).isDedicatedAssembly())
            {
              available = 0 != 0;
            }
            else if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
            {
              available = 0 != 0;
            }
            else if (((DesignInstance)selected).isMissingConfiguration())
            {
              available = 0 != 0;
            }
            else
            {
              available = 1 != 0;
            }
          }
          else if (selected is SurfaceInstance)
          {
            owner = ((SurfaceInstance)selected).getOwner();
            if (!owner.isCurrent())
            {
              available = 0 != 0;
            }
            else
            {
              // A surface can be hidden only when its state in the current design is applied and
              // surfaces are shown.
              available = editor.getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)selected).getDesignSurface().getStateID()).isApplied() && editor.getContext().getShowStatus("Show Surfaces");
            }
          }
          else if (selected is TopologyInstance)
          {
            if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
            {
              available = 0 != 0;
            }
            else
            {
              available = ((TopologyInstance)selected).getPart().getMember() != null;
            }
          }
          else if (selected is ReferenceGeometryInstance)
          {
            owner = ((ReferenceGeometryInstance)selected).getOwner();
            if (!owner.isCurrent())
            {
              available = 0 != 0;
            }
            else if (selected is PlaneInstance)
            {
              available = editor.getContext().getShowStatus("Show Planes");
            }
            else if (selected is AxisInstance)
            {
              available = editor.getContext().getShowStatus("Show Axes");
            }
            else if (selected is PointInstance)
            {
              available = editor.getContext().getShowStatus("Show Points");
            }
            else
            {
              available = 0 != 0;
            }
          }
          else
          {
            available = 0 != 0;
          }
        }
        return available;
      }

      public override Boolean isStateful()
      {
        return true;
      }

      public override Alerter getAlerter()
      {
        return editor.getSelectionAlerter();
      }

      public override Boolean isRequired()
      {
        return true;
      }

      public HideSelectionCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newLocateNode(DesignEditor editorIn)
    {
      return new LocateNodeCommand(editorIn);
    }

    /// <summary>
    /// Shows the selected part's inclusion in the feature browser; topology resolves to its part
    /// first.
    /// </summary>
    public class LocateNodeCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is TopologyInstance)
        {
          selected = ((TopologyInstance)selected).getPart();
        }
        if (selected is PartInstance)
        {
          InclusionInstance inclusion;
          DesignExplorer featureBrowser;
          inclusion = ((PartInstance)selected).getOwner();
          featureBrowser = editor.getFeatureViewer();
          if (inclusion != null)
          {
            featureBrowser.locateAndShowThisDesign(inclusion);
          }
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        // Available for parts and topology even when the part has no owning inclusion, in which
        // case execute does nothing.
        available = selected is PartInstance || selected is TopologyInstance;
        return available;
      }

      public LocateNodeCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newShowProperties(DesignEditor editorIn)
    {
      return new ShowPropertiesCommand(editorIn);
    }

    public class ShowPropertiesCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected != null)
        {
          IPropertyAdapter adapter;
          PropertiesPage page;
          // The adapter chosen for the selection is cast to IPropertyAdapter and handed to a new
          // properties page.
          adapter = (IPropertyAdapter)(Object)editor.getAdapterSelector().getAdapter(selected);
          page = new PropertiesPage(editor, adapter);
          page.showPage();
        }
      }

      public ShowPropertiesCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newShowFeature(DesignEditor editorIn)
    {
      return new ShowFeatureCommand(editorIn);
    }

    /// <summary>
    /// Selects the feature that produced a selected face or edge, matched by state id among the
    /// current design's states.
    /// </summary>
    public class ShowFeatureCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is TopologyInstance)
        {
          Int32 stateID;
          Sequence myStates;
          ForwardIterator it;
          stateID = ((TopologyInstance)selected).getStateID();
          myStates = editor.getCurrentDesign().getDesign().getStates();
          it = myStates.start();
          while (!it.atEnd())
          {
            IDesignState candidateState;
            candidateState = (IDesignState)it.nextElement();
            // The first state with the topology's state id wins and ends the search.
            if (candidateState.getStateID() == stateID)
            {
              // For an inserted surface the part's surface instance is selected instead of the
              // state.
              if (candidateState.getOperation() is IInsertSurfaceOperation)
              {
                IInsertSurfaceOperation isOp;
                PartInstance pint;
                SurfaceInstance surface;
                isOp = (IInsertSurfaceOperation)(Object)candidateState.getOperation();
                pint = ((TopologyInstance)selected).getPart();
                surface = pint.findSurfaceInstance(isOp.getSurface());
                                editor.getContext().select(surface);
              }
              else
              {
                                editor.getContext().select(candidateState);
              }
              break;
            }
          }
        }
      }

      public ShowFeatureCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newEditFeature(DesignEditor editorIn)
    {
      return new EditFeatureCommand(editorIn);
    }

    public class EditFeatureCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is TopologyInstance)
        {
          Int32 stateID;
          Sequence myStates;
          ForwardIterator it;
          stateID = ((TopologyInstance)selected).getStateID();
          myStates = editor.getCurrentDesign().getDesign().getStates();
          it = myStates.start();
          while (!it.atEnd())
          {
            IDesignState candidateState;
            candidateState = (IDesignState)it.nextElement();
            if (candidateState.getStateID() == stateID)
            {
                            // The selection is cleared before the matching state is opened for
                            // editing.
                            editor.getContext().clearSelection();
                            editor.getContext().editObject(candidateState, 1 != 0);
              break;
            }
          }
        }
      }

      public EditFeatureCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newEditFeatureSketch(DesignEditor editorIn)
    {
      return new EditFeatureSketchCommand(editorIn);
    }

    /// <summary>
    /// Opens the first sketch of the feature that produced the selected topology.
    /// </summary>
    public class EditFeatureSketchCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        IDesignOperation operation;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        if (selected is TopologyInstance)
        {
          Int32 stateID;
          Sequence myStates;
          ForwardIterator it;
          stateID = ((TopologyInstance)selected).getStateID();
          myStates = editor.getCurrentDesign().getDesign().getStates();
          it = myStates.start();
          while (!it.atEnd())
          {
            IDesignState currState;
            currState = (IDesignState)it.nextElement();
            if (currState.getStateID() == stateID)
            {
              operation = currState.getOperation();
              // A matching state whose operation is not a topology operation does not end the
              // search.
              if (operation is ITopologyOperation)
              {
                Sequence origSketches;
                origSketches = ((ITopologyOperation)(Object)operation).getSketches();
                // A topology operation without sketches ends the search but opens nothing.
                if (!origSketches.isEmpty())
                {
                                    editor.getContext().clearSelection();
                                    editor.getContext().editObject(origSketches.front(), 1 != 0);
                }
                break;
              }
            }
          }
        }
      }

      public EditFeatureSketchCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newDelete(DesignEditor editorIn)
    {
      return new DeleteCommand(editorIn);
    }

    /// <summary>
    /// Deletes the edit alerter's deletable objects, warning first about helper primitives.
    /// </summary>
    public class DeleteCommand : MenuCommand
    {
      /// <summary>
      /// The engineering context's edit alerter, taken once at construction; it supplies the
      /// objects, performs the deletion and is the alerter this command reports.
      /// </summary>
      private StandardEditAlerter alerter;
      public readonly DesignEditor editor;

      public override void execute()
      {
        Sequence delObj;
        java.util.Enumeration it;
        Object deletableObject;
        delObj = this.alerter.getDeletableObjects();
        if (delObj != null)
        {
          it = delObj.elements();
          while (it.hasMoreElements())
          {
            deletableObject = it.nextElement();
            // Only the first helper primitive triggers the prompt; the scan stops after it.
            if (deletableObject is IPrimitive && ((IPrimitive)deletableObject).isHelper())
            {
              // Answer 7 cancels the whole deletion; any other answer proceeds.
              if (FlatMessageBox.show(editor, LString.getLocalizedString("MSG_DELETE_HELPER_PRIMITIVE"), LString.getLocalizedString("MSG_DELETE_CAPTION"), 52) == 7)
              {
                return;
              }
              break;
            }
          }
        }
        this.alerter.delete();
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        Sequence deletableObjects;
        // In a design-boolean context a null or empty list is refused, and the first inclusion
        // found decides: non-blank parts may be deleted, blank ones not. Without any inclusion the
        // general checks follow.
        if (editor.getContext().getIsDesignBooleanContext())
        {
          deletableObjects = alerter.getDeletableObjects();
          if (deletableObjects == null || deletableObjects.size() == 0)
          {
            return 0 != 0;
          }
          java.util.Enumeration objects = deletableObjects.elements();
          while (objects.hasMoreElements())
          {
            Object currObj;
            currObj = objects.nextElement();
            if (currObj is IDesignInclusion)
            {
              return !((IDesignInclusion)currObj).isBlankPart();
            }
          }
        }
        // Outside sketching, deletion needs concurrent feature edit to be allowed.
        if (!editor.isSketching() && !editor.getEngineeringContext().isAllowingConcurrentFeatureEdit())
        {
          available = 0 != 0;
        }
        else
        {
          // A collaborator without the baton may delete only a redline created under their own
          // user name, judged by the first deletable object.
          if (editor.getEngineeringContext().isCollaborating() && !editor.getEngineeringContext().isBatonHolder())
          {
            Sequence clColl;
            clColl = alerter.getDeletableObjects();
            if (clColl != null && clColl.front() is IRedlineHolder)
            {
              Redline redline;
              redline = ((IRedlineHolder)clColl.front()).getRedline();
              if (!redline.getCreator().Equals((Object)ClientContext.getSingleton().getUserContext().getUser().getUserName()))
              {
                return 0 != 0;
              }
            }
            else
            {
              return 0 != 0;
            }
          }
          // The final answer comes from the alerter.
          available = alerter.canDelete();
        }
        return available;
      }

      public override Alerter getAlerter()
      {
        Alerter alerter;
        alerter = this.alerter;
        return alerter;
      }

      public DeleteCommand(DesignEditor editor)
      {
        this.editor = editor;
        alerter = editor.getEngineeringContext().getEditAlerter();
      }
    }

    public static MenuCommand newDeleteMissingInclusion(DesignEditor editorIn)
    {
      return new DeleteMissingInclusionCommand(editorIn);
    }

    /// <summary>
    /// Deletes an inclusion whose design is missing, chosen in the feature tree.
    /// </summary>
    public class DeleteMissingInclusionCommand : MenuCommand
    {
      private StandardEditAlerter alerter;
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        InclusionInstance inclusionToDelete;
        inclusionToDelete = this.getSelectedPartLessInclusion();
        if (inclusionToDelete != null)
        {
          Boolean noteStopChange;
          // noteStopChange runs only when noteStartChange returned true, and sits in finally so a
          // failing delete still closes the change.
          noteStopChange = context.noteStartChange();
          try
          {
            Sequence objectsToDelete;
            objectsToDelete = new com.fenvovio.jgl.Array();
                        objectsToDelete.add(inclusionToDelete.getInclusion());
                        context.getCurrentSession().deleteObjects(objectsToDelete);
          }
          finally
          {
            if (noteStopChange)
            {
              context.noteStopChange();
            }
          }
        }
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        // Needs sub mode or concurrent feature edit, no foreign design-boolean inclusion, and a
        // part-less inclusion selected in the tree.
        if (!editor.isInSubMode() && !editor.getContext().isAllowingConcurrentFeatureEdit())
        {
          available = 0 != 0;
        }
        else if (DesignCommandFactory.isNonDesignBooleanInclusionSelected(editor))
        {
          available = 0 != 0;
        }
        else if (this.getSelectedPartLessInclusion() == null)
        {
          available = 0 != 0;
        }
        else
        {
          available = 1 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        return this.isAvailable();
      }

      /// <summary>
      /// Reads the feature tree's selected node, not the scene selection; only a tree adapter over
      /// an inclusion instance with no included design qualifies, otherwise null.
      /// </summary>
      public virtual InclusionInstance getSelectedPartLessInclusion()
      {
        InclusionInstance partLessInclusion;
        DesignExplorer explorer;
        TreeNode selTreeNode;
        partLessInclusion = null;
        explorer = editor.getFeatureViewer();
        selTreeNode = explorer.getTree().getSelectedNode();
        if (selTreeNode is AdaptedTreeNode)
        {
          IAdapter adapter;
          adapter = ((AdaptedTreeNode)(Object)selTreeNode).getAdapter();
          if (adapter is TreeAdapter && adapter.getSource() is InclusionInstance)
          {
            InclusionInstance inclusion;
            inclusion = (InclusionInstance)adapter.getSource();
            if (inclusion.getIncludedDesign() == null)
            {
              partLessInclusion = inclusion;
            }
          }
        }
        return partLessInclusion;
      }

      public DeleteMissingInclusionCommand(DesignEditor editor)
      {
        this.editor = editor;
        alerter = editor.getEditAlerter();
      }
    }

    public static MenuCommand newSuppressFeature(DesignEditor editorIn)
    {
      return new SuppressFeatureCommand(editorIn);
    }

    /// <summary>
    /// Suppresses or unsuppresses the design states behind the selection together.
    /// </summary>
    public class SuppressFeatureCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements;
        selectedElements = context.getCurrentSelectedElements();
        if (selectedElements != null && selectedElements.size() > 0)
        {
          Sequence selected;
          Boolean[] containsConsumedSketches;
          Sequence stSeqs;
          Boolean suppressAll;
          IDesignSession session;
          Boolean noteStopChange;
          selected = context.getCurrentSelectedElements();
          containsConsumedSketches = new Boolean[1];
          stSeqs = this.getDesignStatesFromSelection(selected, containsConsumedSketches);
          // The first state decides the direction: if it is unsuppressed, all are suppressed.
          suppressAll = !((IDesignState)stSeqs.front()).isSuppressed();
          session = editor.getCurrentSession();
          // Same paired change notes as DeleteMissingInclusionCommand.
          noteStopChange = context.noteStartChange();
          try
          {
                        session.suppressStates(stSeqs, suppressAll);
          }
          finally
          {
            if (noteStopChange)
            {
              context.noteStopChange();
            }
          }
        }
      }

      public override Boolean isActive()
      {
        Boolean isSuppressed;
        Object selected;
        IDesignState selState;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        // isActive and isRequired look only at the first selected element.
        selState = this.getDesignStateFromSelectedObject(selected);
        isSuppressed = selState != null && selState.isSuppressed();
        return isSuppressed;
      }

      public override Boolean isAvailable()
      {
        Boolean[] containsConsumedSketches;
        Sequence selected;
        Sequence stSeqs;
        ForwardIterator fit;
        IDesignState state;
        Boolean result;
        Boolean allSuppressed;
        Boolean allUnsuppressed;
        // Requires concurrent feature edit and no design-boolean context.
        if (!editor.getContext().isAllowingConcurrentFeatureEdit())
        {
          result = 0 != 0;
        }
        else if (editor.getContext().getIsDesignBooleanContext())
        {
          result = 0 != 0;
        }
        else
        {
          selected = editor.getContext().getCurrentSelectedElements();
          containsConsumedSketches = new Boolean[1];
          stSeqs = this.getDesignStatesFromSelection(selected, containsConsumedSketches);
          // Every selected item must yield a state and no consumed sketch may be present. Example:
          // three items where one is reference geometry of a non-current design yield two states,
          // so the command is unavailable.
          if (selected.size() != stSeqs.size() || containsConsumedSketches[0])
          {
            result = 0 != 0;
          }
          else
          {
            allSuppressed = 1 != 0;
            allUnsuppressed = 1 != 0;
            fit = stSeqs.start();
            while (fit.hasMoreElements())
            {
              state = (IDesignState)fit.get();
              // A single state that cannot be suppressed makes the command unavailable.
              if (!state.canSuppress())
              {
                return 0 != 0;
              }
              if (state.isSuppressed())
              {
                allUnsuppressed = 0 != 0;
              }
              else
              {
                allSuppressed = 0 != 0;
              }
              fit.advance();
            }
            // A mix of suppressed and unsuppressed states is unavailable; an empty selection
            // leaves both flags true and returns true, and execute then does nothing because of
            // its size check.
            result = allSuppressed || allUnsuppressed;
          }
        }
        return result;
      }

      public override Boolean isRequired()
      {
        Boolean result;
        Object selected;
        IDesignState selState;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        selState = this.getDesignStateFromSelectedObject(selected);
        if (selState != null)
        {
          result = 1 != 0;
        }
        else
        {
          result = 0 != 0;
        }
        return result;
      }

      /// <summary>
      /// Maps each selected item to its design state and reports, through the one-slot array,
      /// whether any sketch belongs to an operation other than a sketch definition.
      /// </summary>
      private Sequence getDesignStatesFromSelection(Sequence selectedItems, Boolean[] containsConsumedSketches)
      {
        containsConsumedSketches[0] = 0 != 0;
        Sequence origStates;
        origStates = new com.fenvovio.jgl.Array();
        ForwardIterator it;
        it = selectedItems.start();
        while (it.hasMoreElements())
        {
          Object item;
          item = it.get();
          if (item is IDesignState)
          {
                        origStates.add(item);
          }
          else if (item is ReferenceGeometryInstance)
          {
            DesignInstance owner;
            owner = ((ReferenceGeometryInstance)item).getOwner();
            // Reference geometry and surfaces count only when their owner is the current design;
            // otherwise nothing is added, which makes isAvailable's count check fail.
            if (owner.isCurrent())
            {
                            origStates.add(((ReferenceGeometryInstance)item).getDesignState());
            }
          }
          else if (item is SurfaceInstance)
          {
            SurfaceInstance surfaceInstance;
            DesignInstance surfParentOwner;
            IDesignState surfaceState;
            surfaceInstance = (SurfaceInstance)item;
            surfParentOwner = surfaceInstance.getOwner();
            if (surfParentOwner.isCurrent())
            {
              surfaceState = surfaceInstance.getPart().getDesign().findDesignSurfaceState(surfaceInstance.getDesignSurface());
                            origStates.add(surfaceState);
            }
          }
          // Sketches are tested with separate ifs after the chain above and add the state of their
          // operation.
          if (item is IDesignSketch)
          {
            IDesignOperation unSupOp;
            IDesignState unSupSt;
            unSupOp = ((IDesignSketch)item).getOperation();
            unSupSt = unSupOp.getState();
                        origStates.add(unSupSt);
            // A sketch whose operation is not a define-sketch operation is marked consumed.
            if (!(unSupOp is IDefineSketchOperation))
            {
              containsConsumedSketches[0] = 1 != 0;
            }
          }
          if (item is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
          {
            IDesignOperation unSupXYZOp;
            IDesignState unSupXYZSt;
            unSupXYZOp = ((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)item).getOperation();
            unSupXYZSt = unSupXYZOp.getState();
                        origStates.add(unSupXYZSt);
            if (!(unSupXYZOp is IDefineSketchXYZOperation))
            {
              containsConsumedSketches[0] = 1 != 0;
            }
          }
          it.advance();
        }
        return origStates;
      }

      /// <summary>
      /// Single-item version used by isActive and isRequired; unlike the list version it does not
      /// check that the owner is current.
      /// </summary>
      private IDesignState getDesignStateFromSelectedObject(Object selectedObject)
      {
        IDesignState ds;
        if (selectedObject is IDesignState)
        {
          ds = (IDesignState)selectedObject;
        }
        else if (selectedObject is ReferenceGeometryInstance)
        {
          ds = ((ReferenceGeometryInstance)selectedObject).getDesignState();
        }
        else if (selectedObject is IDesignSketch)
        {
          ds = ((IDesignSketch)selectedObject).getOperation().getState();
        }
        else if (selectedObject is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
        {
          ds = ((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)selectedObject).getOperation().getState();
        }
        else if (selectedObject is SurfaceInstance)
        {
          SurfaceInstance surfaceInstance;
          surfaceInstance = (SurfaceInstance)selectedObject;
          ds = surfaceInstance.getPart().getDesign().findDesignSurfaceState(surfaceInstance.getDesignSurface());
        }
        else
        {
          ds = null;
        }
        return ds;
      }

      public SuppressFeatureCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newExplodeState(DesignEditor editorIn)
    {
      return new ExplodeStateCommand(editorIn);
    }

    /// <summary>
    /// Explodes the selected states that have child states.
    /// </summary>
    public class ExplodeStateCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        Sequence selectedElements;
        selectedElements = context.getCurrentSelectedElements();
        if (selectedElements != null && selectedElements.size() > 0)
        {
          Sequence selected;
          Sequence nodesToExplode;
          IDesignSession session;
          Boolean noteStopChange;
          selected = context.getCurrentSelectedElements();
          nodesToExplode = this.getDesignStatesFromSelection(selected);
          session = editor.getCurrentSession();
          noteStopChange = context.noteStartChange();
          try
          {
            session.explodeStates(nodesToExplode);
          }
          finally
          {
            if (noteStopChange)
            {
              context.noteStopChange();
            }
          }
        }
      }

      public override Boolean isAvailable()
      {
        DesignContext context;
        Sequence selectedElements;
        Sequence selected;
        Boolean result;
        context = editor.getContext();
        selectedElements = context.getCurrentSelectedElements();
        selected = this.getDesignStatesFromSelection(selectedElements);
        // Every selected element must be a state with children. An empty selection matches zero to
        // zero and returns true; execute then does nothing because of its size check.
        if (selectedElements.size() != selected.size())
        {
          result = 0 != 0;
        }
        else
        {
          result = 1 != 0;
        }
        return result;
      }

      public override Boolean isRequired()
      {
        return this.isAvailable();
      }

      private Sequence getDesignStatesFromSelection(Sequence selectedItems)
      {
        Sequence origStates;
        origStates = new com.fenvovio.jgl.Array();
        ForwardIterator it;
        it = selectedItems.start();
        while (it.hasMoreElements())
        {
          Object item;
          item = it.get();
          if (item is IDesignState && ((IDesignState)item).hasChildStates())
          {
                        origStates.add(item);
          }
          it.advance();
        }
        return origStates;
      }

      public ExplodeStateCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newColorFeatures(DesignEditor editorIn, Boolean isRequiredForInvalidSelection, Boolean isAvailableForInvalidLastSelected)
    {
      return new FeatureColorMenuCommand(editorIn, isRequiredForInvalidSelection, isAvailableForInvalidLastSelected);
    }

    public static MenuCommand newPartConfiguration(DesignEditor editor)
    {
      return new PartConfigurationCommand(editor);
    }

    public static MenuCommand newAssemblyConfiguration(DesignEditor editor, Boolean usedInExplorerPopup)
    {
      return new AssemblyConfigurationCommand(editor, usedInExplorerPopup);
    }

    /// <summary>
    /// Opens the part configuration page; required for parts and sheet metal designs.
    /// </summary>
    public class PartConfigurationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        new DesignPartConfigurationPage(editor).showPage();
      }

      public override Boolean isRequired()
      {
        return editor.getCurrentDesign().isPart() || editor.getCurrentDesign().isSheetMetal();
      }

      /// <summary>
      /// Refused for a flattened design or without the configuration permission; otherwise the base
      /// class decides.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        if (editor.getContext().isFlattened())
        {
          available = 0 != 0;
        }
        else if (!ClientContext.getSingleton().mayUseDesignConfigurations())
        {
          available = 0 != 0;
        }
        else
        {
          available = base.isAvailable();
        }
        return available;
      }

      public PartConfigurationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public class AssemblyConfigurationCommand : MenuCommand
    {
      public readonly DesignEditor editor;
      public readonly Boolean usedInExplorerPopup;

      public override void execute()
      {
        new DesignAssemblyConfigurationPage(editor).showPage();
      }

      /// <summary>
      /// Outside the explorer popup it is always required; in the popup it is required only when
      /// the selected tree node is a configuration category on the current design.
      /// </summary>
      public override Boolean isRequired()
      {
        DesignExplorer ddb;
        TreeNode selectedTreeNode;
        Boolean result;
        if (!usedInExplorerPopup)
        {
          result = 1 != 0;
        }
        else
        {
          ddb = editor.getFeatureViewer();
          selectedTreeNode = ddb.getTree().getSelectedNode();
          if (selectedTreeNode is AdaptedTreeNode)
          {
            Object adapterSource;
            adapterSource = ((AdaptedTreeNode)(Object)selectedTreeNode).getAdapter().getSource();
            if (adapterSource is DesignAdapterSponsorFactory.ConfigurationCategory)
            {
              return ((DesignAdapterSponsorFactory.ConfigurationCategory)adapterSource).isOnCurrentDesign();
            }
          }
          result = 0 != 0;
        }
        return result;
      }

      public override Boolean isAvailable()
      {
        Boolean available;
        if (editor.getContext().isFlattened())
        {
          available = 0 != 0;
        }
        else if (!ClientContext.getSingleton().mayUseDesignConfigurations())
        {
          available = 0 != 0;
        }
        else
        {
          available = base.isAvailable();
        }
        return available;
      }

      public AssemblyConfigurationCommand(DesignEditor editor, Boolean usedInExplorerPopup)
      {
        this.editor = editor;
        this.usedInExplorerPopup = usedInExplorerPopup;
      }
    }

    public static MenuCommand activateConfiguration(DesignEditor editor)
    {
      return new ActivateConfigurationCommand(editor);
    }

    /// <summary>
    /// Activates the selected configurations: one of the current design becomes its active
    /// configuration, others are applied to their components' inclusions.
    /// </summary>
    public class ActivateConfigurationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        context = editor.getContext();
        com.fenvovio.jgl.HashSet visitedComponents;
        // Tracks inclusion instances already set, so each component takes only the first of its
        // selected configurations.
        visitedComponents = new com.fenvovio.jgl.HashSet();
        IDesignSession session;
        session = context.getCurrentSession();
                // One changing session wraps the loop and is stopped in finally.
                session.startChangingSession();
        try
        {
          Sequence selectedElements;
          ForwardIterator it;
          selectedElements = context.getCurrentSelectedElements();
          it = selectedElements.start();
          while (it.hasMoreElements())
          {
            Object activeConfigCandidate;
            activeConfigCandidate = it.nextElement();
            if (activeConfigCandidate is DesignConfigurationInstance)
            {
              IDesignInclusion owningInclusion;
              owningInclusion = null;
              // A configuration of the current design ends the command at once: it is activated,
              // the warning check runs, and the return still passes through finally.
              if (((DesignConfigurationInstance)activeConfigCandidate).getDesignInstance().isCurrent())
              {
                IDesignConfiguration newConfig;
                newConfig = ((DesignConfigurationInstance)activeConfigCandidate).getDesignConfiguration();
                editor.getActiveSceneViewer().activateDefaultListener();
                // session is reassigned here, and finally stops this reassigned session.
                session = context.getCurrentSession();
                                session.setActiveDesignConfiguration(newConfig);
                editor.displayMissingConfigurationWarning(session, owningInclusion);
                return;
              }
              IDesignConfiguration componentConfig;
              java.lang.Integer configId;
              InclusionInstance tempOwningInclusion;
              componentConfig = ((DesignConfigurationInstance)activeConfigCandidate).getDesignConfiguration();
              configId = componentConfig.getId();
              tempOwningInclusion = ((DesignConfigurationInstance)activeConfigCandidate).getDesignInstance().getOwner();
              // Example: two configurations of the same component selected: the first is set and
              // recorded, the second is skipped and its warning call gets a null inclusion.
              if (tempOwningInclusion != null && visitedComponents.get(tempOwningInclusion) == null)
              {
                owningInclusion = tempOwningInclusion.getInclusion();
                                session.setComponentConfiguration(owningInclusion, configId);
                visitedComponents.add(tempOwningInclusion);
              }
              // The missing-configuration warning check and change alert run for each component
              // configuration item.
              editor.displayMissingConfigurationWarning(session, owningInclusion);
                            editor.getChangeAlerter().noteChanges();
            }
          }
        }
        finally
        {
                    session.stopChangingSession();
        }
      }

      /// <summary>
      /// The first inactive selected configuration decides: refused to a collaborator without the
      /// baton, otherwise available; no inactive one, or a flattened design, means unavailable.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean available;
        DesignContext context;
        if (editor.getContext().isFlattened())
        {
          available = 0 != 0;
        }
        else
        {
          context = editor.getContext();
          Sequence selectedElements;
          selectedElements = context.getCurrentSelectedElements();
          ForwardIterator it;
          it = selectedElements.start();
          while (it.hasMoreElements())
          {
            Object selectedObject;
            selectedObject = it.nextElement();
            if (selectedObject is DesignConfigurationInstance && !((DesignConfigurationInstance)selectedObject).isActive())
            {
              if (context.isCollaborating() && !context.isBatonHolder())
              {
                return 0 != 0;
              }
              return 1 != 0;
            }
          }
          available = 0 != 0;
        }
        return available;
      }

      public override Boolean isRequired()
      {
        Boolean required;
        DesignContext context;
        Object element;
        context = editor.getContext();
        // Without an exploded-view session it is required; with one, only when the first selected
        // element is a configuration of the current design.
        if (context.getCurrentSession().getCurrentAssemblyExplodedViewSession() == null)
        {
          required = 1 != 0;
        }
        else
        {
          element = context.getCurrentSelectedElements().front();
          required = element is DesignConfigurationInstance && ((DesignConfigurationInstance)element).getDesignInstance().isCurrent();
        }
        return required;
      }

      public ActivateConfigurationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand lockConfiguration(DesignEditor editor)
    {
      return new LockConfigurationCommand(editor);
    }

    /// <summary>
    /// Locks every selected configuration in one session call.
    /// </summary>
    public class LockConfigurationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        Sequence selectedConfigs;
        Sequence selectedElements;
        ForwardIterator it;
        Object selectedElement;
        IDesignConfiguration selectedDesignConfiguration;
        IDesignSession session;
        context = editor.getContext();
        selectedElements = context.getCurrentSelectedElements();
        selectedConfigs = new com.fenvovio.jgl.Array();
        it = selectedElements.start();
        while (it.hasMoreElements())
        {
          selectedElement = it.get();
          if (selectedElement is DesignConfigurationInstance)
          {
            selectedDesignConfiguration = ((DesignConfigurationInstance)selectedElement).getDesignConfiguration();
            if (selectedDesignConfiguration != null)
            {
                            selectedConfigs.add(selectedDesignConfiguration);
            }
          }
          it.advance();
        }
        session = context.getCurrentSession();
        session.lockConfiguration(selectedConfigs);
                editor.getChangeAlerter().noteChanges();
      }

      /// <summary>
      /// Returns at the first configuration that is either an unlocked one of the current design
      /// (true) or one of another design (false); false when none qualifies.
      /// </summary>
      public override Boolean isRequired()
      {
        DesignContext context;
        Sequence selectedElements;
        ForwardIterator fit;
        Object element;
        IDesignConfiguration config;
        context = editor.getContext();
        selectedElements = context.getCurrentSelectedElements();
        fit = selectedElements.start();
        while (fit.hasMoreElements())
        {
          element = fit.get();
          if (element is DesignConfigurationInstance)
          {
            if (((DesignConfigurationInstance)element).getDesignInstance().isCurrent())
            {
              config = ((DesignConfigurationInstance)element).getDesignConfiguration();
              if (!config.isLocked())
              {
                return 1 != 0;
              }
            }
            else
            {
              return 0 != 0;
            }
          }
          fit.advance();
        }
        return 0 != 0;
      }

      /// <summary>
      /// Same gates as the configuration page commands: flattened design, permission, then the base
      /// class.
      /// </summary>
      public override Boolean isAvailable()
      {
        Boolean result;
        if (editor.getContext().isFlattened())
        {
          result = 0 != 0;
        }
        else if (!ClientContext.getSingleton().mayUseDesignConfigurations())
        {
          result = 0 != 0;
        }
        else
        {
          result = base.isAvailable();
        }
        return result;
      }

      public LockConfigurationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand unlockConfiguration(DesignEditor editor)
    {
      return new UnlockConfigurationCommand(editor);
    }

    public class UnlockConfigurationCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        DesignContext context;
        Sequence selectedConfigs;
        Sequence selectedElements;
        ForwardIterator it;
        Object selectedElement;
        IDesignConfiguration selectedDesignConfiguration;
        IDesignSession session;
        context = editor.getContext();
        selectedElements = context.getCurrentSelectedElements();
        selectedConfigs = new com.fenvovio.jgl.Array();
        it = selectedElements.start();
        while (it.hasMoreElements())
        {
          selectedElement = it.get();
          if (selectedElement is DesignConfigurationInstance)
          {
            selectedDesignConfiguration = ((DesignConfigurationInstance)selectedElement).getDesignConfiguration();
            if (selectedDesignConfiguration != null)
            {
                            selectedConfigs.add(selectedDesignConfiguration);
            }
          }
          it.advance();
        }
        session = context.getCurrentSession();
        session.unlockConfiguration(selectedConfigs);
                editor.getChangeAlerter().noteChanges();
      }

      /// <summary>
      /// Mirror of the lock rule: false at any unlocked current configuration or any configuration
      /// of another design, true otherwise, so a selection with no configurations also returns
      /// true.
      /// </summary>
      public override Boolean isRequired()
      {
        DesignContext context;
        Sequence selectedElements;
        ForwardIterator fit;
        Object element;
        IDesignConfiguration config;
        context = editor.getContext();
        selectedElements = context.getCurrentSelectedElements();
        fit = selectedElements.start();
        while (fit.hasMoreElements())
        {
          element = fit.get();
          if (element is DesignConfigurationInstance)
          {
            if (((DesignConfigurationInstance)element).getDesignInstance().isCurrent())
            {
              config = ((DesignConfigurationInstance)element).getDesignConfiguration();
              if (!config.isLocked())
              {
                return 0 != 0;
              }
            }
            else
            {
              return 0 != 0;
            }
          }
          fit.advance();
        }
        return 1 != 0;
      }

      public override Boolean isAvailable()
      {
        Boolean result;
        if (editor.getContext().isFlattened())
        {
          result = 0 != 0;
        }
        else if (!ClientContext.getSingleton().mayUseDesignConfigurations())
        {
          result = 0 != 0;
        }
        else
        {
          result = base.isAvailable();
        }
        return result;
      }

      public UnlockConfigurationCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    public static MenuCommand newSuppressSelection(DesignEditor editorIn)
    {
      return new SuppressSelectionCommand(editorIn);
    }

    /// <summary>
    /// Suppresses or unsuppresses the selected components, mapped to their inclusions, in one
    /// session call.
    /// </summary>
    public class SuppressSelectionCommand : MenuCommand
    {
      public readonly DesignEditor editor;

      public override void execute()
      {
        Sequence selectedElements;
        IDesignSession session;
        selectedElements = editor.getContext().getCurrentSelectedElements();
        session = editor.getContext().getCurrentSession();
                // The change note and changing session opened here are closed in finally in
                // reverse order.
                session.noteStartChange();
                session.startChangingSession();
        try
        {
          Sequence suppressParents;
          ForwardIterator fit;
          suppressParents = new com.fenvovio.jgl.Array();
          fit = selectedElements.start();
          while (!fit.atEnd())
          {
            ISuppressible sa;
            Object sel;
            sel = fit.nextElement();
            // preprocessObject maps the selection to inclusions; items that are not ISuppressible
            // are dropped.
            sel = this.preprocessObject(sel);
            if (sel is ISuppressible)
            {
              sa = (ISuppressible)sel;
                            suppressParents.add(sa);
            }
          }
          Boolean suppress;
          // The first item decides the direction; its suppression is negated for all items.
          suppress = !((ISuppressible)suppressParents.front()).isSuppressed();
                    session.suppressObjects(suppressParents, suppress);
        }
        finally
        {
                    session.stopChangingSession();
                    session.noteStopChange();
        }
      }

      public override Boolean isActive()
      {
        Boolean isSuppressed;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        selected = this.preprocessObject(selected);
        isSuppressed = selected is ISuppressible && ((ISuppressible)selected).isSuppressed();
        return isSuppressed;
      }

      /// <summary>
      /// Every item must pass isTopLevelObject and map to an ISuppressible, and all must share one
      /// suppression state. Example: a suppressed and an unsuppressed inclusion clear both flags
      /// and the loop ends early with false.
      /// </summary>
      public override Boolean isAvailable()
      {
        Sequence selectedElements;
        Sequence suppressParents;
        ForwardIterator fit;
        Object sel;
        Boolean allUnsuppressed;
        Boolean allSuppressed;
        ForwardIterator suppFIt;
        Object suppSel;
        Boolean result;
        if (!editor.getContext().isAllowingConcurrentFeatureEdit())
        {
          result = 0 != 0;
        }
        else
        {
          selectedElements = editor.getContext().getCurrentSelectedElements();
          suppressParents = new com.fenvovio.jgl.Array();
          fit = selectedElements.start();
          while (!fit.atEnd())
          {
            sel = fit.nextElement();
            if (!this.isTopLevelObject(sel))
            {
              return 0 != 0;
            }
            sel = this.preprocessObject(sel);
                        suppressParents.add(sel);
          }
          allUnsuppressed = 1 != 0;
          allSuppressed = 1 != 0;
          suppFIt = suppressParents.start();
          // The loop stops as soon as both flags are false.
          while ((allUnsuppressed || allSuppressed) && !suppFIt.atEnd())
          {
            suppSel = suppFIt.nextElement();
            if (!(suppSel is ISuppressible))
            {
              return 0 != 0;
            }
            if (((ISuppressible)suppSel).isSuppressed())
            {
              allUnsuppressed = 0 != 0;
            }
            else
            {
              allSuppressed = 0 != 0;
            }
          }
          result = allSuppressed || allUnsuppressed;
        }
        return result;
      }

      public override Boolean isRequired()
      {
        Boolean result;
        Object selected;
        selected = editor.getContext().getCurrentFirstSelectedElement();
        selected = this.preprocessObject(selected);
        result = selected is ISuppressible;
        return result;
      }

      /// <summary>
      /// Topology is checked through its owning design. A design needs an owning inclusion held by
      /// the current design and a configuration; an inclusion needs a current owner and a
      /// configured included design; pattern matings are refused; anything else passes.
      /// </summary>
      private Boolean isTopLevelObject(Object inputObject)
      {
        if (inputObject is TopologyInstance)
        {
          inputObject = ((TopologyInstance)inputObject).getOwner();
        }
        if (inputObject is DesignInstance)
        {
          if (((DesignInstance)inputObject).getOwner() == null)
          {
            return 0 != 0;
          }
          if (!((DesignInstance)inputObject).getOwner().getOwner().isCurrent())
          {
            return 0 != 0;
          }
          if (((DesignInstance)inputObject).isMissingConfiguration())
          {
            return 0 != 0;
          }
        }
        else if (inputObject is InclusionInstance)
        {
          if (!((InclusionInstance)inputObject).getOwner().isCurrent())
          {
            return 0 != 0;
          }
          if (((InclusionInstance)inputObject).getIncludedDesign() == null)
          {
            return 0 != 0;
          }
          if (((InclusionInstance)inputObject).getIncludedDesign().isMissingConfiguration())
          {
            return 0 != 0;
          }
        }
        else if (inputObject is IPatternMating)
        {
          return 0 != 0;
        }
        return 1 != 0;
      }

      /// <summary>
      /// Inclusion instances become their inclusion, owned designs their owner's inclusion, and
      /// topology its design's owner inclusion; a design or topology without an owning inclusion
      /// stays as given, and other objects pass through.
      /// </summary>
      private Object preprocessObject(Object inputObject)
      {
        Object pOb;
        if (inputObject is InclusionInstance)
        {
          pOb = ((InclusionInstance)inputObject).getInclusion();
        }
        else if (inputObject is DesignInstance)
        {
          if (((DesignInstance)inputObject).getOwner() != null)
          {
            pOb = ((DesignInstance)inputObject).getOwner().getInclusion();
          }
          else
          {
            pOb = inputObject;
          }
        }
        else if (inputObject is TopologyInstance)
        {
          DesignInstance execDesign;
          execDesign = ((TopologyInstance)inputObject).getOwner();
          if (execDesign.getOwner() != null)
          {
            pOb = execDesign.getOwner().getInclusion();
          }
          else
          {
            pOb = inputObject;
          }
        }
        else
        {
          pOb = inputObject;
        }
        return pOb;
      }

      public SuppressSelectionCommand(DesignEditor editor)
      {
        this.editor = editor;
      }
    }

    /// <summary>
    /// True when the selected part or topology's member sits in a blank-part inclusion; other
    /// selections give false.
    /// </summary>
    private static Boolean isDesignBooleanBlankInclusionSelected(Object selectedObject)
    {
      IDesignMember member;
      member = null;
      if (selectedObject is PartInstance)
      {
        member = ((PartInstance)selectedObject).getMember();
      }
      else if (selectedObject is TopologyInstance)
      {
        member = ((TopologyInstance)selectedObject).getPart().getMember();
      }
      if (member != null)
      {
        IDesignInclusion inclusionCheck;
        inclusionCheck = member.getInclusion();
        if (inclusionCheck.isBlankPart())
        {
          return 1 != 0;
        }
      }
      return 0 != 0;
    }

    /// <summary>
    /// Outside a design-boolean context returns false. Inside it returns false only when the
    /// selected design's root inclusion is owned by the current design; with no design selected, or
    /// no owning or root inclusion, it returns true. Example: a boolean context with nothing
    /// selected returns true, so commands gated on it are unavailable.
    /// </summary>
    private static Boolean isNonDesignBooleanInclusionSelected(DesignEditor editorIn)
    {
      Boolean isTreePartLess;
      if (!editorIn.getContext().getIsDesignBooleanContext())
      {
        isTreePartLess = 0 != 0;
      }
      else
      {
        Object selection;
        selection = editorIn.getContext().getCurrentFirstSelectedElement();
        DesignInstance selectedDesign;
        selectedDesign = null;
        if (selection is DesignInstance)
        {
          selectedDesign = (DesignInstance)selection;
        }
        else if (selection is TopologyInstance)
        {
          selectedDesign = ((TopologyInstance)selection).getPart();
        }
        if (selectedDesign != null)
        {
          InclusionInstance inclusion;
          inclusion = selectedDesign.getOwner();
          if (inclusion != null)
          {
            InclusionInstance rootInclusionOfSelectedDesign;
            rootInclusionOfSelectedDesign = inclusion.getRoot();
            if (rootInclusionOfSelectedDesign != null)
            {
              return rootInclusionOfSelectedDesign.getOwner() != editorIn.getCurrentDesign();
            }
          }
        }
        isTreePartLess = 1 != 0;
      }
      return isTreePartLess;
    }
  }
}

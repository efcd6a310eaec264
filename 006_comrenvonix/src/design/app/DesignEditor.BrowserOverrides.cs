/*
 * Implements DesignEditor overrides and helpers that tie the editor shell to its design context,
 * its active scene viewer and its sketch listeners. Most methods read state from getContext() or
 * the active viewer and forward work to it: saving behind a prompt loop, selection, listener
 * switching for sketching, exploded views and annotations, tool dialogs, snapshots, and
 * collaboration arrows and status text. Creating the control installs the default listener, shows
 * an import report and restores whichever sketch or exploded-view subsession is current. The
 * import-report helpers mark each import operation's report as no longer showable, and skip the
 * report for collaborators who do not hold the baton.
 */
using System;
using math = System.Math;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Control = com.ms.wfc.ui.Control;
using Array = com.fenvovio.jgl.Array;
using StringBuffer = java.lang.StringBuffer;
using com.renvonix.client;
using com.renvonix.collaboration;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.repository;
using com.renvonix.executive;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.app;
using com.renvonix.design.app.sketchXYZ;
using AnnotationMediator = com.renvonix.engineering.client.AnnotationMediator;
using ISketchPlugin = com.renvonix.engineering.ui.ISketchPlugin;

namespace com.renvonix.design.app
{
public partial class DesignEditor :
  DesignBrowser,
  IDesignSceneOwner
{
 //--------------------------------------------- S -----------------------------------------------

 public override bool saveContents(bool isClosing)
 {
  // Stays false unless the prompt loop below sets it, so a clean editor, or one this user may not
  // save, returns false without any prompt.
  bool retValue = false;

  DesignContext cxt = getContext();
  // Who may save depends on collaboration: a solo user needs edit rights, while a collaborator
  // must be the session leader.
  bool isCollaborating = cxt.isCollaborating();
  IDesignSession designSession = cxt.getRootSession();
  bool isDirty =
   designSession != null && designSession.isDirty();
  // Dirtiness is checked in three places: the root session, the add-on context for that session,
  // and the editor itself. Any one of them being dirty leads to the prompt.
  bool isDirtyIncludesIncluded =
   ClientContext.getSingleton().getAddOnContext().isDirty(designSession);

  if (isDirty || isDirtyIncludesIncluded || this.isDirty())
  {
   if ((!isCollaborating && this.canEdit()) || (isCollaborating && cxt.isSessionLeader()))
   {
    if (designSession != null)
    {
     // Editing returns to the root before the save, so the prompt and the save act on the root
     // session rather than a nested edit.
     cxt.returnToEditingRoot();
     // The workspace "name" property is the fallback file name. It is kept for temporary versions
     // and when parsing the item reference throws.
     string fileName =
      (string)designSession.getWorkspace().getProperty("name");
     RepositoryVersionReference versionRef =
      cxt.getCurrentVersion();

     if (!versionRef.isTemporaryReference())
     {
      try
      {
       ReferenceParser parser =
        new ReferenceParser(versionRef.getItemReference());
       // Replaces the workspace name only when the parser succeeds; on a RepositoryException the
       // error is reported and the workspace name stays.
       fileName = parser.getItemName();
      }
      catch (RepositoryException repositoryException)
      {
       ApplicationContext.report(repositoryException);
      }
     }

     string message =
      LString.getLocalizedString("DLG_DesignEditor_413",new object[] { fileName });
     int mFlags = 35;
     // The prompt repeats until a branch breaks. Result 2 sets retValue to true, result 6 saves,
     // and any other result leaves retValue false.
     while (true)
     {
      int result = FlatMessageBox.show(this, message,
       LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), mFlags); //@locbypass

      if (result == 2)
      {
       retValue = true;
       break;
      }
      else if (result == 6)
      {
       SaveDesignCommand saveCommand =
        new SaveDesignCommand(this,false,false);

       saveCommand.execute();

       // Dirtiness is read again after the save, because the command may not have cleared it.
       isDirty =
        designSession != null && designSession.isDirty();
       // A save that leaves nothing dirty ends the loop with retValue still false.
       if (!this.isDirty() && !isDirty)
        break;

       // When the save leaves something dirty, the loop stops with true only if this is not a
       // close and allowCloseCancel() agrees. Otherwise the prompt is shown again.
       if (!isClosing && allowCloseCancel())
       {
        retValue = true;
        break;
       }
      }
      else
      {
       break;
      }
     }
    }
   }
  }
  return retValue;
 }

 public override void saveJPGSnapshot(
  java.io.File toFile)
 {
  // The file is passed to the viewer as its absolute path string.
  activeViewer.saveJPGSnapshot(toFile.getAbsolutePath());
 }

 public override void saveJPGSnapshot(
  java.io.File toFile,
  Point size)
 {
  // Width and height come from size.x and size.y.
  activeViewer.saveJPGSnapshot(toFile.getAbsolutePath(),size.x,size.y);
 }

 public override void selectAll()
 {
  DesignEditor ed = this;

  // The mode decides what "all" means: block-sketch primitives, XYZ-sketch primitives, or parts
  // and states of the current design.
  if (canSelectAll())
  {
   if (isSketching())
   {
    // Display primitives, guides, dimensions, tagged fields and instances are added in turn to one
    // sequence, each addToSelect call returning the grown sequence.
    Sequence elements = new Array();
    IBlockDefinition blockDef = getBlockListener().getContext().getSession().getDefinition();

    elements = ed.addToSelect(blockDef.getDisplayPrimitives (),elements);
    elements = ed.addToSelect(blockDef.getGuidePrimitives (),elements);
    elements = ed.addToSelect(blockDef.getDimensions(),elements);
    elements = ed.addToSelect(blockDef.getTaggedFieldDefinitions(),elements);
    elements = ed.addToSelect(blockDef.getInstances(),elements);

    // An empty definition leaves the selection untouched rather than selecting nothing.
    if (!elements.isEmpty())
    {
     getBlockListener().getContext().selectAll(
      elements,false);
    }
   }
   else if (isSketchingXYZ())
   {
    Sequence elements = new Array();
    ISketchXYZ sketchDef = getSketchXYZListener().getContext().getSession().getSketch();

    // XYZ sketches contribute normal primitives, construction primitives and dimensions, with no
    // tagged fields or instances.
    elements = ed.addToSelectXYZ(sketchDef.getNormalPrimitives (),elements);
    elements = ed.addToSelectXYZ(sketchDef.getConstructionPrimitives (),elements);
    elements = ed.addToSelectXYZ(sketchDef.getDimensions(),elements);

    if (!elements.isEmpty())
    {
     getSketchXYZListener().getContext().selectAll(
      elements,false);
    }
   }
   else
   {
    DesignContext cxt =
     ed.getContext();
    // Assemblies select every part. Any other current design is cast to PartInstance and has its
    // design states selected.
    if (cxt.getCurrentDesign().isAssembly())
    {
     cxt.selectAll(
      ed.getContext().getAllParts(),true);
    }
    else
    {
     cxt.selectAll(
      ((PartInstance)cxt.getCurrentDesign()).getDesign().getStates(),true);
    }
   }
  }
 }

 //--------------------------------------------- S -----------------------------------------------

 public override void setCanEdit(bool canEdit)
 {
  DesignEditor ed = this;

  // The base call comes first so that updateCommandMap, which reads getCanEdit(), sees the new
  // value.
  base.setCanEdit(canEdit);
  ed.updateCommandMap(ed.getContext());
 }

 //--------------------------------------------- S -----------------------------------------------
 
 public virtual void setCurrentlyOpenedModalDialog(StandardDialog dialog)
 { 
  currentlyOpenedModalDialog = dialog;
 } 
 
 public virtual StandardDialog getCurrentlyOpenedModalDialog()
 { 
  StandardDialog retValue =
   currentlyOpenedModalDialog;
  return retValue;
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setDialogDock(bool docked)
 {
  dialogDocked = docked;
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setExportDirectory(string directory)
 {
  // The directory is stored locally and also written to the MRU helper under
  // "lastExportFolderReference". This relies on the command shell being a CommandCenter.
  exportDirectory = directory;
  ((CommandCenter)getCommandShell()).getMruHelper().setValueInOthersKey("lastExportFolderReference", exportDirectory);
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setAssemblyExplodedViewMode()
 {
  IAssemblyExplodedView exp =
   getContext().getCurrentSession().getCurrentAssemblyExplodedView();

  // An active listener left from an earlier exploded view is deactivated before it is replaced or
  // cleared.
  if (assemblyExplodedViewListener != null && assemblyExplodedViewListener.isActive())
  {
   assemblyExplodedViewListener.deactivate();
  }

  if (exp != null)
  {
   // A new listener is created only when the current session has an exploded view to edit.
   assemblyExplodedViewListener =
    new AssemblyExplodedViewListener(this,getActiveSceneViewer(),"ACTION_AssemblyExplodedViewTranslationListener" /*LCID*/,exp);//@nozip@nolocal
  }
  else
  {
   // With no exploded view, the field is cleared and the viewer falls back to its default
   // listener.
   setAssemblyExplodedViewListener(null);
   getViewer().activateDefaultListener();
  }

  // The editor plugin is checked on both paths, after the listener state has settled.
  checkEditorPlugin();
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setHasDesignLoaded()
 {
  designLoaded = true;
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setPendingZoomToFit(bool pendingZoomToFit)
 {
  this.pendingZoomToFit = pendingZoomToFit;
 }

 //--------------------------------------------- S -----------------------------------------------

 public override void executeSketchCommand(SketchCommand command)
 {
  // A null command cancels sketching by returning the viewer to its default listener.
  if (command != null)
  {
   GeometryListener listener = getViewer().getCurrentListener();

   DesignContext context = getContext();

   if (isInSketchMode())
   {
    // In sketch mode the overlay sits one level down the listener stack, under the active sketch
    // listener. It receives the command only if it is really a SketchOverlayListener.
    GeometryListener nextListener = listener.getStackedListener();
    if (nextListener is SketchOverlayListener)
    {
     ((SketchOverlayListener)nextListener).setSketchCommand(command);
    }
    // In sketch mode the command runs at once, with a null argument.
    command.execute(null);
   }
   else if (isSelectingSketchPlane())
   {
    ((SketchOverlayListener)listener).setSketchCommand(command);
   }
   else
   {
    // Outside sketching a new overlay is built for the command and fed the current selection.
    // processSelection then gets to act on what is already picked.
    SketchOverlayListener overlay =
     new SketchOverlayListener((DesignSceneViewer)getViewer(),this,command);
    overlay.processSelection(
     context.getCurrentSelection());
   }
  }
  else
  {
   getViewer().activateDefaultListener();
  }
 }

 //--------------------------------------------- S -----------------------------------------------

 public override void setSketchPlugin(
  ISketchPlugin plugin,
  bool queryEdit)
 {
  DesignEditor ed = this;
  
  if (plugin != null)
  {
   GeometryListener currentListener = getViewer().getCurrentListener();

   // The sheet-metal query below runs only for a BlockDefinitionPlugin with queryEdit set, and
   // only when no sketch listener is already current.
   if (queryEdit && plugin is BlockDefinitionPlugin && !(currentListener is com.renvonix.engineering.ui.ISketchListener))
   {
    DesignContext context = ed.getContext();
    DesignInstance designInstance = context.getCurrentDesign();

    if (designInstance is PartInstance)
    {
     PartInstance partInstance = (PartInstance)designInstance;

     object selectedElement = context.getCurrentFirstSelectedElement();

     // The off-face query applies to a sheet-metal part with a solid body when the first selected
     // element is neither a face nor an existing sketch.
     if (partInstance.isSheetMetal() && partInstance.getSolidBody() != null && !(selectedElement is FaceInstance) && !(selectedElement is IDesignSketch))
     {
      Toolbar toolbar =
       getToolbar(LString.getLocalizedString("SKETCH_TOOLBAR"));
      bool hasDragCircle = false;
      if (toolbar != null)
      {
       Sequence buttons = toolbar.getButtons();

       // Scans the sketch toolbar for a button whose adapter has the resource ID
       // "SKETCH_DRAG_CIRCLE", stopping at the first match.
       for (int i = 0; i < buttons.size(); ++i)
       {
        ToolButton button = (ToolButton)buttons.at(i);
        if (button != null && button.getAdapter() != null)
        {
         string resourceID = button.getAdapter().getResourceID();
         if (resourceID == "SKETCH_DRAG_CIRCLE") //@nolocal
         {
          hasDragCircle = true;
          break;
         }
        }
       }
      }
      
      // A dialog result of 1 falls through and installs the plugin. Any other result restores the
      // toolbar and sketch state and returns without installing it.
      if (SketchOffFacePage.showDialog(this) != 1) //@nolocal
      {
       // The sketch toolbar is refreshed only when the drag-circle button was not found.
       if (!hasDragCircle)
       {
        sketchXYZToolbarApplied = false;
        ed.updateSketchToolbar(true);
       }

       GeometryListener listener = getViewer().getCurrentListener();
       if (listener is SketchOverlayListener)
       {
        //We need to reset the sketch plugin in ISketchSession, 
        //to do this we can disable sketching on the overlay listener.
        ((SketchOverlayListener)listener).stopSketching();
       }

       return;
      }
     }
    }
   }

   // noteStopChange is called in the finally block only when noteStartChange returned true, so
   // start and stop stay paired even if creating the listener throws.
   bool noteStopChange =
    ed.getContext().noteStartChange();
   
   try
   {
    com.renvonix.engineering.ui.ISketchListener sketchListener =
     null;

    // SketchXYZPlugin gets an XYZ sketch listener and every other plugin a block sketch listener.
    // Both receive queryEdit.
    if (plugin is SketchXYZPlugin)
    {
     sketchListener =
      createSketchXYZListener(queryEdit);
    }
    else
    {
     sketchListener = 
      createSketchListener(queryEdit);
    }

    if (sketchListener != null)
    {
     sketchListener.setPlugin(plugin);
    }
    else
    {
     // If no listener could be created, the plugin is not set and the viewer returns to its
     // default listener.
     getViewer().activateDefaultListener();
    }
   }
   finally
   {
    if (noteStopChange)
     ed.getContext().noteStopChange();
   }
  }
  else
  {
   getViewer().activateDefaultListener();
  }
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setViewPoint(
  ViewPoint viewPoint,
  bool force)
 {
  activeViewer.setViewPoint(viewPoint,force);
 }

 //--------------------------------------------- S -----------------------------------------------

 public override void setVisible(
  bool visible)
 {
  base.setVisible(visible);

  // The active scene viewer is active only while the editor is visible.
  getActiveSceneViewer().setActive(visible);
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void showArrows(bool value)
 {
  DesignSceneViewer viewer =
   getActiveSceneViewer();

  // Applies the show or hide flag to every canvas through the default listener, whichever listener
  // is current.
  viewer.getDefaultListener().processAllCanvases(
   new DesignEditor.ShowArrowsCanvasFunction(this, viewer , value));
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void showOrientationDialog(
  bool show)
 {
  if (show)
  {
   // Each show builds a fresh orientation page, and hiding closes it and drops the reference.
   orientationPage =
    new CustomOrientationPage(this,true);
   orientationPage.showPage();
  }
  else
  {
   if (orientationPage != null)
   {
    orientationPage.close();
    orientationPage = null;
   }
  }

  // Every show and hide ends by telling the alerter that changes occurred, so the viewer can
  // react.
  getActiveSceneViewer().getAlerter().noteChanges();
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void showRotationDialog(
  bool show)
 {
  if (show)
  {
   // Unlike the orientation and filter pages, one rotation page is built once and reused, so
   // hiding keeps its instance.
   if (rotationPage == null)
   {
    rotationPage =
     new CustomRotationPointsPage(this);
   }
   rotationPage.showPage();
  }
  else
  {
   if (rotationPage != null)
   {
    rotationPage.hidePage();
   }
  }

  getActiveSceneViewer().getAlerter().noteChanges();
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void showSelectionFilterDialog(
  bool show)
 {
  if (show)
  {
   // A new filter page is built on every show, bound to activeViewer and its alerter.
   selectionFilterPage =
    new SelectionFilterPage(
     this,
     activeViewer,
     activeViewer.getAlerter());
   selectionFilterPage.showPage();
  }
  else
  {
   if (selectionFilterPage != null)
   {
    selectionFilterPage.close();
    selectionFilterPage = null;
   }
  }

  getActiveSceneViewer().getAlerter().noteChanges();
 }

 //--------------------------------------------- U -----------------------------------------------

 private void updateCommandMap(DesignContext context)
 {
  // Without edit rights the editor gets view-only commands. Otherwise configuration rights only
  // limit the command map when configurations are not allowed. In that case any configuration
  // other than the declassified one gets view-only commands.
  DesignInstance designInstance = context.getCurrentDesign();
  // The design behind the current instance supplies the active and declassified configuration IDs
  // compared below.
  IDesign design = designInstance.getDesign();

  if (!this.getCanEdit() || !ClientContext.getSingleton().mayUseDesignConfigurations())
  {
   if (!this.getCanEdit() || !design.getActiveConfiguration().getId().Equals(design.getDeclassifiedConfigurationID()))
   {
    // Example: with edit rights but configurations disallowed, an active configuration whose ID
    // differs from the declassified ID gets the view command map.
    setCommandMap(getCurrentEditorPlugin().getViewCommandMap());
   }
   else
   {
    setCommandMap(getCurrentEditorPlugin().getEditCommandMap());
   }
  }
 }

 //--------------------------------------------- U -----------------------------------------------

 public virtual void updateVertexAdapters()
 {
  AdapterSelector selector =
   getAdapterSelector();

  // Only a DesignAdapterSelector supports vertex adapters; any other selector leaves this method
  // doing nothing.
  if (selector is DesignAdapterSelector)
  {
   DesignAdapterSelector designSelector =
    (DesignAdapterSelector)selector;

   Sequence parts =
    getContext().getAllParts();

   // Refreshes vertex adapters for every part in the context, one part at a time.
   for (ForwardIterator it = parts.start(); !it.atEnd(); it.advance())
   {
    com.renvonix.design.client.PartInstance part =
     (com.renvonix.design.client.PartInstance)it.get();

    designSelector.updateVertexAdapters(part);
   }
  }
 }

 //--------------------------------------------- S -----------------------------------------------

 public virtual void setSketchListener(
  com.renvonix.engineering.ui.ISketchListener sketchListener)
 {
  DesignEditor ed = this;

  this.sketchListener = sketchListener;

  if (sketchListener != null)
  {
   // The toolbar is switched to the XYZ layout only when the listener is a SketchXYZListener. A
   // null listener leaves the toolbar unchanged.
   ed.updateSketchToolbar(
    sketchListener is SketchXYZListener);
  }

  getActiveSceneViewer().getAlerter().noteChanges();
 }

 //--------------------------------------------- S -----------------------------------------------

 [JavaFlags(0)]
 public virtual void setAssemblyExplodedViewListener(AssemblyExplodedViewListener explodeListener)
 {
  // Only stores the reference; unlike setAssemblyExplodedViewMode, it does not deactivate a
  // previous listener.
  this.assemblyExplodedViewListener =
   explodeListener;
 }

 //------------------------------------------- allowAnnotation -------------------------------------

 [JavaFlags(4)]
 public override bool allowAnnotation()
 {
  // Compared with getIsDesignBooleanContext(), so a boolean context checks the current design
  // instead of the root.
  bool useEditParent = true;

  DesignInstance designInstance =
   getContext().getRootDesign();
  if (getContext().getIsDesignBooleanContext() == useEditParent)
  {
   designInstance = getContext().getCurrentDesign();
  }

  Array subParts = new Array();
  // collectAllSubParts fills the array with the parts examined below. With no parts the loop never
  // runs and the result is false.
  designInstance.collectAllSubParts(subParts);

  /*scan subParts and see if any are being displayed*/
  ForwardIterator it = subParts.start();
  PartInstance part = null;
  Sequence surfs = null;
  ForwardIterator sit = null;
  SurfaceInstance surf = null;

  bool retValue = false;

  // Stops at the first part that shows anything. Example: if part 1 has no body and no visible
  // surface and part 2 has a solid body, the result is true after part 2.
  while (!it.atEnd())
  {
   part = (com.renvonix.design.client.PartInstance) it.get ();

   if (part.getSolidBody() != null)
   {
    /*has a body, so yes, it is being displayed*/
    retValue = true;

    break;
   }
   else
   {
    /*look at surfaces*/
    surfs = part.getSurfaces();

    if (surfs.size() > 0)
    {
     sit = surfs.start();

     while (!sit.atEnd())
     {
      // nextElement returns the current surface and moves on, so this inner loop needs no separate
      // advance call.
      surf = (SurfaceInstance) sit.nextElement ();

      if (surf.isVisible())
      {
       /*found a visible surface, so, yes, it is being displayed*/
       retValue = true;

       break;
      }
     }
    }
   }

   // Leaves the outer loop as soon as the inner loop finds a visible surface.
   if (retValue)
   {
    break;
   }

   it.advance();
  }

  return retValue;
 }

 [JavaFlags(4)]
 public override void activateAnnotationPlugin(AnnotationMediator mediator)
 {
  if (mediator.isModifyingAnnotation())
  {
   // Modifying an existing annotation uses DesignAnnotationListener; anything else uses
   // DatumListener. Both are built on the active scene viewer.
   new DesignAnnotationListener(getActiveSceneViewer(),mediator);
  }
  else
  {
   new DatumListener(getActiveSceneViewer(),mediator);
  }
 }

 [JavaFlags(4)]
 public override void addArrow(ParticipantArrow arrow,Color color)
 {
  getActiveSceneViewer().addArrow(arrow,color);
 }

 [JavaFlags(4)]
 public override MenuCommandAdapter createMenuCommandAdapter(string resourceID)
 {
  // All four adapter factories bind the new adapter to this editor, so commands reach the design
  // editor.
  MenuCommandAdapter retValue = new DesignMenuCommandAdapter(this,resourceID);

  return retValue;
 }

 [JavaFlags(4)]
 public override MenuCommandAdapter createMenuCommandAdapter(string resourceID,MenuCommandAdapter[] subAdapters)
 {
  MenuCommandAdapter retValue = new DesignMenuCommandAdapter(this,resourceID,subAdapters);

  return retValue;
 }

 [JavaFlags(4)]
 public override MenuCommandAdapter createPopupCommandAdapter(string resourceID)
 {
  MenuCommandAdapter retValue = new DesignPopupCommandAdapter(this,resourceID);

  return retValue;
 }

 [JavaFlags(4)]
 public override MenuCommandAdapter createPopupCommandAdapter(string resourceID,MenuCommandAdapter[] subAdapters)
 {
  MenuCommandAdapter retValue = new DesignPopupCommandAdapter(this,resourceID,subAdapters);

  return retValue;
 }

 [JavaFlags(4)]
 public override int getNonSketchingPrimitiveCount()
 {
  int primitiveCount;

  Sequence selectedElements = getEngineeringContext().getCurrentSelectedElements();

  // Counts only when not block sketching and the first selected element is an existing design
  // sketch. Example: 12 display and 3 guide primitives give 15.
  if (!isSketching() && !selectedElements.isEmpty())
  {
   object first = selectedElements.front();

   if (first is IDesignSketch)
   {
    IDesignSketch sketch = (IDesignSketch)first;

    primitiveCount = sketch.countDisplayPrimitives() + sketch.countGuidePrimitives();
   }
   else
   {
    primitiveCount = 0;
   }
  }
  else
  {
   primitiveCount = 0;
  }

  return primitiveCount;
 }

 [JavaFlags(4)]
 public override int getSketchingPrimitiveCount()
 {
  int primitiveCount;

  if (isSketching())
  {
   // The definition may be null while sketching; that case counts zero.
   IBlockDefinition blockDefinition = this.getBlockDefinitionContext().getDefinition();
   if (blockDefinition != null)
   {
    // Display primitives come from a count method and guides from the size of their sequence.
    // Example: 8 display and 2 guides give 10.
    int primitives = blockDefinition.countDisplayPrimitives();
    int guides = blockDefinition.getGuidePrimitives().size();

    primitiveCount = primitives + guides;
   }
   else
   {
    primitiveCount = 0;
   }
  }
  else
  {
   primitiveCount = 0;
  }

  return primitiveCount;
 }

 [JavaFlags(4)]
 public override int getSketchingXYZPrimitiveCount()
 {
  int primitiveCount;

  if (isSketchingXYZ())
  {
   ISketchXYZ SketchXYZDefinition = this.getSketchXYZContext().getDefinition();
   if (SketchXYZDefinition != null)
   {
    // Normal primitives plus construction primitives, for example 5 and 1 give 6; with no
    // definition the count is zero.
    int primitives = SketchXYZDefinition.countNormalPrimitives();
    int guides = SketchXYZDefinition.getConstructionPrimitives().size();

    primitiveCount = primitives + guides;
   }
   else
   {
    primitiveCount = 0;
   }
  }
  else
  {
   primitiveCount = 0;
  }

  return primitiveCount;
 }

 [JavaFlags(4)]
 public override int getNonSketchingXYZPrimitiveCount()
 {
  int primitiveCount;

  Sequence selectedElements = getEngineeringContext().getCurrentSelectedElements();

  if (!isSketchingXYZ() && !selectedElements.isEmpty())
  {
   object first = selectedElements.front();

   if (first is IDesignSketchXYZ)
   {
    IDesignSketchXYZ sketch = (IDesignSketchXYZ)first;
    primitiveCount = 0;
   }
   else
   {
    primitiveCount = 0;
   }
  }
  else
  {
   primitiveCount = 0;
  }

  return primitiveCount;
 }

 [JavaFlags(4)]
 public override int getSketchingTextCount()
 {
  int textCount = 0;

  if (isSketching())
  {
   // Counts the tagged field definitions of the current block definition. Outside block sketching
   // the count stays 0.
   textCount = getBlockDefinitionContext().getDefinition().getTaggedFieldDefinitions().size();
  }

  return textCount;
 }

 [JavaFlags(4)]
 public override void saveBitmapSnapshot(Bitmap bitmap)
 {
  activeViewer.saveBitmapSnapshot(bitmap);
 }

 [JavaFlags(4)]
 public override bool isNewAdvancedPickAvailable()
 {
  //place mouse somewhere
  com.ms.wfc.ui.Control c =
   getActiveSceneViewer().getControl();
  // The global mouse position is converted to the viewer control's client coordinates before
  // testing it against the client rectangle.
  bool controlContainsMouse =
   c.getClientRect().contains(c.pointToClient(Control.getMousePosition()));

  //something is picked
  com.renvonix.engineering.ui.SceneListener listener =
   (com.renvonix.engineering.ui.SceneListener)getActiveSceneViewer().getListenerContext().getCurrentListener();
  // This relies on the current listener being a SceneListener; both the mouse test and the pick
  // test must pass.
  bool listenerHasSomethingPart =
   listener.hasSomethingPicked();

  return controlContainsMouse && listenerHasSomethingPart;
 }

 [JavaFlags(4)]
 public override void onCreateControl()
 {
  bool useEditParent = true;

  DesignEditor ed = this;

  // The default design listener is created on the active viewer before the base control setup and
  // the subsession restores below.
  new DefaultDesignListener(activeViewer);

  base.onCreateControl();
  // The import report is offered before any sketch or exploded-view listener is restored.
  ed.displayNewSessionImportFileReport();

  // Only one subsession is restored, checked in order: block sketch, exploded view, then XYZ
  // sketch.
  if (ed.getContext().getCurrentSession().getCurrentSketchSession() != null)
  {
   createSketchListener(false);
  }
  else if (ed.getContext().getCurrentSession().getCurrentAssemblyExplodedViewSession() != null)
  {
   setAssemblyExplodedViewMode();
  }
  else if (ed.getContext().getCurrentSession().getCurrentSketchXYZSession() != null)//@newsketch
  {
   createSketchXYZListener(false);
  }

  if (ed.getContext().getIsDesignBooleanContext() == useEditParent)
  {
   DesignInstance designInstance = ed.getContext().getRootDesign();
 
   string iconId = null;
 
   // Assembly is tested before sheet metal and sheet metal before part, so a sheet-metal design
   // gets SHEETMETALDOC. If no test matches, the icon is left unchanged.
   if (designInstance.isAssembly())
   {
    iconId = "ASSEMBLYDOC"; //@nolocal
   }
   else if (designInstance.isSheetMetal())
   {
    iconId = "SHEETMETALDOC"; //@nolocal
   }
   else if (designInstance.isPart())
   {
    iconId = "PARTDOC"; //@nolocal
   }
 
   if (iconId != null)
   {
    setIcon((Icon)(object)LImage.getLocalizedImage(iconId));
   }
  }
 }

 private bool getAssemblyFileReportShowable(HashMap subSessionPartInstanceMap,Sequence uniqueMapKeys)
 {
  bool showable = false;

  // No part keys means nothing to report.
  if (uniqueMapKeys.size () == 0)
  {
   return false;
  }

  // Every keyed part must have a first state that is an import operation whose report is still
  // showable. Each one that passes is marked unshowable as the loop goes on.
  for (int i = 0; i < uniqueMapKeys.size(); ++i)
  {
   PartInstance partInstance = (PartInstance)subSessionPartInstanceMap.get(uniqueMapKeys.at(i));
   ErrorHandling.assert(partInstance != null);
   IDesign assemblyDesign = partInstance.getDesign();
   Sequence designStates = assemblyDesign.getStates();
   if (designStates != null && !designStates.isEmpty())
   {
    IDesignState designState = (IDesignState)designStates.front();
    if (designState.getOperation() is IImportFileOperation)
    {
     IImportFileOperation importFileOperation = (IImportFileOperation)designState.getOperation();
     if (importFileOperation.importFileReportShowable())
     {
      importFileOperation.setImportFileReportUnshownable();
     }
     else
     {
      // Example: with three keys, if the second fails, the first is already marked unshowable and
      // the method returns false.
      return false;
     }
    }
    else
    {
     return false;
    }
   }
   else
   {
    return false;
   }
  }

  DesignContext cxt = getContext();
  // Reached only after every part was marked. A collaborator without the baton gets false, and the
  // report will not be offered again.
  if (cxt.isCollaborating() && !cxt.isBatonHolder())
  {
   return false;
  }
  else
  {
   return true;
  }
 }

 private void displayInclusionImportFileReport(IDesignInclusion subSessionInclusion)
 {
  DesignEditor ed = this;

  IDesign includedSession = null;
  includedSession = subSessionInclusion.getIncludedDesign();
  // With no included design or no owning workspace, no report is shown.
  if (includedSession == null)
  {
   return;
  }

  IDesignWorkspace ws = null;
  ws = includedSession.getOwner();
  if (ws != null)
  {
   StringBuffer conversionLogBuffer = null;
   conversionLogBuffer = ws.getConversionLogBuffer();

   // The single inclusion is wrapped in an array so it can share the path that handles many
   // inclusions.
   Array inclusions = new Array();
   inclusions.add(subSessionInclusion);

   ed.displayInclusionsImportFileReport(inclusions,conversionLogBuffer);
  }
 }

 /// <summary>
 /// Puts the part instance of each member of the inclusions into the map under the member, and
 /// each such member once into the keys.
 /// </summary>
 private void getInclusionsPartInstanceMap(Sequence inclusions,HashMap partInstanceMap,Sequence keys)
 {
  for (int i = 0; i < inclusions.size(); ++i)
  {
   Sequence members = ((IDesignInclusion)inclusions.at(i)).getMembers();
   for (int j = 0; j < members.size(); ++j)
   {
    IMember member = (IMember)members.at(j);
    DesignInstance design = getContext().findTargetDesign(member);
    // Only targets that are PartInstances are kept. The contains check means a member shared by
    // several inclusions is mapped and keyed once.
    if (design is PartInstance && !keys.contains(member))
    {
     partInstanceMap.put(member, design);
     keys.add(member);
    }
   }
  }
 }

 private void displayInclusionsImportFileReport(Sequence inclusions,StringBuffer conversionLogBuffer)
 {
  DesignEditor ed = this;

  // The map is filled by getInclusionsPartInstanceMap and read with the same keys by the
  // showability check and the report page.
  HashMap subSessionPartInstanceMap = new HashMap(true);
  Array uniqueMapKeys = new Array();
  ed.getInclusionsPartInstanceMap(inclusions,subSessionPartInstanceMap,uniqueMapKeys);

  bool designFileImportShowable = false;
  // This call also marks every keyed import as unshowable before it returns true.
  designFileImportShowable = ed.getAssemblyFileReportShowable(subSessionPartInstanceMap,uniqueMapKeys);
  if (designFileImportShowable)
  {
   ImportAssemblyFileReportPage.show(this,subSessionPartInstanceMap,uniqueMapKeys,conversionLogBuffer);
  }
 }

 private void displayNewSessionImportFileReport()
 {
  DesignEditor ed = this;

  DesignContext cxt = ed.getContext();
  DesignInstance designInstance = cxt.getCurrentDesign();

  // Assemblies report over all their inclusions with the design owner's conversion log. Parts
  // report only when their first state is an import.
  if (designInstance is AssemblyInstance)
  {
   AssemblyInstance assemblyInstance = (AssemblyInstance)designInstance;
   IDesignAssembly design = (IDesignAssembly)assemblyInstance.getDesign();
   Sequence inclusions = design.getInclusions();

   StringBuffer conversionLogBuffer = null;
   conversionLogBuffer = design.getOwner().getConversionLogBuffer();

   ed.displayInclusionsImportFileReport(inclusions,conversionLogBuffer);
  }
  else if (designInstance is PartInstance)
  {
   PartInstance partInstance = (PartInstance)designInstance;
   IDesign design = partInstance.getDesign();
   Sequence designStates = design.getStates();
   if (designStates != null && !designStates.isEmpty())
   {
    IDesignState designState = (IDesignState)designStates.front();
    if (designState.getOperation() is IImportFileOperation)
    {
     IImportFileOperation importFileOperation = (IImportFileOperation)designState.getOperation();
     if (importFileOperation.importFileReportShowable())
     {
      // The report is marked unshowable before the collaboration check, so a collaborator without
      // the baton never sees it, now or later.
      importFileOperation.setImportFileReportUnshownable();
      if (cxt.isCollaborating() && !cxt.isBatonHolder())
      {
       return;
      }
      
      // Options and report come from the import operation, and the conversion log from the owner
      // of the state.
      ImportFileReportPage.show(this,importFileOperation.getImportFileOperationOptions(),importFileOperation.getImportFileOperationReport(),designState.getOwner().getConversionLogBuffer());
     }
    }
   }
  }
 }

 [JavaFlags(4)]
 public override void onToolbarButtonRollOff(ToolbarCommandAdapter adapter)
 {
 }

 [JavaFlags(4)]
 public override void onToolbarsChanged()
 {
  bool useEditParent = true;
  bool oldValue = sketchXYZToolbarApplied;
  // Toggles sketchXYZToolbarApplied and passes the previous value to updateSketchToolbar. For example, false becomes
  // true and the toolbar update receives false.
  sketchXYZToolbarApplied ^= useEditParent;

  updateSketchToolbar(oldValue);
 }

 [JavaFlags(4)]
 public override void pickObjectExtended()
 {
  com.renvonix.engineering.ui.SceneListener listener =
   (com.renvonix.engineering.ui.SceneListener)getActiveSceneViewer().getListenerContext().getCurrentListener();

  listener.pickObjectExtended();
 }

 [JavaFlags(4)]
 public override void placeArrow(ParticipantArrow arrow)
 {
  getActiveSceneViewer().placeArrow(arrow);
 }

 [JavaFlags(4)]
 public override void removeArrows(PeerEndPoint memberPeerEndPoint)
 {
  getActiveSceneViewer().removeArrows(memberPeerEndPoint);
 }

 [JavaFlags(4)]
 public override void setShowCollaborationStatusText(bool showStatusText)
 {
  this.activeViewer.setShowStatusText(COLLABORATION_STATUS_TEXT_ID, showStatusText);
 }

 [JavaFlags(4)]
 public override void setCollaborationStatusText(int foregroundColor, int backgroundColor, string text)
 {
  // The colors and text are kept in the default fields as well as sent to the viewer's
  // collaboration status slot.
  defaultCollaborationStatusTextForegroundColor = foregroundColor;
  defaultCollaborationStatusTextBackgroundColor = backgroundColor;
  defaultCollaborationStatusText = text;

  activeViewer.setStatusText(COLLABORATION_STATUS_TEXT_ID, 0, 
   -1, 0, foregroundColor, backgroundColor, text);
 }

 private void activate3DSectionView(DesignSectionView sectionView)
 {
  DesignSectionView currentSectionView
   = getCurrentDesign().getDesign().getCurrentSectionView();

  // Choosing the section view that is already current passes null, which clears it. Any other view
  // becomes current.
  if (sectionView.Equals(currentSectionView))
  {
   sectionView = null;
  }

            getContext().getCurrentSession().setCurrentSectionView(sectionView);
 }

 private void activateConfiguration(DesignConfigurationInstance configInstance, IDesignConfiguration configuration)
 {
  IDesignSession session = getContext().getCurrentSession();
  bool assemblyExplodeViewAssembly = false;
  if (session.getCurrentAssemblyExplodedViewSession() != null)
  {
   assemblyExplodeViewAssembly = true;
  }
  IDesignInclusion inclusion = null;
  // A configuration of the current design becomes the session's active configuration, after the
  // viewer returns to its default listener.
  if (configInstance.getDesignInstance().isCurrent())
  {
   getActiveSceneViewer().activateDefaultListener();
                session.setActiveDesignConfiguration(configuration);
  }
  else
  {
   // While an exploded-view session is current, component configurations are not changed and no
   // warning is shown.
   if (assemblyExplodeViewAssembly)
    return;
   inclusion = configInstance.getDesignInstance().getInclusion();
                session.setComponentConfiguration(inclusion, configuration.getId());
  }

  // The inclusion is null for the current design and the component's inclusion otherwise, so the
  // warning covers the matching scope.
  displayMissingConfigurationWarning(session, inclusion);
 }

 public virtual void displayMissingConfigurationWarning(IDesignSession session, IDesignInclusion designInclusion)
 {
  Array missingConstituents = new Array();
  // The session fills the array with messages for constituents missing the configuration. The list
  // page is shown only when at least one message was added.
  session.getConstituentsMissingConfigMessages(missingConstituents, designInclusion);
  if (missingConstituents.size() > 0)
  {
   Sequence paints = new Array(missingConstituents);
   IPropertyAdapter adapter = new DesignEditor.MissingConfigsPropertyAdapter(this, paints);
   SimpleListBoxPage page = new SimpleListBoxPage(this, adapter);
   page.showPage();
  }
 }

}
}

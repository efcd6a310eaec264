/*
 * Picking listener for the shell feature. While active, it overrides the viewer's selection filter
 * and switches multi-select on or off according to the ShellMediator's current interest area,
 * which ShellPage sets as its controls take focus. The filter in effect at activation is saved in
 * onActivate and restored in onDeactivate. erasePreview and initPreview do nothing, so
 * updatePreview does all the work.
 */
using com.ms.com;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.app;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
using com.renvonix.design.client;

namespace com.renvonix.design.app{
public sealed class ShellListener:
PreviewTopologyListener
{
 private ShellMediator mediator;
 private MediatorObserver helper;
 private int lastSelectionFilter;
 /// <summary>
 /// The public constructor takes the shell mediator from the viewer's own context.
 /// </summary>
 public ShellListener(com.renvonix.design.ui.DesignSceneViewer
 viewer):
 this(viewer,viewer.getContext().getShellMediator()){
  
 }
 private ShellListener(com.renvonix.design.ui.DesignSceneViewer
 viewer,com.renvonix.design.client.ShellMediator mediator):
 base(viewer,mediator,"ACTION_ShellListener"){
  this.mediator=mediator;
  // The listener becomes active as soon as it is built.
  activate();
  
 }
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void erasePreview(com.renvonix.ui.directX.FrameAdapter
 previewBaseFrame){
  return ;
  
 }
 
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void initPreview(com.renvonix.ui.directX.FrameAdapter
 previewBaseFrame){
  return ;
  
 }
 
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void updatePreview(com.renvonix.ui.directX.FrameAdapter
 previewBaseFrame){
  getViewer().setSelectionFilter(32);
  // Both face lists accept several faces at once, while any other interest area, such as name or
  // standard thickness, gets single picks.
  if ((object)((com.renvonix.utils.Mediator)this.mediator).getCurrentInterestArea()
  ==(object)com.renvonix.design.client.ShellMediator.SELECT_MULTITHICK_FACES
  ||(object)((com.renvonix.utils.Mediator)this.mediator).getCurrentInterestArea()
  ==(object)com.renvonix.design.client.ShellMediator.SELECT_REMOVED_FACES){
   setMultiSelecting(true);
   
  }
  else {
   setMultiSelecting(false);
   
  }
  
 }
 
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void onActivate(){
  // The filter is captured before base.onActivate runs; updatePreview later overwrites the
  // viewer's filter, and onDeactivate puts this value back.
  this.lastSelectionFilter= getViewer().
  getSelectionFilter();
  base.onActivate();
  
 }
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void onDeactivate(){
  getViewer().setSelectionFilter(this.lastSelectionFilter);
  base.onDeactivate();
  
 }
}
}

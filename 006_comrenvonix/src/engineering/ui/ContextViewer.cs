/*
 * Binds a viewer to a WFC control, a geometry listener context, an alerter and, once set, an
 * engineering workspace editor. setBrowser registers the viewer with the editor and then runs
 * initializeControl, either at once if the control's window handle exists or later from the
 * control's create-handle event. initializeControl passes null to the subclass's
 * updateContextViewer. terminate drops the browser, control and listener references, after which
 * the null-guarded getters return null.
 */
namespace com.renvonix.engineering.ui
{
   using System;
   using com.renvonix.engineering.client;
   using com.renvonix.geometry;
   using com.renvonix.ui.directX;
   using com.renvonix.utils;
   using com.ms.wfc.ui;
   using com.ms.win32;
   using com.fenvovio.jgl;
   
   public abstract class ContextViewer : TraceableObject
   {
      /// <summary>
      /// Subclasses supply the refresh; initializeControl calls this with a null argument once the
      /// control's handle exists.
      /// </summary>
      public abstract void updateContextViewer(
         Object argument);
      
      ///////////////////////////
      // CONSTRUCTORS
      //
      public ContextViewer(
         Control control)
      {
         // The listener context and alerter are created before setControl runs, so an overriding
         // setControl can already use them.
         this.listenerContext = new GeometryListenerContext();
         this.alerter = new Alerter();
         setControl(control);
      }
      
      public virtual void activateDefaultListener()
      {
         this.listenerContext.activateDefault();
      }
      
      public virtual Alerter getAlerter()
      {
         return this.alerter;
      }
      
      public virtual IEngineeringWorkspaceEditor getBrowser()
      {
         return this.browser;
      }
      
      public virtual GeometryListener getCurrentListener()
      {
         // Returns null after terminate has cleared the listener context.
         return (this.listenerContext == null) ? null
            : this.listenerContext.getCurrentListener();
      }
      
      public virtual EngineeringContext getEngineeringContext()
      {
         // Returns null until setBrowser has run and again after terminate.
         return (this.browser == null) ? null 
            : this.browser.getEngineeringContext();
      }
      
      public virtual Control getControl()
      {
         return this.control;
      }
      
      public virtual GeometryListenerContext getListenerContext()
      {
         return this.listenerContext;
      }
      
      public virtual void setBrowser(
         IEngineeringWorkspaceEditor browser)
      {
         ContextViewer me = this;
         
         this.browser = browser;
         // Requires a non-null browser and a control still held by this viewer; both are
         // dereferenced here, so this must not be called after terminate.
         browser.addViewer(this);
         
         // Either branch leads to initializeControl: directly with null arguments when the handle
         // already exists, otherwise from the control's create-handle event.
         if (this.control.getHandleCreated())
         {
            this.onCreateHandleForControl(null, null);
         }
         else
         {
            // The handler is bound to onCreateHandleForControl by its name as a string, so
            // renaming that method breaks this binding.
            this.control.addOnCreateHandle(new com.ms.wfc.core.EventHandler(this, "onCreateHandleForControl"));
         }
      }
      
      public virtual void terminate()
      {
         // The alerter is kept; only the browser, control and listener context are cleared.
         this.browser = null;
         this.control = null;
         this.listenerContext = null;
      }
      
      ///////////////////////////
      // PRIVATE OPERATIONS
      //
      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual void initializeControl()
      {
         updateContextViewer(null);
      }
      
      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual void setControl(
         Control control)
      {
         this.control = control;
      }
      
      private void onCreateHandleForControl(
         Object @object,
         com.ms.wfc.core.Event @event)
      {
         initializeControl();
      }
      
      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [com.ms.vjsharp.cor.JavaFlags(4227077)]
      public override Object MemberwiseClone()
      {
         com.ms.vjsharp.lang.ObjectImpl.clone(this);
         
         return base.MemberwiseClone();
      }
      
      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override String ToString()
      {
         return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
      
      ///////////////////////////
      // ATTRIBUTES
      //
      private IEngineeringWorkspaceEditor browser;
      private Control control;
      private GeometryListenerContext listenerContext;
      private Alerter alerter;
   }
}

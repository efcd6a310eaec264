using System;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
using System.ComponentModel;

namespace com.renvonix.design.client
{
	/// <summary> <p>This mediator recommends grid settings for any sketch.<p>
	///
	/// </summary>
	public class SketchOverlayMediator:GridOptionsMediator
	{
		private java.util.Observer profileObserver;
		private bool isSketching;
		/// <summary>Set while sketching, cleared on activation (the non-selected mode).</summary>
		private bool ns;

        virtual public void setIsSketching(bool isSketching)
        {
            this.isSketching = isSketching;
            // Optimization: avoid use of notifyChangesNoRebroadcast because we aren't in ns mode (non-selected), 
            // so noteChanges should update the preview:
            ns = true;
            noteChanges();
        }
        virtual public bool getIsSketching()
        {
            return isSketching;
        }
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Observer;")]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ProfileObserver : java.util.Observer
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SketchOverlayMediator mediator;

            virtual public void update(java.util.Observable sender, System.Object argument)
            {
                // Only profile name/value updates refresh the grid settings. Other notifications
                // are ignored.
                if ((sender is com.renvonix.utils.Profile) && (argument is com.renvonix.utils.NameValuePair))
                {
                    mediator.updateMediator();
                    mediator.noteChanges();
                }
            }
            public ProfileObserver(SketchOverlayMediator mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
		
		
		/// <summary> <p>This constructs a grid mediator for sketches.</p>
		///
		/// </summary>
		/// <param name="context">A <code>DesignContext</code> set on this mediator.
		/// </param>
		public SketchOverlayMediator(DesignContext context):base(false)
		{
			profileObserver = new ProfileObserver(this);
			isSketching = false;
		}
		
		/// <summary> <p>This subclass method is called when the mediator
		/// becomes the active context.  This method should be overridden and
		/// used to deterministically predict what client side processing should
		/// result from gaining mediator status.</p>
		///
		/// </summary>
		public override void  onActivate()
		{
            base.onActivate();
			
			// Activation clears ns, and profile changes are observed from now until deactivation.
			ns = false;

            com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(profileObserver);
			
			updateMediator();
		}
		
		/// <summary> <p>This subclass method is called when the mediator
		/// loses the active context status.  This method should be
		/// overridden to undo the affects of mediator aggregation
		/// when the mediator becomes active.</p>
		///
		/// </summary>
		public override void  onDeactivate()
		{
			base.onDeactivate();
            com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(profileObserver);
		}
		
		/// <summary> <p>This method sets the spacing of grid units in the sketch.</p>
		///
		/// </summary>
		/// <param name="spacing">A <code>double</code> value to set the grid spacing along
		/// the vertical axis to.
		/// </param>
		public override void  setUSpacing(double spacing)
		{
			base.setUSpacing(spacing);
            // Each grid setter commits at once, so every single change is applied to the session
            // without waiting for a separate commit.
            this.commitPendingChanges();
		}
		
		/// <summary> <p>This method sets the spacing of grid units in the sketch.</p>
		///
		/// </summary>
		/// <param name="spacing">A <code>double</code> value to set the grid spacing along
		/// the horizontal axis to.
		/// </param>
		public override void  setVSpacing(double spacing)
		{
			base.setVSpacing(spacing);
            this.commitPendingChanges();
		}
		
		/// <summary> <p>This method sets the grid snapping state in a sketch to
		/// <code>true</code> or <code>false</code> for the current sketch session.</p>
		///
		/// </summary>
		/// <param name="visible">A <code>boolean</code> set to <code>true</code> to
		/// request that pointer positions adjust to snap to grid units,
		/// also <code>false</code> not to do that.
		/// </param>
		public override void  setSnapToGrid(bool visible)
		{
			base.setSnapToGrid(visible);
            this.commitPendingChanges();
		}
		
		/// <summary> <p>This is an interface to set the grid to be visible
		/// in the sketch, or not.  This method is implemented to create a command
		/// and to interface with the session.</p>
		///
		/// </summary>
		/// <param name="visible">A <code>boolean</code>, <code>true</code> yes grid is displayed,
		/// <code>false</code> no grid is displayed.
		/// </param>
		public override void  setVisible(bool visible)
		{
			base.setVisible(visible);
            this.commitPendingChanges();
		}
		
        [com.ms.vjsharp.cor.JavaFlags(18)]
		private void  updateMediator()
		{
			initializeMediatorVariables();
		}
	}
}

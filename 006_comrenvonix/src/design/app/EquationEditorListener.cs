/*
 * A design listener hands the scene viewer over to the equation editor mediator while it is
 * active. Its click, double-click and move overrides are empty, so mouse input on the viewer does
 * nothing then. onActivate creates a MediatorHelper for the mediator and activates it. When the
 * helper is notified and the mediator is no longer active, it calls activateDefault on this
 * listener. onDeactivate removes that helper from the mediator and cancels the mediator, and the
 * constructor activates the listener right away.
 */
namespace com.renvonix.design.app
{
	using EquationEditorMediator = com.renvonix.engineering.client.EquationEditorMediator;
	using DesignListener = com.renvonix.design.ui.DesignListener;
	using DesignSceneViewer = com.renvonix.design.ui.DesignSceneViewer;
	using Mediator = com.renvonix.utils.Mediator;
	using MediatorObserver = com.renvonix.utils.MediatorObserver;
	using Observer = java.util.Observer;

	public sealed class EquationEditorListener : DesignListener
	{
		/// <summary>
		/// Takes the mediator from the viewer's context.
		/// </summary>
		public EquationEditorListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getEquationEditorMediator())
		{
		}
        private EquationEditorListener(DesignSceneViewer viewer, EquationEditorMediator mediator) : base(viewer, "")
        {
            // The mediator is stored before activate(), so onActivate finds it set if it is
            // reached from there.
            this.mediator = mediator;
            activate();
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void executeClickCommand(System.Int32 currentX, System.Int32 currentY)
        {
        }

		/// <summary>
		///  Override to do nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void executeDoubleClickCommand(System.Int32 currentX, System.Int32 currentY)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateMoveLocation(System.Int32 currentX, System.Int32 currentY)
		{
		}

		/// <summary>
		///  When we are active, connect an observer to the mediator.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			// A new helper is made on each activation and built with this mediator, which goes to
			// its base MediatorObserver constructor. The field keeps it so onDeactivate can remove
			// that same object.
			this.helper = new MediatorHelper(this, this.mediator);
			mediator.activate();
		}

		/// <summary>
		///  When we are no longer active, disconnect observers
		///  from the mediator and cancel the mediator.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// The observer is removed before cancel, so a notification raised while cancelling no
			// longer reaches the helper and cannot call activateDefault.
			mediator.deleteObserver(helper);
			mediator.cancel();
			base.onDeactivate();
		}

		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class MediatorHelper : MediatorObserver
		{
			/// <summary>
			/// Checks the listener's own mediator rather than source. Once that mediator reports
			/// inactive, the listener calls activateDefault.
			/// </summary>
			public override void updateMediatorObserver(Mediator source, System.Object argument)
			{
				if (!listener.mediator.isActive())
				{
					listener.activateDefault();
				}
			}
            public MediatorHelper(EquationEditorListener objParent, Mediator dummy0) : base (dummy0)
				{
					this.listener = objParent;
                    if (objParent == null)
                    {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(objParent);
                    }
				}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object result = null;
				result = base.MemberwiseClone();
				return result;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String result = null;
				result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return result;
			}

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private EquationEditorListener listener;
        }
        private EquationEditorMediator mediator;
        private MediatorObserver helper;
	}
}

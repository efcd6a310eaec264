/*
 * Nested helpers for the dimension properties page, each holding a reference to the owning page or
 * to the page that names a new dimension style. A one-string delegate wrapper binds a method by
 * name and forwards a text argument to it. A dialog registers with a collaboration browser while
 * its window handle exists. A page helper refreshes or cancels the page depending on whether the
 * mediator is active, and a units observer resets unit formatting when units change. The new-style
 * dialog observer enables OK only for a valid name, and the result handler passes that name to the
 * page's mediator on OK.
 */
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.io;
using java.util;
using System.ComponentModel;
using com.ms.com;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.win32;
using com.ms.win32;
using System.ComponentModel;
using com.ms.wfc.app;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using java.io;
using com.renvonix.ui;
using com.renvonix.utils;
using java.io;
using java.util;

using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.collaboration.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    public partial class DimensionPropertiesPage : com.renvonix.engineering.app.SymbolInsertionPage
	{
		/// <summary>
		/// This delegate is used to inject a string into textbox on the main thread
		/// </summary>
		[JavaFlags(48)]
		sealed public class SetTextMethod : com.ms.lang.Delegate
		{
			[JavaFlags(32818)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal delegate void al(String text);

			/// <summary>
			/// The signature string describes a method taking one String and returning void,
			/// matching the nested al delegate.
			/// </summary>
			public SetTextMethod(System.Object object0, String method) : 
					base(object0, method, "(Ljava/lang/String;)V")
			{
			}

			/// <summary>
			/// Casts the stored system delegate to al and calls it synchronously with the given
			/// text.
			/// </summary>
			public  void  invoke(String text) 
			{
				((al)__sysDelegate).Invoke(text);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public override Delegate createDelegateHelper(System.Object object0, String method) 
			{
				SetTextMethod dummy = this;
				// The method is bound to the nested one-string delegate type al.
				Type type = typeof(al);
				// A null method name raises a Java-style NullPointerException before
				// CreateDelegate is reached.
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return Delegate.CreateDelegate(type, object0, method);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public override System.Object dynamicInvokeHelper(System.Object[] args) 
			{
				// A fresh array of the same length is built, but only element zero is copied,
				// matching al's single string parameter; an empty args array throws on that index.
				System.Object[] args_CS_ComVisible_Temp = (System.Object[])Array.CreateInstance(typeof(System.Object), args.Length);
				al dummy = (al)__sysDelegate;
				args_CS_ComVisible_Temp[0] = args[0];
				return dummy.DynamicInvoke(args_CS_ComVisible_Temp);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // end of delegate com.renvonix.engineering.ui.DimensionPropertiesPage.SetTextMethod

		   
		/// <summary>
		/// This is just so we can use our custom dialog
		/// </summary>
		[JavaFlags(32)]
		public class CollaborationDialog : com.renvonix.ui.StandardDialog
		{
			/// <summary>
			/// Set once in the constructor; its runtime type decides whether the create and destroy
			/// overrides register anything.
			/// </summary>
			[JavaFlags(16)]
			public readonly com.renvonix.ui.StandardBrowser browser;
			
			/// <summary>
			/// Registers this form with the collaboration system
			/// </summary>
			[JavaFlags(4)]
			public override void onCreateHandle(com.ms.wfc.core.Event @event)
			{
				// The base handler runs first so the window handle exists before the form is
				// registered as a baton holder.
				base.onCreateHandle(@event);
				if (browser is com.renvonix.collaboration.ui.CollaborationBrowser)
				{
					((com.renvonix.collaboration.ui.CollaborationBrowser)(browser)).registerBatonHolderForm(this);
				}
			}
			
			[JavaFlags(4)]
			public override void onDestroyHandle(com.ms.wfc.core.Event @event)
			{
				if (browser is com.renvonix.collaboration.ui.CollaborationBrowser)
				{
					((com.renvonix.collaboration.ui.CollaborationBrowser)(browser)).unregisterBatonHolderForm(this);
				}
				// Unregistration happens before base teardown, the reverse of the creation order,
				// so the browser never holds a form whose handle is gone.
				base.onDestroyHandle(@event);
			}
			
			/// <summary>
			/// The first two arguments go to the base dialog unchanged; only the browser is kept
			/// here.
			/// </summary>
			public CollaborationDialog(com.ms.wfc.ui.Form dummy0, com.renvonix.ui.StandardPage dummy1, com.renvonix.ui.StandardBrowser b) : 
				base(dummy0, dummy1)
			{
				browser = b;
			}
		}
		
		[JavaFlags(32)]
		public class DimensionPageHelper : com.renvonix.ui.PageHelper
		{
			public override void  updatePageHelper(System.Object argument) 
			{
				// Units are reset before anything else so that populateDialog formats values with
				// the current unit settings.
				page.resetUnitFormat();
				if (!page.mediator.isActive())
				{
					// When the mediator is inactive the dialog is cancelled and left unpopulated.
					processCancel(getDialog());
					return ;
				}
				page.populateDialog();
				// After repopulating, the OK button state is re-evaluated against the new values.
				page.helper.checkDialogOk();
			}
			
			public DimensionPageHelper(DimensionPropertiesPage b, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : 
				base(dummy0, dummy1)
			{
				page = b;
			}
			
			[JavaFlags(32770)]
			private DimensionPropertiesPage page;
		}
		
		[JavaFlags(32)]
		[JavaInterfaces("1;java/util/Observer;")]
		public class UnitsObserver : java.util.Observer
		{	
			public virtual void  update(java.util.Observable sender, System.Object argument) 
			{
				// Formatting is reset only when the mediator reports a units change, so other
				// notifications leave the page untouched.
				if (page.unitOptionsMediator.hasUnitsChanged())
				{
					page.resetUnitFormat();
				}
			}
			
			public UnitsObserver(DimensionPropertiesPage b)
			{
				page = b;
			}
			
			[JavaFlags(32770)]
			private DimensionPropertiesPage page;
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				// The ObjectImpl.clone result is discarded; the returned copy comes from the base
				// MemberwiseClone.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		
		/**
		* \brief class NewDimStyleDialogObserver implement IDialogObserver
		*/
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
		public class NewDimStyleDialogObserver : com.renvonix.ui.IDialogObserver
		{
			/// <summary>
			/// OK stays disabled until the new-style page reports a valid name.
			/// </summary>
			public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog) 
			{
				return newStylePage.haveValidName();
			}
			
			public virtual bool processOk(com.renvonix.ui.StandardDialog dialog) 
			{
				// OK is accepted unconditionally, and cancel does nothing.
				return true;
			}
			
			public virtual void  processCancel(com.renvonix.ui.StandardDialog dialog) 
			{
			}
			
			public NewDimStyleDialogObserver(DimensionPropertiesPage b, NewDimensionStylePage c)
			{
				page = b;
				newStylePage = c;
			}
			
			[JavaFlags(32770)]
			private DimensionPropertiesPage page;
			[JavaFlags(16)]
			public readonly NewDimensionStylePage newStylePage;
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/**
		* \brief class NewDimStyleHandler, DialogHandler for new dim style creation
		*/
		[JavaFlags(32)]
		public class NewDimStyleHandler : com.renvonix.ui.DialogResultHandler
		{			
			public override void  onOk() 
			{
				// The name is read from the new-style page at the moment OK is handled and added
				// through the owning page's mediator.
				String name = newStylePage.getNewDimStyleName();
				page.mediator.addNewDimStyle(name);
			}
			
			public NewDimStyleHandler(DimensionPropertiesPage b, NewDimensionStylePage c)
			{
				page = b;
				newStylePage = c;
			}
			
			[JavaFlags(32770)]
			private DimensionPropertiesPage page;
			[JavaFlags(16)]
			public readonly NewDimensionStylePage newStylePage;
		}
	}
}

/*
 * Nested helpers of the dimension-styles page: a one-string delegate wrapper, a page helper that
 * refreshes or commits the page through its mediator, and an observer and result handler for the
 * dialog that creates a new dimension style. Each helper keeps a reference to the owning page and
 * works through that page's mediator and methods. The new-style observer only gates and accepts
 * the dialog. On OK, the result handler reads the name and copy source from its
 * NewDimensionStylePage, asks the mediator to add the style and reloads the style combo box.
 */
using System;
using System.ComponentModel;

using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.com;
using com.ms.vjsharp.cor;

using java.io;
using java.text;
using java.util;
using com.ms.win32;

namespace com.renvonix.engineering.ui
{
    //UI page for modifying dimension styles
    public partial class DimensionStylesPage : StandardPage
    {
        [JavaFlags(48)]
        [InnerAttribute()]
        public sealed class SetTextMethod : com.ms.lang.Delegate
        {
            /// <summary>
            /// The signature string is the Java-style descriptor for a method that takes one String
            /// and returns nothing, matching TextHandler.
            /// </summary>
            public SetTextMethod(Object object_Renamed, System.String method) : 
                    base(object_Renamed, method, "(Ljava/lang/String;)V")
            {
            }
            /// <summary>
            /// Forwards the text to the .NET delegate built by createDelegateHelper.
            /// </summary>
            public void  invoke(System.String text)
            {
                ((TextHandler)__sysDelegate).Invoke(text);
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32769)]
            public override System.Delegate createDelegateHelper(Object object_Renamed, System.String method)
            {
                // The method is bound to the nested one-string delegate type TextHandler.
                System.Type assembly = typeof(TextHandler);
                object target = object_Renamed;
                string methodName = method;
                // A null method name raises the Java NullPointerException before
                // Delegate.CreateDelegate is reached.
                if (method == null)
                    throw new java.lang.NullPointerException();
                return System.Delegate.CreateDelegate(assembly, target, methodName);
            }
            [JavaFlags(32769)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override Object dynamicInvokeHelper(Object[] args)
            {
                // Only the first argument is copied. The copy keeps the caller's length, so any
                // further slots are left null, and an empty args array throws on the index.
                Object[] args_local = new Object[args.Length];
                DimensionStylesPage.SetTextMethod.TextHandler internal_delegate = (DimensionStylesPage.SetTextMethod.TextHandler) __sysDelegate;
                args_local[0] = args[0];
                return internal_delegate.DynamicInvoke(args_local);
            }
            [JavaFlags(32818)]
            [InnerAttribute()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal delegate void  TextHandler(System.String text);
        }
        
        [InnerAttribute()]
        [JavaFlags(32)]
        public class DimStylesPageHelper:PageHelper
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DimensionStylesPage page;
            public override void  updatePageHelper(System.Object argument)
            {
                // The unit format is reset before the active check, so this runs even when the
                // dialog is then cancelled.
                page.resetUnitFormat();
                // An inactive mediator means there is nothing to edit: the dialog is cancelled and
                // the page is not repopulated.
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                    return ;
                }
                page.populateDialog();
                // Re-evaluates whether OK may be enabled now that the controls have been refilled.
                page.helper.checkDialogOk();
            }
            public override bool processOk(StandardDialog dialog)
            {
                // The cursor is captured so the finally block can restore it even when commit
                // throws. The exception still propagates, and true is returned only after a
                // successful commit.
                com.ms.wfc.ui.Cursor cursor = dialog.getCursor();
                try
                {
                    page.mediator.commit();
                }
                finally
                {
                    dialog.setCursor(cursor);
                }
                return true;
            }
            public DimStylesPageHelper(DimensionStylesPage b, UserControl dummy0, com.renvonix.utils.Mediator dummy1):base(dummy0, dummy1)
            {
                page = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }
        }
        
        [InnerAttribute()]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
        public class NewDimStyleDialogObserver:IDialogObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DimensionStylesPage page;
            
            [JavaFlags(16)]
            public readonly NewDimensionStylePage newStylePage;
            
            /// <summary>
            /// OK stays disabled until the new-style page reports a valid name.
            /// </summary>
            public virtual bool canEnableOk(StandardDialog dialog)
            {
                return newStylePage.haveValidName();
            }
            
            /// <summary>
            /// Accepts unconditionally; no style is created here.
            /// </summary>
            public virtual bool processOk(StandardDialog dialog)
            {
                return true;
            }
            
            /// <summary>
            /// Cancelling needs no cleanup, so nothing happens.
            /// </summary>
            public virtual void  processCancel(StandardDialog dialog)
            {
            }
            
            public NewDimStyleDialogObserver(DimensionStylesPage b, NewDimensionStylePage c)
            {
                page = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                newStylePage = c;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [InnerAttribute()]
        [JavaFlags(32)]
        public class NewDimStyleResultHandler:DialogResultHandler
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DimensionStylesPage page;
            
            [JavaFlags(16)]
            public readonly NewDimensionStylePage newStylePage;
            
            public override void  onOk()
            {
                // Both values are read from the NewDimensionStylePage passed at construction.
                System.String dimStyleName = newStylePage.getNewDimStyleName();
                java.lang.Integer copyFromId = newStylePage.getCopyFromId();
                page.mediator.addNewDimStyle(dimStyleName, copyFromId);
                // Reloading the combo box after the add lets the new style appear in the list.
                page.initDimensionStylesComboBox();
            }
            
            public NewDimStyleResultHandler(DimensionStylesPage b, NewDimensionStylePage c)
            {
                page = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                newStylePage = c;
            }
        }
    }
}

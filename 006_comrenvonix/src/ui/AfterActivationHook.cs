/*
 * Raises activation and deactivation callbacks to registered EventHandler lists from a hook whose
 * kind is passed to Hook as 12. The callback reads the structure that lParam points to and
 * dispatches on its message code and parameter words. It then always passes the call on to the
 * base callback. Listeners are added and removed by reference, and both lists are walked in
 * insertion order.
 */
using System;

namespace com.renvonix.ui
{
    public class AfterActivationHook : Hook
    {
        /// <summary>
        /// One shared Event instance is passed to every activation and every deactivation listener.
        /// </summary>
        private static readonly com.ms.wfc.core.Event activationEvent = new com.ms.wfc.core.Event();
        private java.util.Vector activationListeners;
        private java.util.Vector deactivationListeners;

        public AfterActivationHook()
           : base(12)
        {
            this.activationListeners = new java.util.Vector();
            this.deactivationListeners = new java.util.Vector();
        }

        public virtual void addOnActivate(com.ms.wfc.core.EventHandler eventHandler)
        {
            this.activationListeners.addElement(eventHandler);
        }

        public virtual void removeOnActivate(com.ms.wfc.core.EventHandler eventHandler)
        {
            this.activationListeners.removeElement(eventHandler);
        }

        public virtual void addOnDeactivate(com.ms.wfc.core.EventHandler eventHandler)
        {
            this.deactivationListeners.addElement(eventHandler);
        }

        public virtual void removeOnDeactivate(com.ms.wfc.core.EventHandler eventHandler)
        {
            this.deactivationListeners.removeElement(eventHandler);
        }

        public override int callback(int code, int wParam, int lParam)
        {
            // Only code 0 is examined; other codes go straight to the base callback.
            if (code == 0)
            {
                com.ms.win32.CWPRETSTRUCT structure = (com.ms.win32.CWPRETSTRUCT)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.CWPRETSTRUCT)), lParam);

                if (structure != null && structure.message == 6)
                {
                    // Keeps the high 16 bits of lParam, and processing continues only when they
                    // are all zero. Example: lParam 0x00010000 gives a nonzero high word, so the
                    // message raises no callback.
                    int highWord = structure.lParam & -65536;
                    if (highWord == 0)
                    {
                        // A nonzero low word of wParam activates and zero deactivates. Example:
                        // wParam 1 calls onActivate, while wParam 0x00010000 has low word 0 and
                        // calls onDeactivate.
                        if ((structure.wParam & ushort.MaxValue) > 0)
                            this.onActivate();
                        else
                            this.onDeactivate();
                    }
                }
            }

            return base.callback(code, wParam, lParam);
        }

        private void onActivate()
        {
            java.util.Enumeration enumeration = this.activationListeners.elements();

            while (enumeration.hasMoreElements())
            {
                com.ms.wfc.core.EventHandler eventHandler = (com.ms.wfc.core.EventHandler)enumeration.nextElement();

                // Null entries in the list are skipped.
                if (eventHandler != null)
                    eventHandler.invoke(this, AfterActivationHook.activationEvent);
            }
        }

        private void onDeactivate()
        {
            java.util.Enumeration enumeration = this.deactivationListeners.elements();

            while (enumeration.hasMoreElements())
            {
                com.ms.wfc.core.EventHandler eventHandler = (com.ms.wfc.core.EventHandler)enumeration.nextElement();

                if (eventHandler != null)
                    eventHandler.invoke(this, AfterActivationHook.activationEvent);
            }
        }

    }
}

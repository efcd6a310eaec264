/*
 * Adapter selector whose getAdapter always hands the source to the inherited forceAdapter.
 */
using System;

using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    public class EngineeringAdapterSelector:AdapterSelector
    {
        /// <summary>
        /// Every source goes through forceAdapter; no other lookup happens here.
        /// </summary>
        public override IAdapter getAdapter(System.Object source)
        {
            return forceAdapter(source);
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual System.Object MemberwiseClone()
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
}

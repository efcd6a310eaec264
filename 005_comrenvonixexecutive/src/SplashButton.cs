/*
 * Pairs a WFC Button with a flags bitmask and a result value, all set once in the constructor and
 * never reassigned. The enable and visibility methods pass straight through to the wrapped button,
 * so callers change its state only through them or through the public button field.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
namespace com.renvonix.executive
{
    using System;
    using Button = com.ms.wfc.ui.Button;
    public sealed class SplashButton
    {
        /// <summary>
        /// Each flag is a distinct bit, so they can be OR-combined, e.g. FLAG_ACCEPT | FLAG_STRETCH
        /// gives 17.
        /// </summary>
        public const int FLAG_ACCEPT = 1;
        public const int FLAG_CANCEL = 2;
        public const int FLAG_STRETCH = 16;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly Button button;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly int flags;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly int result;
        /// <summary>
        /// Flags and result are stored exactly as given, with no validation; the text goes onto the
        /// newly created button.
        /// </summary>
        public SplashButton(System.String text, int flags, int result)
        {
            this.button = new Button();
            this.result = result;
            this.flags = flags;
            this.button.setText(text);
        }
        public bool getEnabled()
        {
            return this.button.getEnabled();
        }
        public void setEnabled(bool enabled)
        {
            this.button.setEnabled(enabled);
        }
        public void setVisible(bool visible)
        {
            this.button.setVisible(visible);
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new System.Object MemberwiseClone()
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
}

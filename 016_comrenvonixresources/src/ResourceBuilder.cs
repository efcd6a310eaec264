using System.Windows.Forms;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.util;

namespace com.renvonix.resources
{
	public partial class ResourceBuilder
	{
        #region Constructor(s)
        public ResourceBuilder()
		{
		}
        #endregion
        #region Protected Method(s)
        /// <summary>
        /// Java-style clone. ObjectImpl.clone runs first, then the shallow memberwise copy is
        /// returned.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object o = base.MemberwiseClone();
			return o;
		}
		/// <summary>
		/// Returns the Java Object.toString form rather than the .NET default type name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			string o = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return o;
		}
        #endregion
    }
}

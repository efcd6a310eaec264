/*
 * Holds editor plugins in the order given and returns the first one that claims a context.
 */
using System;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    public class EditorPluginFactory
    {
        private SList pluginList;

		public EditorPluginFactory(EditorPlugin[] plugins) {
			pluginList = new SList();
			// A null plugins array throws here. When several plugins match, the order of the array
			// decides which one wins.
			for (int i = 0; i < plugins.Length; i++) {
				pluginList.add(plugins[i]);
			}
		}

		public virtual EditorPlugin getPlugin(EngineeringContext context) {
			ForwardIterator plugins = pluginList.start();
			while (!plugins.atEnd()) {
				EditorPlugin pl = (EditorPlugin)plugins.nextElement();
				if (pl.isAssociatedPlugin(context)) {
					return pl;
				}
			}
			// Null when no plugin is associated with the context.
			return null;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }
}

/*
 * Registers itself with a DesignContext when constructed and passes on only that context's
 * notifications to updateDesignObserver, with the context and argument; subclasses supply the
 * handler.
 */
using System.ComponentModel;
using java.lang;

namespace com.renvonix.design.client
{
    abstract public class DesignObserver : java.util.Observer
    {
        private DesignContext context = null;

        abstract public void updateDesignObserver(DesignContext context, object argument);

        public DesignObserver(DesignContext context)
        {
            this.context = context;
            context.addObserver(this);
        }

        public virtual DesignContext getContext()
        {
            return context;
        }

        public virtual void update(java.util.Observable observedObject, object argument)
        {
            // Compared by reference; notifications from any other Observable are ignored.
            if (observedObject == context)
            {
                updateDesignObserver(context, argument);
            }
        }

        public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.@lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.@lang.ObjectImpl.jloToString(this);
		}
    }
}

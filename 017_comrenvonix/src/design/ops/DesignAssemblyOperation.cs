/*
 * Abstract base for design operations that belong to a Mating in an assembly. It stores the owning
 * Mating, which setMating assigns and terminate clears before the base termination runs.
 * Subclasses supply the execution against a Mating, status checking, reset, and the inclusion
 * queries. targetOutOfDate defaults to false, and wasExecutedFlag starts false.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Runtime.CompilerServices;
using java;
using Object = System.Object;
using Exception = System.Exception;
using AppDomain = System.AppDomain;
using Activator = System.Activator;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters.Binary;

using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.executive;

using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/IDesignAssemblyOperation;")]
    public abstract class DesignAssemblyOperation : DesignOperation, IDesignAssemblyOperation
    {

        /// <summary> <p>Property field behind wasExecuted().</p> </summary>
        [JavaFlags(4)]
        public bool wasExecutedFlag;

        /// <summary> <p>Property field for "mating".  Maintained so that the operation can
        /// be asked about its Mating.</p> </summary>
        private Mating mating;

        public DesignAssemblyOperation(DesignWorkspace workspace)
            : base(workspace)
        {
            // The flag is cleared here and is not set anywhere else in this class.
            this.wasExecutedFlag = false;
        }

        public abstract void checkStatus();

        public abstract void execute(Mating owner, bool refreshFlag);

        /// <summary>
        /// Returns null until setMating has been called, and again after terminate.
        /// </summary>
        public virtual IMating getMating()
        {
            return mating;
        }

        public virtual Mating getMatingLocal()
        {
            return mating;
        }

        /// <summary>
        /// The default reports the target as current; subclasses can override this to say
        /// otherwise.
        /// </summary>
        public virtual bool targetOutOfDate()
        {
            return false;
        }

        /// <summary> <p>Sets the Mating that owns this operation.</p> </summary>
        public virtual void setMating(Mating mating)
        {
            this.mating = mating;
        }

        public abstract Sequence getInclusionsAndMembers();

        public abstract void reset();

        public abstract bool usesInclusion(DesignInclusion inputInclusion);

        public override void terminate()
        {
            // The Mating reference is dropped before the base class terminates, so getMating
            // returns null afterwards.
            mating = null;
            base.terminate();
        }
    }
} /* class */

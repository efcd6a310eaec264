/*
 * Gives engineering mediators one place to hold the engineering context passed at construction,
 * and to reach that context and its session. The session is fetched from the context on every call
 * rather than stored. Cloning runs ObjectImpl.clone on this object before the base member-wise
 * copy, and the string form comes from ObjectImpl.jloToString.
 */
using System;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.engineering.client
{
    using Object = System.Object;

    public abstract class EngineeringMediator : Mediator
    {
        [JavaFlags(17)]
        public EngineeringContext getEngineeringContext()
        {
            EngineeringContext engCtx;
            engCtx = this.context;
            return engCtx;
        }

        [JavaFlags(17)]
        public IEngineeringSession getEngineeringSession()
        {
            IEngineeringSession engSsn;
            engSsn = this.context.getEngineeringSession();
            return engSsn;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            Object clObj;
            clObj = base.MemberwiseClone();
            return clObj;
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            String clsNm;
            clsNm = ObjectImpl.jloToString(this);
            return clsNm;
        }

        private EngineeringContext context;

        /// <summary>
        /// Chains to the two-argument form with a null mediator context for the base class.
        /// </summary>
        public EngineeringMediator(EngineeringContext context): this(null, context)
        {
        }

        public EngineeringMediator(MediatorContext mediatorContext, EngineeringContext context) : base(mediatorContext)
        {
            this.context = context;
        }
    }
}

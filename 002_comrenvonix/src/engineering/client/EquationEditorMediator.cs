/*
 * A sealed mediator that keeps the engineering context it is given and otherwise leaves all
 * behavior to the base class; activation and deactivation only call through to it.
 */
using com.renvonix.utils;
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.engineering.client
{
    using Object = System.Object;

    public sealed class EquationEditorMediator : Mediator
    {
        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            base.onDeactivate();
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

        /// <summary>
        /// Stored but not read within this class.
        /// </summary>
        private EngineeringContext context;

        /// <summary>
        /// Takes the engineering context first and the mediator context second, the reverse of
        /// EngineeringMediator's two-argument constructor.
        /// </summary>
        public EquationEditorMediator(EngineeringContext context, MediatorContext mediatorContext): base(mediatorContext)
        {
            this.context = context;
        }
    }
}

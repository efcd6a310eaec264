#region Using directives
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
#endregion

namespace com.renvonix.net
{
    /// <summary>
    /// The payload sent to observers, stamped with the local ORB's hostname when it is built.
    /// </summary>
    [Serializable()]
    public class ServiceEvent
    {
        [JavaFlags(4)]
        public ServiceEvent(ServiceAdapter service)
            : base()
        {
            // Needs an Orb singleton; a missing one throws here.
            this.serviceHostnameUrl = Orb.getSingleton().getLocalHostnameUrl();
            // Uses the service's pending property changes as the payload, which needs the service
            // tree to exist.
            this.serviceEventArgument = service.getPropertyTreeChanges();
        }

        [JavaFlags(0)]
        public ServiceEvent(object serviceEventArgument)
            : base()
        {
            this.serviceHostnameUrl = Orb.getSingleton().getLocalHostnameUrl();
            // The argument is kept as given; a snapshot passed in is stored as that same
            // reference.
            this.serviceEventArgument = serviceEventArgument;
        }

        /// <summary>
        /// The value of monitored properter or instance method parameters.
        /// </summary>
        /// <returns>The value of the monitored property or instance methods parameters.</returns>
        public virtual object getServiceEventArgument()
        {
            return this.serviceEventArgument;
        }

        /// <summary>
        /// The host name where the service originates.
        /// </summary>
        /// <returns>The host name where the service originates.</returns>
        public virtual string getServiceHostnameUrl()
        {
            return this.serviceHostnameUrl;
        }

        #region Method references generator

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        #endregion

        private string serviceHostnameUrl;

        private object serviceEventArgument;
    }
}

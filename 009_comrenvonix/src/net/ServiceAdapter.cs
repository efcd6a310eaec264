#region Using directives
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
#endregion

namespace com.renvonix.net
{
    /// <summary>
    /// Base class of IServiceAdapter implementations.
    /// </summary>
    /// <remarks>
    /// This base class allows services (aka objects) to interact with peers.
    /// It implements the IRemote interface to make it network exportable.  It
    /// also implements the IRemoteObservable interface to allow it to notify
    /// observers of events that happen on the remote object.
    /// </remarks>
    [JavaInterfaces("1;com/renvonix/net/IServiceAdapter;")]
    public abstract class ServiceAdapter : RemoteObservable, IServiceAdapter
    {
        #region Constructors

        /// <summary>
        /// Turns the mode name, matched without regard to case, into the number that
        /// getAllocationMode returns: None is 0, Local is 1, Free is 2.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public ServiceAdapter(string allocationModeString)
            : base()
        {
            if (StringImpl.equalsIgnoreCase(allocationModeString, "AllocationNone"))
            {
                this.allocationMode = 0;
            }
            else
            {
                if (StringImpl.equalsIgnoreCase(allocationModeString, "AllocationLocal"))
                {
                    this.allocationMode = 1;
                }
                else
                {
                    if (StringImpl.equalsIgnoreCase(allocationModeString, "AllocationFree"))
                    {
                        this.allocationMode = 2;
                    }
                    else
                    {
                        // Any other name, including null, ends up here and fails the construction.
                        throw new java.lang.Exception("ServerAdapter: invalid allocation mode");
                    }
                }
            }
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        [JavaFlags(4)]
        public ServiceAdapter()
            : this("AllocationFree")
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retrieve the service allocation strategy.
        /// </summary>
        /// <returns>0 for AllocationNone, 1 for AllocationLocal, 2 for AllocationFree.</returns>
        /// <seealso cref="Orb"/>
        public virtual int getAllocationMode()
        {
            return this.allocationMode;
        }

        public virtual IBusyBodyContextObject getBusyBodyContextObject()
        {
            return this.busyBodyContextObject;
        }

        public virtual string getHostnameUrl()
        {
            // Both the hostname and the end point come from the Orb singleton, so they describe
            // the local ORB, not this instance alone.
            return Orb.getSingleton().getLocalHostnameUrl();
        }

        /// <summary>
        /// Provide the service access to the end point of a remote reference to it.
        /// </summary>
        /// <remarks>
        /// This method was created to support the requirement that services need to know
        /// their remote reference end points in order to create other remote objects
        /// through the ORB.
        /// </remarks>
        public virtual PeerEndPoint getServicePeerEndPoint()
        {
            return Orb.getSingleton().getLocalPeerEndPoint();
        }

        /// <summary>
        /// Get the service marker; also know as the service type.
        /// </summary>
        /// <returns>The service marker.</returns>
        public virtual string getMarker()
        {
            return this.marker;
        }

        /// <summary>
        /// Notify observers of the value of all monitored properties of this service.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void notifyAllMonitoredProperties()
        {
            // Does nothing until setMarker has created the tree.
            if (this.servicePropertyTree != null)
            {
                // The result is discarded; the call is kept only for whatever it does to the
                // tree's change state before the snapshot.
                this.servicePropertyTree.getPropertyTreeChanges();
                // setChanged must come before the notify, or the observable may treat the
                // notification as having no changes.
                this.setChanged();
                // Observers receive a copy, so later edits to the live tree do not alter the event
                // already sent.
                PropertyTree clone = (PropertyTree)this.servicePropertyTree.MemberwiseClone();
                // Only ServicesMonitor observers receive this full snapshot.
                this.notifyObservers(new ServiceEvent(clone), false, 0, new MonitoredPropertiesPredicate(this));
            }
        }

        /// <summary>
        /// Complete service initialzation.
        /// </summary>
        public virtual void initializeService()
        {
        }

        public virtual void setBusyBodyContextObject(IBusyBodyContextObject busyBodyContextObject)
        {
            this.busyBodyContextObject = busyBodyContextObject;
        }

        /// <summary>
        /// Shut down the service.
        /// </summary>
        public virtual void shutdownService()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines if this service should be accessible to external ORB's or just the local ORB.
        /// </summary>
        /// <returns>True if accessible by both external and local ORB's, false for only local ORB access.</returns>
        public virtual bool getPublic()
        {
            return true;
        }

        [JavaFlags(4)]
        public virtual PropertyTree getServicePropertyTree()
        {
            return this.servicePropertyTree;
        }

        #endregion

        #region Property tree

        [JavaFlags(4)]
        public virtual void initializePropertyTree(PropertyTree servicePropertyTree)
        {
        }

        /// <summary>
        /// Notify observers of this service of changes to the PropertyTree.
        /// </summary>
        [JavaFlags(4)]
        public virtual void notifyPropertyTreeChanges()
        {
            this.setChanged();
            // Throws if setMarker has not yet created the tree; only ServicesMonitor observers
            // receive the change set.
            this.notifyObservers(new ServiceEvent(this.servicePropertyTree.getPropertyTreeChanges()), false, 0, new PropertyTreeChangesPredicate(this));
        }

        [JavaFlags(0)]
        public virtual PropertyTreeChanges getPropertyTreeChanges()
        {
            return this.servicePropertyTree.getPropertyTreeChanges();
        }

        /// <summary>
        /// Sets the service marker and creates the service property tree for it.
        /// </summary>
        [JavaFlags(0)]
        public virtual void setMarker(string marker)
        {
            this.marker = marker;
            // Each call replaces the tree, dropping earlier properties and changes, then lets the
            // subclass fill it again.
            this.servicePropertyTree = new PropertyTree(marker, marker, 1);
            this.initializePropertyTree(this.servicePropertyTree);
        }

        /// <summary>
        /// Allocation mode.
        /// </summary>
        private readonly int allocationMode;

        private IBusyBodyContextObject busyBodyContextObject;

        private string marker;

        private PropertyTree servicePropertyTree;

        /// <summary>
        /// Lets only ServicesMonitor observers through; the argument is never examined.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class MonitoredPropertiesPredicate : BinaryPredicate
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private ServiceAdapter outer;

            public virtual bool execute(object observer, object argument)
            {
                return observer is ServicesMonitor;
            }

            public MonitoredPropertiesPredicate(ServiceAdapter outer)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            #region Method references generator
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

        }

        /// <summary>
        /// Has the same test as MonitoredPropertiesPredicate, kept as a separate type for
        /// change-set notifications.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class PropertyTreeChangesPredicate : BinaryPredicate
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private ServiceAdapter outer;

            public virtual bool execute(object observer, object argument)
            {
                return observer is ServicesMonitor;
            }

            public PropertyTreeChangesPredicate(ServiceAdapter outer)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            #region Method references generator
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

        }

        #endregion
    }
}

/*
 * Defines the connection object class. It has a single peer end point component that
 * PeerEndPointKeyProducer turns into the object's key. No class event handler is given (null) and
 * no hooks are set here. The client and collaboration session classes react when their member link
 * to SystemWeb.CONNECTION_CLASS_ID is removed.
 */
namespace com.renvonix.admin.server
{
    using System;
    using java.lang;

    
    public sealed class ConnectionObjectClass : com.renvonix.objectWeb.WebObjectClass
    {
        /// <summary>Keyed by the peer end point of the connection.</summary>
        public ConnectionObjectClass()
            : base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_PEER_END_POINT_NAME, COMPONENT_PEER_END_POINT_ID, 0, new PeerEndPointKeyProducer()) }, null)
        {
        }


        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string OBJECT_CLASS_NAME = "Connection";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int OBJECT_CLASS_ID = 7;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string COMPONENT_PEER_END_POINT_NAME = "Peer end point";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int COMPONENT_PEER_END_POINT_ID = 0;
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            global::System.Object tempObject0R8 = base.MemberwiseClone();
            return tempObject0R8;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return tempString0R7;
        }
    }
}

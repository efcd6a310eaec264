namespace com.renvonix.utils{
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp;
    
    
    // A simple serializable wrapper for an event object and its sequence number
    [System.Serializable()]
    public class ServicesEvent {
        
        // Default marker for serialization of this object.
        private const long serialVersionUID = 5L;
        
        // The sequence number of the event.
        public readonly long sequence;
        
        // The object carried by the event.
        public readonly object @object;
        
        // Constructs a standard object wrapper for a message.
        public ServicesEvent(long sequence, object @object) {
            // The carried object is kept by reference and may be null.
            this.sequence = sequence;
            this.@object = @object;
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}

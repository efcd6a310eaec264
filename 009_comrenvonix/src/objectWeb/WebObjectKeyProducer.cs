/*
 * Base for objects that turn any object into a WebObjectKey through makeKeyFor, each instance
 * keeping the key class it was built with. Every construction adds one to a process-wide count
 * under a lock on the type, and getInstanceCount reads that count under the same lock.
 */
namespace com.renvonix.objectWeb {
    using System;
    
    
abstract public class WebObjectKeyProducer {
    
    private static int instanceCount;
    public readonly java.lang.Class keyClass;

    [com.ms.vjsharp.cor.JavaFlags(1028)]
    abstract public WebObjectKey makeKeyFor(object obj);

    [com.ms.vjsharp.cor.JavaFlags(4)]
    public WebObjectKeyProducer(java.lang.Class keyClass)
        {
            lock (typeof(WebObjectKeyProducer)) {
                instanceCount++;
            }
            this.keyClass = keyClass;
        }

    public static int getInstanceCount()
        {
            int count;
            lock (typeof(WebObjectKeyProducer)) {
                // Read under the same lock as the increment, so the count includes every
                // construction that has finished.
                count = instanceCount;
            }
            return count;
        }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    virtual public object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
}
}

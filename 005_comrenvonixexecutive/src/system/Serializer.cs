/*
 * Reads and writes Java-serialized object graphs through ObjectInputStream and ObjectOutputStream
 * subclasses that pass every object through an optional ISubstitute hook. On write, each object is
 * offered to substituteObject before it is written; on read, each deserialized object is offered
 * to the same hook. Classes are loaded through the supplied class loader when one is given. Both
 * entry points close the object stream they create, which also closes the caller's stream, and
 * ignore any error raised while closing.
 */
namespace com.renvonix.executive.system{
    using System;
    
	public sealed class Serializer
	{
        /// <summary>
        /// Any failure, such as a bad stream header, an unknown class or an error from the hook, is
        /// printed with its stack trace to standard output. It is then rethrown as an IOException
        /// that keeps only the message.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public static object readObject(java.io.InputStream stream, java.lang.ClassLoader classLoader, com.renvonix.executive.system.ISubstitute substitute)
        {
            Serializer.SubstitutingInputStream objectInputStream = null;
            try
            {
                // The ObjectInputStream constructor reads the stream header. A stream that is
                // empty or holds no serialized data therefore fails here and lands in the catch
                // below.
                objectInputStream = new com.renvonix.executive.system.Serializer.SubstitutingInputStream(stream, classLoader, substitute);
                return objectInputStream.readObject();
            }
            catch (System.Exception exception)
            {
                System.Console.Out.WriteLine(exception.Message);
                System.Console.Out.WriteLine(exception.StackTrace);
                throw new java.io.IOException(exception.Message);
            }
            finally
            {
                // Close errors are swallowed so they cannot replace the returned object or the
                // exception already being thrown.
                try
                {
                    if ((objectInputStream != null))
                    {
                        objectInputStream.close();
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Unlike readObject, failures reach the caller unchanged. With a null substitute, the
        /// object graph is written with no replacement.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void  writeObject(object @object, java.io.OutputStream stream, com.renvonix.executive.system.ISubstitute substitute)
		{
            Serializer.SubstitutingOutputStream objectOutputStream = null;
            try
            {
                objectOutputStream = new Serializer.SubstitutingOutputStream(stream, substitute);
                objectOutputStream.writeObject(@object);
            }
            finally
            {
                try
                {
                    if ((objectOutputStream != null))
                    {
                        // Closing the object stream flushes any buffered serialized data to the
                        // stream before closing it.
                        objectOutputStream.close();
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class SubstitutingOutputStream : java.io.ObjectOutputStream
		{
			private readonly com.renvonix.executive.system.ISubstitute substitute;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public SubstitutingOutputStream(java.io.OutputStream outputStream, com.renvonix.executive.system.ISubstitute substitute):base(outputStream)
			{
				this.substitute = substitute;
				// Replacement is enabled only when a hook is given, so with no substitute the
				// stream never calls replaceObject.
				this.enableReplaceObject(null != substitute);
			}
			
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
            public override object replaceObject(object @object)
			{
				object replacement;
				// The hook's return value is written in place of the object. The null check
				// returns the object itself if the method runs without a hook.
				if (null == substitute)
					replacement = @object;
				else
					replacement = substitute.substituteObject(@object);
				return replacement;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class SubstitutingInputStream : java.io.ObjectInputStream
		{
			private readonly java.lang.ClassLoader classLoader;
			
			private readonly com.renvonix.executive.system.ISubstitute substitute;
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public SubstitutingInputStream(java.io.InputStream inputStream, java.lang.ClassLoader classLoader, com.renvonix.executive.system.ISubstitute substitute):base(inputStream)
			{
				this.classLoader = classLoader;
				this.substitute = substitute;
				// Resolution is enabled only when a hook is given, so with no substitute
				// resolveObject is never called.
				this.enableResolveObject(null != substitute);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
			public override java.lang.Class resolveClass(java.io.ObjectStreamClass objectStreamClass)
			{
				string name = objectStreamClass.getName();
				java.lang.Class resolvedClass;
				// Array class names begin with '[', as in "[Ljava.lang.String;", and go to the
				// default resolution. Every other name is loaded by the supplied class loader, or
				// by Class.forName when no loader was given.
				if (name[0] == '[')
				{
					resolvedClass = base.resolveClass(objectStreamClass);
				}
				else
				{
					if (null == classLoader)
						resolvedClass = java.lang.Class.forName(name);
					else
                        resolvedClass = classLoader.loadClass(name);
				}
				return resolvedClass;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			[com.ms.vjsharp.cor.JavaFlags(4)]
            public override object resolveObject(object @object)
			{
				object resolved;
				// The hook's return value takes the place of the object just read in the graph
				// returned to the caller.
				if (null == substitute)
					resolved = @object;
				else
					resolved = substitute.substituteObject(@object);
				return resolved;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}

/*
 * Collects the results of a topology check: a text prefix, a list of pairs of topology object and
 * description kept in the order they were added, and an error flag that callers set themselves.
 * The pairs live in a jgl Array that getObjectDescriptionPairs hands out directly. Callers
 * therefore see later additions and can change descriptions through Pair.setSecond.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
namespace com.renvonix.topology
{
    public class CheckTopologyDescription
    {
        public const int ACCURACY_LOW = 10;
        public const int ACCURACY_MEDIUM = 30;
        public const int ACCURACY_HIGH = 50;
        public const int ACCURACY_VERYHIGH = 70;
        private System.String prefix;
        private com.fenvovio.jgl.Array objectDescriptionPairs;
        /// <summary>
        /// Starts false and changes only through setErrorOccurred.
        /// </summary>
        private bool errorOccurred;

        public CheckTopologyDescription()
        {
            prefix = StringImpl.createString();
            objectDescriptionPairs = new com.fenvovio.jgl.Array();
            errorOccurred = false;
        }

        public virtual void setPrefix(System.String newPrefix)
        {
            prefix = newPrefix;
        }

        public virtual void addObjectDescription(ITopologyObject topologyObject, System.String description)
        {
            CheckTopologyDescription.Pair tempPair = new CheckTopologyDescription.Pair(topologyObject, description);
            // Duplicates are kept, so adding the same object twice yields two pairs.
            objectDescriptionPairs.add(tempPair);
        }
        public virtual System.String getPrefix()
        {
            return prefix;
        }

        public virtual bool getErrorOccurred()
        {
            return errorOccurred;
        }
        public virtual void setErrorOccurred(bool value)
        {
            errorOccurred = value;
        }

        public virtual Sequence getObjectDescriptionPairs()
        {
            return objectDescriptionPairs;
        }

        public virtual void clear()
        {
            // Empties the prefix and the pairs but leaves errorOccurred as it was, so a reused
            // instance still reports an earlier error until setErrorOccurred(false) is called.
            prefix = "";
            objectDescriptionPairs.clear();
        }

        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaFlags(41)]
        public class Pair
        {
            private ITopologyObject first;
            private System.String second;

            public 
			Pair(ITopologyObject topologyObject, System.String description)
			{
				first = topologyObject; 
				second = description;
			}

			public virtual ITopologyObject getFirst()
			{
				
				return first;
			}
			public virtual System.String getSecond()
			{

                return second;
			}
			public virtual void  setSecond(System.String value)
			{

				second = value;
			}
			
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}

/*
 * Records one selected object in a channel as a replication token, an argument and the name of the
 * target class. The class is kept only as its name and is resolved again by getTargetClass.
 * Equality compares the token and the argument but not the class name.
 */
namespace com.renvonix.collaboration
{
    [System.Serializable]
    public class ChannelSelectedObject
    {
        public readonly com.renvonix.net.collaboration.ReplicationToken token;
        public readonly System.Object argument;
        private readonly System.String targetClassName;

        public ChannelSelectedObject(java.lang.Class targetClass, com.renvonix.net.collaboration.ReplicationToken token, System.Object argument)
        {
            // Keeps getName() of the class, so targetClass must be non-null.
            this.targetClassName = targetClass.getName();
            this.token = token;
            this.argument = argument;
        }
        public override System.Boolean Equals(System.Object that)
        {
			bool b;
            if (!(that is ChannelSelectedObject))
            {
                b = false;
            }
            else
            {
				ChannelSelectedObject them = (ChannelSelectedObject)that;
				
				System.Boolean goodToken = true;
				System.Boolean goodArgument = true;
				// Two null tokens count as a match; if only one is null, the tokens differ.
				if (them.token != null || this.token != null)
                    goodToken = (them.token != null && them.token.Equals(this.token));
                // The argument is checked only after the tokens have matched, under the same null
                // rule; for example, both tokens null with arguments "a" and null gives unequal.
                if (goodToken && (them.argument != null || this.argument != null))
                    goodArgument = (them.argument != null && them.argument.Equals(this.argument));

				System.Boolean temp;
				if (!goodToken || !(goodArgument))
					temp = false;
				else
					temp = true;
				b = temp;
            }
            return b;
        }
        public virtual java.lang.Class getTargetClass()
        {
            try
            {
                // Looks the class up by its stored name on every call.
                return java.lang.Class.forName(this.targetClassName);
            }
            catch (System.Exception x)
            {
				// Any failure is passed to wrapThrowable, and if that returns, the method yields
				// null.
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(x);
                return null;
            }
        }

        /// <summary>
        /// The hash uses only the token, which Equals also compares. Equal objects therefore
        /// hash the same whatever their target classes.
        /// </summary>
        public override System.Int32 GetHashCode()
        {
            return this.token == null ? 0 : this.token.GetHashCode();
        }
        public override System.String ToString()
        {
            return new java.lang.StringBuffer().append("targetClassName=").append(this.targetClassName).append("token=").append((object)this.token).append(",argument=").append(this.argument).ToString();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}

/*
 * Maps four boolean-operation command names to small function objects that each build a matching
 * command for a design editor. The constructor registers every name once through addCommand,
 * pairing commit, second commit, discard and second discard with their own nested class. When a
 * command runs, the caller hands the editor to that function's execute, which casts it and asks
 * DesignCommandFactory for a new command. Each call returns whatever the factory produces; the map
 * keeps no command instances.
 */
using System;

// Referenced classes of package com.renvonix.design.app:
//            DesignCommandFactory, DesignEditor

namespace com.renvonix.design.app
{

public class DesignBooleanEditCommandMap : EditCommandMap
{

    /// <summary>
    /// The _2 names are separate keys routed to the factory's ...2 methods, so pairing a name with
    /// the wrong nested class here would silently run the other factory method.
    /// </summary>
    public DesignBooleanEditCommandMap()
    {
        addCommand("CMD_BOOLEAN_OPERATION_COMMIT", new CommitCommandFunction(this));
        addCommand("CMD_BOOLEAN_OPERATION_COMMIT_2", new Commit2CommandFunction(this));
        addCommand("CMD_BOOLEAN_OPERATION_DISCARD", new DiscardCommandFunction(this));
        addCommand("CMD_BOOLEAN_OPERATION_DISCARD_2", new Discard2CommandFunction(this));
    }

    /// <summary>
    /// Function registered under CMD_BOOLEAN_OPERATION_COMMIT; its execute calls the factory's
    /// first commit method.
    /// </summary>
    public class CommitCommandFunction : com.fenvovio.jgl.UnaryFunction
    {

        /// <summary>
        /// The argument must be a DesignEditor or null: any other type makes the cast throw
        /// InvalidCastException, while null is passed on to the factory unchanged.
        /// </summary>
        public virtual Object execute(Object @object)
        {
            return DesignCommandFactory.newCommitDesignBooleanOperationCommand((DesignEditor)@object);
        }



        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private DesignBooleanEditCommandMap owner;






        /// <summary>
        /// Keeps the creating map in owner.
        /// </summary>
        public CommitCommandFunction(DesignBooleanEditCommandMap map) {owner = map; if (map == null) com.ms.vjsharp.lang.ObjectImpl.getClass(map);}


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            // ObjectImpl.clone runs first, then base.MemberwiseClone makes the shallow copy that
            // is returned; the attribute above lists CloneNotSupportedException as the exception
            // this method declares.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            // Text form comes from ObjectImpl.jloToString instead of the default Object.ToString.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    } // End of Class DesignBooleanEditCommandMap.CommitCommandFunction

    /// <summary>
    /// Same shape as CommitCommandFunction, but registered under CMD_BOOLEAN_OPERATION_COMMIT_2 and
    /// calling newCommitDesignBooleanOperationCommand2.
    /// </summary>
    public class Commit2CommandFunction : com.fenvovio.jgl.UnaryFunction
    {

        public virtual Object execute(Object @object)
        {
            return DesignCommandFactory.newCommitDesignBooleanOperationCommand2((DesignEditor)@object);
        }



        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private DesignBooleanEditCommandMap owner;






        public Commit2CommandFunction(DesignBooleanEditCommandMap map) {owner = map; if (map == null) com.ms.vjsharp.lang.ObjectImpl.getClass(map);}


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    } // End of Class DesignBooleanEditCommandMap.Commit2CommandFunction

    /// <summary>
    /// Registered under CMD_BOOLEAN_OPERATION_DISCARD; execute calls the factory's first discard
    /// method.
    /// </summary>
    public class DiscardCommandFunction : com.fenvovio.jgl.UnaryFunction
    {

        public virtual Object execute(Object @object)
        {
            return DesignCommandFactory.newDiscardDesignBooleanOperationCommand((DesignEditor)@object);
        }



        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private DesignBooleanEditCommandMap owner;






        public DiscardCommandFunction(DesignBooleanEditCommandMap map) {owner = map; if (map == null) com.ms.vjsharp.lang.ObjectImpl.getClass(map);}


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    } // End of Class DesignBooleanEditCommandMap.DiscardCommandFunction

    /// <summary>
    /// Registered under CMD_BOOLEAN_OPERATION_DISCARD_2; execute calls
    /// newDiscardDesignBooleanOperationCommand2.
    /// </summary>
    public class Discard2CommandFunction : com.fenvovio.jgl.UnaryFunction
    {

        public virtual Object execute(Object @object)
        {
            return DesignCommandFactory.newDiscardDesignBooleanOperationCommand2((DesignEditor)@object);
        }



        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private DesignBooleanEditCommandMap owner;






        public Discard2CommandFunction(DesignBooleanEditCommandMap map) {owner = map; if (map == null) com.ms.vjsharp.lang.ObjectImpl.getClass(map);}


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    } // End of Class DesignBooleanEditCommandMap.Discard2CommandFunction

} // End of Class DesignBooleanEditCommandMap

}

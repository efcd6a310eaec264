/*
 * Runs two kinds of incoming request, a file send and an assistee transfer, on the UI thread
 * through the UIThreadBroker given at construction. Each public method wraps its arguments in a
 * nested BinaryFunction and passes it to threadBroker.execute. The function then calls a page's
 * static execute with the CommandCenter singleton. Each method returns whatever the page has left
 * in a one-element array that travels with the function object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.app
{
	[JavaInterfaces("1;com/renvonix/app/IPointOfContact;")]
    public class PointOfContact
        : IPointOfContact
    {
        /// <summary>
        /// Both request methods dispatch through this broker, so it must be non-null before either
        /// is called; a null broker makes the execute call throw.
        /// </summary>
        private readonly com.renvonix.ui.UIThreadBroker threadBroker;

        public PointOfContact(com.renvonix.ui.UIThreadBroker threadBroker)
        {
            this.threadBroker = threadBroker;
        }

        public virtual IPointOfContact.ISendFileSenderCallback sendFile(com.renvonix.admin.BoundUser sender, string reason, IPointOfContact.SendFileInfo[] sendFileInfos, IPointOfContact.ISendFileReceiverCallback receiverCallback)
        {
            // One-element array used as an out slot: SendFileFunction passes it to
            // ReceiveFilePage.execute as senderCallbacks. Whatever element 0 holds once
            // threadBroker.execute returns is the result, so the method returns null if nothing
            // was stored by then.
            IPointOfContact.ISendFileSenderCallback[] retVal = new IPointOfContact.ISendFileSenderCallback[1];
            // The broker receives only the function object; the three nulls fill its other
            // parameters, and SendFileFunction.execute ignores its own two arguments anyway.
            threadBroker.execute(null, new SendFileFunction(this, sender, reason, sendFileInfos, receiverCallback, retVal), null, null);
            return retVal[0];
        }

        public virtual string requestAssisteeTransfer(com.renvonix.admin.RenvonixAssistant fromAssistantGroup, com.renvonix.admin.BoundUser fromAssistant, com.renvonix.admin.RenvonixAssistant toAssistantGroup, com.renvonix.admin.BoundUser assistee, string requestComments)
        {
            // Same out-slot pattern as sendFile: element 0 starts null, and the string the
            // transfer page stores there, if any, is returned.
            string[] messages = new string[1];
            threadBroker.execute(null, new AssisteeTransferFunction(this, fromAssistantGroup, fromAssistant, toAssistantGroup, assistee, requestComments, messages), null, null);
            return messages[0];
        }
        
        /// <summary>
        /// Calls ObjectImpl.clone(this) first and discards its result, then returns a shallow copy,
        /// so a clone shares the same threadBroker reference.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            System.Object o = base.MemberwiseClone();
            return (o);
        }
        
        /// <summary>
        /// Delegates to ObjectImpl.jloToString instead of the default object.ToString.
        /// </summary>
        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            System.String temp = ObjectImpl.jloToString(this);
            return (temp);
        }
        
        /// <summary>
        /// Deferred call built by sendFile and run by the broker; it always returns null, so its
        /// only output is what ReceiveFilePage.execute writes into senderCallbacks.
        /// </summary>
        [JavaFlags(32)][JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [InnerAttribute()]
	    public class SendFileFunction : com.fenvovio.jgl.BinaryFunction
        {
            [JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PointOfContact Coreident_PointOfContact;
            
            [JavaFlags(0x10)]
            public readonly System.String reason;
            
            [JavaFlags(0x10)]
            public readonly IPointOfContact.ISendFileReceiverCallback receiverCallback;
            
            [JavaFlags(0x10)]
            public readonly IPointOfContact.SendFileInfo[] sendFileInfos;
            
            /// <summary>
            /// The same array instance as sendFile's retVal, so element 0 written here is exactly
            /// what sendFile returns.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly IPointOfContact.ISendFileSenderCallback[] senderCallbacks;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.admin.BoundUser sender;
            
            public virtual System.Object execute(System.Object dummy1, System.Object dummy2)
            {
                // Arguments go in the constructor's order, with the shared result array last.
                ReceiveFilePage.execute(CommandCenter.getSingleton(), this.sender, this.reason, this.sendFileInfos, this.receiverCallback, this.senderCallbacks);
                return null;
            }
            
            public SendFileFunction(PointOfContact outer, com.renvonix.admin.BoundUser sender, System.String reason, IPointOfContact.SendFileInfo[] sendFileInfos, IPointOfContact.ISendFileReceiverCallback receiverCallback, IPointOfContact.ISendFileSenderCallback[] senderCallbacks)
            {
                // Stores the outer instance and tests it in one expression; the branch body runs
                // only when outer is null.
                if ((this.Coreident_PointOfContact = outer) == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.sender = sender;
                this.reason = reason;
                this.sendFileInfos = sendFileInfos;
                this.receiverCallback = receiverCallback;
                this.senderCallbacks = senderCallbacks;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                System.Object o = base.MemberwiseClone();
                return (o);
            }
            
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                System.String temp = ObjectImpl.jloToString(this);
                return (temp);
            }
        }
        
        /// <summary>
        /// Deferred call built by requestAssisteeTransfer; like SendFileFunction it ignores both
        /// arguments to execute, returns null and reports back only through the messages array.
        /// </summary>
        [JavaFlags(32)][JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [InnerAttribute()]
	    public class AssisteeTransferFunction : com.fenvovio.jgl.BinaryFunction
        {
            [JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PointOfContact Coreident_PointOfContact;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.admin.BoundUser assistee;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.admin.RenvonixAssistant fromAssistantGroup;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.admin.BoundUser fromAssistant;
            
            [JavaFlags(0x10)]
            public readonly System.String requestComments;
            
            /// <summary>
            /// The same array instance as requestAssisteeTransfer's messages, so element 0 here
            /// becomes that method's return value.
            /// </summary>
            [JavaFlags(0x10)]
            public readonly System.String[] messages;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.admin.RenvonixAssistant toAssistantGroup;
            
            public virtual System.Object execute(System.Object dummy1, System.Object dummy2)
            {
                // The two group/user pairs are passed as from group, from assistant, to group,
                // assistee, matching the constructor; swapping them would send the request the
                // wrong way.
                AssistantTransferResponsePage.execute(CommandCenter.getSingleton(), this.fromAssistantGroup, this.fromAssistant, this.toAssistantGroup, this.assistee, this.requestComments, this.messages);
                return null;
            }
            
            public AssisteeTransferFunction(PointOfContact outer, com.renvonix.admin.RenvonixAssistant fromAssistantGroup, com.renvonix.admin.BoundUser fromAssistant, com.renvonix.admin.RenvonixAssistant toAssistantGroup, com.renvonix.admin.BoundUser assistee, System.String requestComments, System.String[] messages)
            {
                if ((this.Coreident_PointOfContact = outer) == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.fromAssistantGroup = fromAssistantGroup;
                this.fromAssistant = fromAssistant;
                this.toAssistantGroup = toAssistantGroup;
                this.assistee = assistee;
                this.requestComments = requestComments;
                this.messages = messages;
            }
            
            /// <summary>
            /// Shallow copy after ObjectImpl.clone(this); a clone shares the same messages array
            /// and therefore writes to the same result slot.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                System.Object o = base.MemberwiseClone();
                return (o);
            }
            
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                System.String temp = ObjectImpl.jloToString(this);
                return (temp);
            }
        }
    }
}

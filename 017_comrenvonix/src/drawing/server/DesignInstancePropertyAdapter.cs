/*
 * Holds the per-member display settings of a drawing view: a handle to the design member, an
 * optional hatch, a visibility flag and a section-cut flag. The member is kept as a MemberSlave
 * and resolved against a given assembly only when getMember is called. A new adapter is visible
 * and section-cuttable unless a constructor says otherwise. The copy constructor shares the
 * MemberSlave but builds its own Hatch object, while MemberwiseClone shares every field.
 */
namespace com.renvonix.drawing.server {
    using com.renvonix.design.server;
    using com.renvonix.design;
    using com.renvonix.engineering;
    using com.ms.vjsharp.lang;
    using com.renvonix.net;
    using java.lang;
    using System;
    using com.ms.vjsharp.cor;
    
    
    [global::System.Serializable()]
    public abstract class DesignInstancePropertyAdapter {
        
        /// <summary>
        /// Stands for the member without holding the live object. getMember resolves it against a
        /// supplied assembly.
        /// </summary>
        private MemberSlave memberSlave;
        
        /// <summary>
        /// May be null. ToString prints "null" for it, and the copy constructor builds no Hatch in
        /// that case.
        /// </summary>
        private Hatch hatch;
        
        private bool isVisible = true;
        
        /// <summary>
        /// Read and written through canSectionCut and setCanSectionCut.
        /// </summary>
        private bool madeWithSectionOn = true;
        
        [JavaFlags(4)]
        public DesignInstancePropertyAdapter(com.renvonix.design.server.Member sourceMember) {
            // The incoming member is narrowed through the Orb singleton and cast back to Member
            // before being wrapped, so the slave is built from the narrowed object and not from
            // the argument as passed.
            this.memberSlave = new MemberSlave(((com.renvonix.design.server.Member)(com.renvonix.net.Orb.getSingleton().narrow(sourceMember))));
        }
        
        [JavaFlags(4)]
        public DesignInstancePropertyAdapter(DesignInstancePropertyAdapter sourceAdapter) {
            // The MemberSlave reference is shared with the source, so both adapters point to the
            // same member.
            this.memberSlave = sourceAdapter.memberSlave;
            this.isVisible = sourceAdapter.isVisible;
            this.madeWithSectionOn = sourceAdapter.madeWithSectionOn;
            if (sourceAdapter.hatch != null) {
                // A new Hatch is built from the source's hatch, so later setHatch or offset
                // changes on one adapter's hatch object do not reach the other adapter.
                this.hatch = new Hatch(sourceAdapter.hatch);
            }
        }
        
        public DesignInstancePropertyAdapter(com.renvonix.design.server.MemberSlave memberSlave) : 
                base() {
            this.memberSlave = memberSlave;
        }
        
        /// <summary>
        /// The canSectionCut argument sets madeWithSectionOn. The hatch is stored as given, without
        /// being copied.
        /// </summary>
        public DesignInstancePropertyAdapter(com.renvonix.design.server.MemberSlave memberSlave, bool isVisible, com.renvonix.engineering.Hatch hatch, bool canSectionCut) : 
                base() {
            this.memberSlave = memberSlave;
            this.isVisible = isVisible;
            this.hatch = hatch;
            this.madeWithSectionOn = canSectionCut;
        }
        
        public virtual bool canSectionCut() {
            return this.madeWithSectionOn;
        }
        
        public virtual com.renvonix.engineering.Hatch getHatch() {
            return this.hatch;
        }
        
        public virtual bool getIsVisible() {
            return this.isVisible;
        }
        
        /// <summary>
        /// Each call resolves again through the slave, so the result depends on the assembly that
        /// is passed in.
        /// </summary>
        public virtual com.renvonix.design.IMember getMember(com.renvonix.design.IDesignAssembly designAssembly) {
            com.renvonix.design.IMember targetMember = this.memberSlave.getTargetMember(designAssembly);
            return targetMember;
        }
        
        public virtual MemberSlave getMemberSlave() {
            return this.memberSlave;
        }
        
        public virtual void setCanSectionCut(bool canSectionCut) {
            this.madeWithSectionOn = canSectionCut;
        }
        
        public virtual void setHatch(com.renvonix.engineering.Hatch value) {
            this.hatch = value;
        }
        
        public virtual void setIsVisible(bool value) {
            this.isVisible = value;
        }
        
        /// <summary>
        /// Gives the default object text, then the slave's GUID and the hatch text, each on its own
        /// line.
        /// </summary>
        public override string ToString() {
            string returnString = (com.ms.vjsharp.lang.ObjectImpl.jloToString(this) + "\n");
            returnString = ((returnString + " memberSlave.getGuid () = ") + this.memberSlave.getGuid() + "\n");
            returnString = ((returnString + " hatch = ") + ((this.hatch != null) ? this.hatch.ToString() : "null") + "\n");
            return returnString;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // The result comes from base.MemberwiseClone and is a shallow copy, so the clone
            // shares memberSlave and hatch with this adapter.
            return base.MemberwiseClone();
        }
    }
}

/*
 * Holds a mate target read on import: the member, a target proxy, a version string and the
 * half-space value. When a member is given, the constructor wraps the proxy's proxied target in a
 * new OperationTargetProxy bound to that member and half-space. Otherwise it keeps the given
 * proxy.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
    public sealed class MateTargetImportHelper
    {
        private DesignMember designMember;
        private OperationTargetProxy targetProxy;
        private string version;
        private int halfSpace;
        public MateTargetImportHelper(DesignMember designMember, 
                OperationTargetProxy targetProxy, string version, 
                int halfSpace)
        {
            this.designMember = designMember;
            // targetProxy must be non-null in both branches, because its state ID is read below.
            this.targetProxy = designMember == null ? 
                    targetProxy : 
                    new OperationTargetProxy(designMember, targetProxy.
                            getProxiedTarget(), halfSpace);
            // Copies the state ID from the incoming proxy, so a newly built proxy carries the same
            // state as the one it replaces. When no member is given, this writes the proxy's own
            // ID back to it.
            this.targetProxy.setStateID(targetProxy.
                    getStateID());
            this.version = version;
            this.halfSpace = halfSpace;
        }
        
        public int getHalfSpace()
        {
            return this.halfSpace;
        }
        
        public DesignMember getMember()
        {
            return this.designMember;
        }
        
        public OperationTargetProxy getTarget()
        {
            return this.targetProxy;
        }
    }
}

/*
 * Holds a fixed, serializable snapshot of a member's place in a collaboration. It pairs the member
 * with a channel, a flag saying whether that channel is the active one, and the member's
 * orientation on it.
 */
using com.renvonix.net.collaboration;
using System;
namespace com.renvonix.collaboration {

/**
* A lightweight snapshot of a member's orientation information and
* position in a collaboration.
*/



[Serializable()]
public sealed class MemberOrientation {

    public readonly CollaborationChannel channel;

    public readonly bool isActiveChannel;

    public readonly CollaborationMember member;

    public readonly ChannelOrientation orientation;

    public MemberOrientation(
                            CollaborationChannel channel, 
                            bool isActiveChannel, 
                            CollaborationMember member, 
                            ChannelOrientation orientation) {
        this.channel = channel;
        this.isActiveChannel = isActiveChannel;
        this.member = member;
        this.orientation = orientation;
    }

    public override String ToString() {
        // Only channel and member appear, giving text shaped like "channel=…,member=…". The active
        // flag and orientation are left out.
        String text = new java.lang.StringBuffer().append("channel=").append(channel).append(",member=").append(member).ToString();
        return (text);
    }
}
}

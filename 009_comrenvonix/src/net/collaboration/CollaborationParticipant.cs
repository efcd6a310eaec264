/*
 * Adds a participant number to a collaboration member and reads leader and baton roles from the
 * value that getAttributes() returns. Each query tests one bit: 8 leader, 16 baton holder, 32
 * previous holder, 64 next holder and 128 requestor. Because each bit is tested on its own, a
 * participant can hold several roles at once.
 */
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
  public class CollaborationParticipant : CollaborationMember
  {
    public readonly int participantID;

    public CollaborationParticipant(PeerEndPoint peerEndPoint, User user, int attributes, int participantID)
      : base(peerEndPoint, user, attributes)
    {
      this.participantID = participantID;
    }

    /// <summary>
    /// Takes the endpoint and user from the given member, which must not be null, but passes the
    /// new attributes value instead of the member's.
    /// </summary>
    public CollaborationParticipant(CollaborationMember member, int attributes, int participantID)
      : base(member.peerEndPoint, member.user, attributes)
    {
      this.participantID = participantID;
    }

    public virtual bool isBatonHolder()
    {
      // With attributes 24 (8 plus 16), 24 & 16 is 16, which is nonzero, so this returns true and
      // isLeader also returns true.
      int bitSet = (getAttributes() & 16) == 0 ? 0 : 1;
      return bitSet != 0;
    }

    public virtual bool isBatonRequestor()
    {
      int bitSet = (getAttributes() & 128) == 0 ? 0 : 1;
      return bitSet != 0;
    }

    public virtual bool isLeader()
    {
      int bitSet = (getAttributes() & 8) == 0 ? 0 : 1;
      return bitSet != 0;
    }

    public virtual bool isPreviousBatonHolder()
    {
      int bitSet = (getAttributes() & 32) == 0 ? 0 : 1;
      return bitSet != 0;
    }

    public virtual bool isNextBatonHolder()
    {
      int bitSet = (getAttributes() & 64) == 0 ? 0 : 1;
      return bitSet != 0;
    }
  }
}

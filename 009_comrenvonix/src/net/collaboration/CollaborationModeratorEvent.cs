/*
 * An immutable record of one moderator event: a kind code (join or leave by the constants here),
 * the user concerned, a duration and an untyped extra argument, all set once in the constructor.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
  [Serializable]
  public class CollaborationModeratorEvent
  {
    public const int TYPE_JOIN = 0;
    public const int TYPE_LEAVE = 1;

    public readonly int type;
    public readonly User user;
    public readonly long duration;
    public readonly object argument;

    public CollaborationModeratorEvent(int type, User user, long duration, object argument)
    {
      this.type = type;
      this.user = user;
      this.duration = duration;
      this.argument = argument;
    }

    /// <summary>
    /// Hides the protected object method with a public virtual one, which calls the runtime clone
    /// helper and then returns a shallow field copy.
    /// </summary>
    public new virtual object MemberwiseClone()
    {
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    public override string ToString()
    {
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
  }
}

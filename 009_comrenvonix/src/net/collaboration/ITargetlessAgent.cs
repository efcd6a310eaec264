namespace com.renvonix.net.collaboration
{
    /// <summary>Interface of TargetlessCollaborationSessionAgent; it names what callers use through it.</summary>
    public interface ITargetlessAgent
    {
    }
}

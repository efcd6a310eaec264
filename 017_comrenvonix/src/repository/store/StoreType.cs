namespace com.renvonix.repository.store {

    /// <summary>
    /// The property group that a secure object's lock is stored in; Repository reads it back with
    /// getPropertyGroup(SEQUENCE) and StoreWhere.isInGroup(SEQUENCE).
    /// </summary>
    public sealed class StoreType {

        public const int SEQUENCE = 6;
    }
}

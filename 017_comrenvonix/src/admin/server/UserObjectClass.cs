/*
 * Describes the "User" web object class and its three key components: user, principal ID and PUID,
 * with component IDs 0 to 2. It also defines bit flags for user qualifiers. The PUID component may
 * be null and may be replaced; the other two components pass no attributes.
 */
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
    public sealed class UserObjectClass : WebObjectClass
    {
        /// <summary>
        /// Keyed by the user, by the principal ID and (once known) by the Passport PUID; the PUID
        /// is null until SystemWeb sets it.
        /// </summary>
        public UserObjectClass()
            : base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_USER_NAME, COMPONENT_USER_ID, 0, new BoundUserKeyProducer()),
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_PRINCIPAL_ID_NAME, COMPONENT_PRINCIPAL_ID_ID, 0, new GuidKeyProducer()),
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_PUID_NAME, COMPONENT_PUID_ID, com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_BE_NULL | com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE, new PuidKeyProducer()) }, null)
        {
        }

        public const string OBJECT_CLASS_NAME = "User";
        public const int OBJECT_CLASS_ID = 0x0;
        public const string COMPONENT_USER_NAME = "User";
        public const int COMPONENT_USER_ID = 0x0;
        public const string COMPONENT_PRINCIPAL_ID_NAME = "Principal ID";
        public const int COMPONENT_PRINCIPAL_ID_ID = 0x1;
        public const string COMPONENT_PUID_NAME = "PUID";
        public const int COMPONENT_PUID_ID = 0x2;

        /// <summary>
        /// QUALIFIER_ENABLED (0x1) and QUALIFIER_HAS_CALENDAR_EVENTS (0x10000) lie outside
        /// QUALIFIER_FORWARD_MASK, so they combine freely with a forwarding mode.
        /// </summary>
        public const int QUALIFIER_ENABLED = 0x1;
        public const int QUALIFIER_FORWARD_NEVER = 0x0;
        public const int QUALIFIER_FORWARD_ALWAYS = 0x2;
        public const int QUALIFIER_FORWARD_OFFLINE = 0x4;
        /// <summary>
        /// The forwarding mode is read as qualifiers &amp; 0x6. Example: 0x5 &amp; 0x6 = 0x4, which
        /// is FORWARD_OFFLINE, and 0x1 &amp; 0x6 = 0, which is FORWARD_NEVER.
        /// </summary>
        public const int QUALIFIER_FORWARD_MASK = 0x6;
        public const int QUALIFIER_HAS_CALENDAR_EVENTS = 0x10000;
    }
}

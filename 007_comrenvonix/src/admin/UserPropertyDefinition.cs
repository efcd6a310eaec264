/*
 * Names a kind of user property by a name string and a type code, and provides the standard set of
 * definitions. Each standard definition takes its name from RenvonixCoreUserText and has type
 * TYPE_STRING (0). WELL_KNWON_PROPERTIES and RESOURCE_IDS are parallel arrays, so the resource ID
 * for a standard definition sits at the same index as the definition. Equality ignores case in the
 * name and requires the same type, and the hash is taken over the lower-cased name to match.
 */
namespace com.renvonix.admin
{
	[System.Serializable]
	public class UserPropertyDefinition
	{
		public const int TYPE_STRING = 0;
		
		/// <summary>
		/// Static fields are initialized in textual order, so these definitions must stay above
		/// WELL_KNWON_PROPERTIES, which reads them while it is built.
		/// </summary>
		public static readonly UserPropertyDefinition PROPERTY_FULL_NAME = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sFullName_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_TITLE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sTitle_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_COMPANY = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sCompany_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_COMPANY_WEB_PAGE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sCompany_Web_Page_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_EMAIL = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sEmail_Address_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_ADDRESS_LINE_1 = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_Address_Line_1_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_ADDRESS_LINE_2 = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_Address_Line_2_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_CITY = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_City_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_STATE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_State_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_COUNTRY = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_Country_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_ADDRESS_POSTAL_CODE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBuisness_Postal_Code_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_PHONE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBusiness_Phone_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_BUSINESS_FAX = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sBus_Fax_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_MOBILE_PHONE = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sMobile_Phone_UserPropery_Name, 0);
        public static readonly UserPropertyDefinition PROPERTY_MESSENGER_SIGNIN = new UserPropertyDefinition(com.renvonix.i18n.RenvonixCoreUserText.sMessenger_Name_UserPropery_Name, 0);
        /// <summary>
        /// Its order must match RESOURCE_IDS index for index; inserting an entry into one array
        /// without the other shifts every later lookup.
        /// </summary>
        public static readonly UserPropertyDefinition[] WELL_KNWON_PROPERTIES = new UserPropertyDefinition[]{PROPERTY_FULL_NAME, PROPERTY_TITLE, PROPERTY_COMPANY, PROPERTY_COMPANY_WEB_PAGE, PROPERTY_EMAIL, PROPERTY_BUSINESS_ADDRESS_LINE_1, PROPERTY_BUSINESS_ADDRESS_LINE_2, PROPERTY_BUSINESS_CITY, PROPERTY_BUSINESS_STATE, PROPERTY_BUSINESS_COUNTRY, PROPERTY_BUSINESS_ADDRESS_POSTAL_CODE, PROPERTY_BUSINESS_PHONE, PROPERTY_BUSINESS_FAX, PROPERTY_MOBILE_PHONE, PROPERTY_MESSENGER_SIGNIN};
        private const long serialVersionUID = 4L;
        /// <summary>
        /// Entry i is the resource ID for WELL_KNWON_PROPERTIES[i]; for example, index 4,
        /// PROPERTY_EMAIL, maps to UserPropertyDisplayName_BUSINESS_EMAIL.
        /// </summary>
        public static readonly System.String[] RESOURCE_IDS = new System.String[]{"UserPropertyDisplayName_FULL_NAME", "UserPropertyDisplayName_TITLE", "UserPropertyDisplayName_COMPANY", "UserPropertyDisplayName_COMPANY_WEB_PAGE", "UserPropertyDisplayName_BUSINESS_EMAIL", "UserPropertyDisplayName_BUSINESS_ADDRESS_LINE1", "UserPropertyDisplayName_BUSINESS_ADDRESS_LINE2", "UserPropertyDisplayName_BUSINESS_CITY", "UserPropertyDisplayName_BUSINESS_STATE", "UserPropertyDisplayName_BUSINESS_COUNTRY", "UserPropertyDisplayName_BUSINESS_POSTAL_CODE", "UserPropertyDisplayName_BUSINESS_PHONE", "UserPropertyDisplayName_BUSINESS_FAX", "UserPropertyDisplayName_MOBILE_PHONE", "UserPropertyDisplayName_MESSENGER_SIGNIN_NAME"};
		
		public readonly System.String name;
        public readonly System.Int32 type;
		
		public UserPropertyDefinition(System.String name, int type)
		{
			this.name = name;
			this.type = type;
		}
		/// <summary>
		/// Scans the standard definitions in order and returns the resource ID at the first index
		/// whose name matches, or null when none does. Unlike Equals, this name comparison is
		/// case-sensitive and ignores type.
		/// </summary>
		public static System.String getResourceIDForDefinition(UserPropertyDefinition definition)
		{
			for (int i = 0; i < WELL_KNWON_PROPERTIES.Length; i++)
			{
				if (WELL_KNWON_PROPERTIES[i].name.Equals(definition.name))
					return RESOURCE_IDS[i];
			}
			return null;
		}
        public override System.Boolean Equals(System.Object that)
        {
			bool b;
            if (!(that is UserPropertyDefinition))
            {
                b = false;
            }
            else
            {
                UserPropertyDefinition them = (UserPropertyDefinition)that;
				System.Boolean temp;
				// Names match ignoring case and the types must be equal; for example, Title/0
				// equals TITLE/0 but not Title/1.
				if (!(com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(them.name, this.name)) || them.type != this.type)
					temp = false;
				else
					temp = true;
				b = temp;
            }
            return b;
        }
		public override System.Int32 GetHashCode()
		{
            // Lower-casing before hashing gives names that differ only in case the same hash,
            // which keeps it in line with the case-insensitive Equals.
            return com.ms.vjsharp.lang.StringImpl.hashCode(com.ms.vjsharp.lang.StringImpl.toLowerCase(name));
		}
        public override System.String ToString()
        {
            // Returns only the name, which UserProperty.ToString uses as its prefix.
            return name;
        }
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}

namespace com.renvonix.i18n
{
	/// <summary>
	/// The names under which the well-known user properties are stored.
	/// </summary>
	public sealed class RenvonixCoreUserText
	{
		public const string sFullName_UserPropery_Name = "Full Name";
		public const string sTitle_UserPropery_Name = "Title";
		public const string sCompany_UserPropery_Name = "Company";
		public const string sCompany_Web_Page_UserPropery_Name = "Company Web Page";
		public const string sEmail_Address_UserPropery_Name = "Email";
		public const string sBusiness_Address_Line_1_UserPropery_Name = "Business Address Line 1";
		public const string sBusiness_Address_Line_2_UserPropery_Name = "Business Address Line 2";
		public const string sBusiness_City_UserPropery_Name = "City";
		public const string sBusiness_State_UserPropery_Name = "Business State";
		public const string sBusiness_Country_UserPropery_Name = "Business Country";
		public const string sBuisness_Postal_Code_UserPropery_Name = "Business Postal Code";
		public const string sBusiness_Phone_UserPropery_Name = "Business Phone";
		public const string sBus_Fax_UserPropery_Name = "Business Fax";
		public const string sMobile_Phone_UserPropery_Name = "Mobile Phone";
		public const string sMessenger_Name_UserPropery_Name = "Messenger Sign-in Name";

		private RenvonixCoreUserText()
		{
		}
	}
}

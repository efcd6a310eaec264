/*
 * Names of the server's database tables and columns for users, contacts, appointments, teams,
 * roles, repositories and publishing. Every table name shares one prefix, and each column constant
 * is named TABLE_column and holds the column name exactly as spelled in the table. Several column
 * names, such as userID, ownerID, teamID, calendarEventID and entityID, recur under different
 * prefixes as separate constants, so renaming one in the schema means editing each constant that
 * holds it.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.net;

public interface IDatabaseInfoConstants
{

    /// <summary>
    /// The USER_ constants further down list this table's columns: ID, privileges, name, type,
    /// profile fields, one attributes column per profile field, and forwarding options.
    /// </summary>
    public const String USER_TABLE = "RenvonixServer_User";

    /// <summary>
    /// Each of these three link tables has a userID column plus one other ID column: contactID,
    /// blockedContactID or addedToContactID.
    /// </summary>
    public const String CONTACT_TABLE = "RenvonixServer_User_To_Contact";

    public const String BLOCKED_CONTACT_TABLE = "RenvonixServer_User_To_BlockedContact";

    public const String ADDED_TO_CONTACT_TABLE = "RenvonixServer_User_To_AddedToContactUser";

    /// <summary>
    /// Both appointment tables have calendarEventID, attendeeUserID and attendeeStatusAttributes
    /// columns; only the status table has organizerID.
    /// </summary>
    public const String APPOINTMENT_EVENT_TABLE = "RenvonixServer_AppointmentEvent";

    public const String APPOINTMENT_ATTENDEE_STATUS_TABLE = "RenvonixServer_AppointmentAttendeeStatus";

    /// <summary>
    /// TEAM_TO_MEMBER adds a memberPrivileges column to each membership, and ROLE has its own
    /// teamID column alongside roleID and roleName.
    /// </summary>
    public const String TEAM_TABLE = "RenvonixServer_Team";

    public const String TEAM_TO_MEMBER_TABLE = "RenvonixServer_Team_To_Member";

    public const String ROLE_TABLE = "RenvonixServer_Role";

    public const String ROLE_TO_MEMBER_TABLE = "RenvonixServer_Role_To_Member";

    /// <summary>
    /// Repository rows hold two name columns, name and V3Name; publishing rows and
    /// PUBLISHING_TO_PRINCIPAL rows both use an entityID column, the latter pairing it with
    /// principalID.
    /// </summary>
    public const String REPOSITORY_TABLE = "RenvonixServer_Repository";

    public const String PUBLISHING_TABLE = "RenvonixServer_Publishing";

    public const String PUBLISHING_TO_PRINCIPAL_TABLE = "RenvonixServer_Publishing_to_Principal";

    public const String USER_userID = "userID";

    public const String USER_userPrivileges = "userPrivileges";

    public const String USER_userName = "userName";

    public const String USER_userType = "userType";

    /// <summary>
    /// Profile fields run from Full_Name to Messenger_Signin; the block after them repeats each one
    /// with an _Attributes suffix, in the same order.
    /// </summary>
    public const String USER_Full_Name = "Full_Name";

    public const String USER_Title = "Title";

    public const String USER_Company = "Company";

    public const String USER_Web_Site = "Web_Site";

    public const String USER_Email = "Email";

    public const String USER_Address_1 = "Address_1";

    public const String USER_Address_2 = "Address_2";

    public const String USER_City = "City";

    public const String USER_State_Province = "State_Province";

    public const String USER_Country_Region = "Country_Region";

    public const String USER_Zip_Postal_Code = "Zip_Postal_Code";

    public const String USER_Business_Phone = "Business_Phone";

    public const String USER_Business_Fax = "Business_Fax";

    public const String USER_Mobile_Phone = "Mobile_Phone";
		
    public const String USER_Messenger_Signin = "Messenger_Signin";

    public const String USER_Full_Name_Attributes = "Full_Name_Attributes";

    public const String USER_Title_Attributes = "Title_Attributes";

    public const String USER_Company_Attributes = "Company_Attributes";

    public const String USER_Web_Site_Attributes = "Web_Site_Attributes";

    public const String USER_Email_Attributes = "Email_Attributes";

    public const String USER_Address_1_Attributes = "Address_1_Attributes";

    public const String USER_Address_2_Attributes = "Address_2_Attributes";

    public const String USER_City_Attributes = "City_Attributes";

    public const String USER_State_Province_Attributes = "State_Province_Attributes";

    public const String USER_Country_Region_Attributes = "Country_Region_Attributes";

    public const String USER_Zip_Postal_Code_Attributes = "Zip_Postal_Code_Attributes";

    public const String USER_Business_Phone_Attributes = "Business_Phone_Attributes";

    public const String USER_Business_Fax_Attributes = "Business_Fax_Attributes";

    public const String USER_Mobile_Phone_Attributes = "Mobile_Phone_Attributes";

    public const String USER_Messenger_Signin_Attributes = "Messenger_Signin_Attributes";
		
    public const String USER_userForwardingOptions = "userForwardingOptions";

    /// <summary>
    /// userID here is the same string as USER_userID and the other link tables' userID constants.
    /// </summary>
    public const String CONTACT_userID = "userID";

    public const String CONTACT_contactID = "contactID";

    public const String BLOCKED_CONTACT_userID = "userID";

    public const String BLOCKED_CONTACT_blockedContactID = "blockedContactID";

    public const String ADDED_TO_CONTACT_userID = "userID";

    public const String ADDED_TO_CONTACT_addedToContactID = "addedToContactID";

    /// <summary>
    /// calendarEventID and attendeeUserID repeat the strings of the matching ATTENDEE_STATUS_
    /// constants below.
    /// </summary>
    public const String APPOINTMENT_EVENT_calendarEventID = "calendarEventID";
    public const String APPOINTMENT_EVENT_sender = "sender";
    public const String APPOINTMENT_EVENT_message = "message";
    public const String APPOINTMENT_EVENT_subject = "subject";
    public const String APPOINTMENT_EVENT_startTime = "startTime";

    public const String APPOINTMENT_EVENT_endTime = "endTime";

    public const String APPOINTMENT_EVENT_repositoryData = "repositoryData";

    public const String APPOINTMENT_EVENT_sessionType = "sessionType";

    public const String APPOINTMENT_EVENT_allowCaching = "allowCaching";

    public const String APPOINTMENT_EVENT_attendeeUserID = "attendeeUserID";

    public const String APPOINTMENT_EVENT_appointmentType = "appointmentType";

    public const String APPOINTMENT_EVENT_reminderMinutes = "reminderMinutes";

    public const String APPOINTMENT_EVENT_reminderAttributes = "reminderAttributes";

    public const String APPOINTMENT_EVENT_eventAttributes = "eventAttributes";
	
    /// <summary>
    /// Two impersonation columns, a user name and an ID, belong to each appointment event.
    /// </summary>
    public const String APPOINTMENT_EVENT_impersonationUserName = "impersonationUserName";

    public const String APPOINTMENT_EVENT_impersonationID = "impersonationID";

    public const String APPOINTMENT_EVENT_attendeeStatusAttributes = "attendeeStatusAttributes";
		
    public const String APPOINTMENT_EVENT_publishingID = "publishingID";
		
    public const String ATTENDEE_STATUS_calendarEventID = "calendarEventID";

    public const String ATTENDEE_STATUS_attendeeUserID = "attendeeUserID";

    public const String ATTENDEE_STATUS_organizerID = "organizerID";

    public const String ATTENDEE_STATUS_attendeeStatusAttributes = "attendeeStatusAttributes";

    public const String TEAM_teamID = "teamID";

    public const String TEAM_teamName = "teamName";

    /// <summary>
    /// ownerID is also the column name held by REPOSITORY_ownerID and PUBLISHING_ownerID.
    /// </summary>
    public const String TEAM_ownerID = "ownerID";

    public const String TEAM_TO_MEMBER_teamID = "teamID";

    public const String TEAM_TO_MEMBER_memberID = "memberID";

    public const String TEAM_TO_MEMBER_memberPrivileges = "memberPrivileges";

    /// <summary>
    /// ROLE_teamID holds the same column name as TEAM_teamID and TEAM_TO_MEMBER_teamID.
    /// </summary>
    public const String ROLE_roleID = "roleID";

    public const String ROLE_teamID = "teamID";

    public const String ROLE_roleName = "roleName";

    public const String ROLE_TO_MEMBER_roleID = "roleID";

    public const String ROLE_TO_MEMBER_userID = "userID";

    public const String REPOSITORY_repositoryID = "repositoryID";

    public const String REPOSITORY_name = "name";

    public const String REPOSITORY_V3Name = "V3Name";

    public const String REPOSITORY_type = "type";

    public const String REPOSITORY_ownerID = "ownerID";

    public const String REPOSITORY_isActive = "isActive";

    public const String PUBLISHING_entityID = "entityID";

    public const String PUBLISHING_ownerID = "ownerID";

    /// <summary>
    /// isPublishedToAll and publishingType sit beside ownerID and entityID in each publishing row.
    /// </summary>
    public const String PUBLISHING_isPublishedToAll = "isPublishedToAll";

    public const String PUBLISHING_publishingType = "publishingType";

    public const String PUBLISHING_TO_PRINCIPAL_entityID = "entityID";

    public const String PUBLISHING_TO_PRINCIPAL_principalID = "principalID";
}

}

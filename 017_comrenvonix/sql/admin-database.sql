-- The admin server's database (Admin.getAdminDatabase, AD_Adapter "ADO/Provider=MariaDB;..."): the tables
-- that DatabaseInfoPersistor, the authentication provider and the audit log read and write, for MariaDB.
-- Ids are the text form of com.renvonix.utils.Guid; flags the admin SQL writes as '1'/'0' are BOOLEAN.
-- A user row that the admin inserts (insertUserSystemInfo) leaves userForwardingOptions out, which start-up reads as a number.
CREATE TABLE RenvonixServer_User (
  userID VARCHAR(64) PRIMARY KEY, userName VARCHAR(255) NOT NULL UNIQUE, userType INT, userPrivileges BIGINT,
  userForwardingOptions INT DEFAULT 0,
  Full_Name TEXT, Title TEXT, Company TEXT, Web_Site TEXT, Email TEXT, Address_1 TEXT, Address_2 TEXT, City TEXT,
  State_Province TEXT, Country_Region TEXT, Zip_Postal_Code TEXT, Business_Phone TEXT, Business_Fax TEXT,
  Mobile_Phone TEXT, Messenger_Signin TEXT,
  Full_Name_Attributes INT, Title_Attributes INT, Company_Attributes INT, Web_Site_Attributes INT,
  Email_Attributes INT, Address_1_Attributes INT, Address_2_Attributes INT, City_Attributes INT,
  State_Province_Attributes INT, Country_Region_Attributes INT, Zip_Postal_Code_Attributes INT,
  Business_Phone_Attributes INT, Business_Fax_Attributes INT, Mobile_Phone_Attributes INT,
  Messenger_Signin_Attributes INT);
CREATE TABLE RenvonixServer_User_To_Contact (userID VARCHAR(64), contactID VARCHAR(64));
CREATE TABLE RenvonixServer_User_To_BlockedContact (userID VARCHAR(64), blockedContactID VARCHAR(64));
CREATE TABLE RenvonixServer_User_To_AddedToContactUser (userID VARCHAR(64), addedToContactID VARCHAR(64));
CREATE TABLE RenvonixServer_AppointmentEvent (
  calendarEventID VARCHAR(64), attendeeUserID VARCHAR(64), appointmentType INT, eventAttributes INT,
  attendeeStatusAttributes INT, sender VARCHAR(64), message TEXT, subject TEXT, startTime BIGINT, endTime BIGINT,
  reminderMinutes INT, reminderAttributes INT, repositoryData TEXT, sessionType INT, allowCaching BOOLEAN,
  impersonationUserName VARCHAR(255), impersonationID VARCHAR(64), publishingID VARCHAR(64));
CREATE TABLE RenvonixServer_AppointmentAttendeeStatus (
  calendarEventID VARCHAR(64), attendeeUserID VARCHAR(64), organizerID VARCHAR(64), attendeeStatusAttributes INT);
CREATE TABLE RenvonixServer_Team (teamID VARCHAR(64) PRIMARY KEY, teamName VARCHAR(255), ownerID VARCHAR(64));
CREATE TABLE RenvonixServer_Team_To_Member (teamID VARCHAR(64), memberID VARCHAR(64), memberPrivileges INT);
CREATE TABLE RenvonixServer_Role (roleID VARCHAR(64) PRIMARY KEY, teamID VARCHAR(64), roleName VARCHAR(255));
CREATE TABLE RenvonixServer_Role_To_Member (roleID VARCHAR(64), userID VARCHAR(64));
CREATE TABLE RenvonixServer_Repository (
  repositoryID VARCHAR(64) PRIMARY KEY, name VARCHAR(255), V3Name VARCHAR(255), type INT, ownerID VARCHAR(64),
  isActive BOOLEAN);
CREATE TABLE RenvonixServer_Publishing (
  entityID VARCHAR(64) PRIMARY KEY, ownerID VARCHAR(64), isPublishedToAll BOOLEAN, publishingType INT);
CREATE TABLE RenvonixServer_Publishing_to_Principal (entityID VARCHAR(64), principalID VARCHAR(64));
-- The audit log, under the name that AD_AuditTable gives.
CREATE TABLE RenvonixServer_Audit (
  DateTime DATETIME, Action VARCHAR(255), LoggingUser VARCHAR(255), ServerAlias VARCHAR(255), Amount INT,
  Status BOOLEAN, Extra TEXT, InstanceID VARCHAR(64));

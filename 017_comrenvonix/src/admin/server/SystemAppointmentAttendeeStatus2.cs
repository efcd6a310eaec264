/*
 * Carries an appointment attendee's status between client and server, with the user reduced to a
 * Guid. The constructor taking an IPrincipalExchange turns the client AppointmentAttendeeStatus
 * user into that id, and toClient turns it back through the same interface. The attributes live in
 * the SystemCalendarObject base. For XML serialization the type is named
 * SystemAppointmentAttendeeStatus, and the id crosses through the UserID wrapper property.
 */
using System;
using System.Xml.Serialization;
using com.renvonix.admin.server;
using com.renvonix.utils;

namespace com.renvonix.admin.server
{
    /// <summary>
    /// AppointmentAttendeeStatus used between client and server.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlType("SystemAppointmentAttendeeStatus")]
    public class SystemAppointmentAttendeeStatus2 : SystemCalendarObject
    {
        private const long serialVersionUID = 4L;

        /// <summary>
        /// User id of appointment.
        /// </summary>
        private com.renvonix.utils.Guid userID;
        
		/// <exception cref="AdminException">
        /// </exception>
        /// <exception cref="UserNotFoundException">
        /// </exception>
        public SystemAppointmentAttendeeStatus2(IPrincipalExchange authenticator, AppointmentAttendeeStatus appointmentAttendeeStatus)
            : base(appointmentAttendeeStatus)
        {
            // A failed lookup surfaces as the documented AdminException or UserNotFoundException,
            // and the object is then not created.
            userID = authenticator.userToUserID(appointmentAttendeeStatus.getUser());
        }

        public SystemAppointmentAttendeeStatus2(com.renvonix.utils.Guid userID, int attrubutes)
            :base(attrubutes)
        {
            this.userID = userID;
        }

        /// <summary>
        /// Needed by XmlSerializer, which builds the object empty and then fills userID through the
        /// UserID setter. Until then userID is null, and Equals and GetHashCode need it set.
        /// </summary>
        public SystemAppointmentAttendeeStatus2()
        {
        }

        public virtual com.renvonix.utils.GuidXmlWrapper UserID
        {
            get
            {
                return new GuidXmlWrapper(this.userID);
            }
            set
            {
                this.userID = value.toWrappedObject();
            }
        }

        public override bool Equals(System.Object that)
        {
            SystemAppointmentAttendeeStatus2 systemAppointmentAttendeeStatus = null;
            if (that is com.renvonix.admin.server.SystemAppointmentAttendeeStatus2)
                systemAppointmentAttendeeStatus = (com.renvonix.admin.server.SystemAppointmentAttendeeStatus2)that;
            else
                return false;
            // Identity is the user id alone. Two statuses for the same user with different
            // attributes are equal, and GetHashCode hashes the same field to stay consistent.
            return systemAppointmentAttendeeStatus.userID.Equals(userID);
        }

        public override int GetHashCode()
        {
            return userID.GetHashCode();
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.utils.Guid getUserID()
        {
            return userID;
        }

        /// <summary>
        /// Convert from SystemAppointmentAttendeeStatus2 to AppointmentAttendeeStatus.
        /// </summary>
        /// <exception cref="com.renvonix.admin.AdminException">
        /// </exception>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual AppointmentAttendeeStatus toClient(IPrincipalExchange authenticator)
        {
            // Attributes pass through unchanged; only the user is resolved from the stored id.
            return new AppointmentAttendeeStatus(authenticator.userIDToUser(userID), getAttributes());
        }
    }
}

/*
 * Keeps a list of notifications and flags when its visible content changes. AddNotification
 * updates the entry whose identifier matches, or appends one with a heading built by
 * MapNotificationToString from type and identifier. RemoveNotification deletes an entry only when
 * type and identifier both match. IsDisplayed marks entries whose current detail has already been
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClientAppGUI
{
    class NotificationHandler
    {
        public enum NotificationType : int
        {
            UNKNOWN = 0,
            SERVER_CONNECTION,
            SERVER_CONFIG_ERROR,
            JOB_ERROR,
            JOB_CANCEL_ERROR,
            DATABASE_ERROR
        };

        public class Notification
        {
            /// <summary>
            /// Defaults to UNKNOWN with empty strings; LastModifiedTime stays at DateTime's default
            /// until AddNotification sets it.
            /// </summary>
            public Notification()
            {
                this.Type = NotificationType.UNKNOWN;
                this.Identifier = string.Empty;
                this.Heading = string.Empty;
                this.Detail = string.Empty;
                this.IsDisplayed = false;
            }
            public NotificationType Type { get; set; }
            public string Identifier { get; set; }
            public string Heading { get; set; }
            public string Detail { get; set; }
            public DateTime LastModifiedTime { get; set; }
            public bool IsDisplayed { get; set; }
        }

        /// <summary>
        /// Set true on each new entry, detail change or removal; nothing in this class sets it back
        /// to false.
        /// </summary>
        public bool bUpdateNotificationList { get; set; }
        public List<Notification> m_NotificationList;

        public NotificationHandler()
        {
            m_NotificationList = new List<Notification>();
            this.bUpdateNotificationList = false;
        }

        public void AddNotification(NotificationType type, string identifier, string detail)
        {
            lock (m_NotificationList)
            {
                // Matches on identifier alone, so a new type for a known identifier reuses that
                // entry rather than adding a second one.
                Notification existingNotification = m_NotificationList.FirstOrDefault(n => n.Identifier == identifier);
                if (existingNotification != null)
                {
                    // The heading depends on type, so it is rebuilt only when the type changes;
                    // e.g. re-adding "srv1" as JOB_ERROR turns "Connection to 'srv1' failed." into
                    // "Job failure.".
                    if (existingNotification.Type != type)
                    {
                        existingNotification.Type = type;
                        existingNotification.Heading = MapNotificationToString(type, identifier);
                    }
                    // string.Equals also copes with null details. The timestamp is refreshed on
                    // every call, but only a changed detail resets IsDisplayed and sets the flag;
                    // a type change with the same detail does neither.
                    bool bDetailChanged = !string.Equals(existingNotification.Detail, detail);
                    existingNotification.Detail = detail;
                    existingNotification.LastModifiedTime = DateTime.Now;

                    if (bDetailChanged)
                    {
                        existingNotification.IsDisplayed = false;
                        this.bUpdateNotificationList = true;
                    }
      
                }
                else
                {
                    string heading = MapNotificationToString(type, identifier);
                    m_NotificationList.Add(new Notification { Type = type, Identifier = identifier, Detail = detail, LastModifiedTime = DateTime.Now, IsDisplayed = false, Heading = heading });
                    this.bUpdateNotificationList = true;
                }
            }
        }

        public void RemoveNotification(NotificationType type, string identifier)
        {
            lock (m_NotificationList)
            {
                // Needs the entry's current type too; once AddNotification has changed an entry's
                // type, removing it with the old type finds nothing and leaves it in place.
                Notification existingNotification = m_NotificationList.FirstOrDefault(n => n.Type == type && n.Identifier == identifier);
                if (existingNotification != null)
                {
                    m_NotificationList.Remove(existingNotification);
                    this.bUpdateNotificationList = true;
                }
            }
        }

        /// <summary>
        /// Only the two server types embed the identifier in the text; UNKNOWN and any unlisted
        /// value fall back to the generic message.
        /// </summary>
        private string MapNotificationToString(NotificationType type, string identifier)
        {
            string sNotificationStr = string.Empty;
            switch (type)
            {
                case NotificationType.SERVER_CONNECTION:
                    sNotificationStr = "Connection to '" + identifier + "' failed.";
                    break;
                case NotificationType.SERVER_CONFIG_ERROR:
                    sNotificationStr = "Failed to query share configuration from '" + identifier + "'.";
                    break;
                case NotificationType.JOB_ERROR:
                    sNotificationStr = "Job failure.";
                    break;
                case NotificationType.JOB_CANCEL_ERROR:
                    sNotificationStr = "Failed to cancel job on server.";
                    break;
                case NotificationType.DATABASE_ERROR:
                    sNotificationStr = "Failed to get information from the database.";
                    break;
                case NotificationType.UNKNOWN:
                default:
                    sNotificationStr = "An error occurred.";
                    break;
            }
            return sNotificationStr;
        }
    }
}

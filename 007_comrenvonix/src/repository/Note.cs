/*
 * Holds one note with its author, subject, text, date and numeric id. The three-argument
 * constructor stamps the current date and uses the current time in milliseconds as the id. The
 * five-argument one restores all values as given.
 */
using System;

namespace com.renvonix.repository
{
	using com.renvonix.admin;

    [Serializable]
    public class Note
	{
		public const long serialVersionUID = 8853300773694591233L;

		private String author;
		private java.util.Date date;
		private String subject;
		private String note;
		private long id;

		public Note(String author, String subject, String note)
		{
			this.author = author;
            date = new java.util.Date();
			this.subject = subject;
			this.note = note;
            // Two notes created in the same millisecond share an id, and NoteHistory.deleteNote
            // removes whichever comes first.
            id = java.lang.System.currentTimeMillis();
		}

		public Note(String author, String subject, String note, java.util.Date date, long id)
		{
			this.author = author;
			this.date = date;
			this.subject = subject;
			this.note = note;
			this.id = id;
		}

		public virtual String getAuthor()
		{
			return author;
		}

		public virtual java.util.Date getDate()
		{
			return date;
		}

		public virtual long getID()
		{
			return id;
		}

		public virtual String getNote()
		{
			return note;
		}

		public virtual String getSubject()
		{
			return subject;
		}
	}
}

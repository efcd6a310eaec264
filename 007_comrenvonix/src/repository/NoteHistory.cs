/*
 * Keeps notes in a list in the order they were added. addNote takes the author from the user
 * context's user, and deleteNote removes the first note with a matching id or throws
 * RepositoryException when none matches.
 */
using System;

namespace com.renvonix.repository
{
	using com.fenvovio.jgl;
	using com.renvonix.admin;
    [Serializable]
    public class NoteHistory
	{
		private SList noteList;
        public NoteHistory()
		{
			noteList = new SList();
		}
       
		public virtual Note addNote(UserContext userContext, String subject, String note)
		{
			Note newNote = new Note(userContext.getUser().ToString(), subject, note);
			noteList.add(newNote);
			return newNote;
		}

		public virtual void deleteNote(long id)
		{
			for (SListIterator it = noteList.begin(); !it.atEnd(); it.advance())
			{
				Note note = (Note) it.get();
				if (note.getID() == id)
				{
					noteList.remove(it.index());
					return;
				}
			}
			throw new RepositoryException("ERR_REPO_COULD_NOT_FIND_NOTE", true);
		}

		public virtual java.util.Enumeration getNoteHistory()
		{
			return noteList.elements();
		}

		public virtual int getSize()
		{
			return noteList.size();
		}
    }
}

/*
 * Exception for a failed checkout that can carry a list of repository references. The list is
 * created empty on the first add or read, so getReferences never returns null.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.repository {

	public class UnableToCheckoutException : RepositoryUserException {

		
		public UnableToCheckoutException() : base("DOM_UNABLE_TO_CHECKOUT", true) {
		}

        public UnableToCheckoutException(System.String message) : base(message, false) {
		}
		
        public UnableToCheckoutException(System.String resourceID, Object postitionalArgument) : base(resourceID, postitionalArgument) {
        }
		
		
		public virtual void  addReference(RepositoryReference reference) {
			if (references == null)
				references = new SList();
			
			references.add(reference);
		}
		
		public virtual Sequence getReferences() {
			if (references == null)
				references = new SList();
			
			return references;
		}
		
		/// <summary>
		/// Replaces the whole list; a null stored here becomes a new empty list on the next add or
		/// get.
		/// </summary>
		public virtual void  setReferences(Sequence listOfRepositoryReferences) {
			references = listOfRepositoryReferences;
		}
		
		private Sequence references;
	}
}

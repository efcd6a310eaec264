/*
 * Represents an account name as an optional domain plus a lower-cased user name, which it parses
 * from and prints as the domain\name form. Equals compares both parts, and a missing domain
 * matches only another missing domain. GetHashCode uses the name alone, so equal users always hash
 * alike. The static validateUserName rejects blank names, names made only of spaces and periods,
 * and names holding any forbidden character, by throwing InvalidUserNameException.
 */
using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
    [Serializable()]
    public class User    {
	    /// <summary>The list of characters that aren't allowed in user names.</summary>
	    public static readonly char[] invalidUserNameCharacters = new char[] { '\\', '/', '[', ']', ':', '|', '<', '>', '+', '=', ';', ',', '?', '*' };

	    /// <summary>A contsant for all of the invalid characters.</summary>
	    public const System.String invalidUserNameCharactersDisplay = "\\ / [ ] : | < > + = ; , ? *";

	    /// <summary>
	    /// A shared guest with no domain, so it equals any domainless User built from "guest" in
	    /// any letter case.
	    /// </summary>
	    public static readonly User GUEST = new User(null, "guest");

	    /// <summary>The maximum length of a user name.</summary>
	    public const int MAX_USER_NAME_LENGTH = 256;
	    
	    //------- declares and initializations --------#
	    
	    // constants ///////////////////////////////////
	    
	    /// <summary>the Java-related serializable ID of this class</summary>
	    private const long serialVersionUID = 6543600051501813652L;

        /// <summary>
        /// Null when no domain was given, and kept exactly as supplied; only the user name is
        /// lower-cased.
        /// </summary>
        private System.String domainName;
	    private System.String userName;

        //======== constructor(s) =================================================

	    public User(System.String domainName, System.String userName) {
		    // The domain is stored as given, null included, while a null userName fails at the
		    // ToLower call below.
		    this.domainName = domainName;
		    // Both constructors lower-case the name, so two Users built from the same text match
		    // in Equals.
		    this.userName = userName.ToLower();
	    }

	    /**
	     * @throws java.lang.NullPointerException if fullName is null
	     */
	    public User(System.String fullName) {
		    // Splits at the last backslash, so "A\B\Carol" gives domain "A\B" and name "carol"; a
		    // null fullName fails here.
		    int dSlashPosition = fullName.LastIndexOf('\\');
		    if (dSlashPosition == -1) {
			    userName = fullName.ToLower();
		    }
		    else {
		 	    // Everything before the backslash becomes the domain with its case kept:
		 	    // "CORP\Alice" gives "CORP" and "alice".
		 	    domainName = fullName.Substring(0, (dSlashPosition) - (0));
			    userName = fullName.Substring(dSlashPosition + 1, (fullName.Length) - (dSlashPosition + 1)).ToLower();
		    }
	    }

        //======== methods ========================================================

	    public override bool Equals(System.Object @object) {
		    bool equals;
		    if (!(@object is User)) {
			    equals = false;
		    }
		    else {
			    User user = (User)@object;
			    // If either side lacks a domain, == on the strings is true only when both are
			    // null, so "CORP\alice" and "alice" are not equal.
			    if (domainName == null || user.domainName == null) {
				    equals = domainName == user.domainName
						     && StringImpl.equals(userName, user.userName);
			    }
			    else {
				    equals = StringImpl.equals(domainName, user.domainName)
						     && StringImpl.equals(userName, user.userName);
			    }
		    }
		    return equals;
	    }

	    public virtual System.String getDomainName() {
		    System.String result = domainName;
		     return result;
	    }

	    public virtual System.String getUserName() {
		    System.String result = userName;
		     return result;
	    }

	    /// <summary>
	    /// Users differing only in domain share a hash code, which still agrees with Equals.
	    /// </summary>
	    public override int GetHashCode() {
		    int result = StringImpl.hashCode(userName.ToLower());
		     return result;
	    }

	    public override System.String ToString() {
		    System.String result = (domainName != null) ? new System.Text.StringBuilder().Append(domainName).Append('\\').Append(userName).ToString() : userName;
		     return result;
	    }

	    /// <exception cref="InvalidUserNameException">
	    /// </exception>
	    public static void  validateUserName(System.String userName) {
		    validateUserName(userName, true);
	    }
	    /// <exception cref="InvalidUserNameException">
	    /// </exception>
	    public static void  validateUserName(System.String userName, bool checkSpacesAndPeriods) {
		    // A null name returns without error.
		    if (userName == null) {
			    return ;
		    }
		    // Because the name is trimmed first, a whitespace-only name counts as empty and the
		    // exception carries the trimmed text.
		    userName = userName.Trim();
		    if (userName.Length <= 0) {
			    throw new InvalidUserNameException(userName);
		    }
		    // When enabled, this rejects names such as "..." or ". ."; with false, "..." passes
		    // every check here.
		    if (checkSpacesAndPeriods) {
			    {
				    bool allSpacesAndPeriods = true;
				    for (int i = 0; i < userName.Length; i++) {
					    char c = userName[i];
					    
					    if (c != '.' && c != ' ') {
						    allSpacesAndPeriods = false;
						    break;
					    }
				    }
				    if (allSpacesAndPeriods) {
					    throw new InvalidUserNameException(userName);
				    }
			    }
		    }
		    
		    // A forbidden character anywhere fails, so "a/b" throws on '/'.
		    for (int i = 0; i < invalidUserNameCharacters.Length; i++) {
			    char c = invalidUserNameCharacters[i];
			    
			    if (userName.IndexOf(c) >= 0) {
				    throw new InvalidUserNameException(userName);
			    }
		    }
	    }

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
    }
}

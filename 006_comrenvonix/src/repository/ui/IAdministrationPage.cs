/*
 * Defines what an administration page must offer: change tracking through note, check, commit and
 * discard, a StandardPage hookup, and a check on access by users who do not own the repository. It
 * also shares the page size, control spacing and a predicate that orders principals for sorting.
 * The predicate places Everyone first and BoundUser entries next, sorted by shortest string. Plain
 * strings and Role entries follow, mixed together by ordinal name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

using com.ms.win32;
using Microsoft.Win32;

using com.renvonix.admin;
using com.renvonix.admin.ui;
using com.renvonix.net;
using com.renvonix.utils; 
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.fenvovio.jgl;

namespace com.renvonix.repository.ui
{
	using BinaryPredicate = com.fenvovio.jgl.BinaryPredicate;
	using BoundUser = com.renvonix.admin.BoundUser;
	using Role = com.renvonix.admin.Role;
	using Everyone = com.renvonix.admin.ui.Everyone;
	

    /// <summary> The interface for AdministrationPage.
	/// Declaring public final variables here ensures they will be duplicated (compiled in separately) for each classes called
	/// by the Microsoft JVM since interfaces are currently not initialized by MS.
	/// The interface allows seamless switching between the new (Standard and Localizable) C# widgets
	/// and the legacy Java widgets.
	/// </summary>
    public interface IAdministrationPage
    {

        /// <summary>
        /// A single shared instance, created when the interface's static fields initialize.
        /// </summary>
        static readonly BinaryPredicate principalSortPredicate = new PrincipalSortPredicate();
        const int PAGE_WIDTH = 466;
        const int PAGE_HEIGHT = 331;
        const int CONTROL_SPACING = 8;
        public class PrincipalSortPredicate : BinaryPredicate
        {
            /// <summary>
            /// Returns true when left sorts before right or ties with it. On CompareOrdinal, "&lt;
            /// 1" means the same as "&lt;= 0", so equal names give true.
            /// </summary>
            public virtual bool execute(object left, object right)
            {

                bool result;
                // Any left Everyone returns true, even when right is also Everyone.
                if (left is Everyone)
                {
                    result = true;
                }
                else if (left is BoundUser)
                {
                    // A BoundUser comes after Everyone and before every string or Role.
                    if (right is Everyone)
                        result = false;
                    else if (!(right is BoundUser))
                        result = true;
                    else
                    {
                        BoundUser leftUser = (BoundUser)left;
                        BoundUser rightUser = (BoundUser)right;
                        // For shortest strings "amy" and "bob", CompareOrdinal is negative, so the
                        // result is true. With the two swapped it is positive, and the result is
                        // false.
                        result = (string.CompareOrdinal(leftUser.toShortestString(), rightUser.toShortestString()) < 1) ? true : false;
                    }
                }
                else if (left is System.String)
                {
                    // A string comes after Everyone and after every BoundUser.
                    if (right is Everyone)
                    {
                        result = false;
                    }
                    else if (right is BoundUser)
                    {
                        result = false;
                    }
                    else if (right is Role)
                    {
                        string leftString = System.Convert.ToString(left);
                        Role rightRole = (Role)right;
                        // The string is compared with the role's teamName. A tie gives true, so
                        // the string sorts first.
                        result = (string.CompareOrdinal(leftString, rightRole.teamName) <= 0) ? true : false;
                    }
                    else
                    {
                        string leftString = System.Convert.ToString(left);
                        string rightString = System.Convert.ToString(right);
                        result = (string.CompareOrdinal(leftString, rightString) < 1) ? true : false;
                    }
                }
                else if (right is Everyone)
                {
                    result = false;
                }
                else if (right is BoundUser)
                {
                    result = false;
                }
                else if (right is System.String)
                {
                    Role leftRole = (Role)left;
                    string rightString = System.Convert.ToString(right);
                    // The strict "< 0" makes a Role whose teamName equals the string return false,
                    // which keeps the string ahead on a tie.
                    result = (string.CompareOrdinal(leftRole.teamName, rightString) < 0) ? true : false;
                }
                else
                {
                    Role leftRole = (Role)left;
                    Role rightRole = (Role)right;
                    // Two Roles are compared by ToString, not by teamName.
                    result = (string.CompareOrdinal(leftRole.ToString(), rightRole.ToString()) < 1) ? true : false;
                }

                return result;
            }
        }

        bool hasChanges();
        bool isNonRepositoryOwnerAccessible();
        void noteChanges();
        void setAdminPage(StandardPage page);
        void discardChanges();
        void commitChanges();
    }
}

using System;
using com.fenvovio.jgl;
using com.renvonix.admin;

namespace com.renvonix.repository.app
{
    /// <summary>
    /// Plain holder for the choices made in the advanced security dialog; it keeps the values only
    /// and checks none of them.
    /// </summary>
    public class AdvancedSecurityMediator : System.Object
    {
        public virtual bool getApplyRecursively()
        {
            
            return this.applyRecursive;
        }
        
        /// <summary>
        ///  Returns the state of the "apply to existing"
        ///  checkbox.
        /// </summary>
        public virtual bool getApplyToExistingItems()
        {
            return this.applyToExistingItems;
        }

        /// <summary>
        ///  Returns the checked state of the
        ///  simple/overwrite option.
        /// </summary>
        public virtual bool getCanEditPermissions()
        {
            
            return this.canEditPermissions;
        }
        
        /// <summary>
        ///  Gets the combineChanges attribute of the
        ///  AdvancedSecurityMediator object
        /// </summary>
        public virtual bool getCombineChanges()
        {
            
            return this.combineChanges;
        }
        
        /// <summary>
        ///  Gets the isAdmin attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <returns> The isAdmin value </returns>
        public virtual bool getIsAdmin()
        {
            return this.isAdmin;
        }
        
        /// <summary>
        ///  Returns the state of the "notification"
        ///  radio option.
        /// </summary>
        public virtual bool getNotificationRadioCheckState()
        {
            return this.isNotificationRadioChecked;
        }

        /// <summary>
        ///  Returns the state of the "permission"
        ///  radio option.
        /// </summary>
        public virtual bool getPermissionRadioCheckState()
        {
            return this.isPermissionRadioChecked;
        }
        
        /// <summary>
        ///  Gets the principals attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <returns> The principals value </returns>
        public virtual Sequence getPrincipals()
        {
            return this.principals;
        }

        /// <summary>
        ///  Gets the secureObjectPolicy attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <returns> The secureObjectPolicy value </returns>
        public virtual SecureObjectPolicy getSecureObjectPolicy()
        {
            return this.policy;
        }
        
        /// <summary>
        ///  Gets the selectedPrincipal attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <returns> The selectedPrincipal value </returns>
        public virtual System.Object getSelectedPrincipal()
        {
            return this.selectedPrincipal;
        }

        /// <summary>
        /// Reports the dirty flag that callers raise with setHasChanges; nothing in this class sets
        /// it on its own.
        /// </summary>
        public virtual bool hasChanges()
        {
            
            // The flag stays false until a caller sets it, so a new mediator reports no changes.
            return this.changed;
        }

        public virtual void setApplyRecursively( bool applyRecursive )
        {
            this.applyRecursive = applyRecursive;
        }
        
        /// <summary>
        ///  Sets the state of the "apply to existing"
        ///  checkbox.
        /// </summary>
        /// <param name="applyToExistingItems"> the checked state </param>
        public virtual void setApplyToExistingItems( bool applyToExistingItems )
        {
            this.applyToExistingItems = applyToExistingItems;
        }
        
        /// <summary>
        ///  Sets the checked state of the
        ///  simple/overwrite option.
        /// </summary>
        /// <param name="canEditPermissions"> the checked state </param>
        public virtual void setCanEditPermissions( bool canEditPermissions )
        {
            this.canEditPermissions = canEditPermissions;
        }
        
        /// <summary>
        ///  Sets the combineChanges attribute of the
        ///  AdvancedSecurityMediator object
        /// </summary>
        /// <param name="combineChanges"> The new combineChanges value </param>
        public virtual void setCombineChanges( bool combineChanges )
        {
            this.combineChanges = combineChanges;
        
        }
        
        /// <summary>
        ///  Sets the hasChanges attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <param name="hasChanges"> The new hasChanges value </param>
        public virtual void setHasChanges( bool hasChanges )
        {
            this.changed = hasChanges;
        }
        
        /// <summary>
        ///  Sets the isAdmin attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <param name="isAdmin"> The new isAdmin value </param>
        public virtual void setIsAdmin( bool isAdmin )
        {
            
            this.isAdmin = isAdmin;
        }
        
        /// <summary>
        ///  Sets the principals attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <param name="principals"> The new principals value </param>
        public virtual void setPrincipals( Sequence principals )
        {
            // The sequence is stored as given, so later changes made through the caller's
            // reference show up here too.
            this.principals = principals;
        }

        /// <summary>
        ///  Sets the secureObjectPolicy attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <param name="policy"> The new secureObjectPolicy value </param>
        public virtual void setSecureObjectPolicy( SecureObjectPolicy policy )
        {
            this.policy = policy;
        }
        
        /// <summary>
        ///  Sets the selectedPrincipal attribute of the AdvancedSecurityMediator
        ///  object
        /// </summary>
        /// <param name="selectedPrincipal"> The new selectedPrincipal value </param>
        public virtual void setSelectedPrincipal( System.Object selectedPrincipal )
        {
            // Any object may be stored; null means no principal is selected.
            this.selectedPrincipal = selectedPrincipal;
        }
        
        /// <summary>
        ///  Sets the state of the "notification"
        ///  radio option.
        /// </summary>
        /// <param name="checkState"> the checked state </param>
        public virtual void setNotificationRadioCheckState( bool checkState )
        {
            this.isNotificationRadioChecked = checkState;
        }

        /// <summary>
        ///  Sets the state of the "permission"
        ///  radio option.
        /// </summary>
        /// <param name="checkState"> the checked state </param>
        public virtual void setPermissionRadioCheckState( bool checkState )
        {
            this.isPermissionRadioChecked = checkState;
        }
        /// <summary>
        /// All fields start at their defaults: false for flags and null for the policy, the
        /// principals and the selection.
        /// </summary>
        private SecureObjectPolicy policy;
        private bool applyToExistingItems;
        private bool applyRecursive;
        private bool combineChanges;
        private bool canEditPermissions;
        private bool changed;
        private Sequence principals;
        private System.Object selectedPrincipal;
        private bool isAdmin;
        private bool isPermissionRadioChecked;
        private bool isNotificationRadioChecked;
    }
}

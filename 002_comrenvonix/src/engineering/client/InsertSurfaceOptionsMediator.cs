/*
 * Keeps the insert-surface settings in a profile and in an InsertSurfaceOperationOptions object,
 * and moves them between the two. The constructor loads the profile held by the base mediator into
 * its own options object and dialog flag. Callers edit that object through
 * getInsertSurfaceOptions, and commitPendingChanges writes every value back under the keys
 * declared below before handing on to the base commit. The static helpers do the same read and
 * write for any profile, so code without a mediator can build options from a profile or store
 * them. setDefaults seeds a profile with the same values the readers fall back to when a key is
 * absent.
 */
using static com.renvonix.constraint.IConstraintTypesUV;
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.repository.client;
using com.renvonix.addon;

using java.io;
namespace com.renvonix.engineering.client
{
	/// <summary>Profile mediator for the insert surface options.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
	public class InsertSurfaceOptionsMediator : ProfileMediator
	{		
		/// <summary>
		/// This name is passed to the base constructor, and the other constants are keys for values
		/// inside that profile; stored values are found only by these exact strings, spelling
		/// included.
		/// </summary>
		public const System.String INTEROPERABILITY_OPTIONS_PROFILE_KEY = "InsertSurfaces";
		public const System.String INTEROPERABILITY_HEAL_SURFACE = "Heal Surfaces";
		public const System.String INTEROPERABILITY_STITCH_SURFACE = "Stitch Surfaces Option";
		public const System.String INTEROPERABILITY_TOLERANT_SURFACE = "Make Tolerant Surfaces";
		public const System.String INTEROPERABILITY_OVERIDE_UNITS_SURFACE = "Overide Surface Units";
		public const System.String INTEROPERABILITY_OVERIDE_UNITS_VALUE_SURFACE = "Overide Surface Units Value";
		public const System.String INTEROPERABILITY_SHOW_INSERT_OPTIONS = "Show Insert Options Dialog";

		/// <summary>
		/// Working copy edited by callers; it reaches the profile only when commitPendingChanges
		/// runs.
		/// </summary>
		private InsertSurfaceOperationOptions insertSurfaceOptions;
		private bool showInsertSurfaceOptionsDialog;

		/// <summary>
		/// Only ever set to true, and never cleared by the code in this class.
		/// </summary>
		private bool changed;

		/// <summary>Constructor.
		/// </summary>
		public InsertSurfaceOptionsMediator(): 
			base(INTEROPERABILITY_OPTIONS_PROFILE_KEY)
		{
			// The options object must exist before initializeMediatorVariables fills it from the
			// profile.
			insertSurfaceOptions = new InsertSurfaceOperationOptions();
			showInsertSurfaceOptionsDialog = true;
			changed = false;
			this.initializeMediatorVariables();
		}

		/// <summary>
		/// initializeMediatorVariables()
		/// </summary>
		private void initializeMediatorVariables()
		{
			// The profile is the base mediator's value; a missing show key reads as null and falls
			// back to true, matching setDefaults.
			java.lang.Boolean tempBool = (java.lang.Boolean)((com.renvonix.utils.Profile)this.getValue()).getValue(INTEROPERABILITY_SHOW_INSERT_OPTIONS);
			this.showInsertSurfaceOptionsDialog = (tempBool == null)?true:tempBool.booleanValue();

			// Fills the mediator's own options object in place, so a later getInsertSurfaceOptions
			// returns these loaded values.
			initializeInsertOptions(this.insertSurfaceOptions, (Profile)this.getValue());	



		}


		/// <summary>
		/// set the interoperability profile defaults.
		/// </summary>
		public static void setDefaults(com.renvonix.utils.Profile profile)
		{
			// Overwrites any existing values for these keys; stitch and the units code are stored
			// as integers and the rest as booleans, the types the readers cast back to.
			profile.setValue(INTEROPERABILITY_SHOW_INSERT_OPTIONS, new java.lang.Boolean(true));	
			profile.setValue(INTEROPERABILITY_HEAL_SURFACE, new java.lang.Boolean(false));
			profile.setValue(INTEROPERABILITY_STITCH_SURFACE, new java.lang.Integer(0));
			profile.setValue(INTEROPERABILITY_TOLERANT_SURFACE, new java.lang.Boolean(false));
			profile.setValue(INTEROPERABILITY_OVERIDE_UNITS_SURFACE, new java.lang.Boolean(false));
			profile.setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE_SURFACE,  new java.lang.Integer(2));

		}

		/// <summary>
		/// hasChanged()
		/// </summary>
		public override bool hasChanged()
		{
			return this.changed;
		}

		/// <summary>
		/// setChanged()
		/// </summary>
		public override void setChanged()
		{
			this.changed = true;
		}

		/// <summary>
		/// getInsertSurfaceOptions()
		/// </summary>
		public virtual InsertSurfaceOperationOptions getInsertSurfaceOptions()
		{
			return this.insertSurfaceOptions;
		}

		/// <summary>
		/// getShowInsertSurfaceOptionsDialog()
		/// </summary>
		public virtual bool getShowInsertSurfaceOptionsDialog()
		{
			return this.showInsertSurfaceOptionsDialog;
		}

		/// <summary>
		/// setShowInsertSurfaceOptionsDialog
		/// </summary>
		public virtual void setShowInsertSurfaceOptionsDialog(bool value)
		{
			this.showInsertSurfaceOptionsDialog = value;
		}
	
		/// <summary>commitPendingChanges: Commit the changes.
		/// </summary>
		[JavaFlags(4)]
		public override void  commitPendingChanges()
		{
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_SHOW_INSERT_OPTIONS, new java.lang.Boolean(this.showInsertSurfaceOptionsDialog));        
	
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_HEAL_SURFACE, new java.lang.Boolean(this.insertSurfaceOptions.getHealOnInsert()));
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_STITCH_SURFACE, new java.lang.Integer(this.insertSurfaceOptions.getStitchOnInsert()));
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_TOLERANT_SURFACE, new java.lang.Boolean(this.insertSurfaceOptions.getMakeTolerantOnInsert()));
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_OVERIDE_UNITS_SURFACE, new java.lang.Boolean(this.insertSurfaceOptions.getOverrideUnits()));			
			((com.renvonix.utils.Profile)this.getValue()).setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE_SURFACE,  new java.lang.Integer(this.insertSurfaceOptions.getOverrideUnitsCode()));					

			
			// Profile values are set first, so by the time the base commit and noteChanges run the
			// profile already holds every new setting.
			base.commitPendingChanges();
			this.noteChanges();
		}


		/// <summary>newInstanceInsertSurfaceOptions
		/// </summary>
		public static InsertSurfaceOperationOptions newInstanceInsertSurfaceOptions(com.renvonix.utils.Profile targetProfile)
		{
			// Builds a separate options object; with a null profile it keeps heal, tolerant and
			// units override off and units code 2, with stitch and the show flag as the
			// constructor left them.
			InsertSurfaceOperationOptions retValue = new InsertSurfaceOperationOptions();
			initializeInsertOptions(retValue, targetProfile);
		
			return retValue;
		}


		/// <summary>newInstanceInsertSurfaceOptions
		/// </summary>
		public virtual InsertSurfaceOperationOptions newInstanceInsertSurfaceOptions()
		{
			// Unlike getInsertSurfaceOptions, returns a new object read from the stored profile,
			// so it reflects what the profile holds and not uncommitted edits to the working copy.
			InsertSurfaceOperationOptions retValue = new InsertSurfaceOperationOptions();
			initializeInsertOptions(retValue, (com.renvonix.utils.Profile)this.getValue());

			return retValue;
		}


		/// <summary>
		/// Resets four fields to their off state first, so values from an earlier load do not
		/// survive when a key is missing. Example: a profile holding heal true and no stitch key
		/// gives heal true, stitch 0, tolerant false, units override false, units code 2.
		/// </summary>
		public static void initializeInsertOptions(InsertSurfaceOperationOptions targetInsertOptions, com.renvonix.utils.Profile targetProfile)
		{

			// default to disabled and then p/u from the profile (possibly override)
			targetInsertOptions.setHealOnInsert(false);
			targetInsertOptions.setMakeTolerantOnInsert(false);
			targetInsertOptions.setOverrideUnits(false);
			targetInsertOptions.setOverrideUnitsCode(2);

			// Returning here skips the stitch reset below, so with a null profile the stitch value
			// and the show flag keep whatever the target already held.
			if ( targetProfile == null ) return;

			java.lang.Boolean tempBool;
			java.lang.Integer tempInt;

			// Each cast expects the type setDefaults stored; a value of another type under the key
			// makes the cast throw an InvalidCastException.
			tempBool = (java.lang.Boolean)targetProfile.getValue(INTEROPERABILITY_SHOW_INSERT_OPTIONS);
			// The show flag is copied only when present and, unlike the four fields above, was not
			// reset first.
			if ( tempBool != null ) { targetInsertOptions.setShowOptionsOnInsert(tempBool.booleanValue()); }

			tempBool = (java.lang.Boolean)targetProfile.getValue(INTEROPERABILITY_HEAL_SURFACE);
			if ( tempBool != null ) { targetInsertOptions.setHealOnInsert(tempBool.booleanValue()); }

			tempBool = (java.lang.Boolean)targetProfile.getValue(INTEROPERABILITY_TOLERANT_SURFACE);
			if ( tempBool != null ) { targetInsertOptions.setMakeTolerantOnInsert(tempBool.booleanValue()); }

			tempBool = (java.lang.Boolean)targetProfile.getValue(INTEROPERABILITY_OVERIDE_UNITS_SURFACE);
			if ( tempBool != null ) { targetInsertOptions.setOverrideUnits(tempBool.booleanValue()); }

			tempInt = (java.lang.Integer)targetProfile.getValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE_SURFACE);
			if ( tempInt != null ) { targetInsertOptions.setOverrideUnitsCode(tempInt.intValue()); }
			
			tempInt = (java.lang.Integer)targetProfile.getValue(INTEROPERABILITY_STITCH_SURFACE);
			if ( tempInt != null ) { targetInsertOptions.setStitchOnInsert(tempInt.intValue()); }
			else { targetInsertOptions.setStitchOnInsert(0); }
		}

		/// <summary>
		/// Writes a dialog flag and, optionally, an options object to any profile; it touches no
		/// mediator working copy and calls no noteChanges.
		/// </summary>
		public static void updateInteroperabilityOptions(bool targetShowInsertOptionsDialog
			, bool applyInsertSurfaceOptions
			, InsertSurfaceOperationOptions targetInsertOptions
			, com.renvonix.utils.Profile targetProfile)
		{
			// A null profile makes the whole call a no-op.
			if ( targetProfile == null ) return;

			// The show flag is written on every call, regardless of applyInsertSurfaceOptions.
			targetProfile.setValue(INTEROPERABILITY_SHOW_INSERT_OPTIONS, new java.lang.Boolean(targetShowInsertOptionsDialog));        

			// When false, targetInsertOptions is never read, so it may be null in that case.
			if ( applyInsertSurfaceOptions )
			{
				targetProfile.setValue(INTEROPERABILITY_HEAL_SURFACE, new java.lang.Boolean(targetInsertOptions.getHealOnInsert()));
				targetProfile.setValue(INTEROPERABILITY_STITCH_SURFACE, new java.lang.Integer(targetInsertOptions.getStitchOnInsert()));
				targetProfile.setValue(INTEROPERABILITY_TOLERANT_SURFACE, new java.lang.Boolean(targetInsertOptions.getMakeTolerantOnInsert()));
				targetProfile.setValue(INTEROPERABILITY_OVERIDE_UNITS_SURFACE, new java.lang.Boolean(targetInsertOptions.getOverrideUnits()));			
				targetProfile.setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE_SURFACE,  new java.lang.Integer(targetInsertOptions.getOverrideUnitsCode()));					
			}
		}
		
	}
}

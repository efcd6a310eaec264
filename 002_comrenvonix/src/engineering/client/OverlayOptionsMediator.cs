/*
 * Holds two overlay switches backed by the "Overlay" profile. The constructor loads them, the
 * setters mark the mediator as changed, and commitPendingChanges writes both back, clears the flag
 * and notifies.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.client;
using java.lang;
namespace com.renvonix.engineering.client
{
	public class OverlayOptionsMediator : ProfileMediator
	{
		public const string OVERLAY_OPTIONS_PROFILE_KEY = "Overlay";
		public const string OVERLAY_SHOW_FULL = "Show full overlay";
		public const string OVERLAY_SHOW_SKETCH_OVERLAY = "Show sketch overlay";
		
		[JavaFlags(4)]
		public bool settingsChanged;
		private bool showFullOverlay;
		private bool showSketchOverlay;
		
		public OverlayOptionsMediator():base(OVERLAY_OPTIONS_PROFILE_KEY)
		{
			// The true values are replaced by initializeMediatorVariables straight after, unless
			// the profile lacks the key.
			this.settingsChanged = false;
			this.showFullOverlay = true;
			this.showSketchOverlay = true;
			initializeMediatorVariables();
		}
		
		public static void setDefaults(Profile profile) {
			profile.setValue(OVERLAY_SHOW_FULL, true);
			profile.setValue(OVERLAY_SHOW_SKETCH_OVERLAY, true);
		}
		
		public virtual bool getShowFullOverlay ()
		{
			bool b = this.showFullOverlay;
			return (b);
		}
		public virtual bool getShowSketchOverlay ()
		{
			bool b = this.showSketchOverlay;
			return (b);
		}
		public virtual void setShowFullOverlay (bool showFullOverlay)
		{
			this.showFullOverlay = showFullOverlay;
			this.settingsChanged = true;
		}
		public virtual void setShowSketchOverlay (bool showSketchOverlay)
		{
			this.showSketchOverlay = showSketchOverlay;
			this.settingsChanged = true;
		}
		
		/// <summary>
		/// Reports only setter calls made since the last commit, not whether the values differ from
		/// the profile.
		/// </summary>
		public override bool hasChanged()
		{
			bool b = this.settingsChanged;
			return b;
		}
		
		[JavaFlags(4)]
		public override void commitPendingChanges()
		{
			java.lang.Boolean val = new java.lang.Boolean(showFullOverlay);
			((Profile) this.getValue()).setValue(OVERLAY_SHOW_FULL, val);
			
			java.lang.Boolean val1 = new java.lang.Boolean(showSketchOverlay);
			((Profile) this.getValue()).setValue(OVERLAY_SHOW_SKETCH_OVERLAY, val1);
			
			// The values are written before the base commit runs; the flag is cleared only
			// afterwards.
			base.commitPendingChanges();
			this.settingsChanged = false;
			this.noteChanges();
		}
		
		[JavaFlags(4)]
		public virtual void initializeMediatorVariables ()
		{
			java.lang.Boolean b = (java.lang.Boolean) ((Profile) this.getValue()).getValue(OVERLAY_SHOW_FULL);
			// A missing profile entry counts as true, the same as setDefaults.
			this.showFullOverlay = b != null ? b.booleanValue() : true;
			java.lang.Boolean b1 = (java.lang.Boolean) ((Profile) this.getValue()).getValue(OVERLAY_SHOW_SKETCH_OVERLAY);
			this.showSketchOverlay = b1 != null ? b1.booleanValue() : true;
		}
	}
}

/*
 * Keeps the grid settings (U, V and W spacing, visibility, snap-to-grid) for one of two modes,
 * drawing or not, which is chosen once at construction. It moves these settings between in-memory
 * fields and the profile that getValue() returns. The constructor loads the active mode's values
 * from that profile through initializeMediatorVariables. After that, getters and setters work only
 * on fields, and setters raise optionsChanged. commitPendingChanges writes the active mode's
 * fields back under their keys and then hands on to the base class; because the two modes use
 * separate keys, one profile can hold both sets.
 */
using static com.renvonix.constraint.IConstraintTypesUV;
namespace com.renvonix.engineering.client {
	
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using Double = java.lang.Double;
	using Boolean = java.lang.Boolean;
	using com.renvonix.utils;
	using System;
	
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
	public class GridOptionsMediator : com.renvonix.client.ProfileMediator {
		public const System.String GRID_OPTIONS_PROFILE_KEY = "Grid";
		public const System.String GRID_SIZE_USPACING = "USpacing";
		public const System.String GRID_SIZE_VSPACING = "VSpacing";
		public const System.String GRID_SIZE_WSPACING = "WSpacing";
		public const System.String GRID_IS_VISIBLE = "visible";
		public const System.String GRID_SNAP = "snap to grid";
		public const System.String DWG_GRID_SIZE_USPACING = "DWG USpacing";
		public const System.String DWG_GRID_SIZE_VSPACING = "DWG VSpacing";
		public const System.String DWG_GRID_IS_VISIBLE = "DWG visible";
		public const System.String DWG_GRID_SNAP = "DWG snap to grid";
		/// <summary>
		/// Set by every setter call that passes the range check (the visibility and snap setters
		/// always set it) and reported by hasChanged; nothing in this class clears it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool optionsChanged;
		private bool snapGrid;
		private bool isGridVisible;
		private double uSpacing;
		private double vSpacing;
		private double wSpacing;
		/// <summary>
		/// Selects which field set every accessor uses: the dwg* fields when true, the others when
		/// false; drawing mode has no W spacing field of its own.
		/// </summary>
		private bool isDrawing;
		private bool dwgSnapGrid;
		private bool isDwgGridVisible;
		private double dwgUSpacing;
		private double dwgVSpacing;
		/// <summary>
		/// isDrawing has to be assigned before initializeMediatorVariables runs, since that method
		/// reads only the keys of the chosen mode.
		/// </summary>
		public GridOptionsMediator(bool isDrawing) : base("Grid") {
			optionsChanged = false;
			this.isDrawing = false;
			this.isDrawing = isDrawing;
			initializeMediatorVariables();
		}
		/// <summary>
		/// Writes starting values for both modes into the given profile: all spacings 1 and snap
		/// off, with the grid visible in the non-drawing mode and hidden in drawing mode.
		/// </summary>
		public static void setDefaults(com.renvonix.utils.Profile profile) {
			profile.setValue(DWG_GRID_IS_VISIBLE, false);
			profile.setValue(DWG_GRID_SNAP, false);
			profile.setValue(DWG_GRID_SIZE_USPACING, new Double(1));
			profile.setValue(DWG_GRID_SIZE_VSPACING, new Double(1));
			profile.setValue(GRID_IS_VISIBLE, true);
			profile.setValue(GRID_SNAP, false);
			profile.setValue(GRID_SIZE_USPACING, new Double(1));
			profile.setValue(GRID_SIZE_VSPACING, new Double(1));
			profile.setValue(GRID_SIZE_WSPACING, new Double(1));
		}
		public virtual bool getIsDrawing() {
			return isDrawing;
		}
		public virtual double getUSpacing() {
			return !isDrawing? uSpacing : dwgUSpacing;
		}
		public virtual double getVSpacing() {
			return !isDrawing? vSpacing : dwgVSpacing;
		}
		/// <summary>
		/// Drawing mode has no W axis, so this returns 0 there whatever setWSpacing received.
		/// </summary>
		public virtual double getWSpacing() {
			return !isDrawing? wSpacing : 0.00D;
		}
		public override bool hasChanged() {
			return optionsChanged;
		}
		public virtual bool isVisible() {
			return !isDrawing?isGridVisible:isDwgGridVisible;
		}
		public virtual void setUSpacing(double spacing) {
			// Both bounds are exclusive: 0.0001 or 100000 is ignored along with anything outside,
			// leaving the field and optionsChanged untouched; e.g. setUSpacing(2.5) with isDrawing
			// true stores dwgUSpacing = 2.5 and leaves uSpacing as it was.
			if (spacing > 0.0001D && spacing < 100000.00D) {
				if (isDrawing) {
					dwgUSpacing = spacing;
				}
				else {
					uSpacing = spacing;
				}
				optionsChanged = true;
			}
		}
		public virtual void setVSpacing(double spacing) {
			if (spacing > 0.0001D && spacing < 100000.00D) {
				if (isDrawing) {
					dwgVSpacing = spacing;
				}
				else {
					vSpacing = spacing;
				}
				optionsChanged = true;
			}
		}
		public virtual void setWSpacing(double spacing) {
			if (spacing > 0.0001D && spacing < 100000.00D) {
				if (!isDrawing) {
					wSpacing = spacing;
				}
				optionsChanged = true;
			}
		}
		public virtual void setVisible(bool visible) {
			if (isDrawing) {
				isDwgGridVisible = visible;
			}
			else {
				isGridVisible = visible;
			}
			optionsChanged = true;
		}
		public virtual void setSnapToGrid(bool visible) {
			if (isDrawing) {
				dwgSnapGrid = visible;
			}
			else {
				snapGrid = visible;
			}
			optionsChanged = true;
		}
		public virtual bool snapToGrid() {
			return !isDrawing?snapGrid:dwgSnapGrid;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges() {
			// Only the active mode's keys are written; the other mode's values already in the
			// profile stay as they were.
			if (isDrawing) {
				((com.renvonix.utils.Profile)getValue()).setValue(DWG_GRID_SIZE_USPACING, new Double(dwgUSpacing));
				((com.renvonix.utils.Profile)getValue()).setValue(DWG_GRID_SIZE_VSPACING, new Double(dwgVSpacing));
				((com.renvonix.utils.Profile)getValue()).setValue(DWG_GRID_SNAP, new Boolean(dwgSnapGrid));
				((com.renvonix.utils.Profile)getValue()).setValue(DWG_GRID_IS_VISIBLE, new Boolean(isDwgGridVisible));
			}
			else {
				((com.renvonix.utils.Profile)getValue()).setValue(GRID_SIZE_USPACING, new Double(uSpacing));
				((com.renvonix.utils.Profile)getValue()).setValue(GRID_SIZE_VSPACING, new Double(vSpacing));
				((com.renvonix.utils.Profile)getValue()).setValue(GRID_SIZE_WSPACING, new Double(wSpacing));
				((com.renvonix.utils.Profile)getValue()).setValue(GRID_SNAP, new Boolean(snapGrid));
				((com.renvonix.utils.Profile)getValue()).setValue(GRID_IS_VISIBLE, new Boolean(isGridVisible));
			}
			base.commitPendingChanges();
			noteChanges();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void initializeMediatorVariables() {
			Double uValue;
			Double vValue;
			// A missing key gives the built-in fallback of spacing 1, snap off and grid visible; a
			// stored value that is not of the cast type makes the cast throw.
			if (isDrawing) {
				uValue = (Double)((com.renvonix.utils.Profile)getValue()).getValue(DWG_GRID_SIZE_USPACING);
				dwgUSpacing = uValue == null?1.00D:uValue.doubleValue();
				vValue = (Double)((com.renvonix.utils.Profile)getValue()).getValue(DWG_GRID_SIZE_VSPACING);
				dwgVSpacing = vValue == null?1.00D:vValue.doubleValue();
				// wSpacing is zeroed because drawing mode keeps no W spacing; getWSpacing returns
				// 0 in this mode regardless.
				wSpacing = 0.00D;
				Boolean snapValue = (Boolean)((com.renvonix.utils.Profile)getValue()).getValue(DWG_GRID_SNAP);
				dwgSnapGrid = snapValue == null?false:snapValue.booleanValue();
				Boolean visibleValue = (Boolean)((com.renvonix.utils.Profile)getValue()).getValue(DWG_GRID_IS_VISIBLE);
				isDwgGridVisible = visibleValue == null?true:visibleValue.booleanValue();
			}
			else {
				uValue = (Double)((com.renvonix.utils.Profile)getValue()).getValue(GRID_SIZE_USPACING);
				uSpacing = uValue == null?1.00D:uValue.doubleValue();
				vValue = (Double)((com.renvonix.utils.Profile)getValue()).getValue(GRID_SIZE_VSPACING);
				vSpacing = vValue == null?1.00D:vValue.doubleValue();
				Double wValue = (Double)((com.renvonix.utils.Profile)getValue()).getValue(GRID_SIZE_WSPACING);
				wSpacing = wValue == null?1.00D:wValue.doubleValue();
				Boolean snapValue = (Boolean)((com.renvonix.utils.Profile)getValue()).getValue(GRID_SNAP);
				snapGrid = snapValue == null?false:snapValue.booleanValue();
				Boolean visibleValue = (Boolean)((com.renvonix.utils.Profile)getValue()).getValue(GRID_IS_VISIBLE);
				isGridVisible = visibleValue == null?true:visibleValue.booleanValue();
			}
		}
	}
}

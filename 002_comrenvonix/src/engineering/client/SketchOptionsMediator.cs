/*
 * Holds an editable copy of the sketch options stored in a user profile: polar snap, incremental
 * angle snap and its size in degrees, a list of extra snap angles, and one auto-add flag per
 * constraint type. The constructor loads each value from the profile through
 * initializeMediatorVariables and uses a built-in default whenever a key is missing. Setters
 * change only the local fields and call noteChanges; commitPendingChanges writes every value back
 * under the same keys. setDefaults writes those same defaults into any profile it is given. The
 * key strings must match exactly across setDefaults, initializeMediatorVariables and
 * commitPendingChanges, or values are loaded from or saved to the wrong entries.
 */
using System;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
namespace com.renvonix.engineering.client
{
	public class SketchOptionsMediator : ProfileMediator
	{
		private bool shouldPolarSnap;

		private bool shouldIncrmntlAngleSnap;

		/// <summary>
		/// Snap increment in degrees, 15.0 unless the profile holds another value.
		/// </summary>
		private double incrmntlAngleSnap;

		private bool shouldAddtnlAngleSnap;

		/// <summary>
		/// Extra snap angles held as Double degrees; this is a clone owned by the mediator, not the
		/// profile's own sequence.
		/// </summary>
		private Sequence addtnlAngleSnaps;

		/// <summary>
		/// Maps each constraint profile key to a Boolean; initializeMediatorVariables fills it with
		/// all eleven constraint keys.
		/// </summary>
		private HashMap constraintMap;

		public SketchOptionsMediator()
			: base(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY)
		{
			// The map must exist before initializeMediatorVariables runs, because that method adds
			// to it.
			this.constraintMap = new HashMap();
			this.initializeMediatorVariables();
		}

		/// <summary>
		/// Uses the same defaults as the fallbacks in initializeMediatorVariables: 15 degrees, both
		/// node-node constraint flags false, every other flag true.
		/// </summary>
		public static void setDefaults(Profile sketchOptionsProfile)
		{
			sketchOptionsProfile.setValue("Sketch Polar Snap On", true);
			sketchOptionsProfile.setValue("Sketch Incremental Angle Snap On", true);
			sketchOptionsProfile.setValue("Sketch Incremental Angle Snap", 15.0);
			sketchOptionsProfile.setValue("Sketch Additional Angle Snap On", true);
			// Stores the shared default sequence itself, while initializeMediatorVariables stores
			// a clone of it.
			sketchOptionsProfile.setValue("Sketch Additional Angle Snaps", SketchConstants.DEFAULT_ADDTNL_SKETCH_ANGLE_SNAPS);
			sketchOptionsProfile.setValue("Sketch Add Horizontal Node Node Constraint", false);
			sketchOptionsProfile.setValue("Sketch Add Horizontal Lines Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Vertical Node Node Constraint", false);
			sketchOptionsProfile.setValue("Sketch Add Vertical Lines Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Coradial Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Concentric Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Collinear Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Equal Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Tangent Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Perpendicular Constraint", true);
			sketchOptionsProfile.setValue("Sketch Add Parallel Constraint", true);
		}

		public virtual void addAddtnlAngleSnap(AngleUV angle)
		{
			// Only the degree value is kept; for example, an angle of 45 degrees adds Double 45.0.
			this.addtnlAngleSnaps.add(new Double(angle.getDegrees()));
			this.noteChanges();
		}

		public virtual Sequence getAddtnlAngleSnaps()
		{
			return this.addtnlAngleSnaps;
		}

		public virtual double getIncrmntlAngleSnap()
		{
			return this.incrmntlAngleSnap;
		}

		public virtual bool getShouldAddtnlAngleSnap()
		{
			return this.shouldAddtnlAngleSnap;
		}

		/// <summary>
		/// constraintType should be one of the eleven keys loaded in initializeMediatorVariables;
		/// the stored value is cast to Boolean and unboxed.
		/// </summary>
		public virtual bool getShouldAddConstriant(string constraintType)
		{
			Boolean value = (Boolean)this.constraintMap.get(constraintType);
			return value.booleanValue();
		}

		public virtual bool getShouldIncrmntlAngleSnap()
		{
			return this.shouldIncrmntlAngleSnap;
		}

		public virtual bool getShouldPolarSnap()
		{
			return this.shouldPolarSnap;
		}

		public virtual void removeAddtnlAngleSnap(AngleUV angle)
		{
			// Builds a Double from the degrees to match the entry that addAddtnlAngleSnap stored
			// from the same degree value.
			this.addtnlAngleSnaps.remove(new Double(angle.getDegrees()));
			this.noteChanges();
		}

		public virtual void setIncrmntlAngleSnap(AngleUV incrmntlAngleSnap)
		{
			// Only the degree value is kept, just as in addAddtnlAngleSnap.
			this.incrmntlAngleSnap = incrmntlAngleSnap.getDegrees();
			this.noteChanges();
		}

		public virtual void setShouldAddtnlAngleSnap(bool shouldAddtnlAngleSnap)
		{
			this.shouldAddtnlAngleSnap = shouldAddtnlAngleSnap;
			this.noteChanges();
		}

		public virtual void setShouldAddConstraint(string constraintType, bool shouldAddConstraint)
		{
			// Any key is accepted, but commitPendingChanges writes back only the eleven constraint
			// keys it names.
			this.constraintMap.put(constraintType, new Boolean(shouldAddConstraint));
			this.noteChanges();
		}

		public virtual void setShouldIncrmntlAngleSnap(bool shouldIncrmntlAngleSnap)
		{
			this.shouldIncrmntlAngleSnap = shouldIncrmntlAngleSnap;
			this.noteChanges();
		}

		public virtual void setShouldPolarSnap(bool shouldPolarSnap)
		{
			this.shouldPolarSnap = shouldPolarSnap;
			this.noteChanges();
		}

		/// <summary>
		/// Writes every field back under its key, then calls the base commit, then noteChanges.
		/// </summary>
		public override void commitPendingChanges()
		{
			Profile profile = (Profile)this.getValue();
			profile.setValue("Sketch Polar Snap On", new Boolean(this.shouldPolarSnap));
			profile.setValue("Sketch Incremental Angle Snap On", new Boolean(this.shouldIncrmntlAngleSnap));
			profile.setValue("Sketch Incremental Angle Snap", new Double(this.incrmntlAngleSnap));
			profile.setValue("Sketch Additional Angle Snap On", new Boolean(this.shouldAddtnlAngleSnap));
			// Stores a copy of the mediator's sequence in the profile, so later additions and
			// removals do not change the profile's sequence before the next commit.
			profile.setValue("Sketch Additional Angle Snaps", (Sequence)((ICloneable)this.addtnlAngleSnaps).Clone());
			// Constraint flags are written as the Boolean objects held in the map.
			profile.setValue("Sketch Add Horizontal Node Node Constraint", this.constraintMap.get("Sketch Add Horizontal Node Node Constraint"));
			profile.setValue("Sketch Add Horizontal Lines Constraint", this.constraintMap.get("Sketch Add Horizontal Lines Constraint"));
			profile.setValue("Sketch Add Vertical Node Node Constraint", this.constraintMap.get("Sketch Add Vertical Node Node Constraint"));
			profile.setValue("Sketch Add Vertical Lines Constraint", this.constraintMap.get("Sketch Add Vertical Lines Constraint"));
			profile.setValue("Sketch Add Coradial Constraint", this.constraintMap.get("Sketch Add Coradial Constraint"));
			profile.setValue("Sketch Add Concentric Constraint", this.constraintMap.get("Sketch Add Concentric Constraint"));
			profile.setValue("Sketch Add Collinear Constraint", this.constraintMap.get("Sketch Add Collinear Constraint"));
			profile.setValue("Sketch Add Equal Constraint", this.constraintMap.get("Sketch Add Equal Constraint"));
			profile.setValue("Sketch Add Tangent Constraint", this.constraintMap.get("Sketch Add Tangent Constraint"));
			profile.setValue("Sketch Add Perpendicular Constraint", this.constraintMap.get("Sketch Add Perpendicular Constraint"));
			profile.setValue("Sketch Add Parallel Constraint", this.constraintMap.get("Sketch Add Parallel Constraint"));
			base.commitPendingChanges();
			this.noteChanges();
		}

		/// <summary>
		/// Each value is read and cast to Boolean, Double or Sequence; a null result falls back to
		/// the default. For example, a profile with no "Sketch Incremental Angle Snap" gives
		/// incrmntlAngleSnap 15.0.
		/// </summary>
		private void initializeMediatorVariables()
		{
			Profile profile = (Profile)this.getValue();
			Boolean polarSnapOn = (Boolean)profile.getValue("Sketch Polar Snap On");
			this.shouldPolarSnap = (polarSnapOn == null) ? true : polarSnapOn.booleanValue();
			Boolean incrmntlAngleSnapOn = (Boolean)profile.getValue("Sketch Incremental Angle Snap On");
			this.shouldIncrmntlAngleSnap = (incrmntlAngleSnapOn == null) ? true : incrmntlAngleSnapOn.booleanValue();
			Double incrmntlAngle = (Double)profile.getValue("Sketch Incremental Angle Snap");
			this.incrmntlAngleSnap = (incrmntlAngle == null) ? 15.0 : incrmntlAngle.doubleValue();
			Boolean addtnlAngleSnapOn = (Boolean)profile.getValue("Sketch Additional Angle Snap On");
			this.shouldAddtnlAngleSnap = (addtnlAngleSnapOn == null) ? true : addtnlAngleSnapOn.booleanValue();
			Sequence addtnlAngles = (Sequence)profile.getValue("Sketch Additional Angle Snaps");
			// Cloning means later additions and removals change neither the profile's stored
			// sequence nor the shared default constant.
			this.addtnlAngleSnaps = (Sequence)((ICloneable)((addtnlAngles == null) ? SketchConstants.DEFAULT_ADDTNL_SKETCH_ANGLE_SNAPS : addtnlAngles)).Clone();
			Boolean horizontalNodeNode = (Boolean)profile.getValue("Sketch Add Horizontal Node Node Constraint");
			// Node-node constraints default to false; the other nine constraint flags below
			// default to true.
			this.constraintMap.add("Sketch Add Horizontal Node Node Constraint", new Boolean((horizontalNodeNode == null) ? false : horizontalNodeNode.booleanValue()));
			Boolean horizontalLines = (Boolean)profile.getValue("Sketch Add Horizontal Lines Constraint");
			this.constraintMap.add("Sketch Add Horizontal Lines Constraint", new Boolean((horizontalLines == null) ? true : horizontalLines.booleanValue()));
			Boolean verticalNodeNode = (Boolean)profile.getValue("Sketch Add Vertical Node Node Constraint");
			this.constraintMap.add("Sketch Add Vertical Node Node Constraint", new Boolean((verticalNodeNode == null) ? false : verticalNodeNode.booleanValue()));
			Boolean verticalLines = (Boolean)profile.getValue("Sketch Add Vertical Lines Constraint");
			this.constraintMap.add("Sketch Add Vertical Lines Constraint", new Boolean((verticalLines == null) ? true : verticalLines.booleanValue()));
			Boolean coradial = (Boolean)profile.getValue("Sketch Add Coradial Constraint");
			this.constraintMap.add("Sketch Add Coradial Constraint", new Boolean((coradial == null) ? true : coradial.booleanValue()));
			Boolean concentric = (Boolean)profile.getValue("Sketch Add Concentric Constraint");
			this.constraintMap.add("Sketch Add Concentric Constraint", new Boolean((concentric == null) ? true : concentric.booleanValue()));
			Boolean collinear = (Boolean)profile.getValue("Sketch Add Collinear Constraint");
			this.constraintMap.add("Sketch Add Collinear Constraint", new Boolean((collinear == null) ? true : collinear.booleanValue()));
			Boolean equal = (Boolean)profile.getValue("Sketch Add Equal Constraint");
			this.constraintMap.add("Sketch Add Equal Constraint", new Boolean((equal == null) ? true : equal.booleanValue()));
			Boolean tangent = (Boolean)profile.getValue("Sketch Add Tangent Constraint");
			this.constraintMap.add("Sketch Add Tangent Constraint", new Boolean((tangent == null) ? true : tangent.booleanValue()));
			Boolean perpendicular = (Boolean)profile.getValue("Sketch Add Perpendicular Constraint");
			this.constraintMap.add("Sketch Add Perpendicular Constraint", new Boolean((perpendicular == null) ? true : perpendicular.booleanValue()));
			Boolean parallel = (Boolean)profile.getValue("Sketch Add Parallel Constraint");
			this.constraintMap.add("Sketch Add Parallel Constraint", new Boolean((parallel == null) ? true : parallel.booleanValue()));
		}
	}
}

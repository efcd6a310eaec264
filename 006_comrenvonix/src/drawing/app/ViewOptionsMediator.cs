/*
 * Holds two drawing-view options, third angle projection and print scale to fit, read from the
 * profile under the key below when the mediator is built. Setters only change the fields and mark
 * the mediator changed, which hasChanged reports. Nothing is written to the profile until
 * commitPendingChanges, which stores both values before the base commit. setDefaults seeds only
 * third angle projection, as true.
 */
namespace com.renvonix.drawing.app {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/app/IDrawingProfileKeys;")]
    public class ViewOptionsMediator : com.renvonix.client.ProfileMediator, IDrawingProfileKeys {

        public static string VIEW_OPTIONS_PROFILE_KEY = "DrawingView.Options";
        private bool changed;
        private bool useThirdAngleProjection;
        private bool scaleToFit;

        public ViewOptionsMediator() : base(com.renvonix.drawing.app.ViewOptionsMediator.VIEW_OPTIONS_PROFILE_KEY) {
            this.changed = false;
            this.initializeMediatorVariables();
        }

        public static void setDefaults(com.renvonix.utils.Profile profile) {
            // Print scale to fit gets no default, so it reads as false until it is set.
            profile.setValue("Third Angle Projection", true);
        }

        public virtual bool getPrintScaleToFit() {
            return this.scaleToFit;
        }

        public virtual bool getThirdAngleProjection() {
            return this.useThirdAngleProjection;
        }

        public override bool hasChanged() {
            return this.changed;
        }

        public virtual void setPrintScaleToFit(bool scaleToFit) {
            this.scaleToFit = scaleToFit;
            this.changed = true;
        }

        public virtual void setThirdAngleProjection(bool useThirdAngleProjection) {
            this.useThirdAngleProjection = useThirdAngleProjection;
            this.changed = true;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void commitPendingChanges() {
            ((com.renvonix.utils.Profile) this.getValue()).setValue("Third Angle Projection", new java.lang.Boolean(this.useThirdAngleProjection));
            ((com.renvonix.utils.Profile) this.getValue()).setValue("Print Scale To Fit", new java.lang.Boolean(this.scaleToFit));
            base.commitPendingChanges();
            this.noteChanges();
        }

        private void initializeMediatorVariables() {
            // Comparing against Boolean.TRUE makes a missing or non-Boolean profile value read as
            // false.
            this.useThirdAngleProjection = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile)this.getValue()).getValue("Third Angle Projection"));
            this.scaleToFit = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile)this.getValue()).getValue("Print Scale To Fit"));
        }
    }
}

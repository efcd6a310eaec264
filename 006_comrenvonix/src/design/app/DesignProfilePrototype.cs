/*
 * Builds the single shared prototype that maps each design profile key to its default contents.
 * The private constructor runs once, from the static field initializer, and registers every key
 * with a freshly built value. Most values are new Profile objects filled by some mediator's static
 * setDefaults, while the state menu is a nested array and IGES gets an options object directly.
 * Because each helper creates its own Profile, no two keys share a default object.
 */
namespace com.renvonix.design.app {
   using com.renvonix.ui;
   using com.renvonix.utils;
   using com.renvonix.client;
   using com.renvonix.engineering;
   using com.renvonix.engineering.client;
   using com.ms.vjsharp.cor;

   /// <summary>
   /// Description for a set of profile prototypes.
   /// </summary>
   [JavaInterfaces("1;com/renvonix/design/app/IDesignProfileKeys;")]
   public class DesignProfilePrototype : ProfilePrototype, IDesignProfileKeys {
      public const string MENU_PROFILE_KEY = "DesignEditor.Menu";

      private static DesignProfilePrototype singleton = new DesignProfilePrototype();

      private DesignProfilePrototype() {
         setValue(IDesignProfileKeys.DESIGN_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
         setValue(IDesignProfileKeys.DESIGN_PREFIX + "STATE_MENU", getStateMenu());
         setValue("Design Workspace", getStandardDesignOptions());
         setValue("Grid", getStandardGridOptions());
         setValue("Collaboration.Options", getStandardCollaborationOptions());
         // IGES gets an options object here, not a Profile filled through setDefaults.
         setValue("IGES", new com.renvonix.topology.IgesOptions());
         // General options are stored under the same key that DesignPrintOptionsMediator passes to
         // its base class. The white-background default set in getGeneralOptions is therefore the
         // one that mediator reads back.
         setValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY, getGeneralOptions());
         setValue("DESIGN_COLOR_SCHEME_KEY", getColorSchemeOptions());
         setValue("ImportFileOptions", getStandardInteroperabilityOptions());
         setValue("InsertSurfaces", getStandardInteroperabilityOptionsForSurfaces());
         setValue("Overlay", getStandardOverlayOptions());
         setValue("Recover Options", getStandardRecoveryOptions());
         setValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, getStandardSketchOptions());
      }

      /// <summary>
      /// Returns the one instance, made when the class is first used.
      /// </summary>
      public static DesignProfilePrototype getSingleton() {
         return DesignProfilePrototype.singleton;
      }


      /// <summary>
      /// The menu is a tree. A NameValuePair pairs a name with an array of children, and each child
      /// is a command name string, a nested NameValuePair for a submenu (ZOOM, REFERENCES), or null
      /// between groups of commands. A single FILE entry holds all the others.
      /// </summary>
      private object[] getStateMenu() {
         object[] stateMenu = {
            new NameValuePair("FILE", new object[]{ //@NON-NLS
             "CLEAR_STATE_VIEW", null, //@NON-NLS
             new NameValuePair("ZOOM", new object[]{"ZOOM_MODE", "ZOOM_RECTANGLE", "ZOOM_FIT"}),  //@NON-NLS
             null, //@NON-NLS
             "SET_ORTHOGRAPHIC", //@NON-NLS
             "SET_PERSPECTIVE", //@NON-NLS
             null, //@NON-NLS
             "CUSTOM_ORIENTATIONS", //@NON-NLS
             null, //@NON-NLS
             "SET_WIREFRAME", //@NON-NLS
             "SET_GORAUD_SHADING", //@NON-NLS
             null, //@NON-NLS
             "TOGGLE_GRID", //@NON-NLS
             new NameValuePair("REFERENCES", new object[]{
                "TOGGLE_ALLREFS", //@NON-NLS
                "TOGGLE_PLANES", //@NON-NLS
                "TOGGLE_AXES", //@NON-NLS
                "TOGGLE_POINTS", //@NON-NLS
                "TOGGLE_SURFACES",
                }), //@NON-NLS
             "TOGGLE_ANNOTATIONS", //@NON-NLS
             "TOGGLE_SKETCH_DIMENSIONS", //@NON-NLS
             "TOGGLE_REDLINES", //@NON-NLS
             "TOGGLE_SKETCHES", //@NON-NLS
            }),
         };
         return stateMenu;
      }

      void setStandardControlLocations() {
      }

      /// <summary>
      /// Collaboration options take the base ProfileMediator defaults rather than those of a
      /// specialized mediator.
      /// </summary>
      Profile getStandardCollaborationOptions() {
         Profile collabOptionsData = new Profile();
         ProfileMediator.setDefaults(collabOptionsData);
         return collabOptionsData;
      }

      /// <summary>
      /// Several default sets go into one profile: unit options, dimension style and general
      /// options, then face color, edge color and face reflectivity from the workspace constants.
      /// </summary>
      Profile getStandardDesignOptions() {
         Profile profile = new Profile();
         com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
         com.renvonix.engineering.DimensionStyle.setPrototypeDefaults(profile);
         GeneralOptionsMediator.setDefaults(profile);
         profile.setValue("Face Color", IEngineeringWorkspace.DEFAULT_FACE_COLOR);
         profile.setValue("Edge Color", IEngineeringWorkspace.DEFAULT_EDGE_COLOR);
         profile.setValue("Face Reflectivity", IEngineeringWorkspace.DEFAULT_FACE_REFLECTIVITY);
         return profile;
      }

      /// <summary>
      /// General and print defaults share one profile, so both sets sit under a single key.
      /// </summary>
      Profile getGeneralOptions() {
         Profile profile = new Profile();
         GeneralOptionsMediator.setDefaults(profile);
         DesignPrintOptionsMediator.setDefaults(profile);
         return profile;
      }

      Profile getStandardGridOptions() {
         Profile gridOptionsData = new Profile();
         GridOptionsMediator.setDefaults(gridOptionsData);
         return gridOptionsData;
      }

      /// <summary>
      /// The two interoperability entries use different mediators: ImportOptionsMediator fills
      /// ImportFileOptions and InsertSurfaceOptionsMediator fills InsertSurfaces.
      /// </summary>
      Profile getStandardInteroperabilityOptions() {
         Profile profile = new Profile();
         com.renvonix.engineering.client.ImportOptionsMediator.setDefaults(profile);
         return profile;
      }

      Profile getStandardInteroperabilityOptionsForSurfaces() {
         Profile profile = new Profile();
         com.renvonix.engineering.client.InsertSurfaceOptionsMediator.setDefaults(profile);
         return profile;
      }

      Profile getColorSchemeOptions() {
         Profile profile = new Profile();
         com.renvonix.engineering.client.ColorSchemeMediator.setDefaults(profile);
         return profile;
      }

      Profile getStandardOverlayOptions() {
         Profile overlayOptionData = new Profile();
         OverlayOptionsMediator.setDefaults(overlayOptionData);
         return overlayOptionData;
      }

      Profile getStandardRecoveryOptions() {
         Profile recoveryOptionsData = new Profile();
         RecoveryOptionsMediator.setDefaults(recoveryOptionsData);
         return recoveryOptionsData;
      }

      Profile getStandardSketchOptions() {
         Profile sketchOptionsData = new Profile();
         SketchOptionsMediator.setDefaults(sketchOptionsData);
         return sketchOptionsData;
      }
   }

}

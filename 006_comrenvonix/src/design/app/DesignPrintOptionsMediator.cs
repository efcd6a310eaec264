/*
 * Holds one print option, whether to print on a white background, inside the general options
 * profile named in the constructor. The value is read from that profile once at construction and
 * changed through the setter. It is written back only when commitPendingChanges runs.
 */
namespace com.renvonix.design.app {
   using com.renvonix.client;
   using com.renvonix.utils;
   using com.ms.vjsharp.cor;

   // Summary description for DesignPrintOptionsMediator.
   public class DesignPrintOptionsMediator : ProfileMediator {
      public DesignPrintOptionsMediator() : base(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY) {
         initializeMediatorVariables();
      }

      public static void setDefaults(Profile profile) {
         profile.setValue("Use white background", true);
      }

      public virtual void setPrintWhiteBackground(bool value) {
         printWhiteBackground = value;
         hasChanged = true;
      }

      public virtual bool getPrintWhiteBackground() {
         return printWhiteBackground;
      }

      [JavaFlags(4)]
      public override void commitPendingChanges() {
         ((Profile)getValue()).setValue("Use white background", new java.lang.Boolean(printWhiteBackground));
      }


      void initializeMediatorVariables() {
         Profile profile = (com.renvonix.utils.Profile)getValue();
         // Only a stored Boolean true gives true; a missing value or any other object gives false.
         printWhiteBackground = java.lang.Boolean.TRUE.Equals(profile.getValue("Use white background"));
      }

      bool printWhiteBackground = false;
      bool hasChanged = false;

   }
}

using System;
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringProperties
    {
        /// <summary>
        /// Ordinary property. It could be ordinary, computed, or contextual.
        /// </summary>
        public const int TYPE_ORDINARY = 1;

        /// <summary>
        /// All user specified properties - ORDINARY and CUSTOM
        /// </summary>
        public const int TYPE_CORE = 2;

        /// <summary>
        /// All dynamic properties - Sum, Count, CurrentComment, configParts, configMaterials, configuration names
        /// </summary>
        public const int TYPE_COMPUTED = 4;

        /// <summary>
        /// All CONTEXTUAL properties - ellipsisesmedialenght, figurebox, FigureWidth, FigureHeight, merge constituents...
        /// </summary>
        public const int TYPE_CONTEXTUAL = 8;

        /// <summary>
        /// all STATIC properties - Vendor, Supplier, StockSize, Weblink, Modified etc
        /// </summary>
        public const int TYPE_USER_SPECIFIED = 16;

        /// <summary>
        /// All User-created properties
        /// </summary>
        public const int TYPE_CUSTOM = 32;

        /// <summary>
        /// Pseudo-type to mean any available property.
        /// </summary>
        public const int TYPE_ALL = 63;

        public const int DATA_TYPE_NUMBER = 0;
        public const int DATA_TYPE_TEXT = 1;
        public const int DATA_TYPE_DATE = 2;
        public const int DATA_TYPE_PARAMETER = 3;

        public const String ID_DESCRIPTION = "description";
        public const String ID_PART_NUMBER = "number";
        public const String ID_PART_NAME = "name";
        public const String ID_VERSION_COMMENT = "Version_Comment";

        /// <summary>
        /// These identifiers are fixed strings that serve as property keys, so renaming one would
        /// break lookups of values that are already stored under it.
        /// </summary>
        public const String ID_COMMENT = "ID_703E63AD_2069_4CFC_B884_E876EFCBBA62";
        public const String ID_MATERIAL = "ID_1BBAA1AE_4252_4788_8DB0_11B0452E9AE6";
        public const String ID_REVISION = "ID_15A5CE98_780F_455C_9268_6E60571591E1";
        public const String ID_SUPPLIER = "ID_B10871FD_4858_4E25_9615_6A368AE53A8F";
        public const String ID_VENDOR = "ID_A048931E_476A_4AFB_B148_563BD18CDB64";
        public const String ID_COST_CENTER = "ID_E310F753_638C_4FD4_B4C1_E6E290F95FA8";
        public const String ID_CREATED_BY = "ID_3C5166E4_AD01_4766_A78E_6C797A0FC039";
        /// <summary>
        /// The letter case of these strings varies between identifiers; keys are compared exactly
        /// as written, so the case must stay as it is.
        /// </summary>
        public const String ID_CREATING_APP = "ID_B879C5D5_23A7_40ab_9B39_DC47E96AA659";
        public const String ID_CREATED_DATE = "ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72";
        public const String ID_DOCUMENT_NUMBER = "ID_21D13FF4_60F5_4dca_8178_67E25A0865C0";
        public const String ID_ENG_APPROVAL_DATE = "ID_5140E82D_BD86_4688_8FEA_B95AE66C105C";
        public const String ID_ENG_APPROVED_BY = "ID_C7A7C85C_2799_4d21_B30F_9112639A48F9";
        public const String ID_ESTIMATED_COST = "ID_48BEDB45_76D6_486a_85C6_35DC4EF14B53";
        public const String ID_KEYWORDS = "ID_321C9A1F_1AB2_45b1_8A32_849027F0D4D3";
        public const String ID_LAST_AUTHOR = "ID_D6332117_4AD2_49c5_AB02_46CD4300145E";
        public const String ID_LAST_UPDATE_DATE = "ID_242BA30D_CE86_4acf_B1E4_62D713F51E90";
        public const String ID_MFG_APPROVED_BY = "ID_75B0C521_4D1B_417c_89E6_4728FD9E4947";
        public const String ID_MFG_APPROVED_DATE = "ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3";
        public const String ID_MODIFIED = "ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87";
        public const String ID_PRODUCT = "ID_4B076A93_C9BF_4269_96AF_C29594B76B4C";
        public const String ID_RECEIVED_FROM = "ID_75C0FA48_F849_468c_821F_7DCA927CD4D7";
        public const String ID_STOCK_SIZE = "ID_E063E6DB_F5FB_405D_8809_814412957B9D";
        public const String ID_TITLE = "ID_050FB185_45EB_4fda_9DFA_2C70E6A49063";
        public const String ID_WEBLINK = "ID_D2DD516E_B836_49d3_9979_23D317918408";
        public const String ID_QUANTITY = "ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A";
        public const String ID_WEIGHT = "ID_41B364E9_07E7_4b56_A5D6_0440AD3DC43E";
        /// <summary>
        /// ID_CONFIG_NAME holds a configuration name, while ID_PART_CONFIG_NAME below is used for
        /// design library parts.
        /// </summary>
        public const String ID_CONFIG_NAME = "ID_CONFIGURATION_NAME";
        // IDs for Design library part properties
        // Name is used for simple part configs, which are currently non-unique for different parts
        public const String ID_PART_CONFIG_NAME = "ID_PART_CONFIGURATION_NAME";
        public const String ID_PART_FILE_NAME = "ID_PART_FILE_NAME";
        /// <summary>
        /// These values select the point that rotation is taken about, and they run from 0 to 2.
        /// </summary>
        public const int VOLUME_ROTATION_POINT = 0;
        public const int MASS_ROTATION_POINT = 1;
        public const int ORIGIN_ROTATION_POINT = 2;

        /// <summary>
        /// Graphics is possibly hardware accelerated on
        /// this machine if supported.
        /// </summary>
        public const int ADVANCED_RENDERING_HARDWARE_DETECT = 0;

        /// <summary>
        /// Force advanced rendering enabled against user wishes.
        /// </summary>
        public const int ADVANCED_RENDERING_FORCE_ENABLED = 1;

        /// <summary>
        /// Disable advanced rendering against user wishes.
        /// </summary>
        public const int ADVANCED_RENDERING_FORCE_DISABLDED = -1;

        /// <summary>
        /// Default advanced rendering setting.
        /// </summary>
        public const int ADVANCED_RENDERING_DEFAULT = ADVANCED_RENDERING_FORCE_ENABLED;
    }
}

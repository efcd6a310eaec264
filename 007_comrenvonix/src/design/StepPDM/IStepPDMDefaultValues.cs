/*
 * Supplies default STEP PDM header data as static readonly strings, each passed through
 * Globals.toStringStatic. It names an organization and a product description, then holds one group
 * of fields for each party: the product owner, the definition creator and approver, the version
 * approver, creator and supplier, and the security approver and classifier. Most groups hold an
 * ID, a last and first name, and an organization ID, name and description.
 */
namespace com.renvonix.design.StepPDM
{
	using System;
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IStepPDMDefaultValues
	{
		public static readonly String ORGANIZATION_NAME = com.renvonix.utils.Globals.toStringStatic("ObnoFen");
		public static readonly String ORGANIZATION_DESC = com.renvonix.utils.Globals.toStringStatic("Renvonix Design");
		public static readonly String PERSON_ID = com.renvonix.utils.Globals.toStringStatic("user");
		public static readonly String PRODUCT_DESC = com.renvonix.utils.Globals.toStringStatic("Design");
		
		/// <summary>
		/// The owner's organization ID string is also used for the definition creator's and version
		/// creator's organizations.
		/// </summary>
		public static readonly String PRODUCT_OWNER_ID = com.renvonix.utils.Globals.toStringStatic("00000");
		public static readonly String PRODUCT_OWNER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Doe");
		public static readonly String PRODUCT_OWNER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("John");
		public static readonly String PRODUCT_ORG_OWNER_ID = com.renvonix.utils.Globals.toStringStatic("00001");
		public static readonly String PRODUCT_ORG_OWNER_NAME = com.renvonix.utils.Globals.toStringStatic("ALD");
		public static readonly String PRODUCT_ORG_OWNER_DESC = com.renvonix.utils.Globals.toStringStatic("Renvonix Design");
		
		public static readonly String PRODUCT_CATEGORY_DETAIL = com.renvonix.utils.Globals.toStringStatic("Design");
		
		/// <summary>
		/// Person and record IDs in this file are five-digit literals, and no two person IDs
		/// repeat.
		/// </summary>
		public static readonly String PRODUCTDEF_CREATER_ID = com.renvonix.utils.Globals.toStringStatic("00008");
		public static readonly String PRODUCTDEF_CREATER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Brandt");
		public static readonly String PRODUCTDEF_CREATER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Tomas");
		public static readonly String PRODUCTDEF_CREATER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00001");
		public static readonly String PRODUCTDEF_CREATER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("ALD");
		public static readonly String PRODUCTDEF_CREATER_ORG_DESC = com.renvonix.utils.Globals.toStringStatic("Renvonix Design");
		
		/// <summary>
		/// The definition approver's organization ID is the same string as the version approver's.
		/// </summary>
		public static readonly String PRODUCTDEF_APPROVER_ID = com.renvonix.utils.Globals.toStringStatic("00009");
		public static readonly String PRODUCTDEF_APPROVER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Hale");
		public static readonly String PRODUCTDEF_APPROVER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Martin");
		public static readonly String PRODUCTDEF_APPROVER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00002");
		public static readonly String PRODUCTDEF_APPROVER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("AES");
		public static readonly String PRODUCTDEF_APPROVER_ORG_DESCR = com.renvonix.utils.Globals.toStringStatic("Advanced Engineering Services");
		
		public static readonly String PRODUCTDEF_ID = com.renvonix.utils.Globals.toStringStatic("00011");
		public static readonly String PRODUCTDEF_DESC = com.renvonix.utils.Globals.toStringStatic("V1.0");
		/// <summary>
		/// Same text as IStepPDMConstants.DEFINITION_APPROV and APPROVALROLE_DEFINITION_APPROV
		/// below; all three must stay equal.
		/// </summary>
		public static readonly String PRODUCTDEF_APPROVAL_LEVEL = com.renvonix.utils.Globals.toStringStatic("definition_approval");
		
		public static readonly String PRODUCTVER_APPROVER_ID = com.renvonix.utils.Globals.toStringStatic("00010");
		public static readonly String PRODUCTVER_APPROVER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Quinn");
		public static readonly String PRODUCTVER_APPROVER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Oscar");
		public static readonly String PRODUCTVER_APPROVER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00002");
		public static readonly String PRODUCTVER_APPROVER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("AES");
		public static readonly String PRODUCTVER_APPROVER_ORG_DESCR = com.renvonix.utils.Globals.toStringStatic("Advanced Engineering Services");
		/// <summary>
		/// Same text as IStepPDMConstants.VERSION_APPROV and APPROVALROLE_VERSION_APPROV below; all
		/// three must stay equal.
		/// </summary>
		public static readonly String PRODUCTVER_APPROVAL_LEVEL = com.renvonix.utils.Globals.toStringStatic("version_approval");
		
		public static readonly String PRODUCTVER_ID = com.renvonix.utils.Globals.toStringStatic("00012");
		/// <summary>
		/// Uses the same literal as the one behind IStepPDMConstants.LOC_APPROVED.
		/// </summary>
		public static readonly String PRODUCTVER_DESCR = com.renvonix.utils.Globals.toStringStatic("Approved");
		
		public static readonly String PRODUCTVER_CREATOR_ID = com.renvonix.utils.Globals.toStringStatic("00013");
		public static readonly String PRODUCTVER_CREATOR_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Marsh");
		public static readonly String PRODUCTVER_CREATOR_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Clara");
		public static readonly String PRODUCTVER_CREATOR_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00001");
		public static readonly String PRODUCTVER_CREATOR_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("ALD");
		public static readonly String PRODUCTVER_CREATOR_ORG_DESCR = com.renvonix.utils.Globals.toStringStatic("AD Development");
		
		public static readonly String PRODUCTVER_SUPPLIER_ID = com.renvonix.utils.Globals.toStringStatic("00014");
		public static readonly String PRODUCTVER_SUPPLIER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Frost");
		public static readonly String PRODUCTVER_SUPPLIER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Leon");
		public static readonly String PRODUCTVER_SUPPLIER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00003");
		public static readonly String PRODUCTVER_SUPPLIER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("AMS");
		public static readonly String PRODUCTVER_SUPPLIER_ORG_DESCR = com.renvonix.utils.Globals.toStringStatic("Renvonix Manufacturing Services");
		
		public static readonly String SECURITYCLASS_APPROVER_ID = com.renvonix.utils.Globals.toStringStatic("00015");
		public static readonly String SECURITYCLASS_APPROVER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Vance");
		public static readonly String SECURITYCLASS_APPROVER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Irene");
		public static readonly String SECURITYCLASS_APPROVER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00004");
		public static readonly String SECURITYCLASS_APPROVER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("AIS");
		public static readonly String SECURITYCLASS_APPROVER_ORG_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Renvonix Information Services");
		/// <summary>
		/// Same text as IStepPDMConstants.SECURITY_APPROV and APPROVALROLE_SECURITY_APPROV below;
		/// all three must stay equal.
		/// </summary>
		public static readonly String SECURITYCLASS_APPROVAL_LEVEL = com.renvonix.utils.Globals.toStringStatic("security_approval");
		
		public static readonly String SECURITYCLASS_CLASSIFIER_ID = com.renvonix.utils.Globals.toStringStatic("00016");
		public static readonly String SECURITYCLASS_CLASSIFIER_LASTNAME = com.renvonix.utils.Globals.toStringStatic("Pike");
		public static readonly String SECURITYCLASS_CLASSIFIER_FIRSTNAME = com.renvonix.utils.Globals.toStringStatic("Simon");
		public static readonly String SECURITYCLASS_CLASSIFIER_ORG_ID = com.renvonix.utils.Globals.toStringStatic("00005");
		public static readonly String SECURITYCLASS_CLASSIFIER_ORG_NAME = com.renvonix.utils.Globals.toStringStatic("AR");
		public static readonly String SECURITYCLASS_CLASSIFIER_ORG_DESCR = com.renvonix.utils.Globals.toStringStatic("Renvonix Research");
		
		/// <summary>
		/// Uses the literal behind LOC_TOP_SECRET's display text, not the lowercase key top_secret.
		/// </summary>
		public static readonly String SECURITYCLASS_NAME = com.renvonix.utils.Globals.toStringStatic("Top Secret");
		public static readonly String SECURITYCLASS_PURPOSE = com.renvonix.utils.Globals.toStringStatic("approve product to proceed");
		
		/// <summary>
		/// These role names are literals rather than references to IStepPDMConstants, so a change
		/// there does not carry over here.
		/// </summary>
		public static readonly String APPROVALROLE_DEFINITION_APPROV = com.renvonix.utils.Globals.toStringStatic("definition_approval");
		public static readonly String APPROVALROLE_VERSION_APPROV = com.renvonix.utils.Globals.toStringStatic("version_approval");
		public static readonly String APPROVALROLE_SECURITY_APPROV = com.renvonix.utils.Globals.toStringStatic("security_approval");
	}
}

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to access information about ImportFileOperations within a DesignWorkspace
   /// </summary>
   
	   [com.ms.vjsharp.cor.JavaInterface]
	   [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;")]
	   public interface IImportFileOperation:ITopologyOperation
	   {
	   /// <summary>
	   /// Stitch modes for imported geometry, numbered 0 to 2. STITCH_NONE shares its value 2 with
	   /// the same-named constant on the insert surface operation, but the meanings of 0 and 1
	   /// differ in wording between the two.
	   /// </summary>
	   public const int STITCH_TO_SOLID = 0;

	   public const int UNSTITCH_FACES = 1;

	   public const int STITCH_NONE = 2;

	   /// <summary>
	   /// Gets whether this import file operation needs to be reported visually
	   /// </summary>
	   /// <returns>boolean</returns>
	   bool importFileReportShowable();

	   /// <summary>
	   /// This function will set the return value of importFileReportShowable() to 'false'
	   /// </summary>
	   void setImportFileReportUnshownable();

	   /// <summary>
	   /// Gets the ImportFileOperationOptions used for this operation
	   /// </summary>
	   /// <returns>ImportFileOperationOptions</returns>
	   renvonix.engineering.ImportFileOperationOptions getImportFileOperationOptions();

	   /// <summary>
	   /// Gets an ImportFileOperationReport to aid in analyzing why import might have succeeded or not
	   /// </summary>
	   /// <returns>ImportFileOperationReport</returns>
	   renvonix.engineering.ImportFileOperationReport getImportFileOperationReport();

   } // end of IImportFileOperation interface
}

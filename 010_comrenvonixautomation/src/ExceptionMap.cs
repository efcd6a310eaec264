/*
 * Turns failures raised in this automation layer into com.ms.com.ComFailException objects that
 * carry a numeric code and a message. One shared instance, built lazily by getSingleton, fills
 * three lookup tables in its private constructor: repository resource IDs to codes, fully
 * qualified Java exception class names to codes, and the layer's own codes to message text.
 * handleException is the general entry point; it rethrows COM exceptions unchanged and sends
 * repository and other Java exceptions through getComExceptionfromRepos or
 * getComExceptionfromJava. getCustomException and getCombinedException build an exception directly
 * from one of the layer's own codes, optionally with extra text appended.
 */
using System;
using System.Collections;

using com.renvonix.repository;
using com.renvonix.executive.locale;

namespace com.renvonix.automation
{

    /// <summary>
    /// Holds the code tables and the conversion methods. The constructor is private, so
    /// getSingleton is the only way to get an instance, and the tables are built once for the
    /// static singleton field.
    /// </summary>
    public class ExceptionMap
    {
        private const System.Int32 FACILITY_ITF = 4;
        private const System.Int32 SEVERITY_ERROR = 3;
        private const System.Int32 FACILITY_STORAGE = 3;

        /// <summary> Names of the layer's own codes that the occurrence calls use (messages in customErrorMap). </summary>
        public const System.Int32 BADWORKINGCONTEXT = -2147220918;
        /// <summary>
        /// Each of these seven values is a key in customErrorMap, so passing one to
        /// getCustomException gives fixed text. For example, CANTDELETEROOT (-2147220917) yields
        /// "Can't delete Root Occurrence", and MEMBERINVALID (-2147220982) yields "Occurrence not
        /// found".
        /// </summary>
        public const System.Int32 CANTDELETEROOT = -2147220917;
        public const System.Int32 CANTMODIFYSUBASMMEMBER = -2147220723;
        public const System.Int32 CANTREADDEFAULTSUBASM = -2147220733;
        public const System.Int32 INVALIDTRANSFORM = -2147220725;
        public const System.Int32 MEMBERINVALID = -2147220982;
        public const System.Int32 ROOTNOTEDITABLE = -2147220728;

        /// <summary>
        /// Maps a repository resource ID string to an Integer code; only the code comes from here,
        /// because getComExceptionfromRepos keeps the repository exception's own message.
        /// </summary>
        private java.util.Hashtable errorMap;
        /// <summary>
        /// Maps a fully qualified Java class name, such as java.io.EOFException, to an Integer
        /// code; read only by getComExceptionfromJava.
        /// </summary>
        private java.util.Hashtable javaErrorMap;
        /// <summary>
        /// Maps an Integer code to fixed message text for the layer's own errors; read by
        /// getCustomException and getCombinedException.
        /// </summary>
        private java.util.Hashtable customErrorMap;

        /// <summary>
        /// Null until the first getSingleton call; from then on it holds the one instance whose
        /// tables every method reads.
        /// </summary>
        private static ExceptionMap singleton;

        public static ExceptionMap getSingleton()
        {
            // The assignment inside the conditional both stores and returns the new instance. Only
            // the first call pays for filling the tables; later calls return the stored object.
            return (singleton != null) ? singleton : (singleton = new ExceptionMap());
        }

        /// <summary>
        /// Never returns normally, because each of its three paths ends in a throw. The checks run
        /// from the form closest to the target outward: an existing ComFailException passes through
        /// as is, a RepositoryException is mapped by resource ID, and anything else is mapped by
        /// class name.
        /// </summary>
        public virtual void handleException( java.lang.Throwable inputException )
        {

            // This test must come first. Without it, an exception already converted deeper in the
            // call stack would reach getComExceptionfromJava. There its class name has no entry in
            // javaErrorMap, so its code would be replaced by the fallback.
            if (inputException is com.ms.com.ComFailException) 
            {
                // The same object is rethrown, so its original code and message reach the caller
                // unchanged.
                throw ((com.ms.com.ComFailException)inputException);
            }	
            
            if (inputException is RepositoryException) 
            {
                // Repository failures carry a resource ID that errorMap translates;
                // getComExceptionfromRepos decides what happens when no code is found.
                throw getComExceptionfromRepos((RepositoryException) inputException);
            } 


            // Everything else ends here, including runtime errors such as NullPointerException,
            // and is mapped by its exact class name.
            throw getComExceptionfromJava(inputException);
        }
 
        /// <summary>
        /// Builds the COM exception for a repository failure, keeping the repository's own message
        /// in every case and only choosing the code. Example: resource ID ERR_REPO_DISK_IS_FULL is
        /// found with -2147220739, so the result carries that code and the original message. When
        /// the ID is null or not in errorMap, the message-only constructor is used and this class
        /// supplies no code.
        /// </summary>
        public virtual com.ms.com.ComFailException getComExceptionfromRepos(RepositoryException reposException)
        {
            System.Int32 code = 0;
            com.ms.com.ComFailException comEx1 = null;

            System.String resID = reposException.getResourceID();

            // The null check is needed because java.util.Hashtable.get throws NullPointerException
            // for a null key. That would raise a new exception in the middle of exception handling
            // instead of producing a COM exception.
            if (resID != null)
            {
                // Keys are matched by string equality, so the ID must equal the table text
                // exactly, including case. SERVER_UNABLE_TO_CREATE_2 and
                // ERR_REPO_FOLDER_NAME_ALREADY_EXISTS_IN_FOLDER share one code, so only the
                // message tells those two apart.
                java.lang.Integer customMapValue = (java.lang.Integer) errorMap.get(resID);
                if (customMapValue != null)
                {
                    code = customMapValue.intValue();
                    System.String messageStr = reposException.getMessage();
                    comEx1 = new com.ms.com.ComFailException(code, messageStr);
                }
                else 
                {
                    // An ID that is present but unknown to the table is treated the same as a
                    // missing one.
                    comEx1 = new com.ms.com.ComFailException(reposException.getMessage());
                }
            }
            else
            {
                comEx1 = new com.ms.com.ComFailException(reposException.getMessage());
            }

            return comEx1;
        }

        /// <summary>
        /// Pairs one of the layer's own codes with its fixed message. Example: ROOTNOTEDITABLE
        /// (-2147220728) gives "Cannot apply transform on a root occurrence in an assembly". A code
        /// with no entry in customErrorMap gives a null message, which is passed to the constructor
        /// as it is.
        /// </summary>
        public virtual com.ms.com.ComFailException getCustomException(System.Int32 customCode)
        {
            System.String message;

            System.Int32 code = customCode;

			// The code is boxed because the table keys were stored as java.lang.Integer objects.
			// Integer compares by value, so this new wrapper finds the entry the constructor
			// stored.
			java.lang.Integer key = new java.lang.Integer(code);

			message = ((System.String) customErrorMap.get(key)); 

            com.ms.com.ComFailException comEx1 = new com.ms.com.ComFailException(code, message);

            return comEx1;
        }

        /// <summary>
        /// Picks a code from the exception's exact runtime class name and keeps the exception's own
        /// message. The lookup is by name, not by type hierarchy.
        /// java.lang.StringIndexOutOfBoundsException gets -2147220899.
        /// java.lang.ArrayIndexOutOfBoundsException has no entry, so it gets the fallback even
        /// though it is also an IndexOutOfBoundsException.
        /// </summary>
        public virtual com.ms.com.ComFailException getComExceptionfromJava(java.lang.Throwable javaException)
        {
            
            System.Int32 code = 0;

            System.String className;

            // getName returns the fully qualified Java name, which is the form the javaErrorMap
            // keys are written in.
            className = com.ms.vjsharp.lang.ObjectImpl.getClass(javaException).getName();

            java.lang.Integer customMapValue = (java.lang.Integer) javaErrorMap.get(className);
            if (customMapValue != null)
            {
                code = customMapValue.intValue();
            }
            else 
            {
                // Fallback for any class not in the table. java.lang.UnknownError maps to this
                // same value, so a caller can't tell it from an unlisted exception by the code
                // alone.
                code = -2147418113;
            }

            
            com.ms.com.ComFailException comEx1 = new com.ms.com.ComFailException(code, javaException.getMessage());

            return comEx1;
        }

        /// <summary>
        /// Works like getCustomException but appends a separator and more text after the fixed
        /// message. Example: MEMBERINVALID (-2147220982) with separator ": " and text "id 7" gives
        /// the message "Occurrence not found: id 7" with code -2147220982.
        /// </summary>
        public virtual com.ms.com.ComFailException getCombinedException(System.Int32 customCode, System.String otherExceptionMessage, System.String strSepeartor)
        {

			System.String message;

            System.Int32 code = customCode;


			java.lang.Integer key = new java.lang.Integer(code);

			// For a code not in customErrorMap this is null, and the next step still runs.
			message = ((System.String) customErrorMap.get(key));

			// StringBuffer.append writes a null String as the four characters "null". An unknown
			// code therefore gives, for example, "null: id 7", and a null separator or null extra
			// text also appears as "null" inside the message.
			message = new java.lang.StringBuffer().append(message).append(strSepeartor).append(otherExceptionMessage).ToString();

			com.ms.com.ComFailException comEx1 = new com.ms.com.ComFailException(code, message);


			return comEx1;
        }
     

        /// <summary>
        /// Fills all three tables in one pass. Nothing in the class adds to them later, so any new
        /// code or mapping has to be added here. The numbers passed to the Hashtable constructors
        /// are only starting capacities, and each table grows as entries go past them.
        /// Hashtable.put replaces the earlier value for a repeated key, so only the last text for a
        /// key is kept. As filled here, the code values of the three tables don't overlap.
        /// </summary>
        private ExceptionMap()
        {
            errorMap = new java.util.Hashtable(150);
            javaErrorMap = new java.util.Hashtable(30);
            customErrorMap = new java.util.Hashtable(20);
            
            // Keys must be the exact runtime class names. A misspelt name, or a subclass that is
            // not listed, falls back to the default code in getComExceptionfromJava without any
            // error.
            javaErrorMap.put("java.lang.reflect.InvocationTargetException", new java.lang.Integer(-2147220905));
            javaErrorMap.put("java.lang.InstantiationException", new java.lang.Integer(-2147220904));
            javaErrorMap.put("java.lang.NoSuchFieldException", new java.lang.Integer(-2147220903));
            javaErrorMap.put("java.lang.NegativeArraySizeException", new java.lang.Integer(-2147220902));
            javaErrorMap.put("java.lang.NoClassDefFoundError", new java.lang.Integer(-2147220901));
            javaErrorMap.put("java.lang.RuntimeException", new java.lang.Integer(-2147220900));
            javaErrorMap.put("java.lang.StringIndexOutOfBoundsException", new java.lang.Integer(-2147220899));
            javaErrorMap.put("java.lang.IndexOutOfBoundsException", new java.lang.Integer(-2147220898));
            javaErrorMap.put("java.io.EOFException", new java.lang.Integer(-2147220897));
            javaErrorMap.put("java.io.FileNotFoundException", new java.lang.Integer(-2147220896));
            javaErrorMap.put("java.io.NotActiveException", new java.lang.Integer(-2147220895));
            javaErrorMap.put("java.io.InvalidObjectException", new java.lang.Integer(-2147220894));
            javaErrorMap.put("java.io.ObjectStreamException", new java.lang.Integer(-2147220893));
            javaErrorMap.put("java.net.SocketException", new java.lang.Integer(-2147220892));
            javaErrorMap.put("java.net.MalformedURLException", new java.lang.Integer(-2147220891));
            javaErrorMap.put("java.net.NoRouteToHostException", new java.lang.Integer(-2147220890));
            javaErrorMap.put("java.net.ConnectException", new java.lang.Integer(-2147220889));
            javaErrorMap.put("java.util.NoSuchElementException", new java.lang.Integer(-2147220888));
            javaErrorMap.put("java.util.EmptyStackException", new java.lang.Integer(-2147220887));
            // java.security.GeneralSecurityException and java.lang.SecurityException are given the
            // same code, so that code alone does not show which of the two was thrown.
            javaErrorMap.put("java.security.GeneralSecurityException", new java.lang.Integer(-2147024891));
            javaErrorMap.put("java.lang.NoSuchMethodException", new java.lang.Integer(-2147483647));
            javaErrorMap.put("java.lang.NullPointerException", new java.lang.Integer(-2147467261));
            javaErrorMap.put("java.lang.OutOfMemoryError", new java.lang.Integer(-2147024882));
            javaErrorMap.put("java.lang.SecurityException", new java.lang.Integer(-2147024891));
            javaErrorMap.put("java.lang.UnknownError", new java.lang.Integer(-2147418113));


            // Several codes below share the same text, for instance -2147220977 and -2147220976,
            // and -2147220923 and -2147220922. For these the message does not identify the code.
            customErrorMap.put(new java.lang.Integer(-2147220991), "Folder not found or cannot be Root folder");
            customErrorMap.put(new java.lang.Integer(-2147220990), "Unsupported repository object type");
            customErrorMap.put(new java.lang.Integer(-2147220989), "Unknown secureObjectType");
            customErrorMap.put(new java.lang.Integer(-2147220988), "SecureObjectTypeProperty is not defined");
            customErrorMap.put(new java.lang.Integer(-2147220987), "Unsupported variant type");
            customErrorMap.put(new java.lang.Integer(-2147220986), "Index out of bounds");
            customErrorMap.put(new java.lang.Integer(-2147220985), "Folder not found at index");
            customErrorMap.put(new java.lang.Integer(-2147220984), "File does not exist");
            customErrorMap.put(new java.lang.Integer(-2147220983), "FolderItem not found at index");
            customErrorMap.put(new java.lang.Integer(-2147220982), "Occurrence not found");
            customErrorMap.put(new java.lang.Integer(-2147220981), "Unsupported folder item type");
            customErrorMap.put(new java.lang.Integer(-2147220980), "Cannot withdraw native Renvonix part/assembly/drawing");
            customErrorMap.put(new java.lang.Integer(-2147220979), "Session does not exist");
            customErrorMap.put(new java.lang.Integer(-2147220978), "RepositoryVersionReference is invalid. This newly created session needs to be saved using SaveAs or SaveNew before calling Save/Close");
            customErrorMap.put(new java.lang.Integer(-2147220977), "Design properties could not be calculated");
            customErrorMap.put(new java.lang.Integer(-2147220976), "Design properties could not be calculated");
            customErrorMap.put(new java.lang.Integer(-2147220975), "Unsupported parameter type");
            customErrorMap.put(new java.lang.Integer(-2147220974), "A parameter with this name already exists");
            customErrorMap.put(new java.lang.Integer(-2147220973), "Invalid name given for Parameter.");
            customErrorMap.put(new java.lang.Integer(-2147220972), "Unsupported format for parameter value");
            customErrorMap.put(new java.lang.Integer(-2147220971), "Unsupported format for parameter equation");
            customErrorMap.put(new java.lang.Integer(-2147220970), "Operation not supported for the parameter");
            customErrorMap.put(new java.lang.Integer(-2147220969), "No parameter found for the given name or index.");
            customErrorMap.put(new java.lang.Integer(-2147220968), "Internal Error : Parameter transaction already open.");
            customErrorMap.put(new java.lang.Integer(-2147220967), "Physical properties could not be calculated");
     
            customErrorMap.put(new java.lang.Integer(-2147220966), "Geometry Producer creation failed. check the inputs");
            customErrorMap.put(new java.lang.Integer(-2147220962), "Invalid plane. check the inputs");
            customErrorMap.put(new java.lang.Integer(-2147220961), "Invalid input face. Input face must be curved");
            customErrorMap.put(new java.lang.Integer(-2147220960), "Invalid input edge. Input edge must be circular");
            customErrorMap.put(new java.lang.Integer(-2147220959), "Invalid input face. Input face must be planar");
            customErrorMap.put(new java.lang.Integer(-2147220958), "Invalid Axis/Plane. Axis must be parallel to the plane");
            customErrorMap.put(new java.lang.Integer(-2147220957), "Input Face can't be a Cureved face");

            customErrorMap.put(new java.lang.Integer(-2147220963), "Active Sketch Session already exists");
            // -2147220962 was already stored above with identical text. This second put replaces
            // it with an equal string, so the table ends up the same.
            customErrorMap.put(new java.lang.Integer(-2147220962), "Invalid plane. check the inputs");
            customErrorMap.put(new java.lang.Integer(-2147220956), "No Active Sketch Session available");
            customErrorMap.put(new java.lang.Integer(-2147220955), "Failed while creating the geometry producer");
            customErrorMap.put(new java.lang.Integer(-2147220954), "Can not delete the reference plane");
            customErrorMap.put(new java.lang.Integer(-2147220953), "Can not delete the design surface");
            customErrorMap.put(new java.lang.Integer(-2147220952), "Can not delete the reference axis");
            customErrorMap.put(new java.lang.Integer(-2147220951), "Can not delete the reference point");
            customErrorMap.put(new java.lang.Integer(-2147220950), "Can not delete the sketch");
            customErrorMap.put(new java.lang.Integer(-2147220949), "Creating Sketch Session failed");
            // Codes are not added in numeric order here or below, so look a code up in the whole
            // constructor before reusing it. Reusing one would replace its earlier text.
            customErrorMap.put(new java.lang.Integer(-2147220948), "No. of control points should be greater or equal to the order of the Bspline");


            customErrorMap.put(new java.lang.Integer(-2147220945), "Un Supported operation type.");
            customErrorMap.put(new java.lang.Integer(-2147220944), "Depth can not be zero");
            customErrorMap.put(new java.lang.Integer(-2147220943), "Radius can not be zero");
            customErrorMap.put(new java.lang.Integer(-2147220941), "Feature operation can't be performed on an open sketch");
            customErrorMap.put(new java.lang.Integer(-2147220940), "Sketch is already consumed");
            customErrorMap.put(new java.lang.Integer(-2147220939), "Invalid angle input");
            customErrorMap.put(new java.lang.Integer(-2147220938), "Invalid sketch session");
            customErrorMap.put(new java.lang.Integer(-2147220937), "Invalid Axis. Axis parallel to the normal of the sketch");
            customErrorMap.put(new java.lang.Integer(-2147220933), "Invalid Direction. Direction vector parallel to the normal of the sketch");
            customErrorMap.put(new java.lang.Integer(-2147220936), "Invalid sketch");
            customErrorMap.put(new java.lang.Integer(-2147220931), "Invalid input for Revolve Axis. Input should be SketchLine/Edge/Axis");


            customErrorMap.put(new java.lang.Integer(-2147220928), "Invalid Path object. Only IADSketchLine, IADEdge are valid");
            customErrorMap.put(new java.lang.Integer(-2147220935), "The input endcondition is invalid");
            customErrorMap.put(new java.lang.Integer(-2147220932), "Can't delete feature");
            customErrorMap.put(new java.lang.Integer(-2147220930), "Invalid input points. Only IADVertex/IADDesignPoint type are allowed");


            customErrorMap.put(new java.lang.Integer(-2147220929), "Incorrect no. of elements. The no. of elements of transformation array must be 16");
            customErrorMap.put(new java.lang.Integer(-2147220927), "Failed to create Part Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220926), "Can't insert Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220925), "Failed to create Sheet Metal Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220924), "Failed to create Assembly Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220923), "Invalid input file type");
            customErrorMap.put(new java.lang.Integer(-2147220922), "Invalid input file type");
            customErrorMap.put(new java.lang.Integer(-2147220921), "Failed to create Part Session");
            customErrorMap.put(new java.lang.Integer(-2147220920), "Failed to create Assembly Session");
            customErrorMap.put(new java.lang.Integer(-2147220919), "Failed to locate inclusion node");
            customErrorMap.put(new java.lang.Integer(-2147220918), "Operation is invalid as the parent Occurrence is not active");
            customErrorMap.put(new java.lang.Integer(-2147220917), "Can't delete Root Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220916), "Can't execute query. Object no longer exists in server");
    

            customErrorMap.put(new java.lang.Integer(-2147220946), "Invalid Sketch Session. Change the Current Sketch Session to Sketch Session associated with the Sketch Figure");
            

            customErrorMap.put(new java.lang.Integer(-2147220965), "Cannot create plane with Collinear points");
            customErrorMap.put(new java.lang.Integer(-2147220964), "Invalid expression");


            customErrorMap.put(new java.lang.Integer(-2147220947), "Open or overlapping figures are not supported");

            customErrorMap.put(new java.lang.Integer(-2147220942), "Invalid input geometry");
            customErrorMap.put(new java.lang.Integer(-2147220915), "Sketch figure not valid for this dimension");
            customErrorMap.put(new java.lang.Integer(-2147220914), "GUI not available to perform operation");

            customErrorMap.put(new java.lang.Integer(-2147220913), "Invalid Array size for Control Points/Poles");
            customErrorMap.put(new java.lang.Integer(-2147220912), "Invalid Array size for U-Knot Vector");
            customErrorMap.put(new java.lang.Integer(-2147220911), "Invalid Array size for V-Knot Vector");
            customErrorMap.put(new java.lang.Integer(-2147220910), "Invalid Array size for Weights");

            customErrorMap.put(new java.lang.Integer(-2147220908), "Zero length edge. Can't query property");
            customErrorMap.put(new java.lang.Integer(-2147220909), "Could not transform Occurrence");
            customErrorMap.put(new java.lang.Integer(-2147220907), "Illegal equation syntax. Unable to process the equation");
            customErrorMap.put(new java.lang.Integer(-2147220906), "Geometry query failed. Unable to extract geometry data");

            customErrorMap.put(new java.lang.Integer(-2147220737), "UnSupported dimension type");
            customErrorMap.put(new java.lang.Integer(-2147220736), "Extents query failed. Extents cannot be found for a suppressed feature");
            customErrorMap.put(new java.lang.Integer(-2147220735), "Invalid Direction. Direction is of Unknown Type");
            customErrorMap.put(new java.lang.Integer(-2147220734), "Invalid Direction Object. Direction Object doesn't match the direction type or is an invalid object");
            customErrorMap.put(new java.lang.Integer(-2147220733), "Color properties read unsupported for an assembly. Color properties (color, transparency & reflectivity) are not meaningful for an assembly occurence");
            customErrorMap.put(new java.lang.Integer(-2147220732), "Surface Transform is invalid. It should not have any scale, shear, reflect or perspective component");
            // This is the only message read through LString rather than written inline. It is
            // fetched once, while the singleton is built, and that same text is returned on every
            // later lookup.
            customErrorMap.put(new java.lang.Integer(-2147220731), LString.getLocalizedString("RENVONIX_THE_SAVE_OPERATION"));
            customErrorMap.put(new java.lang.Integer(-2147220730), "Invalid Unit given as Overriding Unit. It has to be valid Length unit from ADUNITS");
            customErrorMap.put(new java.lang.Integer(-2147220729), "This method is obsolete and no more supported");


            customErrorMap.put(new java.lang.Integer(-2147220728), "Cannot apply transform on a root occurrence in an assembly");
            customErrorMap.put(new java.lang.Integer(-2147220727), "Unsupported transform. Only affine transforms are supported. Perspective components and uniform scaling component(last element in array) should be [0 0 0 1]T. Also transform should not lead to zero scaling");
            customErrorMap.put(new java.lang.Integer(-2147220726), "Invalid scale factor. Scale factor cannot be less than 0.000001 or a negative value");
            customErrorMap.put(new java.lang.Integer(-2147220725), "Occurrence Transform is invalid. It should not have any scale, shear, reflect or perspective component");
            customErrorMap.put(new java.lang.Integer(-2147220724), "This property is not supported for root occurrence and part occurences in an assembly");
            customErrorMap.put(new java.lang.Integer(-2147220723), "Transformation of subassemblies is unsupported");

            customErrorMap.put(new java.lang.Integer(-2147220722), "No opened transaction found to Close or Cancel");

            customErrorMap.put(new java.lang.Integer(-2147220721), "No opened transaction found. OpenParameterTransaction () should be called prior to any Parameter modifications. Can not modify parameter");
            customErrorMap.put(new java.lang.Integer(-2147220720), "Invalid length unit given for distance parameter");
            customErrorMap.put(new java.lang.Integer(-2147220719), "Invalid angle unit given for angle parameter");
            customErrorMap.put(new java.lang.Integer(-2147220718), "Invalid unit given for unitless Scale/Count type parameter");
            customErrorMap.put(new java.lang.Integer(-2147220717), "Setting Equation is not permitted on Externally Driven parameter");

            customErrorMap.put(new java.lang.Integer(-2147220716), "Cannot create Transformation with Zero Vector");
            customErrorMap.put(new java.lang.Integer(-2147220715), "Next Element does not exist on this DIEnum");

            customErrorMap.put(new java.lang.Integer(-2147220714), "Invalid or Null file name. No file name was supplied or the file does not exist");
            customErrorMap.put(new java.lang.Integer(-2147220713), "Unknown or unsupported file format");
            customErrorMap.put(new java.lang.Integer(-2147220712), "The file already exists. Cannot overwrite the existing file");

            customErrorMap.put(new java.lang.Integer(-2147220709), "Application is already initialized. Initialization is not permitted again");
            customErrorMap.put(new java.lang.Integer(-2147220708), "Application is terminating. Initialization is not permitted now");
            customErrorMap.put(new java.lang.Integer(-2147220707), "It is not valid to specify a format, when unit is required");
            customErrorMap.put(new java.lang.Integer(-2147220706), "Feature is created and is available in features list. This feature has error");
            customErrorMap.put(new java.lang.Integer(-2147220705), "License key is not found or expired or invalid for attempted operation");
            customErrorMap.put(new java.lang.Integer(-2147220704), "License key is not valid to Create/Edit/Save/Export Sheet Metal workspaces");
            customErrorMap.put(new java.lang.Integer(-2147220703), "Browser is not found for this session");
            customErrorMap.put(new java.lang.Integer(-2147220702), "Unsupported object passed");


            customErrorMap.put(new java.lang.Integer(-2147220701), "Number of Start/End Radii is not matching with the given number of Topology objects");
            customErrorMap.put(new java.lang.Integer(-2147220700), "Array sizes not matching");

            customErrorMap.put(new java.lang.Integer(-2147220699), "Not applicable for assembly with constrained or fixed occurrences");
            customErrorMap.put(new java.lang.Integer(-2147220698), "Invalid tolerance value. Enter value greater than 0");


            customErrorMap.put(new java.lang.Integer(-2147220697), "Operation not available for sketch figures owned by a shape");

            customErrorMap.put(new java.lang.Integer(-2147220696), "The Renvonix Vault is not available");
            customErrorMap.put(new java.lang.Integer(-2147220695), "The attempted operation on the Renvonix Vault failed");
            customErrorMap.put(new java.lang.Integer(-2147220694), "Saving some files in an assembly to the Renvonix Vault and some to the Windows File System is not allowed.  Use SaveAll to transition from one to the other.");

            customErrorMap.put(new java.lang.Integer(-2147220693), "The specified option is not valid for this selection filter.");
            customErrorMap.put(new java.lang.Integer(-2147220692), "One or more of the Cross Sections for this loft are unavailable, due to it being a face that is not available in the current design state.");
            customErrorMap.put(new java.lang.Integer(-2147220691), "The input array of interpolation points is invalid.  The array must be non-null and have at least two points.");
            customErrorMap.put(new java.lang.Integer(-2147220690), "Points being coincident to eachother within this figure is not valid.");

            // Values here are only codes, because the message comes from the repository exception
            // itself. The first two IDs map to the same code.
            errorMap.put("SERVER_UNABLE_TO_CREATE_2", new java.lang.Integer(-2147220886));
            errorMap.put("ERR_REPO_FOLDER_NAME_ALREADY_EXISTS_IN_FOLDER", new java.lang.Integer(-2147220886));
            errorMap.put("ERR_REPO_ITEM_NAME_ALREADY_EXISTS_IN_FOLDER", new java.lang.Integer(-2147220885));
            errorMap.put("ERR_REPO_NO_FOLDER_ITEM_NAME", new java.lang.Integer(-2147220884));
            errorMap.put("ERR_REPO_VERSION_ALREADY_EXISTS_FOR_ITEM", new java.lang.Integer(-2147220883));
            errorMap.put("ERR_REPO_NO_HISTORY", new java.lang.Integer(-2147220882));
            errorMap.put("ERR_REPO_COULD_NOT_FIND_NOTE", new java.lang.Integer(-2147220881));
            errorMap.put("ERR_REPO_INVALID_NULL_REFERENCE", new java.lang.Integer(-2147220880));
            errorMap.put("ERR_REPO_INVALID_REF_MISSING_REPO_NAME", new java.lang.Integer(-2147220879));
            errorMap.put("ERR_REPO_INVALID_REF_MISSING_FOLDER_PATH", new java.lang.Integer(-2147220878));
            errorMap.put("ERR_REPO_INVALID_REF_BAD_FOLDER_PATH", new java.lang.Integer(-2147220877));
            errorMap.put("ERR_REPO_INVALID_REF_BAD_ITEM_NAME", new java.lang.Integer(-2147220876));
            errorMap.put("ERR_REPO_INVALID_REF_BAD_REPO_NAME", new java.lang.Integer(-2147220875));
            errorMap.put("ERR_REPO_INVALID_REF_BAD_VERSION_ID", new java.lang.Integer(-2147220874));
            errorMap.put("ERR_REPO_ITEM_ALREADY_EXISTS", new java.lang.Integer(-2147220873));
            errorMap.put("ERR_REPO_FOLDER_ALREADY_EXISTS", new java.lang.Integer(-2147220872));
            errorMap.put("ERR_REPO_FORWARDING_ADDRESS", new java.lang.Integer(-2147220871));
            errorMap.put("ERR_REPO_REPO_NOT_FOUND", new java.lang.Integer(-2147220870));
            errorMap.put("ERR_REPO_FOLDER_NOT_IN_MAP", new java.lang.Integer(-2147220869));
            errorMap.put("ERR_REPO_ITEM_NOT_IN_MAP", new java.lang.Integer(-2147220868));
            errorMap.put("ERR_REPO_REFERENCE_NOT_FOUND", new java.lang.Integer(-2147220867));
            errorMap.put("ERR_REPO_FOLDER_NOT_FOUND", new java.lang.Integer(-2147220866));
            errorMap.put("ERR_REPO_MAP_COLLISION_ITEM", new java.lang.Integer(-2147220865));
            errorMap.put("ERR_REPO_MAP_COLLISION_FOLDER", new java.lang.Integer(-2147220864));
            errorMap.put("ERR_REPO_UNREGISTER_FOLDER_FAILURE", new java.lang.Integer(-2147220863));
            errorMap.put("ERR_REPO_UNREGISTER_ITEM_FAILURE", new java.lang.Integer(-2147220862));
            errorMap.put("ERR_REPO_REPO_INSTANCE_ALREADY_EXISTS", new java.lang.Integer(-2147220861));
            errorMap.put("ERR_REPO_INVALID_SECURE_OBJECT_TYPE", new java.lang.Integer(-2147220860));
            errorMap.put("ERR_REPO_ROOT_PATH_ALREADY_EXISTS", new java.lang.Integer(-2147220859));
            errorMap.put("ERR_REPO_NOT_CREATE_ROOT_DIR", new java.lang.Integer(-2147220858));
            errorMap.put("ERR_REPO_NOT_CREATE_HISTORIES_DIR", new java.lang.Integer(-2147220857));
            errorMap.put("ERR_REPO_NOT_CREATE_LABELS_DIR", new java.lang.Integer(-2147220856));
            errorMap.put("ERR_REPO_NOT_CREATE_PROJECTS_DIR", new java.lang.Integer(-2147220855));
            errorMap.put("ERR_REPO_NOT_CREATE_RECYCLEBIN_DIR", new java.lang.Integer(-2147220854));
            errorMap.put("ERR_REPO_NOT_CREATE_PROPERTIES_DIR", new java.lang.Integer(-2147220853));
            errorMap.put("ERR_REPO_NOT_CREATE_VERSIONS_DIR", new java.lang.Integer(-2147220852));
            errorMap.put("ERR_REPO_NOT_CREATE_WORKSPACES_DIR", new java.lang.Integer(-2147220851));
            errorMap.put("ERR_REPO_FOLDER_DOES_NOT_EXIST", new java.lang.Integer(-2147220850));
            errorMap.put("ERR_REPO_NO_UNDO_REDO_HISTORY", new java.lang.Integer(-2147220849));
            errorMap.put("ERR_REPO_ITEM_POLICY_INVALID_SECURE_OBJECT_TYPE", new java.lang.Integer(-2147220848));
            errorMap.put("ERR_REPO_NOT_DELETE_DIR", new java.lang.Integer(-2147220847));
            errorMap.put("ERR_REPO_NOT_FIND_RECYCLEBIN_DATA", new java.lang.Integer(-2147220846));
            errorMap.put("ERR_REPO_NOT_UNDO_RESTORE", new java.lang.Integer(-2147220845));
            errorMap.put("ERR_REPO_UNKNOWN_OBJECT_TYPE", new java.lang.Integer(-2147220844));
            errorMap.put("ERR_REPO_FOLDERITEM_IN_UNKNOWN_FORMAT", new java.lang.Integer(-2147220843));
            errorMap.put("ERR_REPO_NOT_WRITE_FILE_TO_DISK", new java.lang.Integer(-2147220842));
            errorMap.put("ERR_REPO_NOT_CLOSE_FILE", new java.lang.Integer(-2147220841));
            errorMap.put("ERR_REPO_INVALID_LABEL_FILENAME", new java.lang.Integer(-2147220840));
            errorMap.put("ERR_REPO_EXISTING_LABEL_REFERENCES", new java.lang.Integer(-2147220839));
            errorMap.put("ERR_REPO_NOT_DELETE_FILE", new java.lang.Integer(-2147220838));
            errorMap.put("ERR_REPO_INVALID_REFERENCE_COUNT", new java.lang.Integer(-2147220837));
            errorMap.put("ERR_REPO_NOT_READ_FILE_FROM_DISK", new java.lang.Integer(-2147220836));
            errorMap.put("ERR_REPO_NOT_LOAD_RECYCLEBIN_FROM_DISK", new java.lang.Integer(-2147220835));
            errorMap.put("ERR_REPO_NOT_STORE_RECYCLEBIN_TO_DISK", new java.lang.Integer(-2147220834));
            errorMap.put("ERR_REPO_VERSION_IN_UNKNOWN_FORMAT", new java.lang.Integer(-2147220833));
            errorMap.put("ERR_REPO_INVALID_USERID", new java.lang.Integer(-2147220832));
            errorMap.put("ERR_REPO_NO_DATA_FOR_THAT_VERSION", new java.lang.Integer(-2147220831));
            errorMap.put("ERR_REPO_VERSIONHISTORY_IN_UNKNOWN_FORMAT", new java.lang.Integer(-2147220830));
            errorMap.put("ERR_REPO_UNDO_COPY_FAIL", new java.lang.Integer(-2147220829));
            errorMap.put("ERR_REPO_TARGET_REF_NOT_IN_MAP", new java.lang.Integer(-2147220828));
            errorMap.put("ERR_REPO_NO_ITEM_OR_FOLDER_REFERENCES", new java.lang.Integer(-2147220827));
            errorMap.put("ERR_REPO_NO_REPO_SELECTED", new java.lang.Integer(-2147220826));
            errorMap.put("ERR_REPO_NODE_ALREADY_EXISTS", new java.lang.Integer(-2147220825));
            errorMap.put("ERR_REPO_NOT_REMOVE_NODE", new java.lang.Integer(-2147220824));
            errorMap.put("ERR_REPO_INVALID_THUMBNAIL_TYPE", new java.lang.Integer(-2147220823));
            errorMap.put("ERR_REPO_INVALID_COLUMN_NUMBER", new java.lang.Integer(-2147220822));
            errorMap.put("ERR_REPO_INVALID_NAME_LENGTH", new java.lang.Integer(-2147220821));
            errorMap.put("ERR_REPO_INVALID_CHAR_TAB", new java.lang.Integer(-2147220820));
            errorMap.put("ERR_REPO_INVALID_CHAR", new java.lang.Integer(-2147220819));
            errorMap.put("ERR_REPO_NAME_EXCEEDS_MAX_LENGTH", new java.lang.Integer(-2147220818));
            errorMap.put("ERR_REPO_NAME_CANNOT_BEGIN_WITH_PERIOD", new java.lang.Integer(-2147220817));
            errorMap.put("ERR_REPO_NAME_CANNOT_END_WITH_PERIOD", new java.lang.Integer(-2147220816));
            errorMap.put("ERR_REPO_REPO_IS_READONLY", new java.lang.Integer(-2147220815));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_ADD_NOTE", new java.lang.Integer(-2147220814));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_BRANCH", new java.lang.Integer(-2147220813));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_COPY_FOLDER", new java.lang.Integer(-2147220812));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_COPY_ITEM", new java.lang.Integer(-2147220811));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_CREATE_FOLDER", new java.lang.Integer(-2147220810));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_CREATE_ITEM", new java.lang.Integer(-2147220809));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_DELETE_FOLDER", new java.lang.Integer(-2147220808));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_DELETE_ITEM", new java.lang.Integer(-2147220807));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_DELETE_NOTE", new java.lang.Integer(-2147220806));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_READ_FOLDER", new java.lang.Integer(-2147220805));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_EMPTY_RECYCLEBIN", new java.lang.Integer(-2147220804));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_MOVE_ITEM", new java.lang.Integer(-2147220803));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_MOVE_FOLDER", new java.lang.Integer(-2147220802));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_READ_HISTORY", new java.lang.Integer(-2147220801));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_READ_ITEM", new java.lang.Integer(-2147220800));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_GET_READABLE_WORKSPACE", new java.lang.Integer(-2147220799));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_GET_WRITABLE_WORKSPACE", new java.lang.Integer(-2147220798));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_IMPORTMOVE_FOLDER", new java.lang.Integer(-2147220797));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_IMPORTMOVE_ITEM", new java.lang.Integer(-2147220796));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_CHECKOUT", new java.lang.Integer(-2147220795));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_PIN", new java.lang.Integer(-2147220794));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_PURGE", new java.lang.Integer(-2147220793));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_RENAME_FOLDER", new java.lang.Integer(-2147220792));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_RENAME_ITEM", new java.lang.Integer(-2147220791));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_ROLLBACK", new java.lang.Integer(-2147220790));
            errorMap.put("ERR_REPO_NO_PERMISSION_AS_ADMIN_FOR_FOLDER", new java.lang.Integer(-2147220789));
            errorMap.put("ERR_REPO_NO_PERMISSION_AS_ADMIN_FOR_ITEM", new java.lang.Integer(-2147220788));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_SHARE", new java.lang.Integer(-2147220787));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_UNPIN", new java.lang.Integer(-2147220786));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_UPDATE", new java.lang.Integer(-2147220785));
            errorMap.put("ERR_REPO_GUID_NOT_FOUND", new java.lang.Integer(-2147220784));
            errorMap.put("ERR_REPO_NO_BRANCHING_FROM_RECYCLEBIN", new java.lang.Integer(-2147220783));
            errorMap.put("ERR_REPO_NO_BRANCHING_INTO_RECYCLEBIN", new java.lang.Integer(-2147220782));
            errorMap.put("ERR_REPO_NO_COPY_RECYCLEBIN", new java.lang.Integer(-2147220781));
            errorMap.put("ERR_REPO_NO_COPY_FOLDERS_INTO_RECYCLEBIN", new java.lang.Integer(-2147220780));
            errorMap.put("ERR_REPO_NO_COPY_ITEMS_FROM_RECYCLEBIN", new java.lang.Integer(-2147220779));
            errorMap.put("ERR_REPO_NO_COPY_ITEMS_INTO_RECYCLEBIN", new java.lang.Integer(-2147220778));
            errorMap.put("ERR_REPO_RECYCLEBIN_IS_RESERVED_NAME", new java.lang.Integer(-2147220777));
            errorMap.put("ERR_REPO_NO_DELETE_RECYCLEBIN", new java.lang.Integer(-2147220776));
            errorMap.put("ERR_REPO_NO_MOVE_RECYCLEBIN", new java.lang.Integer(-2147220775));
            errorMap.put("ERR_REPO_NO_MOVE_ROOT_FOLDER", new java.lang.Integer(-2147220774));
            errorMap.put("ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN", new java.lang.Integer(-2147220773));
            errorMap.put("ERR_REPO_NO_MOVE_FOLDERS_INTO_RECYCLEBIN", new java.lang.Integer(-2147220772));
            errorMap.put("ERR_REPO_NO_MOVE_ITEMS_FROM_RECYCLEBIN", new java.lang.Integer(-2147220771));
            errorMap.put("ERR_REPO_NO_MOVE_ITEMS_INTO_RECYCLEBIN", new java.lang.Integer(-2147220770));
            errorMap.put("ERR_REPO_FILEREPO_DOES_NOT_EXIST", new java.lang.Integer(-2147220769));
            errorMap.put("ERR_REPO_NO_RENAME_RECYCLEBIN", new java.lang.Integer(-2147220768));
            errorMap.put("ERR_REPO_NO_RENAME_ROOT_FOLDER", new java.lang.Integer(-2147220767));
            errorMap.put("ERR_REPO_NO_SHARE_ITEMS_FROM_RECYCLEBIN", new java.lang.Integer(-2147220766));
            errorMap.put("ERR_REPO_NO_SHARE_ITEMS_INTO_RECYCLEBIN", new java.lang.Integer(-2147220765));
            errorMap.put("ERR_REPO_SOURCE_ITEM_ALREADY_IN_TARGET", new java.lang.Integer(-2147220764));
            errorMap.put("ERR_REPO_NO_CREATE_FOLDER", new java.lang.Integer(-2147220763));
            errorMap.put("ERR_REPO_NO_DELETE_FOLDER_SECURITY_FILE", new java.lang.Integer(-2147220762));
            errorMap.put("ERR_REPO_NO_DELETE_FOLDER", new java.lang.Integer(-2147220761));
            errorMap.put("ERR_REPO_UNKNOWN_SECURE_OBJECT_TYPE", new java.lang.Integer(-2147220760));
            errorMap.put("ERR_REPO_FOLDER_ALREADY_IN_TARGET", new java.lang.Integer(-2147220759));



            // An ID listed here turns into a code only when the repository reports exactly this
            // spelling. Any other spelling falls back to the message-only constructor in
            // getComExceptionfromRepos.
            errorMap.put("ERR_REPO_DEST_CANNOT_BE_SUBFOLDER_OF_SOURCE", new java.lang.Integer(-2147220758));
            errorMap.put("ERR_REPO_INVALID_FOLDER_NAME", new java.lang.Integer(-2147220757));
            errorMap.put("ERR_REPO_FOLDER_REF_IS_NOT_DIRECTORY", new java.lang.Integer(-2147220756));
            errorMap.put("ERR_REPO_NO_RENAME_FOLDER", new java.lang.Integer(-2147220755));
            errorMap.put("ERR_REPO_INVALID_ITEM_NAME", new java.lang.Integer(-2147220754));
            errorMap.put("ERR_REPO_ITEM_DOES_NOT_EXIST", new java.lang.Integer(-2147220753));
            errorMap.put("ERR_REPO_ITEM_IS_NOT_A_FILE", new java.lang.Integer(-2147220752));
            errorMap.put("ERR_REPO_NO_RENAME_ITEM", new java.lang.Integer(-2147220751));
            errorMap.put("ERR_REPO_NO_WRITE_FOLDER_LOCK_FILE", new java.lang.Integer(-2147220750));
            errorMap.put("ERR_REPO_REF_BELONGS_TO_ANOTHER_REPO", new java.lang.Integer(-2147220749));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_GET_NOTES", new java.lang.Integer(-2147220748));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_BRANCH_READ", new java.lang.Integer(-2147220747));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_LABEL_ITEM_READ", new java.lang.Integer(-2147220746));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_SHARE_READ", new java.lang.Integer(-2147220745));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_COPY_FOLDER_READ", new java.lang.Integer(-2147220744));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_COPY_ITEM_READ", new java.lang.Integer(-2147220743));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_MOVE_FOLDER_DELETE", new java.lang.Integer(-2147220742));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_MOVE_ITEM_DELETE", new java.lang.Integer(-2147220741));
            errorMap.put("ERR_REPO_NO_PERMISSION_TO_LABEL_FOLDER_READ", new java.lang.Integer(-2147220740));
            errorMap.put("ERR_REPO_DISK_IS_FULL", new java.lang.Integer(-2147220739));
            errorMap.put("ERR_REPO_NO_UPDATE_CONSTITUENTS", new java.lang.Integer(-2147220738));
            // This code has no entry in customErrorMap. That makes no difference to repository
            // failures, because getComExceptionfromRepos never reads customErrorMap.
            errorMap.put("ERR_REPO_FILE_LOCKED_BY_OTHER_USER", new java.lang.Integer(-2147220710));



        }
    }
}

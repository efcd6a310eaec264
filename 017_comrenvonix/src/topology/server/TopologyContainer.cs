using System;
using com.ms.vjsharp;

namespace com.renvonix.topology.server {
    using Guid                          = com.renvonix.utils.Guid;
    using IntegrityException            = com.renvonix.topology.IntegrityException;
    using TopologyException             = com.renvonix.topology.TopologyException;
    using ServerInt             = com.fenvovio.jgl.Container;
    using Sequence         = com.fenvovio.jgl.Sequence;
    /**
     * Provides storage for topology objects. This object provide also operations 
     * on topological objects stored in it.
     */
    public abstract class TopologyContainer
    {
        /// <summary>
        /// File type codes accepted by restoreSurfaceFromFile as its file type argument; the values
        /// are fixed integers, so reordering them changes which loader a stored code selects.
        /// </summary>
        public const int	FILETYPE_SAT	= 0;
        public const int	FILETYPE_IGES	= 1;
        public const int	FILETYPE_STEP	= 2;

        /**
         * Adds topological object to the container.
         *
         * @param object
         * @return Index of added object.
         */
        public abstract int add(ITopologyObject __object);

        /**
         * Adds all objects contained in a collection to the container.
         *
         * @param container
         */
        public abstract void addAll(ServerInt __container);

        /**
         * Adds blending to the connection area between two adjacent faces, the edge between the faces,
         * and the faces themselves.
         *
         * @param transaction
         * @param radius
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void blendEdges(TopologyTransaction __transaction, double __radius);

        /**
         * Adds blending (fillet) to the connection area between two adjacent faces, the edge between the faces,
         * and the faces themselves.
         *
         * @param transaction
         * @param startRadiuses
         * @param endRadiuses
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void blendEdges(TopologyTransaction __transaction, Sequence __startRadiuses, Sequence __endRadiuses);

        /**
         * @param transaction
         * @param leftSetback
         * @param rightSetback
         * @param isAngle
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void chamferEdges(TopologyTransaction __transaction, double __leftSetback, double __rightSetback, bool __isAngle);

        /**
         * @param transaction
         * @param setback
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void chamferVertices(TopologyTransaction __transaction, double __setback1, double __setback2, double __setback3, int __version);

        /**
         * Removes all topological objects from the container.
         */
        public abstract void clearContents();

        /**
         * Returns the number of topological objects stored in the container.
         * @return The number of topological objects stored in the container.
         */
        public abstract int countContents();

        /**
         * Finds a topological object and returns its index.
         */
        public abstract int find(ITopologyObject __object);

        /**
         * @return The topological object with the given index.
         */
        public abstract ITopologyObject get(int index);

        /// <summary>
        /// Returns the object at the given index as it stood in the state with the given ID, so the
        /// same index can yield different objects for different state IDs.
        /// </summary>
        public abstract ITopologyObject getAsSurface(int index, int stateID);

        /**
         * @return A collection of all objects contained in it as an array.
         */
        public abstract Sequence getAll();

        /**
         * Removes a topological object from the container.
         */
        public abstract void remove(ITopologyObject __object);

        /**
         * Loads contents of IGES file into the container.
         * @param filename Name of a file to load.
         * @param igesOptions -- OUTPUT -- a set of IGES file options read from the file.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int restoreFromIGESFile(String __filename, IgesOptions __igesOptions, bool __healOnImport, bool __makeTolerantOnImport, bool __stitchSurfacesOnImport, bool __unstitchSolidsOnImport, bool __discardNonSolidFaces, bool __returnConversionLog, bool __overrideChosen, java.lang.StringBuffer __conversionLogBuffer, com.renvonix.engineering.ImportFileOperationReport __importFileReport);

        /**
         * Loads contents of 3DM file into the container.
         * @param filename Name of a file to load.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int restoreFrom3DMFile(String __filename, bool __returnConversionLog, bool __overrideChosen, java.lang.StringBuffer __conversionLogBuffer, TopologyContext __currentContext);

        /**
         * Loads contents of SAT file into the container.
         * @param filename Name of a file to load.
         * @param isText Specifies if the file to load is a text file.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int restoreFromSATFile(String __filename, bool __isText, bool __restoreAttributes, TopologyContext __currentContext);

        /**
         * Loads contents of SAT file into the container.
         * @param filename Name of a file to load.
         * @param isText Specifies if the file to load is a text file.
         * @param overrideUnitsChosen Defines whether to ignore the file units.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int restoreFromSATFileAndCheckUnits(String __filename, bool __isText, bool __restoreAttributes, bool __overrideUnitsChosen, TopologyContext __currentPart);

        /// <summary>
        /// Takes the same heal, tolerance, stitch, unstitch and discard switches as the IGES
        /// import, applied to what the container already holds rather than to a file being read.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void applyImportOptions(bool __healOnImport, bool __makeTolerantOnImport, bool __stitchSufacesOnImport, bool __unstitchSolidsOnImport, bool __discardNonSolidFaces);

        /**
         * Loads contents of a stream into the container.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/topology/TopologyException;java/io/IOException;java/lang/ClassNotFoundException;")]
        public abstract void restoreFromStream(java.io.ObjectInputStream __stream, bool __restoreAllAttribtes, TopologyContext __currentContext);

        /// <summary>
        /// Restores from SAB bytes already in memory; declares the same three exceptions as
        /// restoreFromStream, so callers must handle I/O and class-loading failures as well as
        /// topology errors.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/topology/TopologyException;java/io/IOException;java/lang/ClassNotFoundException;")]
        public abstract void restoreFromByteArray(byte[] __sabDataAsByteArray, bool __restoreAllAttributes, TopologyContext __currentContext);

        /**
         * Loads SAT, ACIS SAB, IGES, or STEP file into the container.
         * @param filename Name of a file to load.
         * @param fileType Specifies type of the file.
         * @param isText Specifies if the file to load is a text file.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int restoreSurfaceFromFile(String __filename, int __nFileType, bool __isText, bool __restoreAttributes, TopologyContext __currentContext, IgesOptions __igesOptions, bool __healOnImport, bool __makeTolerantOnImport, bool __stitchSurfacesOnImport, bool __unstitchSolidsOnImport, bool __returnConversionLog, java.lang.StringBuffer __conversionLogBuffer, com.renvonix.engineering.ImportFileOperationReport __importFileReport);

        /// <summary>
        /// Restores from SAB bytes and then moves the result by the given transform; the options
        /// and refinement flags are passed through unchanged to the implementation.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/topology/TopologyException;java/io/IOException;java/lang/ClassNotFoundException;")]
        public abstract void restoreFromByteArrayAndApplyTransf(byte[] __sabDataAsByteArray, TopologyContext __currentContext, com.renvonix.geometry.TransformXYZ __moveTransform, bool __restoreAllAttributes, int __options, bool __removeRefinement);

        /**
         * Loads SAB file into the container.
         * @param filename Name of a file to load.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/topology/TopologyException;java/io/IOException;java/lang/ClassNotFoundException;")]
        public abstract void restoreFromSABFileAndApplyTransf(String __fileName, TopologyContext __currentContext, com.renvonix.geometry.TransformXYZ __moveTransform, bool __restoreAllAttributes, int __options);

        /**
         * Saves contents of the container into IGES file.
         * @param filename Name of a file to save.
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void saveToIGESFile(String __filename, IgesOptions __igesOptions, int __modelUnitCode, int __exportUnitCode);

        /**
         * Saves contents of the container into SAT file.
         * @param filename Name of a file to save.
         * @param isText Specifies if the file to save is a text file.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void saveToSATFile(String __filename, int __color, int __version, bool __isText, bool __saveAttributes, bool __saveAutographs, int __unitsCode, TopologyContext __currentPart);

        /**
        * Saves contents of the container into a stream.
        *
        * @exception TopologyException
        */
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/topology/TopologyException;java/io/IOException;")]
        public abstract void saveToStream(java.io.ObjectOutputStream __stream, int __unitsCode, bool __saveAllAttributes, bool __saveAutographs, TopologyContext __currentPart);

        /**
         * Saves contents of the container into STL file.
         * @param filename Name of a file to save.
         * @param maxCellSize Max size of the cell in the STL facet.
         * @param normalDeviation Deviation of the curved surface normal from the STL facet normal, measured in radians.
         * @param surfaceDeviation  Deviation of the curved surface shape from the STL facet shape, as measured in the normal
         * direction to the facet.
         * @param scaleFactor Scale factor used to convert default ACIS units (mm) to native part units
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void saveToSTLFile(String __filename, double __maxCellSize, double __normalDeviation, double __surfaceDeviation, double __scaleFactor);

        /**
         * Saves contents of the container in a byte array.
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract sbyte[] saveAsByteArray(int __unitsCode, bool __saveAllAttributes, bool __saveAutographs, TopologyContext __currentPart);

        /**
         * Initiates the process of combining topology entities using boolean operators.
         * @param $isOneBody -- Specifies if after cutting or adding the result comprises 
         * a single body, or if the result can be contained in more than one body.
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void combine(bool __isOneBody);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect happens entirely inside the
        /// implementation's own state.
        /// </summary>
        public abstract void getPatternBump();

        /// <summary>
        /// Subclasses supply all storage; this base holds no fields.
        /// </summary>
        public TopologyContainer() {
        }
        
		/// <summary>
		/// Keeps the Java clone contract: the J# runtime check runs first and throws
		/// CloneNotSupportedException for a class that does not allow cloning, and only then is the
		/// shallow copy made.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone() {
			// Its return value is discarded; the call is kept for the check it performs before the
			// copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
        }
        
        /// <summary>
        /// Gives the Java-style text of class name and hash code instead of the .NET default.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
} // end of package

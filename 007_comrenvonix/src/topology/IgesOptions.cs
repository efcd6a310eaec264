/*
 * Holds the settings for reading and writing IGES data as plain fields, each with a getter and
 * setter and no validation, so any value passed in is stored as given. The constructor fixes the
 * defaults and ToString prints every field on its own line. The ICloneable path yields a
 * field-by-field copy, which is fully independent here because every option is a bool, int or
 * double. Adding an option means updating the field list, the constructor, the accessors and
 * ToString together.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
namespace com.renvonix.topology
{
	

	[Serializable, JavaInterfaces("1;System/ICloneable;")]
public partial class IgesOptions:System.ICloneable
	{
		[JavaFlags(24)]
		public const long serialVersionUID = - 7433903865313482101L;
		/// <summary>
		/// The constructor sets writeTrimSurfaceAsNurbs, writeBounded143Surface, the three
		/// readProcessFree flags and readCopiousToMany to true; the rest of this group start false.
		/// </summary>
		private bool
		writeMSBO, 
		writeTrimSurfaceAsNurbs, 
		writeForSolidWorks, 
		writeForAutocad, 
		writeForJAMA, 
		writeBounded143Surface, 
		readProcessFreeCurves, 
		readProcessFreePoint, 
		readProcessFreeSurface, 
		readCopiousToMany, 
		readScaleToMM;
		
		/// <summary>
		/// Integer option codes whose constructor defaults are readSplitDicontinousEdge 0,
		/// readTrimCurvePreferences -1, writeTrimCurvePreferences 1 and writeEndLineCharacter 1.
		/// The setters enforce no range.
		/// </summary>
		private int
		readSplitDicontinousEdge, 
		readTrimCurvePreferences, 
		writeTrimCurvePreferences, 
		writeEndLineCharacter;
		/// <summary>
		/// The later fields default to writeWireAsCopious false, readPointsPerSpan -1,
		/// readDicontinousToleranceAngle 0, readCopiousToStr true, readUserScale 1,
		/// readSplitSplineEdge false, readSpecifyResolution 1, readUserResolution -1 and
		/// writeOverideUnitCode 2.
		/// </summary>
		private bool writeWireAsCopious;
		private int readPointsPerSpan;
		
		private double
		readDicontinousToleranceAngle;
		
		private bool readCopiousToStr;
		
		private double
		readUserScale;
		private bool readSplitSplineEdge;
		
		private int
		readSpecifyResolution;
		private double readUserResolution;
		private int writeOverideUnitCode;
		public const System.String IGES_OPTIONS_KEY = "IGES";

		
		public virtual void  setWriteMSBO(bool writeMSBO)
		{
			this.writeMSBO = writeMSBO;
		}
		
		public virtual void  setWriteTrimSurfaceAsNurbs(bool writeTrimSurfaceAsNurbs)
		{
			this.writeTrimSurfaceAsNurbs = writeTrimSurfaceAsNurbs;
		}
		
		public virtual void  setWriteForSolidWorks(bool writeForSolidWorks)
		{
			this.writeForSolidWorks = writeForSolidWorks;
		}
		
		public virtual void  setWriteForAutocad(bool writeForAutocad)
		{
			this.writeForAutocad = writeForAutocad;
		}
		
		public virtual void  setWriteForJAMA(bool writeForJAMA)
		{
			this.writeForJAMA = writeForJAMA;
		}
		
		public virtual void  setWriteBounded143Surface(bool writeBounded143Surface)
		{
			this.writeBounded143Surface = writeBounded143Surface;
		}
		
		public virtual void  setReadProcessFreeCurves(bool readProcessFreeCurves)
		{
			this.readProcessFreeCurves = readProcessFreeCurves;
		}
		
		public virtual void  setReadProcessFreePoint(bool readProcessFreePoint)
		{
			this.readProcessFreePoint = readProcessFreePoint;
		}
		
		public virtual void  setReadProcessFreeSurface(bool readProcessFreeSurface)
		{
			this.readProcessFreeSurface = readProcessFreeSurface;
		}
		
		public virtual void  setReadCopiousToMany(bool readCopiousToMany)
		{
			this.readCopiousToMany = readCopiousToMany;
		}
		
		public virtual void  setReadScaleToMM(bool readScaleToMM)
		{
			this.readScaleToMM = readScaleToMM;
		}
		
		public virtual void  setReadSplitDicontinousEdge(int readSplitDicontinousEdge)
		{
			this.readSplitDicontinousEdge = readSplitDicontinousEdge;
		}
		
		public virtual void  setReadTrimCurvePreferences(int readTrimCurvePreferences)
		{
			this.readTrimCurvePreferences = readTrimCurvePreferences;
		}
		
		public virtual void  setWriteOverideUnitCode(int writeOverideUnitCode)
		{
			this.writeOverideUnitCode = writeOverideUnitCode;
		}
		
		public virtual void  setWriteTrimCurvePreferences(int writeTrimCurvePreferences)
		{
			this.writeTrimCurvePreferences = writeTrimCurvePreferences;
		}
		
		public virtual void  setWriteEndLineCharacter(int writeEndLineCharacter)
		{
			this.writeEndLineCharacter = writeEndLineCharacter;
		}
		
		public virtual void  setWriteWireAsCopious(bool writeWireAsCopious)
		{
			this.writeWireAsCopious = writeWireAsCopious;
		}
		
		public virtual void  setReadPointsPerSpan(int readPointsPerSpan)
		{
			this.readPointsPerSpan = readPointsPerSpan;
		}
		
		public virtual void  setReadDicontinousToleranceAngle(double readDicontinousToleranceAngle)
		{
			this.readDicontinousToleranceAngle = readDicontinousToleranceAngle;
		}
		
		public virtual void  setReadCopiousToStr(bool readCopiousToStr)
		{
			this.readCopiousToStr = readCopiousToStr;
		}
		
		public virtual void  setReadUserScale(double readUserScale)
		{
			this.readUserScale = readUserScale;
		}
		
		public virtual void  setReadSplitSplineEdge(bool readSplitSplineEdge)
		{
			this.readSplitSplineEdge = readSplitSplineEdge;
		}
		/// <summary>
		/// The setter is spelled with a lower-case s in specify, unlike getReadSpecifyResolution,
		/// so callers must use both names exactly as they stand.
		/// </summary>
		public virtual void  setReadspecifyResolution(int radspecifyResolution)
		{
			this.readSpecifyResolution = radspecifyResolution;
		}
		/// <summary>
		/// setUserResolution and getUserResolution read and write the field readUserResolution, so
		/// the accessor names lack the read prefix that the field carries.
		/// </summary>
		public virtual void  setUserResolution(double readUserResolution)
		{
			this.readUserResolution = readUserResolution;
		}
		public virtual bool getWriteMSBO()
		{
			return writeMSBO;
		}
		public virtual int getWriteOverideUnitCode()
		{
			return writeOverideUnitCode;
		}
		
		public virtual bool getWriteTrimSurfaceAsNurbs()
		{
			return writeTrimSurfaceAsNurbs;
		}
		
		public virtual bool getWriteForSolidWorks()
		{
			return writeForSolidWorks;
		}
		
		public virtual bool getWriteForAutocad()
		{
			return writeForAutocad;
		}
		
		public virtual bool getWriteForJAMA()
		{
			return writeForJAMA;
		}
		
		public virtual bool getWriteBounded143Surface()
		{
			return writeBounded143Surface;
		}
		
		public virtual bool getReadProcessFreeCurves()
		{
			return readProcessFreeCurves;
		}
		
		public virtual bool getReadProcessFreePoint()
		{
			return readProcessFreePoint;
		}
		
		public virtual bool getReadProcessFreeSurface()
		{
			return readProcessFreeSurface;
		}
		
		public virtual bool getReadCopiousToMany()
		{
			return readCopiousToMany;
		}
		
		public virtual bool getReadScaleToMM()
		{
			return readScaleToMM;
		}
		
		public virtual int getReadSplitDicontinousEdge()
		{
			return readSplitDicontinousEdge;
		}
		
		public virtual int getReadTrimCurvePreferences()
		{
			return readTrimCurvePreferences;
		}
		
		public virtual int getWriteTrimCurvePreferences()
		{
			return writeTrimCurvePreferences;
		}
		
		public virtual int getWriteEndLineCharacter()
		{
			return writeEndLineCharacter;
		}
		
		public virtual bool getWriteWireAsCopious()
		{
			return writeWireAsCopious;
		}
		
		public virtual int getReadPointsPerSpan()
		{
			return readPointsPerSpan;
		}
		
		public virtual double getReadDicontinousToleranceAngle()
		{
			return readDicontinousToleranceAngle;
		}
		
		public virtual bool getReadCopiousToStr()
		{
			return readCopiousToStr;
		}
		
		public virtual double getReadUserScale()
		{
			return readUserScale;
		}
		
		public virtual bool getReadSplitSplineEdge()
		{
			return readSplitSplineEdge;
		}

		public virtual int getReadSpecifyResolution()
		{
			return readSpecifyResolution;
		}
		
		public virtual double getUserResolution()
		{
			return readUserResolution;
		}

        /// <summary>
        /// Starts with the text from ObjectImpl.jloToString(this), then lists each option as a
        /// newline-prefixed "name = value" pair inside square brackets. The order follows the
        /// declarations, except that writeOverideUnitCode is printed right after
        /// writeEndLineCharacter.
        /// </summary>
        public override System.String ToString()
        {
            return (new java.lang.StringBuffer().append(ObjectImpl.jloToString(this)).append("\n[ writeMSBO = ").append(writeMSBO).append("\n writeTrimSurfaceAsNurbs = ").append(writeTrimSurfaceAsNurbs).append("\n writeForSolidWorks = ").append(writeForSolidWorks).append("\n writeForAutocad = ").append(writeForAutocad).append("\n writeForJAMA = ").append(writeForJAMA).append("\n writeBounded143Surface = ").append(writeBounded143Surface).append("\n readProcessFreeCurves = ").append(readProcessFreeCurves).append("\n readProcessFreePoint = ").append(readProcessFreePoint).append("\n readProcessFreeSurface = ").append(readProcessFreeSurface).append("\n readCopiousToMany = ").append(readCopiousToMany).append("\n readScaleToMM = ").append(readScaleToMM).append("\n readSplitDicontinousEdge = ").append(readSplitDicontinousEdge).append("\n readTrimCurvePreferences = ").append(readTrimCurvePreferences).append("\n writeTrimCurvePreferences = ").append(writeTrimCurvePreferences).append("\n writeEndLineCharacter = ").append(writeEndLineCharacter).append("\n writeOverideUnitCode = ").append(writeOverideUnitCode).append("\n writeWireAsCopious = ").append(writeWireAsCopious).append("\n readPointsPerSpan = ").append(readPointsPerSpan).append("\n readDicontinousToleranceAngle = ").append(readDicontinousToleranceAngle).append("\n readCopiousToStr = ").append(readCopiousToStr).append("\n readUserScale = ").append(readUserScale).append("\n readSplitSplineEdge = ").append(readSplitSplineEdge).append("\n readSpecifyResolution = ").append(readSpecifyResolution).append("\n readUserResolution = ").append(readUserResolution).append(" ]").ToString());
		}

		/// <summary>
		/// Assigns all 24 options, so a new instance never relies on CLR zero defaults; a clone
		/// made later copies whatever values have been set since.
		/// </summary>
		public IgesOptions()
		{
			this.writeMSBO = false;
			this.writeTrimSurfaceAsNurbs = true;
			this.writeForSolidWorks = false;
			this.writeForAutocad = false;
			this.writeForJAMA = false;
			this.writeBounded143Surface = true;
			this.readProcessFreeCurves = true;
			this.readProcessFreePoint = true;
			this.readProcessFreeSurface = true;
			this.readCopiousToMany = true;
			this.readScaleToMM = false;
			this.readSplitDicontinousEdge = 0;
			this.readTrimCurvePreferences = -1;
			this.writeTrimCurvePreferences = 1;
			this.writeEndLineCharacter = 1;
			this.writeWireAsCopious = false;
			this.readPointsPerSpan = - 1;
			this.readDicontinousToleranceAngle = 0;
			this.readCopiousToStr = true;
			this.readUserScale = 1;
			this.readSplitSplineEdge=false;
			this.readSpecifyResolution=1;
			this.readUserResolution = - 1;
			this.writeOverideUnitCode = 2;

		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// This is an explicit interface implementation, so Clone is reachable only through an
		/// ICloneable reference. It defers to the virtual MemberwiseClone above, which a subclass
		/// may override.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

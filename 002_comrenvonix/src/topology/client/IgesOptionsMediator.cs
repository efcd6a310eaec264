/*
 * Holds editable working copies of the IGES read and write options stored in the "IGES" profile
 * value, which is an IgesOptions object. The constructor loads every field from that value. The
 * setters change the copies and mostly set the changed flag, and commitPendingChanges copies all
 * fields back before calling the base commit and clearing the flag. The AutoCAD, SolidWorks and
 * JAMA write modes are kept mutually exclusive: turning one on clears the other two, and a loaded
 * profile with more than one of them on has all three cleared. Some values are converted on the
 * way in and out, such as the trim curve code and the tolerance angle in radians.
 */
using System;
using com.renvonix.client;
using com.renvonix.geometry;
namespace com.renvonix.topology.client
{

  /// <summary>
  /// Mediator for TopologyIO IGES Options.
  /// </summary>
	public class IgesOptionsMediator : com.renvonix.client.ProfileMediator
  {
		/// <summary>
		/// Set by almost every setter and cleared after commit. setPointsPerSpan leaves it
		/// unchanged.
		/// </summary>
		private  bool changed;

		private  double resolution;
		private  System.Int32 specifyResolution;

		/// <summary>
		/// Kept as an AngleUV for editing. It is loaded from radians and written back through
		/// getRadians.
		/// </summary>
		private  AngleUV toleranceAngle;
		private  bool splitSplineEdge;
		private  System.Int32 pointsPerSpan;
		private  System.Int32 readTrimCurves;
		private  System.Int32 splitDiscontinuousEdge;
		private  System.Double scaleFactor;
		private  bool scaleToMM;
		private  bool copiousToMany;
		private  bool freeSurfaces;
		private  bool freePoints;
		private  bool freeCurves;

		private  System.Boolean wireCopious;
		private  System.Boolean bounded143Surface;
		/// <summary>
		/// Only values from 1 to 4 are accepted by setEndOfLineLength and written back at commit.
		/// </summary>
		private  System.Int32 eolLength;
		private  System.Int32 overideUnitsCode;
		/// <summary>
		/// True stands for write trim curve code 1, false for code 2.
		/// </summary>
		private  System.Boolean trimCurve;
		private  System.Boolean writeJAMA;
		/// <summary>
		/// Together with solidWorks and writeJAMA, at most one is true after loading or after any
		/// of the three setters has turned one on.
		/// </summary>
		private  System.Boolean autoCad;
		private  System.Boolean solidWorks;
		private  System.Boolean nurbs;
		private  System.Boolean writeMSBO;

		/// <summary>
		/// initialize mediator, limit mediator to IGES options</summary>
		public IgesOptionsMediator() : base("IGES")
		{
			// Loading can itself set changed, when the stored write modes conflict, so hasChanged
			// may be true before any setter runs.
			initializeMediatorVariables();
		}
		/// <summary>
		/// Look for any changes to profile values</summary>
		/// <returns> true if subclass has registered any changes, false otherwise</returns>
		public override  bool hasChanged()
		{
			 bool tempRet =  changed;

			return tempRet;
		}

		/// <summary>
		/// Get methods
		/// </summary>


		virtual public  bool getWriteMSBO()
		{
			 bool tempRet =  writeMSBO;

			return tempRet;
		}
		virtual public  bool getNurbs()
		{
			 bool tempRet =  nurbs;

			return tempRet;
		}

		virtual public  bool getSolidWorks()
		{
			 bool tempRet =  solidWorks;

			return tempRet;
		}

		virtual public  bool getAutocad()
		{
			 bool tempRet =  autoCad;

			return tempRet;
		}

		virtual public  bool getJAMA()
		{
			 bool tempRet =  writeJAMA;

			return tempRet;
		}

		virtual public  bool getWriteBoundedSurface()
		{
			 bool tempRet =  bounded143Surface;

			return tempRet;
		}

		virtual public  System.Int32 getWriteTrimCurve()
		{
			 // Same mapping as in commitPendingChanges: true gives 1 and false gives 2.
			 System.Int32 tempRet =  !trimCurve?2:1;

			return tempRet;
		}

		virtual public  System.Int32 getEndOfLineLength()
		{
			 System.Int32 tempRet =  eolLength;

			return tempRet;
		}

		virtual public  bool getWireCopious()
		{
			 bool tempRet =  wireCopious;

			return tempRet;
		}

		virtual public  bool getFreeCurve()
		{
			 bool tempRet =  freeCurves;

			return tempRet;
		}

		virtual public  bool getFreePoints()
		{
			 bool tempRet =  freePoints;

			return tempRet;
		}

		virtual public  bool getFreeSurfaces()
		{
			 bool tempRet =  freeSurfaces;

			return tempRet;
		}

		virtual public  bool getCopiousToMany()
		{
			 bool tempRet =  copiousToMany;

			return tempRet;
		}

		virtual public  bool getScale()
		{
			 bool tempRet =  scaleToMM;

			return tempRet;
		}

		virtual public  System.Int32 getOverideUnitsCode()
		{
			 System.Int32 tempRet =  overideUnitsCode;

			return tempRet;
		}

		virtual public  System.Double getScaleFactor()
		{
			 System.Double tempRet =  scaleFactor;

			return tempRet;
		}

		virtual public  System.Int32 getSplitEdges()
		{
			 System.Int32 tempRet =  splitDiscontinuousEdge;

			return tempRet;
		}

		virtual public  System.Int32 getReadTrimCurves()
		{
			 System.Int32 tempRet =  readTrimCurves;

			return tempRet;
		}

		virtual public  System.Int32 getPointsPerSpan()
		{
			 System.Int32 tempRet =  pointsPerSpan;

			return tempRet;
		}

		virtual public  bool getSplineSplit()
		{
			 bool tempRet =  splitSplineEdge;

			return tempRet;
		}

		virtual public  AngleUV getToleranceAngle()
		{
			 AngleUV tempRet =  toleranceAngle;

			return tempRet;
		}

		virtual public  System.Int32 getSpecifyResolution()
		{
			 System.Int32 tempRet =  specifyResolution;

			return tempRet;
		}

		virtual public  System.Double getResolution()
		{
			 System.Double tempRet =  resolution;

			return tempRet;
		}

		/// <summary>
		/// Set methods
		/// </summary>
		virtual public  void  setWriteMSBO(bool writeMSBO)
		{
			this.writeMSBO = writeMSBO;
			changed = true;
		}

		/// <summary>
		/// Marks changed only when the value really differs, and unlike the write-mode setters it
		/// does not call noteChanges.
		/// </summary>
		virtual public  void  setNurbs(bool nurbs)
		{
			if (this.nurbs != nurbs)
			{
				this.nurbs = nurbs;
				changed = true;
			}
		}
		/// <summary>
		/// Turning the mode on clears JAMA and AutoCAD, while turning it off leaves them as they
		/// are. Nothing happens when the value is unchanged.
		/// </summary>
		virtual public  void  setSolidWorks(bool solidWorks)
		{
			if (this.solidWorks != solidWorks)
			{
				this.solidWorks = solidWorks;
				if (solidWorks)
				{
					writeJAMA = false;
					autoCad = false;
				}
				noteChanges();
				changed = true;
			}
		}

		virtual public  void  setAutocad(bool autoCad)
		{
			if (this.autoCad != autoCad)
			{
				this.autoCad = autoCad;
				if (autoCad)
				{
					writeJAMA = false;
					solidWorks = false;
				}
				noteChanges();
				changed = true;
			}
		}

		virtual public  void  setJAMA(bool writeJAMA)
		{
			if (this.writeJAMA != writeJAMA)
			{
				this.writeJAMA = writeJAMA;
				if (writeJAMA)
				{
					autoCad = false;
					solidWorks = false;
				}
				noteChanges();
				changed = true;
			}
		}

		virtual public  void  setWriteBoundedSurface(bool bounded143Surface)
		{
			this.bounded143Surface = bounded143Surface;
			changed = true;
		}

		/// <summary>
		/// Turning trim curves on also forces nurbs to true, and turning them off leaves nurbs
		/// alone. changed is set even when the value did not differ.
		/// </summary>
		virtual public  void  setWriteTrimCurve(bool trimCurve)
		{
			if (this.trimCurve != trimCurve)
			{
				this.trimCurve = trimCurve;
				if (trimCurve)
				{
					nurbs = true;
				}
				noteChanges();
			}
			changed = true;
		}

		/// <summary>
		/// Values outside 1 to 4 are dropped but still mark changed. For example, 5 keeps the
		/// previous length and hasChanged becomes true.
		/// </summary>
		virtual public  void  setEndOfLineLength(System.Int32 eolLength)
		{
			if (eolLength >= 1 && eolLength <= 4)
			{
				this.eolLength = eolLength;
			}
			changed = true;
		}

		virtual public  void  setWireCopious(bool wireCopious)
		{
			this.wireCopious = wireCopious;
			changed = true;
		}

		virtual public  void  setFreeCurve(bool freeCurves)
		{
			this.freeCurves = freeCurves;
			changed = true;
		}

		virtual public  void  setFreePoints(bool freePoints)
		{
			this.freePoints = freePoints;
			changed = true;
		}

		virtual public  void  setFreeSurfaces(bool freeSurfaces)
		{
			this.freeSurfaces = freeSurfaces;
			changed = true;
		}

		virtual public  void  setCopiousToMany(bool copiousToMany)
		{
			this.copiousToMany = copiousToMany;
			changed = true;
		}

		virtual public  void  setOverideUnitsCode(System.Int32 overideUnitsCode)
		{
			this.overideUnitsCode = overideUnitsCode;
			changed = true;
		}

		virtual public  void  setScale(bool scaleToMM)
		{
			this.scaleToMM = scaleToMM;
			changed = true;
		}

		virtual public  void  setScaleFactor(System.Double scaleFactor)
		{
			this.scaleFactor = scaleFactor;
			changed = true;
		}

		virtual public  void  setSplitEdges(System.Int32 splitDiscontinuousEdge)
		{
			this.splitDiscontinuousEdge = splitDiscontinuousEdge;
			changed = true;
		}

		virtual public  void  setReadTrimCurvesPreferences(System.Int32 readTrimCurves)
		{
			this.readTrimCurves = readTrimCurves;
			changed = true;
		}

		/// <summary>
		/// Anything below -1 is clamped. For example, -7 is stored as -1, while -1, 0 and positive
		/// values are kept as given.
		/// </summary>
		virtual public  void  setPointsPerSpan(System.Int32 pointsPerSpan)
		{
			if (pointsPerSpan < -1)
			{
				this.pointsPerSpan = -1;
			}
			else
			{
				this.pointsPerSpan = pointsPerSpan;
			}
			noteChanges();
		}

		virtual public  void  setSplineSplit(bool splitSplineEdge)
		{
			this.splitSplineEdge = splitSplineEdge;
			changed = true;
		}

		virtual public  void  setToleranceAngle(AngleUV toleranceAngle)
		{
			this.toleranceAngle = toleranceAngle;
			changed = true;
		}

		virtual public  void  setSpecifyResolution(System.Int32 specifyResolution)
		{
			this.specifyResolution = specifyResolution;
			changed = true;
		}

		virtual public  void  setResolution(System.Double resolution)
		{
			this.resolution = resolution;
			changed = true;
		}

		/// <summary>
		/// Commit any pending changes to profile </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override  void  commitPendingChanges()
		{
			((IgesOptions)getValue()).setUserResolution(resolution);
			((IgesOptions)getValue()).setReadspecifyResolution(specifyResolution);
			((IgesOptions)getValue()).setReadDicontinousToleranceAngle(toleranceAngle.getRadians());
			((IgesOptions)getValue()).setReadSplitSplineEdge(splitSplineEdge);
			((IgesOptions)getValue()).setReadPointsPerSpan(pointsPerSpan);
			((IgesOptions)getValue()).setReadTrimCurvePreferences(readTrimCurves);
			((IgesOptions)getValue()).setReadSplitDicontinousEdge(splitDiscontinuousEdge);
			((IgesOptions)getValue()).setReadUserScale(scaleFactor);
			((IgesOptions)getValue()).setReadScaleToMM(scaleToMM);
			((IgesOptions)getValue()).setReadCopiousToMany(copiousToMany);
			((IgesOptions)getValue()).setReadProcessFreeSurface(freeSurfaces);
			((IgesOptions)getValue()).setReadProcessFreePoint(freePoints);
			((IgesOptions)getValue()).setReadProcessFreeCurves(freeCurves);
			((IgesOptions)getValue()).setWriteWireAsCopious(wireCopious);
			// A length outside 1 to 4, for example one loaded that way, is not written, so the
			// stored value keeps whatever it had.
			if (eolLength >= 1 && eolLength <= 4)
			{
				((IgesOptions)getValue()).setWriteEndLineCharacter(eolLength);
			}
			((IgesOptions)getValue()).setWriteOverideUnitCode(overideUnitsCode);
			((IgesOptions)getValue()).setWriteTrimCurvePreferences(!trimCurve?2:1);
			((IgesOptions)getValue()).setWriteForJAMA(writeJAMA);
			((IgesOptions)getValue()).setWriteBounded143Surface(bounded143Surface);
			((IgesOptions)getValue()).setWriteForAutocad(autoCad);
			((IgesOptions)getValue()).setWriteForSolidWorks(solidWorks);
			((IgesOptions)getValue()).setWriteTrimSurfaceAsNurbs(nurbs);
			((IgesOptions)getValue()).setWriteMSBO(writeMSBO);
			// The base commit runs only after every field has been copied into the IgesOptions
			// value.
			base.commitPendingChanges();
			// Cleared last, so hasChanged stays true if any earlier write throws.
			changed = false;
		}

		/// <summary>
		/// initialize profile value</summary>
		private  void  initializeMediatorVariables()
		{
			this.writeMSBO = ((IgesOptions)getValue()).getWriteMSBO();

			nurbs = ((IgesOptions)getValue()).getWriteTrimSurfaceAsNurbs();
			solidWorks = ((IgesOptions)getValue()).getWriteForSolidWorks();
			autoCad = ((IgesOptions)getValue()).getWriteForAutocad();
			writeJAMA = ((IgesOptions)getValue()).getWriteForJAMA();
			bounded143Surface = ((IgesOptions)getValue()).getWriteBounded143Surface();
			// Stored code 1 means true; any other stored code loads as false and is committed back
			// as 2.
			trimCurve = ((IgesOptions)getValue()).getWriteTrimCurvePreferences() == 1;
			eolLength = ((IgesOptions)getValue()).getWriteEndLineCharacter();
			overideUnitsCode = ((IgesOptions)getValue()).getWriteOverideUnitCode();
			// A stored code of 0 is replaced by 2, so right after loading the getter never returns
			// 0 and a commit writes 2.
			if (overideUnitsCode == 0)
			{
				overideUnitsCode = 2;
			}
			wireCopious = ((IgesOptions)getValue()).getWriteWireAsCopious();
			freeCurves = ((IgesOptions)getValue()).getReadProcessFreeCurves();
			freePoints = ((IgesOptions)getValue()).getReadProcessFreePoint();
			freeSurfaces = ((IgesOptions)getValue()).getReadProcessFreeSurface();
			copiousToMany = ((IgesOptions)getValue()).getReadCopiousToMany();
			scaleToMM = ((IgesOptions)getValue()).getReadScaleToMM();
			scaleFactor = ((IgesOptions)getValue()).getReadUserScale();
			splitDiscontinuousEdge = ((IgesOptions)getValue()).getReadSplitDicontinousEdge();
			readTrimCurves = ((IgesOptions)getValue()).getReadTrimCurvePreferences();
			pointsPerSpan = ((IgesOptions)getValue()).getReadPointsPerSpan();
			splitSplineEdge = ((IgesOptions)getValue()).getReadSplitSplineEdge();
			toleranceAngle = AngleUV.fromRadians(((IgesOptions)getValue()).getReadDicontinousToleranceAngle());
			specifyResolution = ((IgesOptions)getValue()).getReadSpecifyResolution();
			resolution = ((IgesOptions)getValue()).getUserResolution();

			// Counts how many exclusive write modes the profile had on. For example, AutoCAD and
			// JAMA both on gives 2, so all three are cleared and changed is set so that a commit
			// stores the cleared state; exactly one mode on is kept.
			System.Int32 exclusiveWriteModes = 0;
			if (autoCad)
			{
				exclusiveWriteModes++;
			}
			if (solidWorks)
			{
				exclusiveWriteModes++;
			}
			if (writeJAMA)
			{
				exclusiveWriteModes++;
			}
			if (exclusiveWriteModes > 1)
			{
				autoCad = false;
				writeJAMA = false;
				solidWorks = false;
				changed = true;
			}

			// Called after every load, whether or not anything was altered.
			noteChanges();

		}
  }
}

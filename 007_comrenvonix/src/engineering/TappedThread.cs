/*
 * Describes one thread size: its name, class, series code, pitch, tap drill, major, minor and
 * pitch diameters, length, and whether it is internal. Diameters are stored in the thread's own
 * units: inches for series that isEnglish counts as English, millimetres otherwise. The
 * ...InModelUnits getters convert them through a millimetre-to-model factor that starts at 0.1 and
 * can be set. Equality rests only on name and class, ignoring case, so lists that check membership
 * treat threads with the same name and class as one. copy makes a separate instance that keeps the
 * conversion factor.
 */
using System;
using bratenia.Properties;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering
{
    [Serializable()]
    [JavaInterfaces("1;com/renvonix/geometry/ITappedThread;")]
    public class TappedThread : ITappedThread
    {
        /// <summary>
        /// Thread series codes. UNS and UN share the value 4, so they cannot be told apart, and the
        /// value 8 is not assigned.
        /// </summary>
        /// <summary>
        /// No thread: the thread types below start at 1.
        /// </summary>
        public const int THREAD_TYPE_NONE = 0;
        public const int UNC = 1;
        public const int UNF = 2;
        public const int UNEF = 3;
        public const int UNS = 4;
        public const int UN = 4;
        public const int METRIC_COARSE = 5;
        public const int METRIC_FINE = 6;
        public const int METRIC_SPECIAL = 7;
        public const int NPT = 9;
        public const int GENERIC_ENGLISH = 1000;
        public const int GENERIC_METRIC = 2000;
        private string name;
        private double pitch;
        private double tapDrillDiameter;
        /// <summary>
        /// br holds the major diameter; getMajorDiameter reads it, and the constructors and
        /// majorDiameter(double) write it.
        /// </summary>
        private double br;
        private double minorDiameter;
        private double pitchDiameter;
        /// <summary>
        /// Series code, one of the constants above. It decides English or metric units in
        /// isEnglish, and which length list the manager offers.
        /// </summary>
        private int threadType;
        private string threadClass;
        /// <summary>
        /// True for a tapped (internal) thread and false for an external one; the manager files
        /// threads in separate maps by this flag.
        /// </summary>
        private bool @internal;
        /// <summary>
        /// Multiplier from millimetres to model units; the starting 0.1 turns millimetres into
        /// centimetres, so 6 mm becomes 0.6.
        /// </summary>
        private double mmToModelUnits;
        private double threadLength;
        /// <summary>
        /// Leaves threadLength at 0.0 by passing that on to the full constructor.
        /// </summary>
        public TappedThread(string name, double pitch, double tapDrillDiameter, double majorDiameter, double minorDiameter, double pitchDiameter, int threadType, string threadClass, bool @internal)
            : this(name, pitch, tapDrillDiameter, majorDiameter, minorDiameter, pitchDiameter, threadType, threadClass, @internal, 0.0)
        {
        }
        public TappedThread(string name, double pitch, double tapDrillDiameter, double majorDiameter, double minorDiameter, double pitchDiameter, int threadType, string threadClass, bool @internal, double threadLength)
        {
            this.threadClass = new string(new char[] { });
            this.@internal = true;
            // Constructed threads start with the 0.1 factor; only the copy constructor and
            // setModelUnitsConversionFactor change it.
            this.mmToModelUnits = 0.1;
            this.name = name;
            this.pitch = pitch;
            this.tapDrillDiameter = tapDrillDiameter;
            this.br = majorDiameter;
            this.minorDiameter = minorDiameter;
            this.pitchDiameter = pitchDiameter;
            this.threadType = threadType;
            this.threadClass = threadClass;
            this.@internal = @internal;
            this.threadLength = threadLength;
        }
        /// <summary>
        /// Copies every field, the conversion factor included, so a copy converts units the same
        /// way as its source.
        /// </summary>
        private TappedThread(TappedThread sourceThread)
        {
            this.threadClass = new string(new char[] { });
            this.@internal = true;
            this.mmToModelUnits = 0.1;
            this.name = sourceThread.name;
            this.pitch = sourceThread.pitch;
            this.tapDrillDiameter = sourceThread.tapDrillDiameter;
            this.br = sourceThread.br;
            this.minorDiameter = sourceThread.minorDiameter;
            this.pitchDiameter = sourceThread.pitchDiameter;
            this.threadType = sourceThread.threadType;
            this.threadClass = sourceThread.threadClass;
            this.@internal = sourceThread.@internal;
            this.threadLength = sourceThread.threadLength;
            this.mmToModelUnits = sourceThread.mmToModelUnits;
        }
        public virtual TappedThread copy()
        {
            return new TappedThread(this);
        }
        public override bool Equals(object that)
        {
			bool RNTRNTRNT_190;
            // Only name and class are compared, ignoring case. Pitch, diameters, type and the
            // internal flag are not, so an internal and an external thread with the same name and
            // class are equal.
            if (that is TappedThread)
            {
                bool RNTRNTRNT_58;
                if (!this.name.Equals(((TappedThread)that).name, StringComparison.OrdinalIgnoreCase) || !this.threadClass.Equals(((TappedThread)that).threadClass, StringComparison.OrdinalIgnoreCase))
                {
                    RNTRNTRNT_58 = false;
                }
                else
                {
                    RNTRNTRNT_58 = true;
                }
                RNTRNTRNT_190 = RNTRNTRNT_58;
            }
            else
            {
                RNTRNTRNT_190 = false;
            }
			return RNTRNTRNT_190;
        }
        public virtual double getThreadLength()
        {
            return this.threadLength;
        }
        public virtual double getMajorDiameter()
        {
            return this.br;
        }
        /// <summary>
        /// Example: an English thread with major diameter 0.25 and the default factor gives 0.25 ×
        /// 25.4 × 0.1 = 0.635.
        /// </summary>
        public virtual double getMajorDiameterInModelUnits()
        {
            TappedThread t = this;
            return this.getMajorDiameter() * t.getModelUnitsConversionFactor();
        }
        public virtual double getMinorDiameter()
        {
            return this.minorDiameter;
        }
        public virtual double getMinorDiameterInModelUnits()
        {
            TappedThread t = this;
            return this.getMinorDiameter() * t.getModelUnitsConversionFactor();
        }
        public virtual void setModelUnitsConversionFactor(double mmToModelUnits)
        {
            this.mmToModelUnits = mmToModelUnits;
        }
        public virtual double getPitchDiameter()
        {
            return this.pitchDiameter;
        }
        public virtual double getPitchDiameterInModelUnits()
        {
            TappedThread t = this;
            return this.pitchDiameter * t.getModelUnitsConversionFactor();
        }
        /// <summary>
        /// Pitch and thread length have no model-unit variant and are returned as stored.
        /// </summary>
        public virtual double getPitch()
        {
            return this.pitch;
        }
        public virtual double getTapDrillDiameter()
        {
            return this.tapDrillDiameter;
        }
        public virtual double getTapDrillDiameterInModelUnits()
        {
            TappedThread t = this;
            return this.tapDrillDiameter * t.getModelUnitsConversionFactor();
        }
        public virtual string getThreadClass()
        {
            return this.threadClass;
        }
        public virtual int getThreadType()
        {
            return this.threadType;
        }
        public virtual string getName()
        {
            return this.name;
        }
        public virtual bool isInternal()
        {
            return this.@internal;
        }
        public virtual bool isValidThread()
        {
            bool RNTRNTRNT_59;
            // A thread is invalid when its name is null, empty or "NONE" in any case, or when its
            // minor diameter is not above zero, which includes NaN.
            if (this.name == null || this.name.Equals("") || !(this.minorDiameter > 0.0) || this.name.Equals("NONE", StringComparison.OrdinalIgnoreCase))
            {
                RNTRNTRNT_59 = false;
            }
            else
            {
                RNTRNTRNT_59 = true;
            }
            return RNTRNTRNT_59;
        }
        public virtual bool isEnglish()
        {
            bool RNTRNTRNT_60;
            // Codes not listed, such as THREAD_TYPE_NONE, fall to the default and count as
            // English; UN takes the UNS case.
            switch (this.threadType)
            {
                case UNC: 
                case UNF: 
                case UNEF: 
                case UNS: 
                case NPT: 
                case GENERIC_ENGLISH:
                    RNTRNTRNT_60 = true;
                    break;
                case METRIC_COARSE: 
                case METRIC_FINE: 
                case METRIC_SPECIAL: 
                case GENERIC_METRIC:
                    RNTRNTRNT_60 = false;
                    break;
                default: 
                    RNTRNTRNT_60 = true;
                    break;
            }
            return RNTRNTRNT_60;
        }
        public virtual void setThreadLength(double threadLength)
        {
            this.threadLength = threadLength;
        }
        /// <summary>
        /// Sets the major diameter stored in br.
        /// </summary>
        public virtual void majorDiameter(double majorDiameter)
        {
            this.br = majorDiameter;
        }
        public virtual void setMinorDiameter(double minorDiameter)
        {
            this.minorDiameter = minorDiameter;
        }
        public virtual void setPitchDiameter(double pitchDiameter)
        {
            this.pitchDiameter = pitchDiameter;
        }
        public virtual void setPitch(double pitch)
        {
            this.pitch = pitch;
        }
        public virtual void setTapDrillDiameter(double tapDrillDiameter)
        {
            this.tapDrillDiameter = tapDrillDiameter;
        }
        public virtual void setThreadClass(string threadClass)
        {
            this.threadClass = threadClass;
        }
        public virtual void setThreadType(int threadType)
        {
            this.threadType = threadType;
        }
        public virtual void setName(string name)
        {
            this.name = name;
        }
        public override string ToString()
        {
            // Appends "-" and the class when the class has non-blank text: name "M6x1" with class
            // "6H" gives "M6x1-6H". A null or blank class gives the bare name.
            return (this.threadClass != null && this.threadClass.Trim().Length != 0 && !this.threadClass.Equals(" ")) ? String.Concat(this.name, String.Concat("-", this.threadClass)) : this.name;
        }
        /// <summary>
        /// Writes the fields to standard output; pitch and thread length are not among them.
        /// </summary>
        public virtual void debugDump()
        {
            System.Console.Out.WriteLine(ObjectImpl.jloToString(this));
            System.Console.Out.WriteLine("   .name = " + this.name);
            System.Console.Out.WriteLine("   .threadClass = " + this.threadClass);
            System.Console.Out.WriteLine("   .threadType = " + this.threadType);
            System.Console.Out.WriteLine("   .mmToModelUnits = " + this.mmToModelUnits);
            System.Console.Out.WriteLine("   .tapDrillDiameter = " + this.tapDrillDiameter);
            System.Console.Out.WriteLine("   .majorDiameter = " + this.br);
            System.Console.Out.WriteLine("   .minorDiameter = " + this.minorDiameter);
            System.Console.Out.WriteLine("   .pitchDiameter = " + this.pitchDiameter);
            System.Console.Out.WriteLine("   .internal = " + this.@internal);
        }
        private double getModelUnitsConversionFactor()
        {
            // English threads are first turned from inches into millimetres (×25.4) and then
            // scaled by the factor; metric threads use the factor alone.
            return (this.isEnglish()) ? 25.4 * this.mmToModelUnits : this.mmToModelUnits;
        }
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
			return base.MemberwiseClone();
        }
    }
}

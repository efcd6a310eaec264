namespace com.renvonix.utils
{
	
	using System;
	using System.ComponentModel;
	using System.Threading;
	using com.renvonix.executive.locale;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	
	
/// <summary> This is the central configuration class for the entire product line.  Classes using this
/// class query instances of Configurator for key-value pairs.  The various sources from which
/// Configurator obtains the properties are used in the following order:
/// 
/// <p></p>
/// Runtime - Thus far used only by the bridge.  The bridge launches java processes with
/// the configuration options as command line arguments.<b>
/// Registry - Used on windows platforms only to avoid the user having to use notepad and the file
/// method of configuration<b>
/// File - Configuration file is picked up from the working directory by the product.  This is used
/// for linux and unix operating systems as well as WIN32ProductShell in a standalone mode so
/// as to use settings from a WIN32 platform.<b>
/// Default - Useful is future attempts to have product run if initial configuration files
/// get corrupted in some way.
/// 
/// NOTE: keys will be stored in lower-case even if they are passed into here upper or
/// if mixed case.
/// </summary>
public partial class Configurator
	{
		[JavaFlags(32778)]
[EditorBrowsable(EditorBrowsableState.Never)]
		private static java.lang.Class classLock = java.lang.Class.FromType(typeof(Configurator));
		public const char OPEN_INDEX = '(';
		public const char CLOSE_INDEX = ')';
		private const string DEFAULT_CONFIG_FILE = "default.cfg";
		private static Configurator singleton;
		
		[JavaFlags(0)]
public java.util.Properties defaultProperties;
		
		[JavaFlags(0)]
public java.util.Properties registryProperties;
		
		[JavaFlags(0)]
public java.util.Properties fileProperties;
		
		[JavaFlags(0)]
public java.util.Properties runtimeProperties;
		
		/*
		* Storage for keys to corresponding messages when localization is
		* turned on.
		*/
		[JavaFlags(0)]
public java.util.Hashtable localizedTable;
		
		[JavaFlags(0)]
public string localizer;
		
		//---------------------------------------------------------
		// CONSTRUCTOR
		//---------------------------------------------------------
		
		/* We would like this to be a singleton but that's a little tricky with setting default
		*  settings in concrete subclasses because we don't have the subclass instance at that
		*  point, thus what would end up happening is that default settings are being set on the
		* superclass.
		
		Given we can't follow the singleton exactly, we can do something to mimic it closely by
		insuring that instances are only creatable within this class, but there is no easy way
		to do this in Java.  Therefore, we are counting on programmers (us) to obey the rule that
		there is one Configurator for each product shell and they will always be initialized in the
		same package that they reside in.
		*/
		private Configurator()
		{
			// Each table is created with the previous one as its defaults, so they must be built
			// in this order. A lookup on runtimeProperties falls back from runtime to file, then
			// registry, then default. If "log" is Trace in the registry and Advisory in the
			// defaults, getProperty("Log") returns Trace unless a file or runtime entry sets it.
			defaultProperties = new java.util.Properties();
			registryProperties = new java.util.Properties(defaultProperties);
			fileProperties = new java.util.Properties(registryProperties);
			runtimeProperties = new java.util.Properties(fileProperties);
			// Maps each lowercased key, and each stored value, to the localizer prefix followed by
			// itself.
			localizedTable = new java.util.Hashtable();
			// Adding Log=Trace records "log" -> "Configurator_log" and "Trace" ->
			// "Configurator_Trace".
			localizer = "Configurator_";
		}
		
		public static Configurator getSingleton()
		{
			// The constructor is private, so this is the only way callers obtain a Configurator;
			// the instance is created on first use.
			initializeClass();
			return singleton;
		}
		
		/// <summary>
		/// Synchronized on a static method locks the type, so concurrent first calls still create
		/// only one instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static void  initializeClass()
		{
			System.Object classLockObject = Configurator.classLock;
			__n3dd5e814ad6b667eca28007b.Enter(classLockObject);
			try
			{
				// Later calls keep the first instance.
				if (singleton == null)
				{
					singleton = new Configurator();
				}
			}
			finally
			{
				Monitor.Exit(classLockObject);
			}
		}
		/// <summary> Called by initializers of subclasses to set their defaults appropriately. Forces syncrhonicity
		/// to avoid any multithreading issues as this is generally done in initialization code in
		/// subclasses.
		/// 
		/// </summary>
		/// <param name="name">name of key(s) written as needed in defaults table.
		/// </param>
		/// <param name="value">value of key(s) property settings written as needed in default table.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void  addDefaultProperty(string name, string value)
		{
            defaultProperties.put(StringImpl.toLowerCase(name), value);
			// The key is lowercased so that getProperty, which also lowercases, finds it whatever
			// case the caller uses; the value keeps its case. value must not be null, because
			// java.util.Hashtable rejects null keys and values and value is used as both here.
			localizedTable.put(StringImpl.toLowerCase(name), localizer + StringImpl.toLowerCase(name));
			localizedTable.put(value, localizer + value);
		}
		
		
		/// <summary> Called by initializers of subclasses to set their defaults appropriately. Forces syncrhonicity
		/// to avoid any multithreading issues as this is generally done in initialization code in
		/// subclasses.
		/// </summary>
		/// <param name="name">name of key(s) written as needed in defaults table.
		/// </param>
		/// <param name="values">string array of values of key(s) property settings written as needed in default table.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void  addDefaultProperty(string name, string[] values)
		{
			// The values are joined with ',' first, so {"a","b"} is stored as "a,b", and that
			// joined string is the single entry added to localizedTable.
			Configurator localVar0 = this;
			string multiValueString = localVar0.buildMultiValueString(values);

            defaultProperties.put(StringImpl.toLowerCase(name), multiValueString);
			localizedTable.put(StringImpl.toLowerCase(name), localizer + StringImpl.toLowerCase(name));
            localizedTable.put(multiValueString, localizer + multiValueString);
		}
		
		
		/// <summary> Called by the registry reader in its constructor if in a Windows platform.
		/// First, it was decided to externalize all of the string referencing calls to a method so
		/// as to have all of the string literal calls not directly in executable code that might
		/// slow things down...actually new String calls just never seem to improve performance at
		/// all, even if we avoid literal evaluations at runtime.
		/// 
		/// </summary>
		/// <param name="name">name of key(s) written as needed in regitry table.
		/// </param>
		/// <param name="value">value of key(s) property settings written as needed in registry table.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[JavaThrownExceptions("1;com/renvonix/utils/Configurator+ConfiguratorException;")]
public virtual void  addRegistryProperty(string name, string value)
		{
            registryProperties.put(StringImpl.toLowerCase(name), value);
			// Registry entries sit between file and default in the lookup chain, so a file or
			// runtime entry with the same key hides them.
			localizedTable.put(StringImpl.toLowerCase(name), localizer + StringImpl.toLowerCase(name));
			localizedTable.put(value, localizer + value);
		}
		
		
		/// <summary> Called by the Configurator class itself reading a config file.
		/// 
		/// </summary>
		/// <param name="nameValue">name=value pair to parse into the atomic key value pair.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[JavaThrownExceptions("1;com/renvonix/utils/Configurator+ConfiguratorException;")]
public virtual void  addRuntimeProperty(string nameValue)
		{
			Configurator localVar0 = this;
            // "Log=Trace" splits into "Log" and "Trace", and the name is stored as "log". If
            // parseNameValue rejects the format, nothing is stored.
            string[] nameValueSet = localVar0.parseNameValue(nameValue);
			addRuntimeProperty(StringImpl.toLowerCase(nameValueSet[0]), nameValueSet[1]);
		}
		
        /// <summary>
        /// Called when you have passed in BOTH name and value strings as distinct strings rather
        /// than combined so parse each and do some other validation 
        /// </summary>
		/// <param name="name">name of key(s) written as needed in runtime table
		/// </param>
		/// <param name="value">value of key(s) property settings written as needed in runtime table
		/// </param>
		/// 
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addRuntimeProperty(string name, string value)
		{
            runtimeProperties.put(StringImpl.toLowerCase(name), value);
			// Runtime entries are at the top of the chain and override the same key in every other
			// table.
			localizedTable.put(StringImpl.toLowerCase(name), localizer + StringImpl.toLowerCase(name));
			localizedTable.put(value, localizer + value);
		}
		
		
		/// <summary> Stores a multi-value property in the runtime table, joining the values
		/// with ',' separators.
		/// </summary>
		/// <param name="name">name of key(s) written as needed in runtime table.
		/// </param>
		/// <param name="values">string array of values of key(s) property settings written as needed in runtime table.
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addRuntimeProperty(string name, string[] values)
		{
			Configurator localVar0 = this;
			// Joined the same way as in addDefaultProperty(string, string[]); read back with
			// getMultiValueProperty.
			string multiValueString = localVar0.buildMultiValueString(values);

            runtimeProperties.put(StringImpl.toLowerCase(name), multiValueString);
			localizedTable.put(StringImpl.toLowerCase(name), localizer + StringImpl.toLowerCase(name));
			localizedTable.put(multiValueString, localizer + multiValueString);
		}
		
		
		/// <summary> Called by all of the rest of the java code to get the value out of the configurator for a
		/// particular key name.
		/// 
		/// </summary>
		/// <param name="name">name of key(s) written as needed in runtime table.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual string getProperty(string name)
        {
            // Searches all four tables through the defaults chain and returns null when no table
            // has the key.
            return runtimeProperties.getProperty(StringImpl.toLowerCase(name));
        }
		
		
		/// <summary> Returns all properties formatted, using the standard list of encoded properties.
		/// </summary>
		/// <since> Renvonix - 7.0
		/// </since>
        public virtual string getAllPropertiesFormatted()
        {
            // Passes the shared ConfigurationProperties.encodedProperties list as the keys to
            // encode.
            return getAllPropertiesFormatted(ConfigurationProperties.encodedProperties);
        }
		
		
		/// <summary> Returns every property as "key=value" lines, the values of the keys listed in
		/// encodedKeys Base64-encoded so that they stay on one line and are not read at a glance.
		/// </summary>
        public virtual string getAllPropertiesFormatted(string[] encodedKeys)
        {
            java.lang.StringBuffer formatted = new java.lang.StringBuffer();
            java.util.Enumeration names = runtimeProperties.propertyNames();
            while (names.hasMoreElements())
            {
                string name = (string) names.nextElement();
                string value = runtimeProperties.getProperty(name);
                if (value != null && global::System.Array.Exists(encodedKeys, key => string.Equals(key, name, global::System.StringComparison.OrdinalIgnoreCase)))
                {
                    value = Base64.encode(value);
                }
                formatted.append(name).append('=').append(value).append(global::System.Environment.NewLine);
            }
            return formatted.ToString();
        }
		
		
		/// <summary> This method retrieves a multi-value property, meaning that several key=value
		/// pairs are used to store information.  Each value is separated by a ','.  This
		/// method takes the value corresponding to the given key and builds the String[]
		/// array corresponding to the values contained therein.
		/// 
		/// </summary>
		/// <param name="name">String name for the key used to access this multi-value property.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual string[] getMultiValueProperty(string name)
		{
			Configurator localVar0 = this;

            // Search the run-time properties for our string
			string mvString = runtimeProperties.getProperty(StringImpl.toLowerCase(name));

            // If the mvString is null, return null
			if (mvString == null)
			{
                // An absent key gives null rather than an empty array, so callers must check for
                // null.
                return null;
            }
            else
            {
                // Otherwise, parse it according to ','s and return the array
                return localVar0.parseMultiValueString(mvString);
            }

		}
		
		
		/// <summary> Utility method for building a ',' separated string from a string[] 
		///           of values.
		/// 
		/// </summary>
		/// <param name="values">String[] multiValueString into a compound value string we can write.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
        private string buildMultiValueString(string[] values)
        {
            // Values must not contain ',' because a single value "x,y" would come back as two.
            // {"a","b","c"} is stored as "a,b,c", and an empty array gives "".
            java.lang.StringBuffer aString = new java.lang.StringBuffer();
            for (int i = 0; i < values.Length; i++)
            {
                // The comma goes only between entries, so the result has no leading or trailing
                // separator.
                if (i != 0)
                {

                    // Put in a comma separator between entries.
                    aString.append(',');
                }

                aString.append(values[i]);
            }

            // Take in a string[] as values and produce a '->,->' separated String to hold as our
            // compound string value
            String tempVar = aString.ToString();
            String compoundValueString = tempVar;

            //Done
            return compoundValueString;
        }
		
		/// <summary> Simple utility method to take a ',' separated string as input and produce
		/// a string[] as output.
		/// </summary>
		/// <param name="value">String mVString String in comma separated format.
		/// </param>
		/// <returns>values output string[]
		/// </returns>
		/// <since> Renvonix - 4.0   </since>
		private string[] parseMultiValueString(string value)
		{
			// StringTokenizer skips empty tokens, so "a,,b" gives {"a","b"} and "" gives an empty
			// array. Empty entries therefore do not survive a write and read back.
			java.util.StringTokenizer tokens = new java.util.StringTokenizer(value, ",");
			int numStrings = tokens.countTokens();
            int size_1 = numStrings;
            if (size_1 >= 0)
            {
            }
            else
            {
                throw new java.lang.NegativeArraySizeException();
            }
			string[] needValues = new string[size_1];
			int count;
            for (count = 0; count < numStrings; count++)
            {
                needValues[count] = tokens.nextToken();
            }

			return needValues;
		}
		
		
		/// <summary> General purpose utility that can parse out 'name=value' into a two element
		/// array with the first element being the name string and the second being
		/// the value string.
		/// 
		/// NOTE: Will throw an ConfiguratorException if format isn't correct.
		/// 
		/// </summary>
		/// <param name="nameValueString">String containing 'name=value'.
		/// </param>
		/// <returns>A two element string array suitable for immediate assignment into a
		/// Dictionary. First element is the name string.  Second element is the value.
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaThrownExceptions("1;com/renvonix/utils/Configurator+ConfiguratorException;")]
private string[] parseNameValue(string nameValueString)
		{
			if (StringImpl.indexOf(nameValueString, 32) != -1)
			{
				throw new Configurator.ConfiguratorException(this, "Invalid name-value format", false);
			}

			// get the index of the first equals sign
			int firstEqualsIndex = StringImpl.indexOf(nameValueString, 61);

			// If there is an equals sign after the equals sign(refer to variable firstEqualsIndex),
			// then the format of the nameValueString is NOT as we expect - throw an exception.
			if (firstEqualsIndex == -1 || StringImpl.indexOf(nameValueString, firstEqualsIndex + 1, 61) != - 1)
			{
				// Only one '=' is accepted, so "a=b=c" is rejected here. "a=" is accepted and
				// gives name "a" with an empty value.
				throw new Configurator.ConfiguratorException(this, "Invalid name-value format", false);
			}

			// Pull the name substring outta' the string up to the location of the first equals sign.
			string name = StringImpl.substring(nameValueString, 0, firstEqualsIndex);

            // Everything after the '=' is the value, which may be empty.
            string value = StringImpl.substring(nameValueString, firstEqualsIndex + 1);
			

			int size_2 = 2;
            if (size_2 >= 0)
            {
            }
            else
            {
                throw new java.lang.NegativeArraySizeException();
            }
            string[] nameValueSet = new string[size_2];
            nameValueSet[0] = name;
            nameValueSet[1] = value;

			return nameValueSet;
		}
				
		
		
		/// <summary> Method for cloning this.  Invokes the the clone() method defined in the abstract
		/// class BaseObject automatically cloning all of the fields defined for this class.
		/// Fields are shallow copied, therefore if your data type has a mutable field or is a
		/// class containing mutable fields, you will have to override this method and deep copy
		/// the field as Java only performs a shallow copy in its clone method.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A shallow copy of this Configuration
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object theClone;
			// The clone is shallow, so it shares all four property tables and localizedTable with
			// this instance; a property added through either one is seen by both.
			theClone = base.MemberwiseClone();
			
			// Done
			return theClone;
		}
		
		
		/// <summary> Method for obtaining a string representation of this object.</summary>
		/// <param name="none">.</param>
		/// <returns> A string describing this object
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227073)]
public override string ToString()
		{
			string theString;
			theString = ObjectImpl.jloToString(this);
			
			// Done
			return theString;
		}
		
		/// <summary> Special Exception subclass for useful display from within Configurator.
		/// </summary>
		[JavaFlags(33)]
[InnerAttribute()]
public class ConfiguratorException : LException
		{
			[JavaFlags(32770)]
[EditorBrowsable(EditorBrowsableState.Never)]
			private Configurator outerConfigurator;
			
			/// <summary> Constructor for ConfiguratorException.</summary>
			/// <param name="messageOrResourceID">Message string or resource ID.
			/// </param>
			/// <param name="isResourceID">Determines if first parameter is message string or
			/// resource ID.
			/// </param>
			/// <since> Renvonix - 7.0
			/// </since>
			[JavaFlags(0)]
public ConfiguratorException(Configurator outerConfigurator, string messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
			{
				this.outerConfigurator = outerConfigurator;
				if (outerConfigurator == null)
				{
					ObjectImpl.getClass(outerConfigurator);
				}
			}
			
			/// <summary> Constructor for ConfiguratorException.
			/// 
			/// </summary>
			/// <param name="exception">Exception to be used to generate message.
			/// </param>
			/// <since> Renvonix - 7.0
			/// </since>
			[JavaFlags(0)]
public ConfiguratorException(Configurator outerConfigurator, java.lang.Throwable exception):base(exception)
			{
				this.outerConfigurator = outerConfigurator;
				if (outerConfigurator == null)
				{
					ObjectImpl.getClass(outerConfigurator);
				}
			}
			
			/// <summary> Method for cloning this.  Invokes the the clone() method defined in the abstract
			/// class BaseObject automatically cloning all of the fields defined for this class.
			/// Fields are shallow copied, therefore if your data type has a mutable field or is a
			/// class containing mutable fields, you will have to override this method and deep copy
			/// the field as Java only performs a shallow copy in its clone method.
			/// </summary>
			/// <returns> A shallow copy of this Configuration
			/// </returns>
			/// <since> Renvonix - 7.0
			/// </since>
			[JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object theClone;
				theClone = base.MemberwiseClone();

				// Done

				return theClone;
			}
		}
	}
}

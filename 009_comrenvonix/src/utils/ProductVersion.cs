/*
 * Holds a product version parsed from a string made of PREFIX followed by four comma-separated
 * integers, and answers queries about its parts. Both constructors set the version string, strip
 * the prefix with getVersionQuad and parse the rest with parseVersionNumber into a four-element
 * array ordered major, minor, schema, build. The getters, getFullVersionString and isYoungerThan
 * all read that array. The short number, name and service pack name are fixed values that do not
 * depend on the parsed string.
 */
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.renvonix.utils
{
    public class ProductVersion
    {
        public const string PREFIX = "PRODUCTVERSION ";

        private const int MAJOR_ELEMENT = 0;
        private const int MINOR_ELEMENT = 1;
        private const int SCHEMA_ELEMENT = 2;
        private const int BUILD_ELEMENT = 3;

        private readonly int[] versionElements;
        private readonly string shortVersionNumber;
        private readonly string versionName;
        private readonly string servicePackName;
        private readonly string version;

        public ProductVersion()
        {
            shortVersionNumber = "12.0";
            versionName = "Renvonix Design " + shortVersionNumber;
            servicePackName = "";
            // Built-in version string; once the prefix is stripped it parses to 12, 0, 0, 12034.
            version = "PRODUCTVERSION " + 12 + "," + 0 + "," + 0 + "," + 12034;
            versionElements = parseVersionNumber(getVersionQuad());
        }

        public ProductVersion(string version)
        {
            shortVersionNumber = "12.0";
            versionName = "Renvonix Design " + shortVersionNumber;
            servicePackName = "";
            this.version = "PRODUCTVERSION " + 12 + "," + 0 + "," + 0 + "," + 12034;
            // The argument replaces the built-in string, while the short number and name stay at
            // 12.0 whatever it holds.
            this.version = version;

            // Only the prefix is checked here; a string such as PRODUCTVERSION 12,0 passes this
            // test and then fails in parseVersionNumber with a RuntimeException.
            if (!StringImpl.startsWith(version, PREFIX))
            {
                throw new RuntimeException("ProductVersion.ProductVersion: invalid product version string (" + version + ")");
            }

            versionElements = parseVersionNumber(getVersionQuad());
        }

        /// <param name="versionNumber">the version number string</param>
        /// <summary>
        /// Parse the elements of a version number
        /// </summary>
        /// <returns>int array with major, minor, schema, build</returns>
        public static int[] parseVersionNumber(string versionNumber)
        {
            // Tokens are split on commas only, so spaces stay inside tokens and make parseInt
            // fail; for example 12, 0,0,1 is rejected.
            StringTokenizer tokens = new StringTokenizer(versionNumber, ",");
            int[] values = new int[4];
            bool status = true;
            int index = 0;

            while(status && tokens.hasMoreElements())
            {
                string token = (string) tokens.nextElement();
                try
                {
                    // A fifth token would index past the four-slot array; that exception is caught
                    // as well, so extra tokens stop the loop and are reported as invalid.
                    values[index] = Integer.parseInt(token);
                }
                catch(System.Exception)
                {
                    //
                    // possibly space between words
                    //
                    status = false;
                }
                index++;
            }

            // Exactly four integers are required: 12,0,0 leaves index at 3 and an empty string
            // leaves it at 0, so both throw.
            if(!status || (index != 4))
            {
                throw new RuntimeException("ProductVersion.parseVersionNumber: invalid version number (" + versionNumber + ")");
            }

            return values;
        }


        public virtual int[] getFullVersion()
        {
            // Returns a copy so callers cannot change this object's parts.
            return (int[]) versionElements.Clone();
        }

        public virtual string getShortVersionNumber()
        {
            return shortVersionNumber;
        }


        public virtual string getServicePackName()
        {
            return servicePackName;
        }


        /// <summary>
        /// Joins the parts with dots, so the built-in version gives 12.0.0.12034.
        /// </summary>
        public virtual string getFullVersionString()
        {
            StringBuffer buffer = new StringBuffer();
            for(int i = 0; i < versionElements.Length; ++i)
            {
                if(i != 0) buffer.append('.');
                buffer.append(versionElements[i]);
            }

            return buffer.ToString();
        }


        public virtual string getProductVersion()
        {
            return version;
        }


        public virtual string getProductVersionName()
        {
            return versionName;
        }


        /// <summary>
        /// Returns the text after the first space; the constructors require the prefix, which ends
        /// in a space, so this is everything after PREFIX, for example 12,0,0,12034.
        /// </summary>
        public virtual string getVersionQuad()
        {
            return StringImpl.substring(version, StringImpl.indexOf(version, " ") + 1);
        }


        public virtual int getMajorVersion()
        {
            return versionElements[MAJOR_ELEMENT];
        }


        public virtual int getMinorVersion()
        {
            return versionElements[MINOR_ELEMENT];
        }


        public virtual int getSchemaVersion()
        {
            return versionElements[SCHEMA_ELEMENT];
        }


        public virtual int getBuildNumber()
        {
            return versionElements[BUILD_ELEMENT];
        }

        /// <param name="target">the value to test against</param>
        /// <summary>
        /// does the current version come before (older than) target?
        /// </summary>
        public virtual bool isYoungerThan(ProductVersion target)
        {
            bool ret;
            if(getMajorVersion() < target.getMajorVersion())
            {
                ret = true;
            }
            else if(getMajorVersion() > target.getMajorVersion())
            {
                ret = false;
            }
            else if(getMinorVersion() < target.getMinorVersion())
            {
                ret = true;
            }
            else if(getMinorVersion() > target.getMinorVersion())
            {
                ret = false;
            }
            else if(getSchemaVersion() < target.getSchemaVersion())
            {
                ret = true;
            }
            else if(getSchemaVersion() > target.getSchemaVersion())
            {
                ret = false;
            }
            else
            {
                ret = getBuildNumber() < target.getBuildNumber();
            }

            return ret;
        }


        /// <summary>
        /// Adds one labelled line per part after the default object text and ends with a newline.
        /// </summary>
        public override string ToString()
        {
            string ret = ObjectImpl.jloToString(this);
            ret += "\n  Major  : " + getMajorVersion();
            ret += "\n  Minor  : " + getMinorVersion();
            ret += "\n  Schema : " + getSchemaVersion();
            ret += "\n  Build  : " + getBuildNumber();
            ret += "\n";
            return ret;
        }
    }
}

/*
 * Resolves resource IDs to values by posting a SOAP LookupResource request to a discovery service
 * and following any redirects it returns. initialize picks the endpoint, either the defaults or
 * one parsed from a static override URL, and reads a logging flag from the registry;
 * setServiceUrlOverride reruns it on the shared singleton. lookupResourcesRecursive calls
 * callService, which builds the envelope with buildSoapRequest, posts it, and parses the reply
 * into one status/value pair per ID. IDs answered with Redirect are grouped by target URL and
 * looked up again there, while redirectedServer exposes that host.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace com.renvonix.executive
{
    /// <summary>
    /// Disco: a class that performs resource lookups.
    /// </summary>
    public partial class Disco
    {
        /// <summary>
        /// Created by the first getSingleton call. setServiceUrlOverride also goes through
        /// getSingleton, so setting an override can create it.
        /// </summary>
        private static Disco        singleton;
        private static string       discoServiceUrlOverride;

        /// <summary>
        /// Name/value pairs managed by setStandardContextItem; each name maps to at most one value.
        /// </summary>
        private readonly java.util.Hashtable contextMap;

        private bool                isSecure            = false;
        /// <summary>
        /// Endpoint fields, written only by initialize and replaced whenever the override changes.
        /// </summary>
        private string              server;
        private int                 port;
        private string              target;

        /// <summary>
        /// Non-null only while a redirected lookup runs, and then holds that redirect's host for
        /// getCurrentServer.
        /// </summary>
        private string              redirectedServer    = null;
        private bool                logDiscoLookup      = false;

        private const string        DISCO_DEFAULT_SERVER    = "webservices.example";
        private const bool          DISCO_DEFAULT_SECURE    = false;
        private const int           DISCO_DEFAULT_PORT      = 80;
        private const string        DISCO_DEFAULT_TARGET    = "Discovery.asmx";

        private const string        TAG_ENVELOPE        = "soap:Envelope";
        private const string        TAG_BODY            = "soap:Body";
        private const string        TAG_LOOKUP_RESOURCE_RESPONSE    = "LookupResourceResponse";
        private const string        TAG_LOOKUP_RESOURCE_RESULT      = "LookupResourceResult";
        private const string        TAG_ARRAY_OF_STRING = "ArrayOfString";
        private const string        TAG_STRING          = "string";

        private const string        ENCODING            = "UTF8";

        private const string        STATUS_VALUE        = "Value";
        private const string        STATUS_REDIRECT     = "Redirect";
        private const string        STATUS_ERROR        = "Error";

        private Disco()
        {
            contextMap  = new java.util.Hashtable();
            initialize();
        }

        /// <summary>
        /// Synchronized on the type, so two threads cannot both see null and build two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Disco getSingleton()
        {
            if (singleton == null)
                singleton   = (new Disco());
            return (singleton);
        }

        public virtual string getCurrentServer()
        {
            string result   = ((redirectedServer != null) ? redirectedServer : server);
            return (result);
        }

        public virtual string getServer()
        {
            return server;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setStandardContextItem(string name, string value)
        {
            // A null name is rejected, but a null value removes the item rather than storing null.
            if (name == null)
                throw new java.lang.RuntimeException("Disco.setStandardContextItem: context item name cannot be null");

            if (value != null)
                contextMap.put(name, value);
            else
                contextMap.remove(name);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string getServiceUrlOverride()
        {
            return discoServiceUrlOverride;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void setServiceUrlOverride(string discoServiceUrl)
        {
            discoServiceUrlOverride = discoServiceUrl;
            // Rebuilding the endpoint now means later lookups use the new URL; this also rereads
            // the registry flag.
            getSingleton().initialize();
        }

        private sbyte[] buildSoapRequest(string[] resourceIDs, string[][] context)
        {
            java.io.ByteArrayOutputStream   outStream   = new java.io.ByteArrayOutputStream();
            java.io.DataOutputStream        dataOut     = new java.io.DataOutputStream(outStream);
            java.lang.StringBuffer          buf         = new java.lang.StringBuffer();

            buf.append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
            buf.append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n");
            buf.append("  <soap:Body>\n");
            buf.append("    <LookupResource xmlns=\"http://webservices.example/webservices/\">\n");
            buf.append("      <resourceIDs>\n");

            // Each ID must be non-null, since encode calls ToCharArray on it. One string element
            // is written per ID in request order, and the reply is matched back in that order.
            for (int i = 0 ; i < resourceIDs.Length ; i++)
                buf.append("        <string>" + encode(resourceIDs[i]) + "</string>\n");

            buf.append("      </resourceIDs>\n");
            buf.append("      <context>\n");

            // A null context gives an empty context element. Each row is read as a pair, with the
            // name at [0] and the value at [1]; extra elements are ignored and shorter rows throw.
            for (int i = 0 ; context != null && i < context.Length ; i++)
            {
                buf.append("        <ArrayOfString>\n");
                buf.append("          <string>" + encode(context[i][0]) + "</string>\n");
                buf.append("          <string>" + encode(context[i][1]) + "</string>\n");
                buf.append("        </ArrayOfString>\n");
            }

            buf.append("      </context>\n");
            buf.append("    </LookupResource>\n");
            buf.append("  </soap:Body>\n");
            buf.append("</soap:Envelope>\n");

            dataOut.flush();
            // Encoded as UTF-8 to match the XML declaration, then the byte[] is cast to sbyte[]
            // through Array, which the runtime allows for same-size primitive arrays.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(buf.ToString());
            return ((sbyte[])(Array)bytes);
        }

        private string[][] callService(bool isSecure, string server, int port, string target, string[] resourceIDs, string[][] context)
        {
            sbyte[]         outSoap;
            HttpRequest     request;
            sbyte[]         responseBytes;

            outSoap         = buildSoapRequest(resourceIDs, context);

            request         = HttpRequestFactory.getSingleton().newRequest("POST", server, port, target, false, isSecure, 0, false, true, null, null);
            request.addHeader("Content-Type: text/xml; charset=utf-8");
            request.addHeader("SOAPAction: \"http://webservices.example/webservices/LookupResource\"");
            request.send(outSoap);
            responseBytes   = request.getResponseContent();
            request.close();

            // Each row is later read as a status at [0] and a value or URL at [1].
            string[][] result   = parseSoapResponse(responseBytes);

            // Results are paired with requests by position, so a reply with a different count is
            // rejected.
            if (result.Length != resourceIDs.Length)
                throw new DiscoException("Request/response count mismatch");

            return (result);
        }

        private string encode(string unencoded)
        {
            // Escapes &, ", < and > as entities and passes other characters through, so a<b&c
            // becomes a&lt;b&amp;c. Null input throws.
            char[]                  inChars     = unencoded.ToCharArray();
            java.lang.StringBuffer  result      = new java.lang.StringBuffer();

            for (int i = 0 ; i < inChars.Length ; i++)
            {
                char c  = inChars[i];

                switch (c)
                {
                case '&'    : result.append("&amp;");   break;
                case '"'    : result.append("&quot;");  break;
                case '<'    : result.append("&lt;");    break;
                case '>'    : result.append("&gt;");    break;
                default     : result.append(c);         break;
                }
            }
            return (result.ToString());
        }

        private void initialize()
        {
            // Parse the DISCO lookup server URL, if one has been specified:

            bool            isSecure        = false;
            // The locals start at the defaults and are copied into the fields only after the try,
            // so the four fields are always set together.
            string          server          = DISCO_DEFAULT_SERVER;
            int             port            = DISCO_DEFAULT_PORT;
            string          target          = DISCO_DEFAULT_TARGET;

            try
            {
                if (discoServiceUrlOverride != null)
                {
                    int[]       protocolOut     = new int[1];
                    string[]    serverOut       = new string[1];
                    int[]       portOut         = new int[1];
                    string[]    targetOut       = new string[1];

                    // If parseURL throws, the assignments after it never run and every default
                    // stays in place.
                    HttpRequest.parseURL(discoServiceUrlOverride, protocolOut, serverOut, portOut, targetOut);

                    // isSecure is true only when parseURL reports protocol code 4.
                    isSecure        = (protocolOut[0] == 4);
                    server          = serverOut[0];
                    port            = portOut[0];
                    target          = targetOut[0];
                }
            }
            catch (Exception)
            {
            }

            this.isSecure   = isSecure;
            this.server     = server;
            this.port       = port;
            this.target     = target;

            try
            {
                // Logging turns on only for a string value equal to yes in any case. A missing
                // key, a value of another type, or an error leaves logDiscoLookup as it was.
                com.ms.wfc.app.RegistryKey altKey = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);

                if (altKey != null)
                {
                    object      value       = altKey.getValue("LogDiscoLookup");
                    logDiscoLookup          = (value is string && string.Equals((string)value, "yes", StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception)
            {
            }
        }

        private bool isTag(string tagName, XmlNode XMLElement)
        {
            // Null-safe, case-insensitive compare of the full element name, prefix included, such
            // as soap:Body.
            return (XMLElement != null && string.Equals(XMLElement.Name, tagName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Answers come back by position: a found value goes in the returned array, and a failure
        /// goes in the matching failuresOut slot, which the caller must size to at least
        /// resourceIDs.Length.
        /// </summary>
        private string[] lookupResourcesRecursive(bool isSecure, string server, int port, string target, string[] resourceIDs, string[][] context, java.lang.Throwable[] failuresOut)
        {
            string[][]              responses       = callService(isSecure, server, port, target, resourceIDs, context);
            string[]                finalResults    = new string[responses.Length];
            java.util.Hashtable     redirects       = null;

            // Example: IDs A, B and C answered Value x, Redirect U and Error bad give finalResults
            // x, null, null, failuresOut[2] = DiscoException(bad), and redirects { u: [1] }. B is
            // then looked up at u, and its outcome is stored back at position 1.
            for (int i = 0 ; i < responses.Length ; i++)
            {
                string      status          = responses[i][0];
                string      valueOrUrl      = responses[i][1];

                // Status names compare case-insensitively.
                if (string.Equals(status, STATUS_VALUE, StringComparison.OrdinalIgnoreCase))
                {
                    finalResults[i] = valueOrUrl;
                }
                else if (string.Equals(status, STATUS_REDIRECT, StringComparison.OrdinalIgnoreCase))
                {
                    if (redirects == null)
                        redirects   = new java.util.Hashtable();

                    // Lowercased, path included, so URLs differing only in case share one
                    // follow-up call; each URL maps to the list of original positions it answers.
                    string      redirectUrl     = valueOrUrl.ToLower();

                    java.util.Vector redirect   = (java.util.Vector) redirects.get(redirectUrl);

                    if (redirect == null)
                    {
                        redirect        = new java.util.Vector();
                        redirects.put(redirectUrl, redirect);
                    }

                    redirect.addElement(new java.lang.Integer(i));
                }
                else
                {
                    // Any status other than Value or Redirect, Error included, becomes a
                    // DiscoException whose message is the second string.
                    failuresOut[i]      = new DiscoException(valueOrUrl);
                }
            }

            if (redirects != null)
            {
                // Keys are copied out and then visited in Hashtable enumeration order, which is
                // not defined, so the order of follow-up calls is not fixed.
                string[]                urls        = new string[redirects.size()];
                java.util.Enumeration   it          = redirects.keys();
                int                     n;

                for (n = 0 ; n < urls.Length ; n++)
                    urls[n] = (string) it.nextElement();

                for (n = 0 ; n < urls.Length ; n++)
                {
                    string              url             = urls[n];
                    java.util.Vector    redirect        = (java.util.Vector) redirects.get(url);
                    int[]               ids             = new int[redirect.size()];
                    string[]            resIDs          = new string[ids.Length];

                    // Builds the sub-request so that resIDs[i] is the ID from original position
                    // ids[i]; answers are mapped back through ids below.
                    for (int i = 0 ; i < ids.Length ; i++)
                    {
                        int             id      = ((java.lang.Integer) redirect.elementAt(i)).intValue();
                        ids[i]          = id;
                        resIDs[i]       = resourceIDs[id];
                    }

                    java.lang.Throwable[]   redirectFailures    = new java.lang.Throwable[ids.Length];

                    int[]               protocolOut     = new int[1];
                    string[]            serverOut       = new string[1];
                    int[]               portOut         = new int[1];
                    string[]            targetOut       = new string[1];
                    HttpRequest.parseURL(url, protocolOut, serverOut, portOut, targetOut);

                    bool                redirectIsSecure    = (protocolOut[0] == 4);
                    // Set only for the nested call and cleared to null when it returns.
                    redirectedServer                        = serverOut[0];

                    // Forwards the same context, and the nested call may follow further redirects
                    // itself.
                    string[]            urlValues       = lookupResourcesRecursive(redirectIsSecure, serverOut[0], portOut[0], targetOut[0], resIDs, context, redirectFailures);
                    redirectedServer                        = null;

                    for (int i = 0 ; i < ids.Length ; i++)
                    {
                        int             id      = ids[i];
                        string          value   = urlValues[i];

                        // A null value means the nested lookup failed, so its exception moves to
                        // the caller's slot for that original position.
                        if (value != null)
                            finalResults[id]    = value;
                        else
                            failuresOut[id]     = redirectFailures[i];
                    }
                }
            }
            return (finalResults);
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace com.renvonix.executive
{
    /// <summary>
    /// The rest of Disco: the public lookup of resources by ID and the base address of resources.
    /// </summary>
    public partial class Disco
    {
        /// <summary>
        /// Looks the resource IDs up on the discovery server, sending the standard context items
        /// and then the given context pairs. Returns one value per ID; a null value means that
        /// failuresOut holds that ID's failure. A failed call fails every ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual string[] lookupResources(string[] resourceIDs, string[][] context, java.lang.Throwable[] failuresOut)
        {
            java.util.Vector pairs = new java.util.Vector();
            java.util.Enumeration names = contextMap.keys();
            while (names.hasMoreElements())
            {
                string name = (string) names.nextElement();
                pairs.addElement(new string[] { name, (string) contextMap.get(name) });
            }
            for (int i = 0 ; context != null && i < context.Length ; i++)
                pairs.addElement(context[i]);
            string[][] fullContext = new string[pairs.size()][];
            pairs.copyInto(fullContext);

            java.lang.Throwable[] failures = (failuresOut != null) ? failuresOut : new java.lang.Throwable[resourceIDs.Length];
            try
            {
                string[] values = lookupResourcesRecursive(isSecure, server, port, target, resourceIDs, fullContext, failures);
                if (logDiscoLookup)
                {
                    for (int i = 0 ; i < resourceIDs.Length ; i++)
                        java.lang.System.@out.println("Disco: " + resourceIDs[i] + " = " + ((values[i] != null) ? values[i] : (object) failures[i]));
                }
                return values;
            }
            catch (Exception e)
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                if (logDiscoLookup)
                    java.lang.System.@out.println("Disco: lookup failed: " + t);
                for (int i = 0 ; i < failures.Length ; i++)
                    failures[i] = t;
                return new string[resourceIDs.Length];
            }
        }

        /// <summary>
        /// Reads the discovery service's answer: one pair of strings (status, then the value or
        /// the redirect address) for each resource asked for, in the order asked.
        /// </summary>
        private string[][] parseSoapResponse(sbyte[] responseBytes)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(System.Text.Encoding.UTF8.GetString((byte[])(Array)responseBytes));
            XmlNode node = document.DocumentElement;
            if (!isTag(TAG_ENVELOPE, node))
                throw new DiscoException(ExecutiveStrings.getLocalizedString("EXECUTIVE_INVALID_DISCOVERY_RESPONSE", getCurrentServer()));
            string[] path = new string[] { TAG_BODY, TAG_LOOKUP_RESOURCE_RESPONSE, TAG_LOOKUP_RESOURCE_RESULT };
            for (int i = 0 ; i < path.Length ; i++)
            {
                XmlNode next = null;
                foreach (XmlNode child in node.ChildNodes)
                    if (isTag(path[i], child))
                        next = child;
                if (next == null)
                    throw new DiscoException(ExecutiveStrings.getLocalizedString("EXECUTIVE_INVALID_DISCOVERY_RESPONSE", getCurrentServer()));
                node = next;
            }
            java.util.Vector results = new java.util.Vector();
            foreach (XmlNode array in node.ChildNodes)
            {
                if (!isTag(TAG_ARRAY_OF_STRING, array))
                    continue;
                java.util.Vector strings = new java.util.Vector();
                foreach (XmlNode item in array.ChildNodes)
                    if (isTag(TAG_STRING, item))
                        strings.addElement(item.InnerText);
                if (strings.size() < 2)
                    throw new DiscoException(ExecutiveStrings.getLocalizedString("EXECUTIVE_INVALID_DISCOVERY_RESPONSE", getCurrentServer()));
                results.addElement(new string[] { (string) strings.elementAt(0), (string) strings.elementAt(1) });
            }
            string[][] result = new string[results.size()][];
            results.copyInto(result);
            return result;
        }

        /// <summary>
        /// The address of the resources folder on the current discovery server, ending in a
        /// slash, for example "http://webservices.example/".
        /// </summary>
        public virtual string getBaseResourceURL()
        {
            return (isSecure ? "https://" : "http://") + getCurrentServer() + ((port != (isSecure ? 443 : DISCO_DEFAULT_PORT)) ? ":" + port : "") + "/";
        }
    }
}

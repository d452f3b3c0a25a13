/*
 * Flattens the top-level dict of an XML plist into a string dictionary with upper-cased keys,
 * reporting malformed input through errorMessage and a null return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ElriBex
{
    public static class ZaltefenParsers
    {
        public static Dictionary<string, string> ParsePlistToDictionary(XmlDocument xmlDoc, out string errorMessage)
        {
            errorMessage = null;

            // Expects the root's first child node to be the dict; if it is missing or anything
            // else, parsing fails.
            XmlNode dict = xmlDoc.DocumentElement.ChildNodes[0];
            if (dict == null || dict.Name.ToUpperInvariant() != "DICT")
            {
                errorMessage = "Unable to read connection settings. Not formatted properly.";
                return null;
            }

            XmlNodeList keyPairs = dict.ChildNodes;
            if (keyPairs == null || keyPairs.Count < 1)
            {
                errorMessage = "Connection settings don't contain connection info.";
                return null;
            }

            Dictionary<string, string> returnDict = new Dictionary<string, string>();
            // Children are read in pairs, the key at the even index and its value after it. If the
            // even node isn't a key, the pair is skipped while i still advances by 2.
            for (int i = 0; i < keyPairs.Count; i += 2)
            {
                XmlNode keyNode = keyPairs[i];
                XmlNode valNode = keyPairs[i + 1];

                if (keyNode.Name.ToUpperInvariant() != "KEY")
                {
                    continue;
                }

                string KEY = keyNode.InnerText.ToUpperInvariant();
                string VALUE = null;
                // Matched case-sensitively. Scalars keep their inner text, and true and false
                // become "true" and "false". Null, nested dict and array leave VALUE null, and
                // unknown elements clear both, so none of them is added.
                switch (valNode.Name)
                {
                    case "data":
                        VALUE = valNode.InnerText;
                        break;
                    case "date":
                        VALUE = valNode.InnerText;
                        break;
                    case "false":
                        VALUE = "false";
                        break;
                    case "integer":
                        VALUE = valNode.InnerText;
                        break;
                    case "null":
                        VALUE = null;
                        break;
                    case "real":
                        VALUE = valNode.InnerText;
                        break;
                    case "string":
                        VALUE = valNode.InnerText;
                        break;
                    case "true":
                        VALUE = "true";
                        break;
                    case "dict":
                        break;
                    case "array":
                        break;
                    default:
                        KEY = null;
                        VALUE = null;
                        break;
                }

                // Empty values are dropped too. Keys are already upper-cased, so a repeated key,
                // or keys differing only in case, make Add throw.
                if (!string.IsNullOrEmpty(KEY) && !string.IsNullOrEmpty(VALUE))
                {
                    returnDict.Add(KEY.ToUpperInvariant(), VALUE);
                }
            }
            return returnDict;
        }
    }
}

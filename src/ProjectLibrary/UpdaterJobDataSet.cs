/*
 * Upgrades a job XML file from version 0 to version 1 in place. GetVersion reads the first Version
 * element anywhere in the document and gives 0 when there is none. Update loads the file and, only
 * at version 0, adds each missing default element to every Job element. It then appends Version 1
 * under the root and saves over the same path. A file already at a nonzero version is neither
 * changed nor saved, so a second call does nothing.
 */
using System;
using System.Xml;
using AlraLio.Utility;

namespace ProjectLibrary
{
    public class UpdaterJobDataSet
    {
        /// <summary>
        /// All members are static, so instances are only made by subclasses.
        /// </summary>
        protected UpdaterJobDataSet()
        {
        }

        public static int GetVersion(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                throw new ArgumentNullException("xmlDoc");

            // GetElementsByTagName searches every depth, so a Version element nested anywhere
            // counts, not only one directly under the root.
            XmlNodeList versionNodes = xmlDoc.GetElementsByTagName("Version");
            if (versionNodes != null && versionNodes.Count != 0)
            {
                // Only the first match is read; text that isn't an integer makes int.Parse throw
                // FormatException.
                return int.Parse(versionNodes[0].InnerText);
            }

            // A document without any Version element counts as version 0, the case that Update
            // upgrades.
            return 0;
        }

        public static void Update(string strFileSpec)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load throws if the file is missing or not well-formed XML, and the file is then left
            // untouched.
            xmlDoc.Load(strFileSpec);

            // A version of 1 or higher skips everything below, including the save.
            if (GetVersion(xmlDoc) == 0)
            {
                // Each Job element at any depth gets only the defaults it lacks; values already
                // present are kept.
                foreach (XmlElement xeJob in xmlDoc.GetElementsByTagName("Job"))
                {
                    // A null result from the lookup is taken to mean the element is absent.
                    if (XmlParser.GetElementByTagName("AssumePaperBeforeFirstPatch", xeJob) == null)
                    {
                        // The new element takes the root's namespace URI, so it lands in the same
                        // namespace as the root element.
                        XmlElement xeStatusTab = xmlDoc.CreateElement("AssumePaperBeforeFirstPatch", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "true";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("MinusPaper", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("MinusPaper", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "false";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("VerbalColorType", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("VerbalColorType", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "1";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("LDeltaECMC", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("LDeltaECMC", xmlDoc.DocumentElement.NamespaceURI);
                        // Each L-prefixed element defaults to 2 and its matching C-prefixed
                        // element to 1, the same for all three pairs.
                        xeStatusTab.InnerText = "2";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("CDeltaECMC", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("CDeltaECMC", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "1";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("LDeltaECIE94", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("LDeltaECIE94", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "2";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("CDeltaECIE94", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("CDeltaECIE94", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "1";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("LDeltaECIE2000", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("LDeltaECIE2000", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "2";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("CDeltaECIE2000", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("CDeltaECIE2000", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "1";
                        xeJob.AppendChild(xeStatusTab);
                    }

                    if (XmlParser.GetElementByTagName("CompensationFactorForDotGain", xeJob) == null)
                    {
                        XmlElement xeStatusTab = xmlDoc.CreateElement("CompensationFactorForDotGain", xmlDoc.DocumentElement.NamespaceURI);
                        xeStatusTab.InnerText = "1.0";
                        xeJob.AppendChild(xeStatusTab);
                    }
                }

                // The version is written only after every job is patched, so a later GetVersion on
                // the saved file returns 1.
                XmlElement versionElement = xmlDoc.CreateElement("Version", xmlDoc.DocumentElement.NamespaceURI);
                versionElement.InnerText = "1";
                xmlDoc.DocumentElement.AppendChild(versionElement);

                // Saves over the file that was loaded; no copy is kept.
                xmlDoc.Save(strFileSpec);
            }
        }
    }
}

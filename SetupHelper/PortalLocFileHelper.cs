/*
 * Builds a small ini file that lists portal locations per portal. When the XML file exists, each
 * child of its root is sorted by its Context text into one of five lists of Location values,
 * joined by "|". Otherwise the folder of the XML path is checked for five portal subfolders. Both
 * paths end by writing five sections, each with one PortalLocs key. The method returns 0 on
 * success and -1 on any exception.
 */
using System;
using System.IO;
using System.Xml;

namespace SetupHelper
{
    public class PortalLocFileHelper
    {
        #region Convert portallocfile.xml to .ini file

        public static int Convert(string xmlLocFile, string iniLocFile)
        {
            int result = 0;

            try
            {
                string customerLocs = "";
                string partnerLocs  = "";
                string employeeLocs = "";
                string wirelessLocs = "";
                string maxAdminLocs = "";

                if (File.Exists(xmlLocFile))
                {
                    XmlDocument xdLocFile = new XmlDocument();
                    // With a null XmlResolver, the loader does not fetch external DTDs or entities
                    // that the file refers to.
                    xdLocFile.XmlResolver = null;
                    xdLocFile.Load(xmlLocFile);

                    XmlElement xeRoot = xdLocFile.DocumentElement;
                    // Each child is cast to XmlElement. A comment or other non-element node under
                    // the root therefore throws, and so does a child without a Context or Location
                    // element. Either way the whole conversion returns -1.
                    foreach (XmlElement xeLoc in xeRoot.ChildNodes)
                    {
                        // ToUpper makes the Context match ignore case. An entry whose Context
                        // matches none of the five names is skipped. For example, two
                        // "ma_customer" entries with Locations C:\A and C:\B give customerLocs
                        // "C:\A|C:\B".
                        if (xeLoc.SelectSingleNode("Context").InnerText.ToUpper() == "MA_CUSTOMER")
                        {
                            // The empty check keeps a "|" off the front of the list. If the first
                            // Location is empty, the list stays "" and the next value is also
                            // added without a separator.
                            if (customerLocs == "")
                            {
                                customerLocs = xeLoc.SelectSingleNode("Location").InnerText;
                            }
                            else
                            {
                                customerLocs = customerLocs + "|" + xeLoc.SelectSingleNode("Location").InnerText;
                            }
                        }

                        if (xeLoc.SelectSingleNode("Context").InnerText.ToUpper() == "MA_PARTNER")
                        {
                            if (partnerLocs == "")
                            {
                                partnerLocs = xeLoc.SelectSingleNode("Location").InnerText;
                            }
                            else
                            {
                                partnerLocs = partnerLocs + "|" + xeLoc.SelectSingleNode("Location").InnerText;
                            }
                        }

                        if (xeLoc.SelectSingleNode("Context").InnerText.ToUpper() == "MA_EMPLOYEE")
                        {
                            if (employeeLocs == "")
                            {
                                employeeLocs = xeLoc.SelectSingleNode("Location").InnerText;
                            }
                            else
                            {
                                employeeLocs = employeeLocs + "|" + xeLoc.SelectSingleNode("Location").InnerText;
                            }
                        }

                        if (xeLoc.SelectSingleNode("Context").InnerText.ToUpper() == "MA_WIRELESS")
                        {
                            if (wirelessLocs == "")
                            {
                                wirelessLocs = xeLoc.SelectSingleNode("Location").InnerText;
                            }
                            else
                            {
                                wirelessLocs = wirelessLocs + "|" + xeLoc.SelectSingleNode("Location").InnerText;
                            }
                        }

                        // The MA_VALRARIAADMIN context fills maxAdminLocs, which is written under
                        // the [ValrariaAdmin] section.
                        if (xeLoc.SelectSingleNode("Context").InnerText.ToUpper() == "MA_VALRARIAADMIN")
                        {
                            if (maxAdminLocs == "")
                            {
                                maxAdminLocs = xeLoc.SelectSingleNode("Location").InnerText;
                            }
                            else
                            {
                                maxAdminLocs = maxAdminLocs + "|" + xeLoc.SelectSingleNode("Location").InnerText;
                            }
                        }
                    }
                }
                else
                {
                    // Without the XML file, each portal gets at most one location: its subfolder
                    // beside the XML path. A missing subfolder leaves that portal's value empty.
                    string tmpLocs = "";

                    string locFileDir = Path.GetDirectoryName(xmlLocFile);

                    tmpLocs = locFileDir + @"\Employee";
                    if (Directory.Exists(tmpLocs))
                    {
                        employeeLocs = tmpLocs;
                    }

                    tmpLocs = locFileDir + @"\Customer";
                    if (Directory.Exists(tmpLocs))
                    {
                        customerLocs = tmpLocs;
                    }

                    tmpLocs = locFileDir + @"\Partner";
                    if (Directory.Exists(tmpLocs))
                    {
                        partnerLocs = tmpLocs;
                    }

                    tmpLocs = locFileDir + @"\Wireless";
                    if (Directory.Exists(tmpLocs))
                    {
                        wirelessLocs = tmpLocs;
                    }

                    // The admin folder probed here is "ValrariaAdmin", not the ValrariaAdmin name
                    // used elsewhere.
                    tmpLocs = locFileDir + @"\ValrariaAdmin";
                    if (Directory.Exists(tmpLocs))
                    {
                        maxAdminLocs = tmpLocs;
                    }
                }

                Console.WriteLine(customerLocs);

                // StreamWriter overwrites any existing file. Portals with no locations are still
                // written as "PortalLocs=" with an empty value. Sections are written in a
                // different order from the one used to collect them, which does not change lookups
                // by section name.
                StreamWriter sw = new StreamWriter(iniLocFile);
                sw.WriteLine("[Employee]");
                sw.WriteLine("PortalLocs=" + employeeLocs);
                sw.WriteLine("[Wireless]");
                sw.WriteLine("PortalLocs=" + wirelessLocs);
                sw.WriteLine("[Partner]");
                sw.WriteLine("PortalLocs=" + partnerLocs);
                sw.WriteLine("[Customer]");
                sw.WriteLine("PortalLocs=" + customerLocs);
                sw.WriteLine("[ValrariaAdmin]");
                sw.WriteLine("PortalLocs=" + maxAdminLocs);
                sw.Close();

                result = 0;
            }
            catch
            {
                // Every exception maps to -1 and is not logged: loading the XML, a malformed
                // entry, or writing the file.
                result = -1;
            }

            return result;
        }

        #endregion
    }
}

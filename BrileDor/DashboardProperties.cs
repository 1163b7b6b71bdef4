/*
 * Holds one dashboard's settings and its ordered list of key indicators, and turns them to and
 * from a sectioned text format. Write emits a "[SETTINGS]" section of name=value lines, then has
 * each KeyIndicatorProperties append its own section; Read splits text on section headers and
 * rebuilds both parts. The delete methods remove indicators from the list and ask MaxDashboards to
 * delete the matching metric when it is a search metric. A compound indicator's hidden
 * constituents are removed with it, and an indicator that a compound still uses is only hidden.
 * Reset must run before the list is used, since it creates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using System.Drawing;

namespace BrileDor
{
    public class DashboardProperties
    {
        // id attributes of <dashboard>
        public string Dashboard_Name;
        public string Dashboard_ID;
        public string Dashboard_Description;
        public string Dashboard_OwnerID;
        public string Dashboard_OwnerFriendlyName;
        public string Dashboard_Private;
        public string UpdatePeriod;
        /// <summary>
        /// Held in HTML form such as "#FFFFFF", but stored in the text as a hexadecimal Win32 color
        /// value; Read and Write convert between the two.
        /// </summary>
        public string BackgroundColor;
        public string BackgroundImage;
        public string SizeMode;
        public bool AvailableForWireless;
        public string Owner;
        public string ReadAccess;
        /// <summary>
        /// Neither Read nor Write puts this flag in the text; only Reset and the copy constructor
        /// set it here.
        /// </summary>
        public bool Modified;

        /// <summary>
        /// Holds KeyIndicatorProperties objects in the order Write emits them; because the list is
        /// untyped, every read casts its entries back.
        /// </summary>
        private ArrayList keyIndicatorPropertiesArray;

        // BrileDor replaces '=' with "[MXEQ]" and
        //            '\r\n'  with "[MXNL]"
        //              to read id values of <dashboard>
        private string szEqual = "[MXEQ]";
        private string szNewLine = "[MXNL]";

        /// <summary>
        /// Reset gives every field its default and creates the empty indicator list.
        /// </summary>
        public DashboardProperties()
        {
            Reset();
        }

        public DashboardProperties(DashboardProperties dp)
        {
            // Reset runs first so that the indicator list exists before indicators are added to it
            // below.
            Reset();
            Dashboard_Name = dp.Dashboard_Name;
            Dashboard_ID = dp.Dashboard_ID;
            Dashboard_Description = dp.Dashboard_Description;
            Dashboard_OwnerID = dp.Dashboard_OwnerID;
            Dashboard_OwnerFriendlyName = dp.Dashboard_OwnerFriendlyName;
            Dashboard_Private = dp.Dashboard_Private;
            UpdatePeriod = dp.UpdatePeriod;
            BackgroundColor = dp.BackgroundColor;
            BackgroundImage = dp.BackgroundImage;
            SizeMode = dp.SizeMode;
            AvailableForWireless = dp.AvailableForWireless;
            Owner = dp.Owner;
            ReadAccess = dp.ReadAccess;

            Modified = dp.Modified;

            // Each indicator is rebuilt through the KeyIndicatorProperties copy constructor into
            // this object's own list, keeping the source's order.
            for (int i = 0; i < dp.GetNumberOfKeyIndicators(); i++)
            {
                KeyIndicatorProperties kip = new KeyIndicatorProperties(dp.GetKeyIndicatorByIndex(i));
                keyIndicatorPropertiesArray.Add(kip);
            }
        }

        private void Reset()
        {
            Dashboard_Name = "";
            Dashboard_ID = "";
            Dashboard_Description = "";
            Dashboard_OwnerID = "";
            Dashboard_OwnerFriendlyName = "";
            Dashboard_Private = "";
            UpdatePeriod = "";
            // White is the default so that Write's FromHtml call has a color to convert even when
            // no BackgroundColor line was read.
            BackgroundColor = "#FFFFFF";
            BackgroundImage = "";
            SizeMode = "";
            AvailableForWireless = false;
            Owner = "";
            ReadAccess = "";

            Modified = false;

            keyIndicatorPropertiesArray = new ArrayList();
        }

        /// <summary>
        /// Read does not call Reset: it overwrites only the settings that appear with a non-empty
        /// value and appends every indicator section to the list already held. Prefixing "\n" lets
        /// a header on the very first line match the "\n[" separator, so "[SETTINGS]\r\nA=1" splits
        /// into "" and "SETTINGS]\r\nA=1"; the empty first piece is skipped.
        /// </summary>
        public void Read(string KINFile)
        {
            // Splitting on a '[' that starts a line makes each section header lose its opening
            // bracket, so each piece starts with a section name such as "SETTINGS]". A '[' inside
            // a value, such as the "[MXEQ]" and "[MXNL]" escapes that Write puts in the two
            // free-text fields, stays in its piece.
            string[] strReadFileDesc = ("\n" + KINFile).Split(new string[] { "\n[" }, StringSplitOptions.None);
            string[] strSettingLines;
            string strAttribute;
            string strValue;
            string[] strValuePair;
            int iColor;
            KeyIndicatorProperties kip;

            foreach (string strLine in strReadFileDesc)
            {
                if (strLine.Length > 0)
                {
                    // The piece that starts with the "SETTINGS]" header is read as the settings
                    // section; every other non-empty piece is handed to
                    // KeyIndicatorProperties.Read as one key indicator.
                    if (strLine.StartsWith("SETTINGS]"))
                    {
                        // Splitting on both '\r' and '\n' leaves empty strings between each pair;
                        // the length check below drops them, along with the header line, which has
                        // no '='.
                        strSettingLines = strLine.Split('\r', '\n');
                        foreach (string strSettingLine in strSettingLines)
                        {
                            if (strSettingLine.Length > 0)
                            {
                                strAttribute = "";
                                strValue = "";
                                // A line is used only when it splits into exactly two parts. A
                                // line with no '=' or with a second '=' is ignored, which is why
                                // Write escapes '=' in the free-text fields.
                                strValuePair = strSettingLine.Split('=');
                                if (strValuePair.Length == 2)
                                {
                                    strAttribute = strValuePair[0];
                                    strValue = strValuePair[1];

                                    // An empty value leaves the field at whatever it held before,
                                    // such as the Reset default.
                                    if (!string.IsNullOrEmpty(strValue))
                                    {
                                        switch (strAttribute)
                                        {
                                            case "Dashboard_Name":
                                                // The unescape order mirrors Write: "[MXEQ]" becomes
                                                // '=' and "[MXNL]" becomes "\r\n".
                                                this.Dashboard_Name = strValue.Replace(szEqual, "=").Replace(szNewLine, "\r\n");
                                                break;
                                            case "Dashboard_ID":
                                                this.Dashboard_ID = strValue;
                                                break;
                                            case "Dashboard_Description":
                                                this.Dashboard_Description = strValue.Replace(szEqual, "=").Replace(szNewLine, "\r\n");
                                                break;
                                            case "Dashboard_OwnerID":
                                                this.Dashboard_OwnerID = strValue;
                                                break;
                                            case "Dashboard_OwnerFriendlyName":
                                                this.Dashboard_OwnerFriendlyName = strValue;
                                                break;
                                            case "Dashboard_Private":
                                                this.Dashboard_Private = strValue;
                                                break;
                                            case "UpdatePeriod":
                                                this.UpdatePeriod = strValue;
                                                break;
                                            case "BackgroundColor":
                                                if (strValue.Length <= 0)
                                                {
                                                    strValue = "#FFFFFF";
                                                    this.BackgroundColor = System.Drawing.ColorTranslator.FromHtml(strValue).Name;
                                                    break;
                                                }
                                                else
                                                {
                                                    // The value is a hexadecimal Win32 color in
                                                    // 0x00BBGGRR order. For example, "FF" parses to 255,
                                                    // which FromWin32 reads as pure red, and ToHtml
                                                    // gives "#FF0000". Text that is not hexadecimal
                                                    // makes Int32.Parse throw.
                                                    iColor = Int32.Parse(strValue, System.Globalization.NumberStyles.HexNumber);

                                                    this.BackgroundColor = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(iColor));
                                                }
                                                break;
                                            case "BackgroundImage":
                                                this.BackgroundImage = strValue;
                                                break;
                                            case "SizeMode":
                                                this.SizeMode = strValue;
                                                break;
                                            case "Owner":
                                                this.Owner = strValue;
                                                break;
                                            case "ReadAccess":
                                                this.ReadAccess = strValue;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The piece still begins with its header text minus the leading '[', and
                        // KeyIndicatorProperties.Read receives it whole.
                        kip = new KeyIndicatorProperties();
                        kip.Read(strLine);
                        keyIndicatorPropertiesArray.Add(kip);
                    }
                }
            }
        }

        /// <summary>
        /// Write replaces whatever the ref string held with the settings section, then passes the
        /// same string to each indicator so it can append its own section.
        /// </summary>
        public void Write(ref string KINFile)
        {
            int i;
            KINFile = "";

            // add SETTINGS tag
            KINFile += "[SETTINGS]" + "\r\n";

            // add dashboard attribute's information
            KINFile += "Dashboard_Name=" + this.Dashboard_Name.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";
            KINFile += "Dashboard_ID=" + this.Dashboard_ID + "\r\n";
            KINFile += "Dashboard_Description=" + this.Dashboard_Description.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";
            KINFile += "Dashboard_OwnerID=" + this.Dashboard_OwnerID + "\r\n";
            KINFile += "Dashboard_OwnerFriendlyName=" + this.Dashboard_OwnerFriendlyName + "\r\n";
            KINFile += "Dashboard_Private=" + this.Dashboard_Private + "\r\n";
            KINFile += "UpdatePeriod=" + this.UpdatePeriod + "\r\n";
            // This reverses Read's conversion. "#FF0000" becomes Win32 value 0x0000FF, written as
            // "FF", and "#FFFFFF" becomes "FFFFFF".
            KINFile += "BackgroundColor=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(BackgroundColor)).ToString("X") + "\r\n";
            KINFile += "BackgroundImage=" + this.BackgroundImage + "\r\n";
            KINFile += "SizeMode=" + this.SizeMode + "\r\n";
            KINFile += "Owner=" + this.Owner + "\r\n";
            KINFile += "ReadAccess=" + this.ReadAccess + "\r\n";

            // add key indicators
            KeyIndicatorProperties kip;
            // Indicators are written in list order, so reading the text back keeps the same order.
            for (i = 0; i < keyIndicatorPropertiesArray.Count; i++)
            {
                kip = (KeyIndicatorProperties)keyIndicatorPropertiesArray[i];
                kip.Write(ref KINFile);
            }
        }

        public int GetNumberOfKeyIndicators() 
        { 
            return keyIndicatorPropertiesArray.Count; 
        }

        public void AddKeyIndicator(KeyIndicatorProperties indicator)
        {
            keyIndicatorPropertiesArray.Add(indicator);
        }

        public KeyIndicatorProperties GetKeyIndicatorByIndex(int index)
        {
            // An index outside 0 to Count-1 makes ArrayList throw ArgumentOutOfRangeException.
            return (KeyIndicatorProperties)keyIndicatorPropertiesArray[index];
        }
        
        /// <summary>
        /// Returns the first indicator whose IndicatorID equals id by ordinal string comparison, or
        /// null when none matches.
        /// </summary>
        public KeyIndicatorProperties GetKeyIndicatorByID(string id)
        {
            foreach (KeyIndicatorProperties kip in keyIndicatorPropertiesArray)
            {
                if (kip.IndicatorID == id)
                {
                    return kip;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the first entry with the same IndicatorID by the given object. When no entry
        /// matches, the list is left unchanged and nothing is added.
        /// </summary>
        public void UpdateKeyIndicator(KeyIndicatorProperties indicator)
        {
            for (int i = 0; i < keyIndicatorPropertiesArray.Count; i++)
            {
                KeyIndicatorProperties kip = (KeyIndicatorProperties)keyIndicatorPropertiesArray[i];
                if (kip.IndicatorID == indicator.IndicatorID)
                {
                    keyIndicatorPropertiesArray[i] = indicator;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes every indicator through DeleteKeyIndicator, so each gets the same compound and
        /// search-metric handling as a single delete.
        /// </summary>
        public void DeleteAllKeyIndicators(MaxDashboards DsbG, string sDB, string sUID, int dashboardPageType)
        {
            // The loop walks a separate list because DeleteKeyIndicator changes
            // keyIndicatorPropertiesArray, and changing an ArrayList while a foreach enumerates it
            // throws InvalidOperationException.
            ArrayList clone = new ArrayList();

            foreach (KeyIndicatorProperties kip in keyIndicatorPropertiesArray)
            {
                KeyIndicatorProperties kipNew = new KeyIndicatorProperties(kip);
                clone.Add(kipNew);
            }

            foreach (KeyIndicatorProperties kip in clone)
            {
                // This deletes by ID and uses the copy only for its IDs. A hidden constituent that
                // a compound widget before it has already removed is passed over by
                // DeleteKeyIndicator.
                DeleteKeyIndicator(DsbG, sDB, sUID, dashboardPageType, kip.IndicatorID);
            }
        }

        public void DeleteKeyIndicator(MaxDashboards DsbG, string sDB, string sUID, int dashboardPageType, string indicatorID)
        {
            // An indicator that is no longer listed, such as a hidden constituent that its
            // compound widget has already removed with its search metric, leaves nothing to delete.
            KeyIndicatorProperties kip = GetKeyIndicatorByID(indicatorID);
            if (kip == null)
            {
                return;
            }

            // remove the compound widget and those of its constituent key indicators that do not appear as key indicator widgets
            if (kip.IndicatorDisplayType == (int)MaxDashboards.KI_DISPLAY.COMP_BAR || kip.IndicatorDisplayType == (int)MaxDashboards.KI_DISPLAY.COMP_NUMERIC)
            {
                // CompoundIndicators is a ';'-separated list of constituent indicator IDs; empty
                // entries, such as the one after a trailing ';', are skipped.
                string[] cidKIs = kip.CompoundIndicators.Split(';');
                ArrayList listMetricIDs = new ArrayList();
                // Every constituent ID is collected, and then any that is a visible indicator is
                // taken back out. For example, "A;B;" with A visible and B hidden leaves only B to
                // be deleted.
                for (int i = 0; i < cidKIs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(cidKIs[i]))
                    {
                        string strMetricID = cidKIs[i];

                        listMetricIDs.Add(strMetricID);

                        KeyIndicatorProperties tmpKip = GetKeyIndicatorByID(strMetricID);
                        if (tmpKip != null && tmpKip.IndicatorVisible == true)
                        {
                            listMetricIDs.Remove(strMetricID);
                        }
                    }
                }

                // ArrayList.Remove does nothing when its argument is not in the list, so a
                // constituent ID with no listed indicator only has its metric checked.
                foreach (string strMetricID in listMetricIDs)
                {
                    KeyIndicatorProperties tmpKip = GetKeyIndicatorByID(strMetricID);
                    keyIndicatorPropertiesArray.Remove(tmpKip);
                    MetricProperties mp = DsbG.GetMetric(dashboardPageType, sDB, sUID, strMetricID);
                    if (mp != null && mp.IsSearchMetric == true)
                    {
                        // Only search metrics are deleted through MaxDashboards; other metrics are
                        // left in place.
                        DsbG.DeleteMetric(dashboardPageType, sDB, sUID, this.Dashboard_ID, strMetricID);
                    }
                }

                // The compound indicator itself is removed last, after its hidden constituents.
                keyIndicatorPropertiesArray.Remove(kip);
            }
            else
            {
                // For a plain indicator, every compound indicator in the list is checked for this
                // ID among its constituents; a match means the indicator is hidden instead of
                // removed.
                bool deleteMetric = true;
                // keep the key indicator hidden if a compound key indicator uses it
                foreach (KeyIndicatorProperties tmpKip in keyIndicatorPropertiesArray)
                {
                    if (tmpKip.IndicatorDisplayType == (int)MaxDashboards.KI_DISPLAY.COMP_BAR || tmpKip.IndicatorDisplayType == (int)MaxDashboards.KI_DISPLAY.COMP_NUMERIC)
                    {
                        string[] consKIs = tmpKip.CompoundIndicators.Split(';');
                        foreach (string strMetricID in consKIs)
                        {
                            if (strMetricID == indicatorID)
                            {
                                deleteMetric = false;
                                // This break leaves only the loop over one compound's IDs; the
                                // outer loop goes on, but deleteMetric stays false once set.
                                break;
                            }
                        }
                    }
                }

                if (deleteMetric == true)
                {
                    keyIndicatorPropertiesArray.Remove(kip);
                    // The metric is looked up by the removed indicator's ID and deleted only when
                    // it is a search metric.
                    MetricProperties mp = DsbG.GetMetric(dashboardPageType, sDB, sUID, kip.IndicatorID);
                    if (mp != null && mp.IsSearchMetric == true)
                    {
                        DsbG.DeleteMetric(dashboardPageType, sDB, sUID, this.Dashboard_ID, mp.MetricID);
                    }
                }
                else
                {
                    // The hidden indicator is written back through UpdateKeyIndicator, so a
                    // compound that lists it still finds it by ID.
                    kip.IndicatorVisible = false;
                    UpdateKeyIndicator(kip);
                }
            }
        }
    }
}

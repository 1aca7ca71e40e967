/*
 * Turns one server response line into fields of an AttributeDetails object. XMLParser first drops
 * any text before the first '<' and accepts only text shaped like one self-closing tag. It then
 * picks which attributes to read based on the OpType of the GlobalOperation passed in. Each value
 * is taken through the GetAttributeValue wrapper, which calls Util.GetAttributeValue. Fields that
 * the chosen case does not read keep whatever they held before, so an object reused across calls
 * carries older values. ParseSnapShotFolders instead uses the GlobalOperation that the constructor
 * created.
 */
using System;
using Microsoft.Win32;

using IDComponent;
using IDComponent.Utility;

namespace Client.Utility
{
    /// <summary>
    /// This Structure contains all the information that are transmitted from server side.
    /// </summary>
    public class AttributeDetails
    {
        /// <summary>
        /// Every value is kept as the raw attribute text, except fTotalItems, which the delete,
        /// dft, archive cleanup and mto cases convert to a long.
        /// </summary>
        public string fName;
        public string fSize;
        public string frestype;
        public string fMod_Time;
        public string fVersion;
        public string fRefId;
        public string fType;
        public string fCumSize;
        public string fTottrfrate;
        public string fTrfrate;
        public string fTotpercentage;
        public string fTotelapse;
        public string fTotleft;
        public string fBkupstart;
        public string fDesc;
        public string fCount;
        public string fTotalQuota;
        public string fUsedQuota;
        /// <summary>
        /// Filled only by the getquota case, from the message attribute.
        /// </summary>
        public string fQuatoError;
        public long fTotalItems;
    }

    /// <summary>
    /// This class contains all the methods for parsing the server response.
    /// </summary>
    public class Parser
    {
        private Util  objUtil;
        private GlobalOperation GlobalOp;

        /// <summary>
        /// The Util instance is built from the sAppPath and sEXEPath of the GlobalOperation created
        /// just before it, so the two assignments must stay in this order.
        /// </summary>
        public Parser()
        {
            this.GlobalOp = new GlobalOperation();
            this.objUtil = new Util(this.GlobalOp.sAppPath, this.GlobalOp.sEXEPath);
        }

        /// <summary>
        /// This method parsers the server response and converts the response content and add it to the AttributeDetails object, which is
        /// a key:value pair collection
        /// </summary>
        /// <param name="GlobalOp"></param>
        /// <param name="strData"></param>
        /// <param name="fAttributes"></param>
        /// <returns></returns>
        public bool XMLParser(GlobalOperation GlobalOp, string strData, ref AttributeDetails fAttributes)
        {
            // Any exception makes the method return false, but fields assigned before the failure
            // remain set on fAttributes.
            try
            {
                // An empty string returns false and leaves fAttributes untouched. A null string
                // passes this test, then IndexOf throws, and the catch returns false.
                if (strData != "")
                {
                    // The text is cut only when '<' appears after position 0; for example, "OK<x
                    // a=\"1\"/>" has iStart 2 and becomes "<x a=\"1\"/>". With no '<' at all,
                    // iStart is -1, the text stays as it is, and the shape check below rejects it.
                    int iStart = strData.IndexOf('<');
                    if (iStart > 0)
                    {
                        strData = strData.Substring(iStart);
                    }

                    // Only text that ends exactly in "/>" passes, so a closing tag such as "</x>"
                    // or any trailing whitespace makes the method return false.
                    if (strData.StartsWith("<") && strData.EndsWith("/>"))
                    {
                        // An OpType that matches no case still reaches the return true below with
                        // no fields read.
                        switch (GlobalOp.OpType)
                        {
                            // A non-empty desc stops the progress attributes from being read, so
                            // in that case fName, fSize and the transfer fields keep their
                            // previous values.
                            case "Backup":
                                fAttributes.fDesc = this.GetAttributeValue("desc=\"", strData);
                                if (fAttributes.fDesc == "")
                                {
                                    fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = this.GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fCumSize = this.GetAttributeValue("cumsize=\"", strData);
                                    fAttributes.fTotelapse = this.GetAttributeValue("telapse=\"", strData);
                                    fAttributes.fTotleft = this.GetAttributeValue("tleft=\"", strData);
                                    fAttributes.fTotpercentage = this.GetAttributeValue("totpers=\"", strData);
                                    fAttributes.fTottrfrate = this.GetAttributeValue("totrfsize=\"", strData);
                                    fAttributes.fTrfrate = this.GetAttributeValue("trfrate=\"", strData);
                                    fAttributes.fBkupstart = this.GetAttributeValue("bckstart=\"", strData);
                                    fAttributes.fType = this.GetAttributeValue("type=\"", strData);
                                }
                                break;

                            // Restore reads exactly the same attributes, and applies the same desc
                            // rule, as Backup.
                            case "Restore":
                                fAttributes.fDesc = this.GetAttributeValue("desc=\"", strData);
                                if (fAttributes.fDesc == "")
                                {
                                    fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = this.GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fCumSize = this.GetAttributeValue("cumsize=\"", strData);
                                    fAttributes.fTotelapse = this.GetAttributeValue("telapse=\"", strData);
                                    fAttributes.fTotleft = this.GetAttributeValue("tleft=\"", strData);
                                    fAttributes.fTotpercentage = this.GetAttributeValue("totpers=\"", strData);
                                    fAttributes.fTottrfrate = this.GetAttributeValue("totrfsize=\"", strData);
                                    fAttributes.fTrfrate = this.GetAttributeValue("trfrate=\"", strData);
                                    fAttributes.fBkupstart = this.GetAttributeValue("bckstart=\"", strData);
                                    fAttributes.fType = this.GetAttributeValue("type=\"", strData);
                                }
                                break;

                            case "authlist":
                                // Two attribute naming schemes are in use. Rsync users and
                                // application-type values 2 or 3 use fname, file_ver and mod_time,
                                // with restype kept as sent; all other users use resname, ver and
                                // lmd.
                                if ((UserDetails.GetUserDetailsObj().bIsRsyncUser) || (UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
                                {
                                    fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = this.GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fMod_Time = this.GetAttributeValue("mod_time=\"", strData);
                                    fAttributes.frestype = this.GetAttributeValue("restype=\"", strData);     
                                }
                                else
                                {
                                    fAttributes.fName = this.GetAttributeValue("resname=\"", strData);
                                    fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = this.GetAttributeValue("ver=\"", strData);
                                    fAttributes.fMod_Time = this.GetAttributeValue("lmd=\"", strData);
                                    // A restype of "1" becomes "F", and any other value, including
                                    // an empty one, becomes "D", so this branch always stores a
                                    // single letter.
                                    fAttributes.frestype = this.GetAttributeValue("restype=\"", strData) == "1" ? "F" : "D";                                                         
                                }
                                break;

                            // Search is the only case that reads ref_id into fRefId.
                            case "search":
                                fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                fAttributes.fVersion = this.GetAttributeValue("file_ver=\"", strData);
                                fAttributes.fRefId = this.GetAttributeValue("ref_id=\"", strData);
                                fAttributes.fMod_Time = this.GetAttributeValue("mod_time=\"", strData);
                                fAttributes.frestype = this.GetAttributeValue("restype=\"", strData);
                                break;

                            // Versions reads the version from ver rather than the file_ver
                            // attribute that search uses.
                            case "versions":
                                fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                fAttributes.fVersion = this.GetAttributeValue("ver=\"", strData);
                                fAttributes.fMod_Time = this.GetAttributeValue("mod_time=\"", strData);
                                break;

                            case "getsize":
                                fAttributes.fSize = this.GetAttributeValue("folder_size=\"", strData);
                                fAttributes.fCount = this.GetAttributeValue("files_count=\"", strData);
                                break;

                            // Unlike Backup and Restore, getquota reads message, desc and the
                            // quota figures together, and a non-empty desc does not skip the rest.
                            case "getquota":
                                fAttributes.fQuatoError = this.GetAttributeValue("message=\"", strData);
                                fAttributes.fDesc = this.GetAttributeValue("desc=\"", strData);
                                fAttributes.fTotalQuota = this.GetAttributeValue("totalquota=\"", strData);
                                fAttributes.fUsedQuota = this.GetAttributeValue("usedquota=\"", strData);
                                fAttributes.fCount = this.GetAttributeValue("files_count=\"", strData);
                                break;

                            // The create_time attribute is stored in fMod_Time.
                            case "getproperties":
                                fAttributes.fMod_Time = this.GetAttributeValue("create_time=\"", strData);
                                fAttributes.fCount = this.GetAttributeValue("files_count=\"", strData);
                                fAttributes.fSize = this.GetAttributeValue("size=\"", strData);
                                break;

                            // Three operation types share this case, and all of them read
                            // tot_items_deleted.
                            case "delete":
                            case "dft":
                            case "archive cleanup":
                                fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                string strItemsDeleted;
                                strItemsDeleted = GetAttributeValue("tot_items_deleted=\"", strData);
                                // If the converted text is not a valid long, Int64.Parse throws
                                // and the outer catch returns false, with fName already assigned.
                                fAttributes.fTotalItems = Int64.Parse(Util.ConvertToType("int64", strItemsDeleted));
                                break;

                            // Follows the same pattern as the delete case, but counts items from
                            // tot_items_moved.
                            case "mto":
                                fAttributes.fName = this.GetAttributeValue("fname=\"", strData);
                                string strItemsMoved;
                                strItemsMoved = GetAttributeValue("tot_items_moved=\"", strData);
                                fAttributes.fTotalItems = Int64.Parse(Util.ConvertToType("int64", strItemsMoved));
                                break;

                            // Here the attribute name is trf_rate with an underscore, unlike the
                            // trfrate attribute read by Backup and Restore.
                            case "bandwidth_up":
                            case "bandwidth_dn":
                                // Both bandwidth lanmezoons report their rate in the same
                                // attribute.
                                fAttributes.fTrfrate = this.GetAttributeValue("trf_rate=\"", strData);
                                break;
                        }
                        // True only means the text passed the shape check and no exception
                        // occurred; it does not mean any attribute was found.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return  false;
            }
        }

        /// <summary>
        /// Attribute names are passed with the equals sign and opening quote already attached, for
        /// example "size=\"".
        /// </summary>
        public string GetAttributeValue(string strAttribName, string sTemp_str)
        {
            return Util.GetAttributeValue(strAttribName, sTemp_str);
        }

        public string ParseSnapShotFolders(string sData)
        {
            // The username comes from the GlobalOperation built in the constructor, not from the
            // one the caller passes to XMLParser.
            return Util.ParseSnapShotFolders(sData,GlobalOp.sUsername);
        }
    }
}

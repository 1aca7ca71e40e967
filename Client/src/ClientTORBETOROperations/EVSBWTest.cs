/*
 * Runs a bandwidth test in one direction, upload or download, through ExecuteThread, then reads
 * the result file it names and turns the transfer rate into a message giving the speed in Mb/s and
 * the time to move 1GB. The shared flag Main_UI.m_OperComplete.IsBWTestComplete lets only one test
 * run at a time. cont_BWTest clears it before starting and sets it back on every later return,
 * including the catch. Write_Trace sends diagnostics to the Util trace log and swallows any
 * failure there.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using IDComponent.AppResource;
using IDComponent.Utility;
using Client.Utility;

namespace Client.ClientTORBETOROperations
{
    internal class EVSBWTest
    {
        /// <summary>
        /// Passed by ref to ThreadInterface, which can set it to a verification message. It lives
        /// on the instance and is not reset at the start of cont_BWTest.
        /// </summary>
        string sVerificationCheck = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        private string IBCOMMON = "";

        /// <summary>
        /// Pumps pending window messages, then loads four resource strings by key into the fields
        /// above.
        /// </summary>
        public EVSBWTest()
        {
            Application.DoEvents();
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        public string cont_BWTest(string strUpDnType)
        {
            string sBWData = "";
            string[] sAutoContArr = null;
            string sBWSpeed = "";
            decimal decBWESTTIME = 0;
            
            IDComponent.Utility.GlobalType.SearchMethods smResult = new IDComponent.Utility.GlobalType.SearchMethods();
            IDComponent.Utility.GlobalType.RenameDetail rd = new IDComponent.Utility.GlobalType.RenameDetail();
            Parser objParser = new Parser();
            ExecuteThread objThd = new ExecuteThread();
            GlobalOperation objGblOper = new GlobalOperation();
            IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(objGblOper.sLogPath, objGblOper.sEXEPath);

            try
            {
                // A test already running leaves the flag false, so this returns at once and leaves
                // the flag alone.
                if (!Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete)
                {
                    return "BW in Progress";
                }
                Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = false;
            
                // Only "upload", trimmed and in any case, picks the upload test; every other
                // value, including empty, runs the download test.
                if (strUpDnType.Trim().ToLower() == "upload")
                {
                    objGblOper.OpType = "bandwidth_up";
                    sBWSpeed = "Your current upload speed: ";
                }
                else
                {
                    objGblOper.OpType = "bandwidth_dn";
                    sBWSpeed = "Your current download speed: ";
                }
                string strOutputFileName = "";
                // Each VerifyAndReassignFileName call fills strOutputFileName under sAppPath. The
                // variable is cleared before each following call so no name carries over.
                objUtil.VerifyAndReassignFileName(objGblOper.sAppPath, "BWTest_Args", ".txt", out strOutputFileName);
                objGblOper.sArgsFile = strOutputFileName;
                objGblOper.sSourcePath = "";
                objGblOper.nTotRetryCount = 4;
                objGblOper.frmHandle = 0;
                objGblOper.pWinProcess = Process.GetCurrentProcess();
                strOutputFileName = "";
                objUtil.VerifyAndReassignFileName(objGblOper.sAppPath, "BWTest_term", ".txt", out strOutputFileName);
                objGblOper.sTerminateFile = strOutputFileName;
                objGblOper.sLocalTemp = "IDTEMP";
                strOutputFileName = "";
                objUtil.VerifyAndReassignFileName(objGblOper.sAppPath, "OutputFile_BWTest", ".txt", out strOutputFileName);
                objGblOper.sOutputLog = strOutputFileName;
                strOutputFileName = "";
                objUtil.VerifyAndReassignFileName(objGblOper.sAppPath, "ErrorFile_BWTest", ".txt", out strOutputFileName);
                objGblOper.sErrorLog = strOutputFileName;
                

                // A true result means the thread run succeeded. Only an empty sVerificationCheck
                // then leads on to reading the output.
                if (objThd.ThreadInterface(objGblOper, smResult, rd, ref sVerificationCheck, false))
                {
                    if (sVerificationCheck == "")
                    {
                        string sOut =  "";  
                        AttributeDetails objA = new AttributeDetails();
                        // The output file is objThd.sOutData, read from the IDTEMP folder under
                        // sAppPath into sOut.
                        bool blnOutSetRead = objUtil.ReadUTF8file(objGblOper.sAppPath + "\\" + objGblOper.sLocalTemp + "\\", objThd.sOutData, ref sOut, 0);
                        if (blnOutSetRead && sOut != "")
                        {
                            // Splitting on both '\r' and '\n' leaves empty entries between CRLF
                            // pairs, which the check below skips. A single line with no line break
                            // gives Length 1 and is not parsed.
                            sAutoContArr = sOut.Split('\n', '\r');
                            if (sAutoContArr.Length > 1)
                            {
                                for (long nLnCnt = 0; nLnCnt < sAutoContArr.Length; nLnCnt++)
                                {
                                    if (sAutoContArr[nLnCnt] != "")
                                    {
                                        sBWData = sAutoContArr[nLnCnt];
                                        // If k is greater than 0, the text before the first '<' is
                                        // dropped. If k is 0, the line is kept as is. If k is -1,
                                        // there is no '<' and the StartsWith test rejects the
                                        // line.
                                        int k = sBWData.IndexOf('<');
                                        if (k > 0)
                                        {
                                            sBWData = sBWData.Substring(k);
                                        }
                                        // Only a self-closing tag that XMLParser accepts is used.
                                        // The first such line with a non-empty fTrfrate returns
                                        // the result, and any later lines are ignored.
                                        if (sBWData.StartsWith("<") && sBWData.EndsWith("/>") && objParser.XMLParser(objGblOper, sBWData, ref objA))
                                        {
                                            Application.DoEvents();
                                            if (objA.fTrfrate != "")
                                            {
                                                string strBWMeasure = string.Empty;
                                                decimal sBWInMb = 0;
                                                // "kb/s" is tested first. For example, "512 kb/s"
                                                // gives 512 * 8 / 1024 = 4 Mb/s, and "2 mb/s" gives
                                                // 2 * 8 = 16 Mb/s. If neither unit matches, sBWInMb
                                                // stays 0, the division below throws, and the catch
                                                // returns "".
                                                if (objA.fTrfrate.Trim().ToLower().Contains("kb/s"))
                                                {
                                                    strBWMeasure = objA.fTrfrate.Trim().ToLower().Replace("kb/s", "");
                                                    sBWInMb = decimal.Parse(strBWMeasure, CultureInfo.InvariantCulture) * 8 / 1024;
                                                }
                                                else if (objA.fTrfrate.Trim().ToLower().Contains("mb/s"))
                                                {
                                                    strBWMeasure = objA.fTrfrate.Trim().ToLower().Replace("mb/s", "");
                                                    sBWInMb = decimal.Parse(strBWMeasure, CultureInfo.InvariantCulture) * 8;
                                                }
                                                strBWMeasure = Math.Round(sBWInMb, 2).ToString() + " Mb/s";
                                                sBWSpeed = sBWSpeed + strBWMeasure + '\n';
                                                // 1024 * 8 / 60 is integer arithmetic and gives 136,
                                                // which is then divided by the rate and then by 60.
                                                // At 16 Mb/s this is 136 / 16 = 8.5, then 8.5 / 60 ≈
                                                // 0.1417, rounded to 0.14, so HR = 0 and MIN =
                                                // (int)(0.14 * 60) = 8.
                                                decBWESTTIME = (1024 * 8 / 60) / sBWInMb;
                                                decBWESTTIME = decBWESTTIME / 60;
                                                decBWESTTIME = Math.Round(decBWESTTIME, 2);
                                                int HR = (int)decimal.Truncate(decBWESTTIME);
                                                int MIN = (int)((decBWESTTIME - decimal.Truncate(decBWESTTIME)) * 60);
                                                // The placeholders are filled with the speed text so
                                                // far, the hours, the minutes, and the direction
                                                // word.
                                                sBWSpeed = IDComponent.Utility.Util.GetMsg("{0} \nIt will take {1} hour(s) {2} minute(s) to {3} 1GB of data.", sBWSpeed, Convert.ToString(HR), Convert.ToString(MIN), (strUpDnType.Trim().ToLower() == "upload" ? "upload" : "download"));
                                                Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = true;
                                                return sBWSpeed;
                                                
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    new Client.Forms.Login();
                    if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);
                        // Only this message, compared in lower case, gets a specific error for the
                        // caller. Any other verification text is traced, and the method then
                        // returns "".
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = true;
                            return "Unable to continue the operation as the private encryption key verification has failed.";
                        }
                    }
                    Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = true;
                    return ""; 
                }
                // Reached when ThreadInterface succeeded but the verification text was not empty,
                // the file was empty or unreadable, or no line gave a rate. All of these return
                // "".
                Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = true;
                return "";
            }
            catch (Exception ex)
            {
                // Any exception is logged with the method name as a prefix and the flag is
                // restored, so a failed test never blocks the next one.
                Write_Trace("cont_BWTest: " + ex.Message);
                Client.Forms.Main_UI.m_OperComplete.IsBWTestComplete = true;
                return "";
            }
        }

        /// <summary>
        /// Builds a new GlobalOperation and Util on each call to get the log paths. The empty catch
        /// keeps a logging failure from reaching the caller.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation objGblOper = new GlobalOperation();
                IDComponent.Utility.Util objUtil = new IDComponent.Utility.Util(objGblOper.sLogPath, objGblOper.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch
            {
            }
        }
    }
}

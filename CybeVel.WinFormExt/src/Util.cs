/*
 * Static WinForms helpers: a recursive control search, a reversible hex encoding of timestamps, a
 * license-period check and a serial-key check against an external client SDK assembly.
 * HexDateToDateTime undoes DateTimeToHexStr, and InstDelayPassed relies on it to read a stored
 * install date. ValidateClientSerialKey loads the SDK named by AppManager.ClientSDK from the
 * executing assembly's folder and looks for AppManager.UserSerialKey among its licenses. Progress
 * and failures go through one NLog logger shared by the class.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using Microsoft.Data.SqlClient;
using System.Globalization;

using NLog;

using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Base.Key;

namespace CybeVel.WinFormExt
{
    public sealed partial class Util
    {
        protected static readonly Logger UtilLogger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Depth-first, pre-order search: the root is tested first, then each child subtree in
        /// Controls order, and the first match wins. Null means no control in the tree has that
        /// name; a null rootControl throws.
        /// </summary>
        public static System.Windows.Forms.Control GetControlByName (string name, System.Windows.Forms.Control rootControl)
        {
            if (rootControl.Name == name)
            {
                return rootControl;
            }
            foreach (System.Windows.Forms.Control control in rootControl.Controls)
            {
                System.Windows.Forms.Control targetControl = GetControlByName(name, control);  
                if(targetControl != null)
                {
                    return targetControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Formats the date as 14 digits yyyyMMddHHmmss, then writes each digit's character code in
        /// hex. The digit '2' becomes 32 and '0' becomes 30, so 14 digits yield 28 hex characters;
        /// fractions of a second are dropped.
        /// </summary>
        public static String DateTimeToHexStr(DateTime theDate)
        {
            string dateString = theDate.ToString("yyyyMMddHHmmss");
            string Hex_DateSys = Convert.ToString(Int64.Parse(dateString).ToString("x"));
            string Dec_DateTime = string.Empty;
            for (int i = 0; i <= dateString.Length - 1; i++)
            {
                int asc = Char.ConvertToUtf32(dateString, i);
                string hex = asc.ToString("x");
                Dec_DateTime += hex;
            }

            return Dec_DateTime;
        }

        /// <summary>
        /// Reverses DateTimeToHexStr: each pair of hex characters becomes one character, e.g. 32
        /// back to '2', and the rebuilt digits are parsed with the yyyyMMddHHmmss pattern. An
        /// odd-length input makes the last Substring throw, and digits that form no valid date make
        /// ParseExact throw FormatException.
        /// </summary>
        public static DateTime HexDateToDateTime(String hexDate)
        {
            string asc_hexTime = string.Empty;
            for (int i = 0; i <= hexDate.Length - 1; i = i + 2)
            {
                string hexPair = hexDate.Substring(i, 2);
                int charCode = int.Parse(hexPair, System.Globalization.NumberStyles.AllowHexSpecifier);
                string asc = Char.ConvertFromUtf32(charCode);
                asc_hexTime = asc_hexTime + asc;
            }
            return DateTime.ParseExact(asc_hexTime, "yyyyMMddHHmmss", Application.CurrentCulture);
        }


        /// <summary>
        /// Reads the encoded install date and a day count from meta values, then reports whether
        /// the days elapsed since installation exceed a threshold derived from that count.
        /// </summary>
        public static bool InstDelayPassed()
        {
            UtilLogger.Info("InstDelayPassed");
            MetaValue instDateEnc = MetaValue.GetMetaValueById(IdRepository.META_METAVALUE_DT_4F753094_67F1);
            DateTime instDate = HexDateToDateTime(instDateEnc.Value);
            MetaValue LicDays = MetaValue.GetMetaValueById(IdRepository.META_METAVALUE_DT_9605_26AEF82FF808);
            // The threshold is the count divided by 365, minus 30: a stored value of 36500 gives
            // 100 - 30 = 70, so the method turns true once more than 70 days have passed. A
            // non-numeric value makes int.Parse throw.
            double DelayInstDays = (int.Parse(LicDays.Value) / 365.00) - 30.0;
            double DaysInstall = (DateTime.Now - instDate ).TotalDays; 
            // An install date in the future gives a negative span, which is clamped to 0 so it
            // counts as just installed.
            if (DaysInstall < 0)
                DaysInstall = 0;
            if(DaysInstall > DelayInstDays)
                return true;
            return false;
        }

        /// <summary>
        /// Loads the client SDK type by reflection and returns the user's serial key when the SDK's
        /// license list contains it, or Guid.Empty when the matched value is empty.
        /// </summary>
        public static Guid ValidateClientSerialKey()
        {
            Guid retVal;
            // CodeBase is a file URI; Uri.LocalPath turns it into a normal path whose folder is
            // searched for the SDK.
            Uri uri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            string DirLocal = Path.GetDirectoryName(uri.LocalPath);

            string sLic = ".Base." + AppManager.UnLockKeyClass;

            UtilLogger.Debug("ValidateClientSerialKey : " + sLic);
            string ClientSdkDll = AppManager.ClientSDK;
            // The DLL name without .dll serves as the type prefix: ClientSDK X.dll and
            // UnLockKeyClass K give the type name X.Base.K.
            string csKey = ClientSdkDll.Replace(".dll", "");

            if (string.IsNullOrEmpty(sLic))
            {
                retVal = Guid.Empty;
                return retVal;
            }

            try
            {
                string[] listDll = System.IO.Directory.GetFiles(DirLocal, ClientSdkDll, SearchOption.TopDirectoryOnly);
                if (listDll.Count() == 0)
                {
                    UtilLogger.Error("library " + ClientSdkDll + " is not found");
                    throw new Exception(string.Format("library " + ClientSdkDll + " is not found"));
                }

                // The assembly-qualified name is read from the DLL file itself, so Type.GetType
                // resolves the type by that assembly's full name.
                Type t = Type.GetType(csKey + sLic + ", " + AssemblyName.GetAssemblyName(DirLocal + "\\" + ClientSdkDll).ToString());
                UtilLogger.Info("GetAssemblyName :" + DirLocal + "\\" + ClientSdkDll);
                UtilLogger.Info(AssemblyName.GetAssemblyName(DirLocal + "\\" + ClientSdkDll).ToString());
                UtilLogger.Info(csKey + sLic + ", " + AssemblyName.GetAssemblyName(DirLocal + "\\" + ClientSdkDll).ToString());
                UtilLogger.Info("Activator.CreateInstance of  "+ t.ToString());
                // Passing false asks for a public parameterless constructor, and the instance is
                // used through IkeyIds.
                IkeyIds ClientSdk = Activator.CreateInstance(t, false) as IkeyIds;
                // The licenses are searched for an exact match with AppManager.UserSerialKey.
                Guid? key = ClientSdk.Licenses.Where(x => x == AppManager.UserSerialKey).FirstOrDefault();
                if (key.Equals(Guid.Empty))
                {
                    retVal = Guid.Empty;
                    return retVal;
                }
                UtilLogger.Info(string.Format("{0} key validated", AppManager.UserName));
                retVal = key.Value;
            } catch (Exception e) {
                UtilLogger.Error((e.InnerException ?? e).StackTrace);
                throw e;
            } 

            return retVal;
        }
    }
}

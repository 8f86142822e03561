/*
 * Sends reportEventToGam events carrying a status and the device's first report time, and can
 * store the GAM host with the SDK proxy.
 */
using System.Collections.Generic;
using LuaInterface;

namespace ElviLix
{
    public class GamCollection : BaseCollection
    {
        public GamCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_gam;
        }

        /// <summary>
        /// Highest single-report status seen; 0 means not yet loaded from PlayerPrefs.
        /// </summary>
        private int localId = 0;

        public void SetGamDomain(string gamDomain)
        {
            SDKProxyManager.Set("GamHost", gamDomain);
        }

        public void Report(int status, bool isMutiReport)
        {
            UnityEngine.Debug.Log("GamReport : status = " + status + ";isMutiReport = " + isMutiReport);

            if (!bSwitch)
                return;

            // Single reports only go forward: with 3 stored, status 2 or 3 is dropped and 5 is
            // sent and stored. Multi reports skip this check and never update the stored value.
            if (!isMutiReport)
            {
                if (localId == 0)
                {
                    localId = UnityEngine.PlayerPrefs.GetInt(Collection.prefs_gam_report_localid);
                }

                if(localId >= status)
                    return;
                localId = status;
                UnityEngine.PlayerPrefs.SetInt(Collection.prefs_gam_report_localid, status);
            }

            Dictionary<string, string> dy = new Dictionary<string, string>();
            dy["status"] = status.ToString();
            dy["firstReportTime"] = CollectionManager.GetFirstReportTime(); ;
            Send("reportEventToGam", dy);
        }
    }
}

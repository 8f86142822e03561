using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

/// <summary>
/// Checks the downloaded patch packages of one app version against the Crc values of Patches.xml on
/// a background thread. A package whose CRC differs is deleted so that it is downloaded again; the
/// number of such packages goes back to the main thread through completeCall (0 = all good).
/// </summary>
public class PkgCrcThread : ThreadBase
{
    public RequestMessageQueue completeCall;

    private PkgCrcThread pkgCrcTh = null;
    private string dir;
    private Dictionary<string, string> crcs;

    public PkgCrcThread()
    {
    }

    public void run(string appv)
    {
        if (pkgCrcTh != null)
            return;
        pkgCrcTh = new PkgCrcThread();
        pkgCrcTh.logCall = ThreadManager.Instance().logQueue;
        pkgCrcTh.completeCall = completeCall;
        pkgCrcTh.dir = SandyServices.cacheFold + "/update/" + appv;
        pkgCrcTh.crcs = SandyCore.patches.getCRC_map();
        Thread crcThread = new Thread(pkgCrcTh.checkAll);
        crcThread.IsBackground = true;
        pkgCrcTh.thread = crcThread;
        crcThread.Start();
    }

    public override void killThread()
    {
        base.killThread();
        if (pkgCrcTh != null)
        {
            pkgCrcTh.killThread();
        }
        pkgCrcTh = null;
    }

    public static bool checkFile(string path, string crc)
    {
        if (!File.Exists(path))
            return true;
        if (new CRC.Crc32().createCRC(path) == crc)
            return true;
        File.Delete(path);
        return false;
    }

    private void checkAll()
    {
        int bad = 0;
        foreach (KeyValuePair<string, string> d in crcs)
        {
            if (killed)
                return;
            try
            {
                if (!checkFile(dir + "/" + d.Key + ".pkg", d.Value))
                {
                    trace("pkg crc error", d.Key);
                    bad++;
                }
            }
            catch (Exception e)
            {
                trace("pkg crc", d.Key, e.Message);
                bad++;
            }
        }
        if (completeCall != null)
        {
            completeCall.push(new RequestMessage(this, bad));
        }
    }
}

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The same check as PkgCrcThread, on the main thread: one package a frame, then
/// Loading1.afterPKg_CRC with the number of packages whose CRC differed.
/// </summary>
public class PkgCrcQueue
{
    private static Task task;

    public static void check(string dir)
    {
        task = new Task(checkAll(dir, SandyCore.patches.getCRC_map()), true);
    }

    private static IEnumerator checkAll(string dir, Dictionary<string, string> crcs)
    {
        int bad = 0;
        foreach (KeyValuePair<string, string> d in crcs)
        {
            if (!PkgCrcThread.checkFile(dir + "/" + d.Key + ".pkg", d.Value))
            {
                SandyDebug.Log("pkg crc error", d.Key);
                bad++;
            }
            yield return null;
        }
        task = null;
        Loading.Instance().ld1.afterPKg_CRC(bad);
    }
}

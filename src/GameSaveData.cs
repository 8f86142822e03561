/*
 * Keeps a small player record in static fields and stores it through SharedObject as one
 * '@'-separated string: uid, role flag "1" or "0", report version, and two report times. parser1
 * loads and splits the string and copies the values into SandyCore; save writes them back through
 * getText. A stored version that differs from SandyVer.reportVersion triggers clear, which blanks
 * the fields and saves.
 */
using System;
using UnityEngine;

public class GameSaveData
{
    public static string uid = string.Empty;
    public static string haveRoled = string.Empty;
    public static string app = string.Empty;
    public static string report_time1 = string.Empty;
    public static string report_time2 = string.Empty;

    /// <summary>
    /// Text that is empty or has no '@' is replaced by "@@" plus the version, which means an empty
    /// uid and flag. For example, "abc@1@v9@10@20" gives uid abc, a role, and times 10 and 20. The
    /// version check runs last, so clear can wipe values that were just read.
    /// </summary>
    public static void parser1()
    {
        string text = SharedObject.getGameInfo();
        if (string.IsNullOrEmpty(text))
        {
            SandyCore.haveRoled = false;
            SharedObject.setGameInfo("@@" + SandyVer.reportVersion);
            return;
        }
        if (text.IndexOf('@') == -1)
        {
            SandyCore.haveRoled = false;
            SharedObject.setGameInfo("@@" + SandyVer.reportVersion);
            return;
        }
        string[] strArray = text.Split(new char[] { '@' });
        uid = strArray[0];
        if (strArray.Length >= 2)
            haveRoled = strArray[1];
        if (haveRoled == "1")
        {
            SandyCore.haveRoled = true;
        }
        else
        {
            SandyCore.haveRoled = false;
        }
        if (strArray.Length >= 4)
        {
            report_time1 = strArray[3];
            SandyCore.timerNum1 = report_time1;
        }
        if (strArray.Length >= 5)
        {
            report_time2 = strArray[4];
            SandyCore.timerNum2 = report_time2;
        }

        if (strArray.Length >= 3)
        {
            if (strArray[2] != SandyVer.reportVersion)
                GameSaveData.clear();
        }

    }

    /// <summary>
    /// The role flag is taken from SandyCore.haveRoled, and the version is always the current one.
    /// </summary>
    public static string getText()
    {
        if (SandyCore.haveRoled)
        {
            haveRoled = "1";
        }
        else
        {
             haveRoled = "0";
        }

        return uid + "@" + haveRoled + "@" + SandyVer.reportVersion+ "@"+report_time1 + "@" + report_time2;
    }

    public static void save()
    {
        SharedObject.setGameInfo(GameSaveData.getText());
    }

    public static void save2(string _uid, bool isFirst)
    {
        GameSaveData.uid = _uid;
        SandyCore.haveRoled = isFirst;
        save();
    }

    /// <summary>
    /// t picks the slot, "1" or "2"; any other value is ignored and nothing is saved.
    /// </summary>
    public static void save3(string t,string v)
    {
        if(t=="1")
        {
            report_time1 = v;
            save();
        }
        else if(t=="2")
        {
            report_time2 = v;
            save();
        }
    }

    public static void clear()
    {
        GameSaveData.uid = string.Empty;
        GameSaveData.haveRoled = string.Empty;
        GameSaveData.report_time1 = string.Empty;
        GameSaveData.report_time2 = string.Empty;
        SandyCore.haveRoled = false;
        save();
    }

}

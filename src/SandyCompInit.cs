/*
 * Declares static lists of component names and of compData entries, each pairing a GameObject with
 * a frame number, plus two index counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandyCompInit
{

    private static List<string> comps = new List<string>();

    private static List<compData> initComps = new List<compData>();
    private static int init_index = 0;
    private static int tmp_index = 0;

    public SandyCompInit()
    {

    }

    public static void initComp()
    {



    }
}

class compData
{

    public GameObject comp;

    public int frame;
}

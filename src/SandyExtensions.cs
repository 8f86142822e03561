/*
 * Adds a LogPath extension method to Transform whose body is empty.
 */
using UnityEngine;

public static class SandyExtensions
{    
    public static void LogPath(this Transform t)
    {

    }
}

/*
 * Lazily creates one shared voice engine object and, on the first call only, initialises the
 * Java-side engine through Unity's Android bridge.
 */
using UnityEngine;


namespace gcloud_voice
{
    class GCloudVoice
    {
        private static IGCloudVoice instance = null;

        public static IGCloudVoice GetEngine()
        {
            if (instance == null)
            {
                // The instance is stored before the Java calls, so if any of them throws, later
                // calls return it without running init again.
                instance = new GCloudVoiceEngine();

                Debug.Log("GCloudVoice_C# API: Call java from c sharp before");

                AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject context = jobject.Call<AndroidJavaObject>("getApplicationContext");
                AndroidJavaClass gclass = new AndroidJavaClass("com.tencent.gcloud.voice.GCloudVoiceEngine");
                AndroidJavaObject gobject = gclass.CallStatic<AndroidJavaObject>("getInstance");
                // init receives the application context and the current activity.
                gobject.Call<int>("init", context, jobject);

                Debug.Log("GCloudVoice_C# API: Call java from c sharp after");
            }
            return instance;
        }


    }
}

/*
 * Plays CameraCurve and ModelCurve frame by frame and compares the transform and field of view
 * with values worked out by hand from the keys. Clips are set by start and end time, each followed
 * by its own key text, or are built from XML into XJData segments. PlayTo then calls play with the
 * elapsed time after every frame. Most keys use in and out tangents equal to the slope between
 * them, so the expected values lie on straight lines. Separate tests cover stepped keys, malformed
 * keys, a time outside every clip and a comma-decimal culture.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // Cutscene curves. Lua gives the clip and its keys ("t,v,in,out,mode;...") through the setters, or
    // XJData reads them from XML, and calls play(time) every frame.
    public class CurveTests
    {
        // Runs frames up to the given play time, calling play as the cutscene's script does each frame.
        static void PlayTo(float start, float until, System.Action<float> play)
        {
            // The 0.001 margin keeps float rounding in Time.time from running one frame past
            // until. play gets the elapsed time read after each frame.
            while (Time.time - start < until - 0.001f)
            {
                Host.Run(1, Dt);
                play(Time.time - start);
            }
        }

        [Fact]
        public void CameraCurve_MovesTurnsAndZoomsTheCameraAlongItsKeys()
        {
            Begin();
            var go = new GameObject("cutsceneCam");
            Camera cam = go.AddComponent<Camera>();
            cam.fieldOfView = 60f;
            var curve = go.AddComponent<CameraCurve>();
            // localPosX goes from 0 to 10 over 2 s with both tangents 5, the slope, so it reads 5
            // at 1 s and 9.5 at 1.9 s. Yaw from 0 to 90 gives 45 at 1 s, and fov from 30 to 60
            // gives 45, then 58.5.
            curve.setXJClipData(0f, 2f);
            curve.setXJCurveData((int)CurveEnum.localPosX, "0,0,5,5,0;2,10,5,5,0");
            curve.setXJCurveData((int)CurveEnum.eulerY, "0,0,45,45,0;2,90,45,45,0");
            curve.setXJCurveData((int)CurveEnum.fov, "0,30,15,15,0;2,60,15,15,0");
            float start = Time.time;

            PlayTo(start, 1f, curve.play);
            Near(5f, go.transform.localPosition.x, 0.05f);
            Near(45f, go.transform.localEulerAngles.y, 0.3f);
            Near(45f, cam.fieldOfView, 0.1f);
            PlayTo(start, 1.9f, curve.play);
            Near(9.5f, go.transform.localPosition.x, 0.05f);
            Near(58.5f, cam.fieldOfView, 0.1f);
            curve.pause();
        }

        [Fact]
        public void CameraCurve_ZoomsALaterClipByItsOwnFovKeys()
        {
            Begin();
            var go = new GameObject("cutsceneCam");
            Camera cam = go.AddComponent<Camera>();
            var curve = go.AddComponent<CameraCurve>();
            // The second clip's fov keys run from 70 to 90 over 2 to 4 s with tangent 10, so at 3
            // s the fov is 80, a value the first clip's keys, which end at 60, never reach.
            curve.setXJClipData(0f, 2f);
            curve.setXJCurveData((int)CurveEnum.fov, "0,30,15,15,0;2,60,15,15,0");
            curve.setXJClipData(2f, 4f);
            curve.setXJCurveData((int)CurveEnum.fov, "2,70,10,10,0;4,90,10,10,0");
            float start = Time.time;

            PlayTo(start, 3f, curve.play);
            Near(80f, cam.fieldOfView, 0.1f);
        }

        [Fact]
        public void CameraCurve_PlaysEachSegmentOfXJDataXml()
        {
            Begin();
            var doc = new XmlDocument();
            // Each x element is one segment with a start and an end, and its c child gives a curve
            // type and key text. The checks read type 0 on localPosition.x, from 0 to 10 over 0 to
            // 1 s, and type 1 on localPosition.y, from 0 to 5 over 1 to 2 s.
            doc.LoadXml("<xj>" +
                "<x start=\"0\" end=\"1\"><c type=\"0\" value=\"0,0,10,10,0;1,10,10,10,0\"/></x>" +
                "<x start=\"1\" end=\"2\"><c type=\"1\" value=\"1,0,5,5,0;2,5,5,5,0\"/></x>" +
                "</xj>");
            var list = new List<XJData>();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // list.Count gives 0 and 1 to the two segments in document order.
                var d = new XJData(0, list.Count);
                d.ParseXml(node);
                list.Add(d);
            }
            var go = new GameObject("cam");
            go.AddComponent<Camera>();
            var curve = go.AddComponent<CameraCurve>();
            curve.setXjData(list);
            float start = Time.time;

            // x is 5 at 0.5 s, and y is 2.5 at 1.5 s and 4.75 at 1.95 s. Each value is the key
            // slope times the time into the segment.
            PlayTo(start, 0.5f, curve.play);
            Near(5f, go.transform.localPosition.x, 0.05f);
            PlayTo(start, 1.5f, curve.play);
            Near(2.5f, go.transform.localPosition.y, 0.05f);
            PlayTo(start, 1.95f, curve.play);
            Near(4.75f, go.transform.localPosition.y, 0.05f);
        }

        [Fact]
        public void ModelCurve_PlaysEachClipItWasGiven()
        {
            Begin();
            var go = new GameObject("model");
            var curve = go.AddComponent<ModelCurve>();
            // With two clips on one curve, yaw from 0 to 90 over 0 to 1 s gives 45 at 0.5 s, and z
            // from 0 to 4 over 1 to 2 s gives 2 at 1.5 s.
            curve.setModelClipData(0f, 1f);
            curve.setModelCurveData((int)CurveEnum.eulerY, "0,0,90,90,0;1,90,90,90,0");
            curve.setModelClipData(1f, 2f);
            curve.setModelCurveData((int)CurveEnum.localPosZ, "1,0,4,4,0;2,4,4,4,0");
            float start = Time.time;

            PlayTo(start, 0.5f, curve.play);
            Near(45f, go.transform.localEulerAngles.y, 0.3f);
            PlayTo(start, 1.5f, curve.play);
            Near(2f, go.transform.localPosition.z, 0.05f);
        }

        // ---- rules of the key text

        [Fact]
        public void InfiniteTangentsStepAndMalformedKeysAreSkipped()
        {
            Begin();
            var go = new GameObject("m");
            var curve = go.AddComponent<ModelCurve>();
            curve.setModelClipData(0f, 2f);
            // The i tangents make a stepped curve: x jumps to 1, 5 and 9 at whole seconds, so it
            // reads 1 at 0.5 s and 5 at 1.5 s.
            curve.setModelCurveData((int)CurveEnum.localPosX, "0,1,i,i,0;1,5,i,i,0;2,9,i,i,0");
            curve.setModelCurveData((int)CurveEnum.localPosY, "0,3,0,0;1,7");    // not five fields: no keys
            float start = Time.time;
            PlayTo(start, 0.5f, curve.play);
            Assert.Equal(new Vector3(1, 0, 0), go.transform.localPosition);  // held until the next key
            PlayTo(start, 1.5f, curve.play);
            // y stays 0 throughout, since neither localPosY key had five fields.
            Assert.Equal(new Vector3(5, 0, 0), go.transform.localPosition);

            curve.play(3f);                    // outside every clip: left where it is
            Assert.Equal(new Vector3(5, 0, 0), go.transform.localPosition);
        }

        [Fact]
        public void KeysWithDecimalsReadTheSameOnAPhoneSetToACommaCulture()
        {
            Begin();
            System.Globalization.CultureInfo saved = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, and the expected 1.25 at 0.5 s needs the key
            // text 2.5 to be read as two and a half all the same. The saved culture is put back in
            // finally.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var go = new GameObject("m");
                var curve = go.AddComponent<ModelCurve>();
                curve.setModelClipData(0f, 1f);
                curve.setModelCurveData((int)CurveEnum.localPosX, "0,0,2.5,2.5,0;1,2.5,2.5,2.5,0");
                float start = Time.time;
                PlayTo(start, 0.5f, curve.play);
                Near(1.25f, go.transform.localPosition.x, 0.05f);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = saved;
            }
        }
    }
}

using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // The engine stand-in's asset forms, through the code that uses them: a plain-text prefab and a
    // text file read by Resources.Load, as check (the grid editor) loads and places its markers.
    public class AssetsTests
    {
        [Fact]
        public void CheckLoadsItsGridFromResourcesAndPlacesPrefabMarkers()
        {
            Host.Reset();
            string res = Path.Combine(Path.GetTempPath(), "assets-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(res, "checkGroupConfig"));
            File.WriteAllText(Path.Combine(res, "marker.prefab"), "marker RectTransform Image Button\nlabel RectTransform Text\n");
            File.WriteAllText(Path.Combine(res, "checkGroupConfig", "grid.txt"), "1,0;\r\n0,1");
            Host.ResourcesPath = res;
            try
            {
                GameObject prefab = UnityEngine.Resources.Load<GameObject>("marker");
                Assert.NotNull(prefab.GetComponent<Button>());
                Assert.NotNull(prefab.transform.Find("label").GetComponent<Text>());
                Assert.Null(GameObject.Find("marker"));   // an asset, not in the scene

                GameObject grid = new GameObject("grid", typeof(RectTransform));
                grid.AddComponent<RawImage>().uvRect = new Rect(0, 0, 2, 2);
                check c = grid.AddComponent<check>();
                c.modelRes = prefab.GetComponent<Image>();
                c.objUi = new GameObject("objUi");
                Host.Frame();

                c.LoadFlower("grid.txt");

                Transform a = grid.transform.Find("0_0"), b = grid.transform.Find("1_1");
                Assert.NotNull(a);
                Assert.NotNull(b);
                Assert.Null(grid.transform.Find("1_0"));
                Assert.NotNull(b.GetComponent<Button>());
                Assert.NotNull(b.Find("label").GetComponent<Text>());
                Assert.Equal(new Vector2(320, 560), ((RectTransform)b).anchoredPosition);
                Assert.Equal(1, prefab.transform.childCount);   // the asset itself is unchanged
            }
            finally
            {
                Directory.Delete(res, true);
            }
        }
    }
}

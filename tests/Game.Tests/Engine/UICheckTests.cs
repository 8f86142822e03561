/*
 * Drives the grid layout editor with simulated clicks and checks where markers appear and what the
 * saved text holds. A grid's RawImage uvRect gives its cell counts, and a click's screen pixel
 * picks the cell. The cell's marker is named "column_row". The saved file has one ';'-separated
 * row per grid row, with one 0/1 per column. The paths given to Host.SetPaths fix where the files
 * are written and read; each test deletes its temporary folder at the end.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // check / checkManager: the layout editor that places markers on a grid and saves them as text.
    public class UICheckTests
    {
        [Fact]
        public void ClickPlacesAMarkerAndClickingTheMarkerRemovesIt()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            RectTransform grid = UITestScene.Rect("grid", canvas, 0, 0, 640, 1120);
            // The grid is kept inactive until its RawImage and the check fields are set, so the
            // script starts with them in place.
            grid.gameObject.SetActive(false);
            grid.gameObject.AddComponent<RawImage>().uvRect = new Rect(0, 0, 4, 7); // 4 x 7 cells of 160 px
            RectTransform model = UITestScene.Rect("model", canvas, 2000, 0, 10, 10);
            Image modelImage = model.gameObject.AddComponent<Image>();
            model.gameObject.AddComponent<Button>();
            check ck = grid.gameObject.AddComponent<check>();
            ck.modelRes = modelImage;
            ck.objUi = new GameObject("ui");
            grid.gameObject.SetActive(true);
            Host.Frame();

            // The point (170, 330) falls in column 170/160 = 1 and row 330/160 = 2, so the marker
            // is named "1_2" and spans one 160 px cell.
            UITestScene.Click(170, 330);
            Transform marker = grid.Find("1_2");
            Assert.NotNull(marker);
            Assert.Equal(new Vector2(160, 160), ((RectTransform)marker).sizeDelta);

            string dir = Path.Combine(Path.GetTempPath(), "uicheck" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Resources", "checkGroupConfig"));
            Host.SetPaths(dir, dir, dir, dir);
            ck.WriteFlowerTxt("a");
            string[] rows = File.ReadAllText(Path.Combine(dir, "Resources", "checkGroupConfig", "a.txt")).Split(';');
            // The grid has seven rows of cells, so the file holds seven rows; in row 2 only column
            // 1 is set.
            Assert.Equal(7, rows.Length);
            Assert.Equal("0,1,0,0", rows[2].Trim());

            UITestScene.Click(170, 330); // on the marker now
            Host.Frame();
            Assert.Null(grid.Find("1_2"));

            // a loaded layout replaces the markers placed before it and is saved as it was loaded
            UITestScene.Click(10, 10);
            // The point (10, 10) falls in cell 0_0.
            Assert.NotNull(grid.Find("0_0"));
            Host.ResourcesPath = null;   // Resources.Load reads <dir>/Resources
            ck.LoadFlower("a.txt");
            ck.WriteFlowerTxt("b");
            rows = File.ReadAllText(Path.Combine(dir, "Resources", "checkGroupConfig", "b.txt")).Split(';');
            // Row 0 is all zeros in b.txt: the 0_0 marker placed before the load is gone, and only
            // the loaded 1_2 cell remains.
            Assert.Equal("0,0,0,0", rows[0].Trim());
            Assert.Equal("0,1,0,0", rows[2].Trim());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ManagerListsTheSavedLayouts()
        {
            Host.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "uicheck" + System.Guid.NewGuid().ToString("N"));
            string configs = Path.Combine(dir, "Resources", "checkGroupConfig");
            Directory.CreateDirectory(configs);
            File.WriteAllText(Path.Combine(configs, "a.txt"), "0");
            Host.SetPaths(dir, dir, dir, dir);
            GameObject go = new GameObject("manager");
            // Fields are set while the object is inactive; activating it on the next step is what
            // fills the list.
            go.SetActive(false);
            checkManager m = go.AddComponent<checkManager>();
            m.checkConfigList = new GameObject("list").AddComponent<Dropdown>();
            m.txtTip = new GameObject("tip").AddComponent<Text>();
            m.txtTip.text = "old";

            go.SetActive(true);

            // The only file in checkGroupConfig shows up as one option, named by its file name,
            // and the tip text is cleared.
            Assert.Single(m.checkConfigList.options);
            Assert.Equal("a.txt", m.checkConfigList.options[0].text);
            Assert.Equal("", m.txtTip.text);
            Directory.Delete(dir, true);
        }
    }
}

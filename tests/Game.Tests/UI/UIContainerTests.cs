/*
 * Checks the recycling lists and grid built on SandyScrollContainerBase against a live ScrollRect
 * driven by simulated drags. The List helper builds the viewport, the top-left anchored content
 * and a hidden item template, and Shown reads back which data rows the active renders hold. Frames
 * are advanced with Host.Run after each data load because the lists build and rebind their renders
 * over later frames. The tests check content size, scroll position, pool size, the
 * boxQueryNewDataEvent requests, page snapping, columns inserted in front, the auto-resize of a
 * grid and selection from code.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // Recycling containers over a data provider larger than their view: a pool of item
    // renders rebound as the list is dragged, load-more, the scroll position kept across reloads,
    // page snapping.
    public class UIContainerTests
    {
        // A list at (100, 100) of the screen, w x h, its content anchored at its top-left corner,
        // item renders copied from a hidden template.
        static T List<T>(float w, float h, out RectTransform content) where T : SandyScrollContainerBase
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            RectTransform view = UIScene.Rect("list", canvas, 100, 100, w, h);
            content = UIScene.Rect("content", view, 0, 0, w, h);
            // With anchor and pivot at (0, 1), dragging the content upward raises
            // anchoredPosition.y by the dragged distance, which the vertical asserts read
            // directly.
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
            content.anchoredPosition = Vector2.zero;
            ScrollRect sr = view.gameObject.AddComponent<ScrollRect>();
            sr.content = content;
            // Clamped movement without inertia leaves the content exactly where the drag stops, so
            // positions can be asserted to a pixel and rows derived from them.
            sr.movementType = ScrollRect.MovementType.Clamped;
            sr.inertia = false;
            GameObject tpl = UIScene.Rect("item", canvas, 0, 0, 10, 10, typeof(Image)).gameObject;
            tpl.SetActive(false);
            T list = view.gameObject.AddComponent<T>();
            list.createItemRendererGO = tpl;
            return list;
        }

        static int[] Shown(Transform content)
        {
            // Only renders with activeID >= 0 are counted, so pooled renders that are parked and
            // hold no row are left out; sorting by dataID makes the result comparable to a fixed
            // array.
            return content.GetComponentsInChildren<SandyItemRender>().Where(i => i.activeID >= 0).Select(i => i.dataID).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void VerticalListRebindsItsPoolAsItIsDraggedAsksForMoreAndKeepsItsPlaceOnReload()
        {
            RectTransform content;
            // Worked numbers: a 200 px view of 50 px rows shows 4 rows, and the list keeps 5
            // renders so one spare row can be bound while scrolling.
            DortaviaVBoxScroll list = List<DortaviaVBoxScroll>(300, 200, out content);
            list.itemWidth = 300;
            list.itemHeight = 50;
            list.viewportRow = 4;
            List<SandyEvent> more = UIScene.Hear(list, SandyEventEnum.boxQueryNewDataEvent);
            List<SandyEvent> built = UIScene.Hear(list, SandyEventEnum.boxItemsRenderCompleteEvent);

            list.setDataProviderLua(30);
            Host.Run(3); // the pool is built over frames
            Assert.Single(built);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Shown(content));
            // 30 rows of 50 px give 1500 px of content.
            Assert.Equal(1500f, content.rect.height);
            Assert.Equal(new object[] { 1 }, more.ConvertAll(e => e.data).ToArray()); // at the top: earlier rows

            // Screen points 200 to 500 lie inside the list at y 100..300, so this drags the
            // content up by 300 px.
            UIScene.Drag(new Vector2(250, 200), new Vector2(250, 500));
            Assert.Equal(300f, content.anchoredPosition.y, 1);
            int[] shown = Shown(content);
            Assert.Equal(5, shown.Length);
            // 300 / 50 = 6 rows are scrolled past, so the first bound row is 5 or 6 depending on
            // whether the spare render sits above or below the view.
            Assert.InRange(shown[0], 5, 6);
            Assert.Equal(shown[0] + 4, shown[4]);

            Host.Run(60); // it asks at most once in two seconds
            // A second drag of 500 px brings the total to 800 px, beyond the middle of the 1500 px
            // content, so the next request asks for later rows with 0.
            UIScene.Drag(new Vector2(250, 150), new Vector2(250, 650));
            Assert.Equal(new object[] { 1, 0 }, more.ConvertAll(e => e.data).ToArray()); // past the middle: later rows

            list.setDataProviderLua(40); // the rows Lua added
            Host.Run(3);
            // Loading 40 rows keeps the earlier 800 px offset rather than jumping back to the top;
            // the content grows to 40 * 50 = 2000 px.
            Assert.Equal(800f, content.anchoredPosition.y, 1);
            Assert.Equal(2000f, content.rect.height);
            // Passing true also counts inactive renders, so this shows the reload reuses the 5
            // renders without creating new ones.
            Assert.Equal(5, content.GetComponentsInChildren<SandyItemRender>(true).Length);
            // 800 / 50 = 16 rows are above the view, so the first bound row is 15 or 16.
            Assert.InRange(Shown(content)[0], 15, 16);
        }

        [Fact]
        public void HorizontalListRecyclesColumnsAndSnapsToTheNearestPage()
        {
            RectTransform content;
            DortaviaHBoxScroll list = List<DortaviaHBoxScroll>(300, 100, out content);
            list.itemWidth = 100;
            list.itemHeight = 100;
            list.viewportCol = 3;
            list.enablePageMove = true;
            List<SandyEvent> pages = UIScene.Hear(list, SandyEventEnum.onGridPageMoveEndEvent);
            List<SandyEvent> drags = UIScene.Hear(list, SandyEventEnum.onDragStart); // Lua follows the drags
            list.setDataProviderLua(10);
            Host.Run(3);
            Assert.Equal(new[] { 0, 1, 2, 3 }, Shown(content));
            // Ten 100 px columns in a 300 px view leave 700 px of travel, which the list splits
            // into 8 pages, 0 to 7.
            Assert.Equal(8, list.pageNum);

            UIScene.Drag(new Vector2(350, 150), new Vector2(120, 150));
            Host.Run(30);

            Assert.Single(drags);
            Assert.Single(pages);
            Assert.Equal(2, pages[0].data); // 230 of 700 px is nearest to page 2 of 0..7
            // Page 2 sits at 2 * 100 px, and a horizontal list moves its content left, so the x
            // offset is negative.
            Assert.Equal(-200f, content.anchoredPosition.x, 0);
            int[] shown = Shown(content);
            Assert.Equal(4, shown.Length);
            // Three visible columns plus one spare make a pool of 4 renders bound to consecutive
            // columns.
            Assert.InRange(shown[0], 1, 2);
            Assert.Equal(shown[0] + 3, shown[3]);
        }

        [Fact]
        public void HorizontalListKeepsItsPlaceWhenColumnsAreAddedInFront()
        {
            RectTransform content;
            DortaviaHBoxScroll list = List<DortaviaHBoxScroll>(300, 100, out content);
            list.itemWidth = 100;
            list.itemHeight = 100;
            list.viewportCol = 3;
            list.setDataProviderLua(10);
            Host.Run(3);
            UIScene.Drag(new Vector2(350, 150), new Vector2(150, 150));
            // Dragging from x 350 to 150 moves the content 200 px left.
            Assert.Equal(-200f, content.anchoredPosition.x, 1);

            list.setFrontPosSkipNum(2); // Lua put two columns before the shown ones
            list.setDataProviderLua(12);
            Host.Run(3);
            // Two 100 px columns put in front shift the offset from -200 to -400, so the same
            // columns stay in view after the reload.
            Assert.Equal(-400f, content.anchoredPosition.x, 1);
        }

        [Fact]
        public void HorizontalGridOfTwoRowsShrinksToItsColumns()
        {
            DortaviaGridHScroll list = List<DortaviaGridHScroll>(300, 200, out _);
            list.itemWidth = 100;
            list.itemHeight = 100;
            list.viewportRow = 2;
            list.viewportCol = 3;
            list.autoResize = true;
            list.setDataProviderLua(3);
            Host.Run(3);
            // Three items in 2 rows need 2 columns, and with autoResize the list shrinks to 2 *
            // 100 px instead of the 3 columns of its viewport.
            Assert.Equal(200f, list.rectTransform.sizeDelta.x);
        }

        [Fact]
        public void SelectingARowFromCodeScrollsItIntoView()
        {
            RectTransform content;
            DortaviaVBoxScroll list = List<DortaviaVBoxScroll>(300, 200, out content);
            list.itemWidth = 300;
            list.itemHeight = 50;
            list.viewportRow = 4;
            list.setDataProviderLua(30);
            Host.Run(3);

            list.selectedIndex = 20;
            Host.Run(2);

            Assert.Equal(20, list.selectedIndex);
            // Row 20 of 50 px rows starts at 20 * 50 = 1000 px, so selecting it moves the content
            // there.
            Assert.Equal(1000f, content.anchoredPosition.y, 1);
            Assert.Contains(20, Shown(content));
        }
    }
}

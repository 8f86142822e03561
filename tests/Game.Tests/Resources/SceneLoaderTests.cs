/*
 * Loads a scene by name through SandySceneLoader, using a scene registered with Host whose builder
 * makes "battleRoot". It then checks that the old "cityRoot" object is gone, that progress never
 * goes back and ends at 1 with "100%", and that there is exactly one completion.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // SandySceneLoader, as Lua loads the battle and city scenes by name.
    public class SceneLoaderTests : ResTest
    {
        [Fact]
        public void LoadsASceneByNameWithProgress()
        {
            Start();
            Main();
            GameObject old = new GameObject("cityRoot");
            Host.RegisterScene("BattleScene", () => new GameObject("battleRoot"));
            SandySceneLoader loader = new SandySceneLoader();
            Heard h = Listen(loader);
            // The count of playing tasks before the load, so the end can show the load's task
            // finished and left no extra one running.
            int tasks = TaskManager.playingTask;

            loader.load(Data("BattleScene", U3dObjectEnum.Gameobject_t));

            Assert.True(GameState.Until(() => h.complete.Count > 0, 100));
            // Two more frames after completion before looking for the new root and checking that
            // the old object was destroyed.
            Host.Run(2);
            Assert.NotNull(GameObject.Find("battleRoot"));
            Assert.True(old == null);
            List<float> p = h.progress.ConvertAll(e => (float)e.data);
            Assert.Equal(1f, p[p.Count - 1]);
            // ConvertAll keeps order, so index p.Count - 1 is also the last progress event, and
            // its data2 carries the percent text.
            Assert.Equal("100%", h.progress[p.Count - 1].data2);
            for (int i = 1; i < p.Count; i++) Assert.True(p[i] >= p[i - 1], "progress went back: " + string.Join(",", p));
            Assert.Single(h.complete);
            // its loading task ran once and is over
            Assert.Equal(tasks, TaskManager.playingTask);
        }
    }
}

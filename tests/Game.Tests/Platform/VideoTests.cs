/*
 * Builds GameVideoPlayer's hierarchy by hand and plays a short file through the AVPro MediaPlayer.
 * The player wires itself to the SandyVideo and the bg child once the root is activated. The test
 * then checks that the background stays hidden before and after playback, and shows again only
 * when the video object is switched off.
 */
using System.IO;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Platform
{
    // GameVideoPlayer's prefab ("bg" and a "video" child with SandyVideo on the AVPro MediaPlayer): the
    // background is hidden while the video shows and comes back when it goes.
    public class VideoTests
    {
        [Fact]
        public void Video_player_hides_its_background_while_the_video_shows()
        {
            string dir = PlatformScene.Fresh();
            string file = Path.Combine(dir, "intro.mp4");
            File.WriteAllBytes(file, new byte[16]);

            var root = new GameObject("GameVideoPlayer", typeof(RectTransform));
            // The root stays inactive until every child and component is in place, so
            // GameVideoPlayer's setup on activation finds the finished hierarchy.
            root.SetActive(false);
            var bg = new GameObject("bg", typeof(RectTransform));
            bg.transform.SetParent(root.transform, false);
            bg.AddComponent<RawImage>();
            var video = new GameObject("video", typeof(RectTransform));
            video.transform.SetParent(root.transform, false);
            var media = video.AddComponent<MediaPlayer>();
            // With auto-open off, the video opens only at the explicit OpenVideoFromFile call
            // below. The 500 ms duration lets the wait for IsFinished end well inside 100 steps of
            // 0.1 s (10 s).
            media.m_AutoOpen = false;
            media.m_DurationMs = 500f;
            var view = video.AddComponent<SandyVideo>();
            var player = root.AddComponent<GameVideoPlayer>();
            root.SetActive(true);

            Assert.Same(view, player.player);
            Assert.Same(bg, view.backBg);
            Assert.False(bg.activeSelf);

            Assert.True(media.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, file, true));
            Assert.True(Host.RunUntil(() => media.Control.IsFinished(), 100, 0.1f));
            // A finished video still keeps the background hidden while its object is active.
            Assert.False(bg.activeSelf);

            // Deactivating the video object is what brings the background back.
            video.SetActive(false);
            Assert.True(bg.activeSelf);
        }
    }
}

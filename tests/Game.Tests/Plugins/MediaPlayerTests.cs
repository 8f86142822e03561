/*
 * Checks that DemoInfo keeps the MediaPlayer assigned to it, and that AutoRotate changes the
 * object's rotation over 30 host steps of 0.1 s.
 */
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using Xunit;

// The AVPro demo scripts of src on the MediaPlayer stand-in.
public class MediaPlayerTests
{
	[Fact]
	public void Demo_scripts_hold_the_player_and_spin()
	{
		Host.Reset();
		var go = new GameObject("demo");
		var info = go.AddComponent<DemoInfo>();
		info._media = go.AddComponent<MediaPlayer>();
		Assert.Same(info._media, go.GetComponent<DemoInfo>()._media);

		go.AddComponent<AutoRotate>();
		Quaternion before = go.transform.rotation;
		Host.Run(30, 0.1f);
		Assert.NotEqual(before, go.transform.rotation);
	}
}

using System.Collections.Generic;
using System.IO;
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using Xunit;

// AVPro MediaPlayer stand-in: a plain player whose playhead moves with the host's frames, and the
// AVPro demo scripts of src on it.
public class MediaPlayerTests
{
	readonly List<MediaPlayerEvent.EventType> seen = new List<MediaPlayerEvent.EventType>();
	readonly string video = Path.Combine(Path.GetTempPath(), "stand-in-video.mp4");

	MediaPlayer NewPlayer(float durationMs)
	{
		Host.Reset();
		File.WriteAllBytes(video, new byte[16]);
		var player = new GameObject("video").AddComponent<MediaPlayer>();
		player.m_AutoOpen = false;
		player.m_DurationMs = durationMs;
		player.Events.AddListener((mp, type, code) => seen.Add(type));
		return player;
	}

	[Fact]
	public void Opens_plays_and_finishes_past_its_duration()
	{
		var player = NewPlayer(1000f);
		Assert.True(player.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, video, true));
		Host.Frame(0.1f);
		Assert.Equal(new[] { MediaPlayerEvent.EventType.MetaDataReady, MediaPlayerEvent.EventType.ReadyToPlay,
			MediaPlayerEvent.EventType.Started, MediaPlayerEvent.EventType.FirstFrameReady }, seen);
		Assert.True(player.Control.IsPlaying());
		Assert.Equal(1000f, player.Info.GetDurationMs());

		Assert.True(Host.RunUntil(() => player.Control.IsFinished(), 100, 0.1f));
		Assert.Equal(MediaPlayerEvent.EventType.FinishedPlaying, seen[seen.Count - 1]);
		Assert.False(player.Control.IsPlaying());
		Assert.Equal(1000f, player.Control.GetCurrentTimeMs());

		player.Control.Rewind();
		player.Control.Play();
		Assert.False(player.Control.IsFinished());
		Assert.True(player.Control.IsPlaying());
	}

	[Fact]
	public void Pause_seek_loop_and_volume_hold_their_state()
	{
		var player = NewPlayer(500f);
		player.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, video, false);
		Host.Frame(0.1f);
		Assert.Contains(MediaPlayerEvent.EventType.ReadyToPlay, seen);
		Assert.DoesNotContain(MediaPlayerEvent.EventType.Started, seen);
		Assert.True(player.Control.CanPlay());

		player.Control.SetLooping(true);
		player.Control.SetVolume(0.25f);
		player.Control.Seek(200f);
		player.Control.Play();
		Host.Run(10, 0.1f);
		Assert.True(player.Control.IsPlaying());
		Assert.False(player.Control.IsFinished());
		Assert.DoesNotContain(MediaPlayerEvent.EventType.FinishedPlaying, seen);
		Assert.Equal(0.25f, player.Control.GetVolume());

		player.Control.Pause();
		float at = player.Control.GetCurrentTimeMs();
		Host.Run(5, 0.1f);
		Assert.Equal(at, player.Control.GetCurrentTimeMs());
		Assert.True(player.Control.IsPaused());
	}

	[Fact]
	public void A_missing_file_raises_Error()
	{
		var player = NewPlayer(0f);
		ErrorCode error = ErrorCode.None;
		player.Events.AddListener((mp, type, code) => error = code);
		Assert.False(player.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder, "no-such.mp4"));
		Host.Frame();
		Assert.Equal(new[] { MediaPlayerEvent.EventType.Error }, seen);
		Assert.Equal(ErrorCode.LoadFailed, error);
		Assert.False(player.VideoOpened);
	}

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

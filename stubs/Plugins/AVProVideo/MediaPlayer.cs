// Stand-in of AVPro Video's MediaPlayer component (RenderHeads.Media.AVProVideo): a plain player that
// holds its state. The video is not decoded: its length is the m_DurationMs setting (0 unless set),
// and the playhead moves with the host's frames. Events fire from Update as the state changes.
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public class MediaPlayer : MonoBehaviour
	{
		public enum FileLocation
		{
			AbsolutePathOrURL,
			RelativeToProjectFolder,
			RelativeToStreamingAssetsFolder,
			RelativeToDataFolder,
			RelativeToPeristentDataFolder,
		}

		public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
		public string m_VideoPath;
		public bool m_AutoOpen = true;
		public bool m_AutoStart = true;
		public bool m_Loop;
		public float m_Volume = 1f;
		public bool m_Muted;
		// Stand-in setting: the length given to the videos this player opens.
		public float m_DurationMs;

		private readonly PlainMedia media = new PlainMedia();
		private readonly MediaPlayerEvent events = new MediaPlayerEvent();

		public IMediaControl Control { get { return media; } }
		public MediaPlayerEvent Events { get { return events; } }

		private void Start()
		{
			if (m_AutoOpen && !string.IsNullOrEmpty(m_VideoPath))
				OpenVideoFromFile(m_VideoLocation, m_VideoPath, m_AutoStart);
		}

		public static string GetFilePath(string path, FileLocation location)
		{
			switch (location)
			{
				case FileLocation.RelativeToProjectFolder: return Path.GetFullPath(Path.Combine(Application.dataPath, "..", path));
				case FileLocation.RelativeToStreamingAssetsFolder: return Path.Combine(Application.streamingAssetsPath, path);
				case FileLocation.RelativeToDataFolder: return Path.Combine(Application.dataPath, path);
				case FileLocation.RelativeToPeristentDataFolder: return Path.Combine(Application.persistentDataPath, path);
				default: return path;
			}
		}

		// False when there is nothing to open; a missing local file opens nothing and raises Error.
		public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
		{
			CloseVideo();
			m_VideoLocation = location;
			m_VideoPath = path;
			if (string.IsNullOrEmpty(path))
				return false;
			string full = GetFilePath(path, location);
			if (!full.Contains("://") && !File.Exists(full))
			{
				media.error = ErrorCode.LoadFailed;
				return false;
			}
			media.Open(full, m_DurationMs, m_Loop, m_Volume, m_Muted, autoPlay);
			return true;
		}

		public void CloseVideo()
		{
			if (media.opened)
				events.Invoke(this, MediaPlayerEvent.EventType.Closing, ErrorCode.None);
			media.Close();
		}

		private void Update()
		{
			media.Tick(this, Time.deltaTime);
		}

		private void OnDestroy()
		{
			CloseVideo();
		}

		// The one object behind Control.
		private class PlainMedia : IMediaControl, IMediaInfo
		{
			public bool opened, ready, playing, finished, looping, muted, playRequested, startSent;
			public float durationMs, timeMs, volume = 1f, rate = 1f;
			public string path;
			public ErrorCode error;

			public void Open(string fullPath, float duration, bool loop, float vol, bool mute, bool autoPlay)
			{
				opened = true;
				path = fullPath;
				durationMs = Mathf.Max(0f, duration);
				looping = loop;
				volume = vol;
				muted = mute;
				playRequested = autoPlay;
			}

			public void Close()
			{
				opened = ready = playing = finished = playRequested = startSent = false;
				timeMs = durationMs = 0f;
				path = null;
				error = ErrorCode.None;
			}

			public void Tick(MediaPlayer player, float deltaTime)
			{
				MediaPlayerEvent events = player.Events;
				if (error != ErrorCode.None)
				{
					ErrorCode e = error;
					error = ErrorCode.None;
					events.Invoke(player, MediaPlayerEvent.EventType.Error, e);
					return;
				}
				if (!opened)
					return;
				// Here MetaDataReady and ReadyToPlay fire together on the first Update after an
				// open, with no wait for loading. AVPro raises them only once the platform has
				// loaded the media. In this stub, Started and FirstFrameReady likewise come in the
				// same frame that play begins.
				if (!ready)
				{
					ready = true;
					events.Invoke(player, MediaPlayerEvent.EventType.MetaDataReady, ErrorCode.None);
					events.Invoke(player, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
					if (playRequested)
						Play();
				}
				if (!playing)
					return;
				if (!startSent)
				{
					startSent = true;
					events.Invoke(player, MediaPlayerEvent.EventType.Started, ErrorCode.None);
					events.Invoke(player, MediaPlayerEvent.EventType.FirstFrameReady, ErrorCode.None);
				}
				timeMs += deltaTime * 1000f * rate;
				if (timeMs < durationMs)
					return;
				if (looping)
				{
					timeMs = durationMs > 0f ? timeMs % durationMs : 0f;
					return;
				}
				timeMs = durationMs;
				playing = false;
				finished = true;
				events.Invoke(player, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
			}

			public void Play()
			{
				if (!opened)
					return;
				if (!ready)
				{
					playRequested = true;
					return;
				}
				if (finished)
					Rewind();
				playing = true;
			}

			public void Pause() { playing = false; playRequested = false; }
			public void Stop() { Pause(); }
			public void Rewind() { Seek(0f); }

			public void Seek(float ms)
			{
				timeMs = Mathf.Clamp(ms, 0f, durationMs);
				if (timeMs < durationMs || durationMs <= 0f)
					finished = false;
			}

			public bool CanPlay() { return ready; }
			public bool IsPlaying() { return playing; }
			public bool IsPaused() { return ready && !playing && !finished; }
			public bool IsFinished() { return finished; }
			public bool IsLooping() { return looping; }
			public void SetLooping(bool loop) { looping = loop; }
			public float GetCurrentTimeMs() { return timeMs; }
			public void SetVolume(float v) { volume = Mathf.Clamp01(v); }
			public float GetVolume() { return volume; }
			public void MuteAudio(bool mute) { muted = mute; }
			public bool IsMuted() { return muted; }
			public void SetPlaybackRate(float r) { rate = r; }
			public float GetPlaybackRate() { return rate; }

			public float GetDurationMs() { return durationMs; }
			public int GetVideoWidth() { return 0; }
			public int GetVideoHeight() { return 0; }
		}
	}
}

// Stand-in of AVPro Video's IMediaControl: the playback controls of MediaPlayer.Control.
namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaControl
	{
		bool CanPlay();
		void Play();
		void Pause();
		void Stop();
		void Rewind();
		void Seek(float timeMs);
		bool IsPlaying();
		bool IsPaused();
		bool IsFinished();
		bool IsLooping();
		void SetLooping(bool looping);
		float GetCurrentTimeMs();
		void SetVolume(float volume);
		float GetVolume();
		void MuteAudio(bool mute);
		bool IsMuted();
		void SetPlaybackRate(float rate);
		float GetPlaybackRate();
	}
}

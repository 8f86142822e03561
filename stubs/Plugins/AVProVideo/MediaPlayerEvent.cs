// Stand-in of AVPro Video's MediaPlayerEvent: the event of MediaPlayer.Events, called with the
// player, what happened and an error code.
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
	public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
	{
		public enum EventType
		{
			MetaDataReady,
			ReadyToPlay,
			Started,
			FirstFrameReady,
			FinishedPlaying,
			Closing,
			Error,
		}
	}
}

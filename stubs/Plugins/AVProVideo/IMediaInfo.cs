// Stand-in of AVPro Video's IMediaInfo: what MediaPlayer.Info tells of the opened video (nothing is
// decoded here, so the picture size reads 0).
namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaInfo
	{
		float GetDurationMs();
		int GetVideoWidth();
		int GetVideoHeight();
	}
}

// Stand-in of AVPro Video's ErrorCode: the error carried by MediaPlayerEvent.
namespace RenderHeads.Media.AVProVideo
{
	public enum ErrorCode
	{
		None,
		LoadFailed,
	}
}

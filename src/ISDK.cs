/// <summary>
/// Marks the game-side host of the native SDK (SDK, on the GameObject named "sdk"). No members are
/// called through the interface; callers use the SDK class itself (GameMain.getSDK).
/// </summary>
public interface ISDK
{
}

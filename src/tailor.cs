/// <summary>
/// Settings of the photo picker (SDK.ProxyTailor). When uploadEnabled is on, a picked photo is sent
/// at once as the player's icon (GameMain.uploadIcon); otherwise it is only buffered in
/// uploadingPhoto and the game is told how many photos are waiting.
/// </summary>
public class tailor
{
    public static bool uploadEnabled = false;
}

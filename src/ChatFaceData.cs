/// <summary>
/// Where a chat face "[n_m]" comes from: the atlas (path and name) and the frame name prefix.
/// </summary>
public class ChatFaceData
{
    public string faceAtlasPath = string.Empty;
    public string faceAtlasName = string.Empty;
    public string faceName = string.Empty;
}

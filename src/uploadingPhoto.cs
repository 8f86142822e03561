using System.Collections.Generic;

/// <summary>
/// Photos waiting to be uploaded, as encoded image bytes in the order they were picked or taken.
/// </summary>
public class uploadingPhoto
{
    public static List<byte[]> photoBytesList = new List<byte[]>();

    public static void addPhotoBytes(byte[] bs)
    {
        if (bs == null)
        {
            return;
        }
        photoBytesList.Add(bs);
    }

    public static int getCount()
    {
        return photoBytesList.Count;
    }

    public static void clearData()
    {
        photoBytesList.Clear();
    }
}

using System.Collections.Generic;

/// <summary>
/// Images waiting for their picture to load, in turn. An image that is disposed or gets a new
/// source leaves the queue (removeImage); nothing in this code queues one yet, so the queue stays
/// empty.
/// </summary>
public class ImageLoadQueue
{
    private static List<SandyImage> images = new List<SandyImage>();

    public static void removeImage(SandyImage img)
    {
        images.Remove(img);
    }
}

namespace sandy
{
    /// <summary>
    /// Turns an object into JSON text.
    /// </summary>
    public interface IJsonSerializer
    {
        string Serialize(object obj);
    }
}

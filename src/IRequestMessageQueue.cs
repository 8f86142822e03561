/// <summary>
/// Marks the owner of a RequestMessageQueue (RequestMessageQueue.target). No members: the owner is
/// only recorded.
/// </summary>
public interface IRequestMessageQueue
{
}

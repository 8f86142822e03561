/// <summary>
/// Marks an object that sends RequestMessages (the requester kept in RequestMessage.target and
/// handed back to the queue's callback). No members: the queue callback casts it when it needs to.
/// </summary>
public interface IRequestMessage
{
}

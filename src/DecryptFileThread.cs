/// <summary>
/// The decrypt worker that ThreadManager keeps and kills; nothing in the code starts it.
/// </summary>
public class DecryptFileThread : ThreadBase
{
}

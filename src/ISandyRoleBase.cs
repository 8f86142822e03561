/// <summary>
/// Marks the role (model) that a load queue is bound to (SandyLoadQueue.bindRole). No members are
/// called through the interface.
/// </summary>
public interface ISandyRoleBase
{
}

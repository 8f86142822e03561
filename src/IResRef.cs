/// <summary>
/// Marks an object that holds a reference on a loaded resource of ResLoadScene (SandyImage on the
/// atlas it shows, through ResLoadAssetBundle.addResRef). No members are called through it.
/// </summary>
public interface IResRef
{
}

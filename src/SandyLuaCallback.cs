/// <summary>
/// Empty public class with no fields, constructors or methods.
/// </summary>
public class SandyLuaCallback
{
}

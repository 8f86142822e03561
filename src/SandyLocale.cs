/// <summary>
/// Holds one static locale code, which starts as "ch".
/// </summary>
public class SandyLocale
{
	public SandyLocale ()
	{
	}

	public static string locale = "ch";
}

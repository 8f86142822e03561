using System.Collections.Generic;

/// <summary>
/// Growable list passed through the rich-text parser (StepTextRoot) for the colour stack. Only
/// carried between the parse steps, so it is a thin list.
/// </summary>
public class BetterList<T>
{
    private List<T> items = new List<T>();

    public void Add(T item)
    {
        this.items.Add(item);
    }
}

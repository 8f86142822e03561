using UnityEngine;

/// <summary>
/// An item render of a container.
/// </summary>
public interface ISandyItemRender
{
    GameObject gameObject { get; }
}

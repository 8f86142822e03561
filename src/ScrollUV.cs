/*
 * Scrolls the material's texture offset along one axis at speed units per second, resetting that
 * axis to 0 once it reaches 1.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour {

	public enum Direction
	{
		Vertical,
		Horizontal,
	}
    public float speed;
    public Direction direction;
    Vector2 offset;


    void Update()
    {
        if (direction == Direction.Vertical)
        {
            offset.y += speed * Time.deltaTime;

            if (offset.y >= 1.0f)
                offset.y = 0;
        }
        else
        {
            offset.x += speed * Time.deltaTime;

            if (offset.x >= 1.0f)
                offset.x = 0;
        }

        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}

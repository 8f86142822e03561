/*
 * Spins its object at a random rate around each axis and picks a new rate every five to ten
 * seconds.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo.Demos
{
	[RequireComponent(typeof(Transform))]
	public class AutoRotate : MonoBehaviour
	{
		private float x;
		private float y;
		private float z;
		private float _timer;

		private void Awake()
		{
			this.Randomise();
		}




		private void Update()
		{
	

			this.transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);

			_timer -= Time.deltaTime;

			if (_timer <= 0f)
			{
				this.Randomise();
			}
		}


		private void Randomise()
		{
			// Each axis rate is drawn from -32 to 32 degrees per second, because Update scales it
			// by deltaTime.
			float r = 32f;
			x = Random.Range(-r, r);
			y = Random.Range(-r, r);
			z = Random.Range(-r, r);
			_timer = Random.Range(5f, 10f);
		}
	}
}

using UnityEngine;

/// <summary>
/// Shakes its object: each frame the local position jumps to a random point within strength of
/// where it stood when the shake began, the range shrinking to nothing over time seconds, and the
/// position is put back at the end.
/// </summary>
public class SandyTweenShake : MonoBehaviour {
	private float strength = 0f;
	private float time = 0f;
	private float passTime = 0f;
	private bool isShaking = false;
	private Vector3 originPos = Vector3.zero;

	/// <summary>
	/// A new play during a shake keeps the first origin, so shakes never drift the object.
	/// </summary>
	public void play(float f, float tim){
		if(!isShaking){
			originPos = transform.localPosition;
		}
		strength = f;
		time = tim;
		passTime = 0f;
		isShaking = true;
		enabled = true;
		// Times of zero or less end at once.
		if(time <= 0f){
			stop();
		}
	}

	public void stop(){
		if(isShaking){
			transform.localPosition = originPos;
		}
		isShaking = false;
	}

	void Update(){
		if(!isShaking){
			return;
		}
		passTime += Time.deltaTime;
		if(passTime >= time){
			stop();
			return;
		}
		float range = strength * (1f - passTime / time);
		Vector3 offset = new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0f);
		transform.localPosition = originPos + offset;
	}

	void OnDisable(){
		stop();
	}
}

/*
 * A generic MonoBehaviour singleton. Instance finds the first scene object of type T once, caches
 * it, and logs an error if none exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
		static private T instance;

		static public T Instance
		{
				get
				{
						if (instance == null)
						{
								instance=(T)FindObjectOfType(typeof(T));
								
								if (instance==null)
								{
										Debug.LogError(typeof(T)+" was no attached GameObject");
								}
						}
						return instance;
				}
		}
		

		
		protected virtual void Awake()
		{
				CheckInstance();
		}
		
		protected bool CheckInstance()
		{

				if (this==Instance)
				{
						return true;		
				}
				// Destroys only this duplicate component, not its GameObject.
				Destroy(this);
				return false;
		}
		
		
}

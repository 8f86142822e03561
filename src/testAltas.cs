/*
 * Defines a Transform extension that logs a fixed string, plus an empty MonoBehaviour.
 */
using UnityEngine;
public static class test1{
	public static void test222(this Transform t){
		Debug.Log("2222");
		}
	}
//这是项目里基础的测试代码
public class testAltas : MonoBehaviour
{
	
	void Start ()
	{
	}
	
}

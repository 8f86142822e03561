/*
 * Demo that creates a new one-second 2D Bezier tween on go each time onClickHandler is called, and
 * plays it.
 */
using UnityEngine;

public class TestDOTweenb : MonoBehaviour
{
	public GameObject go;
	private SandyDOTweenPath doTweenPath;
	private SandyDOTweenBezier2D doTweenBezier2D;
	private SandyDOTweenMove move;
	private Vector3 [] waypoints = new Vector3[] {
	new Vector3(0.3017115F,-1.010347F,-1.116585F),
	new Vector3(-2.870375F,1.133634F,-0.4198494F),
	new Vector3(-1.673795F,3.947624F,0.5975122F),
	new Vector3(1.748103F,4.543174F,0.8736525F)
	};
	void Start ()
	{

	}
	public void onClickHandler(){
		 // A fresh wrapper is created on every click, and the previous one is not stopped here.
		 doTweenBezier2D = new SandyDOTweenBezier2D(go , 1f);
		 doTweenBezier2D.p0 =new Vector3(0.4377452F,0.6434721F,0F);
		 doTweenBezier2D.p1 = new Vector3(0.4377452F,0.6434721F,0F);
		 doTweenBezier2D.p2 = new Vector3(0.4377452F,0.6434721F,0F);
		 doTweenBezier2D.p3 = new Vector3(-0.085F,0.65F,0F);
		 doTweenBezier2D.play();
		}
	
	void Update ()
	{
	
	}
}

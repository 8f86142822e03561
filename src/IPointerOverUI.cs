/*
 * Answers whether a screen point lies over UI. One method raycasts a single canvas, and the other
 * raycasts every raycaster that the current EventSystem knows, using the mouse position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class IPointerOverUI
{
	//副屏
	public IPointerOverUI()
	{
	}
	
	/// <summary>
	/// Needs a GraphicRaycaster on the canvas's GameObject, and a current EventSystem. Any graphic
	/// that the ray hits counts, so one hit returns true.
	/// </summary>
	public bool IsPointerOverUIObjectS( Canvas canvas, Vector2 screenPosition) { 
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current); 
        eventDataCurrentPosition.position = screenPosition;
        GraphicRaycaster uiRaycaster = canvas.gameObject.GetComponent<GraphicRaycaster>(); 
        List<RaycastResult> results = new List<RaycastResult>(); 
        uiRaycaster.Raycast( eventDataCurrentPosition, results ); 
        return results.Count > 0; 
    } 
	//主屏
	public bool IsPointerOverUIObjectA() { 
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current); 
        // Only x and y are copied, because the pointer position is 2D.
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>(); 
        EventSystem.current.RaycastAll( eventDataCurrentPosition, results ); 
        return results.Count > 0; 
    } 
}

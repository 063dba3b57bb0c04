/*
 * Logs the name of each pointer and select event the EventSystem sends to this object; Start and
 * Update do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class event_catcher : MonoBehaviour, IPointerClickHandler,
IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The handlers ignore the event data. The object receives these events only if a raycaster can
	/// hit it.
	/// </summary>
	public void OnPointerEnter(PointerEventData evd){
		Debug.Log ("OnPointerEnter");
	}

	public void OnPointerExit(PointerEventData evd){
		Debug.Log ("OnPointerExit");
	}

	public void OnPointerClick(PointerEventData evd){
		Debug.Log ("OnPointerClick");
	}

	public void OnPointerDown(PointerEventData evd){
		Debug.Log ("OnPointerDown");
	}

	public void OnPointerUp(PointerEventData evd){
		Debug.Log ("OnPointerUp");
	}

	public void OnSelect(BaseEventData evd){
		Debug.Log ("OnSelect");
	}
}

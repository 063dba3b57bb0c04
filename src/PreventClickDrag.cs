/*
 * Subclasses ScrollRect with empty drag handlers, so dragging the pointer never moves the content.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreventClickDrag : ScrollRect {

    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData) {

    }

    public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData) {

    }

    public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData) {
    }
}

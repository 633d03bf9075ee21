/*
 * Turns touches on a joystick image into a direction. A press or drag maps the pointer's spot in
 * the container to −1..1 on each axis, stores it as x and z, limits its length to 1 and moves the
 * child knob. Releasing sets the direction to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VJHandler : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler

{
    Image jsContainer;
    Image joystick;
    public Vector3 InputDirection;

    // Use this for initialization
    void Start()
    {
        jsContainer = GetComponent<Image>();
        joystick = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;

    }

    public void OnDrag(PointerEventData ped)
    {
        Vector2 pos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(jsContainer.rectTransform, ped.position, ped.pressEventCamera, out pos);
        pos.x = (pos.x / jsContainer.rectTransform.sizeDelta.x);
        pos.y = (pos.y / jsContainer.rectTransform.sizeDelta.y);

        // With pivot 0, pos runs from 0 to 1 and maps to −1..1, so the centre at 0.5 gives 0. With
        // pivot 1, pos runs from −1 to 0 and adding 1 gives the same range.
        float x = (jsContainer.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
        float y = (jsContainer.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;
        InputDirection = new Vector3(x, 0, y);
        InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

        // The knob travels at most a third of the container's size from its centre.
        joystick.rectTransform.anchoredPosition = new Vector3(InputDirection.x * (jsContainer.rectTransform.sizeDelta.x / 3), InputDirection.z * jsContainer.rectTransform.sizeDelta.y / 3);


    }

    public void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public void OnPointerUp(PointerEventData ped)
    {
        InputDirection = Vector3.zero;
        joystick.rectTransform.anchoredPosition = new Vector3(0, -7f, 0);
    }
}

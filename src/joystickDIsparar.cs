/*
 * On-screen joystick that turns a touch on its Image into a direction on the XZ plane, of length
 * at most 1, and moves the child knob image to match. Releasing resets both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class joystickDIsparar : MonoBehaviour , IDragHandler , IPointerUpHandler , IPointerDownHandler
{
	private Image jsContainer;
	private Image joystick;
	public Vector3 InputDirection;

	// Use this for initialization
	void Start () 
	{
		jsContainer = GetComponent<Image> ();
		joystick = transform.GetChild (0).GetComponent<Image> ();

		InputDirection = Vector3.zero;
	}

	public void OnDrag(PointerEventData ped)
	{
		Vector2 pos = Vector2.zero;
		RectTransformUtility.ScreenPointToLocalPointInRectangle (jsContainer.rectTransform, ped.position, ped.pressEventCamera, out pos);

		pos.x = (pos.x / jsContainer.rectTransform.sizeDelta.x);
		pos.y = (pos.y / jsContainer.rectTransform.sizeDelta.y);

		// Maps the touch to -1..1 for either pivot. With pivot 0, a touch at three quarters of the
		// width gives 0.75 * 2 - 1 = 0.5.
		float x = (jsContainer.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
		float z = (jsContainer.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;

		InputDirection = new Vector3 (x, 0 ,z);
		// A diagonal of (1,0,1) is clamped to about (0.71,0,0.71).
		InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

		// The knob moves at most a third of the container's size from its anchor.
		joystick.rectTransform.anchoredPosition = new Vector3 (InputDirection.x * (jsContainer.rectTransform.sizeDelta.x / 3), InputDirection.z * jsContainer.rectTransform.sizeDelta.y / 3);

	}

	public void OnPointerDown(PointerEventData ped)
	{
		OnDrag (ped);
	}
		

	public void OnPointerUp(PointerEventData ped)
	{
		InputDirection = Vector3.zero;
		joystick.rectTransform.anchoredPosition = new Vector3 (0, -9, 0);
	}

}

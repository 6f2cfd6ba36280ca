/*
 * Lets touch 0 or the left mouse button drag a thumb GUITexture along a slider GUITexture.
 * Pressing on the slider jumps the thumb to the pointer, and pressing on the thumb just grabs it.
 * A shared flag keeps the drag alive until release. While dragging, the pointer's pixel x is
 * clamped to the slider's span and stored as the thumb's viewport x.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_SliderHitTest : MonoBehaviour
{
    public GUITexture slider;

    public GUIController_Menu guiController;

    private GUITexture thumb;

    private bool theObjectIsActive;

    public virtual void Awake()
    {
        thumb = guiTexture;
        theObjectIsActive = false;
    }

    public virtual void Update()
    {
        // Slider left edge in pixels, from its 0..1 viewport x and truncated to an int:
        // Screen.width 1000 and x 0.2 give 200, and a 300-pixel inset width makes the drag span
        // 200 to 500.
        int sliderLeft = (int)(slider.transform.position.x * Screen.width);
        // A touch starts a drag only if none is active. The slider is tested first, so where both
        // textures overlap the press counts as a slider press.
        if (!theObjectIsActive && 0 < Input.touchCount && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            if (slider.HitTest(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0f)))
            {
                theObjectIsActive = true;
                // A touch at pixel 350 on a 1000-pixel screen puts the thumb at 0.35.
                float thumbX = Input.GetTouch(0).position.x / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else if (thumb.HitTest(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0f)))
            {
                theObjectIsActive = true;
            }
            else
            {
                theObjectIsActive = false;
            }
        }

        if (theObjectIsActive && 0 < Input.touchCount && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            // Inside the span the thumb follows the touch. Left of it, the thumb rests at the
            // slider's own x, and right of it at the right edge. With the span above, a touch at
            // 150 gives 0.2 and one at 600 gives 0.5.
            if (!(Input.GetTouch(0).position.x < sliderLeft) && !(Input.GetTouch(0).position.x > sliderLeft + slider.pixelInset.width))
            {
                float thumbX = Input.GetTouch(0).position.x / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else if (!(Input.GetTouch(0).position.x >= sliderLeft))
            {
                float thumbX = slider.transform.position.x;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else
            {
                // pixelInset.width is a float, so this sum divides in floating point instead of
                // truncating as int division would.
                float thumbX = (sliderLeft + slider.pixelInset.width) / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
        }
        // Lifting every finger, with the mouse button up, ends the drag so the next touch must
        // hit-test again.
        if (0 == Input.touchCount && !Input.GetMouseButton(0))
        {
            theObjectIsActive = false;
        }

        // The mouse repeats the touch logic and can only start a drag if no touch already set the
        // flag.
        if (!theObjectIsActive && Input.GetMouseButtonDown(0))
        {
            if (slider.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f)))
            {
                theObjectIsActive = true;
                float thumbX = Input.mousePosition.x / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else if (thumb.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f)))
            {
                theObjectIsActive = true;
            }
            else
            {
                Debug.Log("the object is pasive");
                theObjectIsActive = false;
            }
        }

        // This follows the mouse on every frame the button is held, not only on frames where it
        // moved.
        if (theObjectIsActive && Input.GetMouseButton(0))
        {
            Debug.Log("the object is active");
            if (!(Input.mousePosition.x < sliderLeft) && !(Input.mousePosition.x > sliderLeft + slider.pixelInset.width))
            {
                Debug.Log("if 1");
                float thumbX = Input.mousePosition.x / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else if (!(Input.mousePosition.x >= sliderLeft))
            {
                Debug.Log("if 2");
                float thumbX = slider.transform.position.x;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
            else
            {
                Debug.Log("if 3");
                float thumbX = (sliderLeft + slider.pixelInset.width) / Screen.width;
                Vector3 thumbPosition = thumb.transform.position;
                thumbPosition.x = thumbX;
                thumb.transform.position = thumbPosition;
            }
        }
        // Releasing the mouse button ends any drag, including one a touch started.
        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("the object is pasive");
            theObjectIsActive = false;
        }
    }

    public void Main()
    {
    }
}

/*
 * When the left mouse button is released over this object's GUITexture, the method named by
 * OnTouchDown is invoked on the menu controller's GameObject through SendMessage.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_SwitchHitTest : MonoBehaviour
{
    public GUIController_Menu GUIControllerScript;

    public string OnTouchDown;

    public virtual void OnGUI()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f)))
        {
            GUIControllerScript.SendMessage(OnTouchDown);
        }
    }

    public void Main()
    {
    }
}

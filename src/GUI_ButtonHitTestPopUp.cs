/*
 * Swaps this GUITexture to ImageOver while the left mouse button is held over it, and back to the
 * normal image otherwise. It plays a click sound on the first frame of a press inside it. A
 * release inside it sends the method name in OnTouchDown to ControllerScript. Start must run first
 * so that ImageNormal holds the texture assigned in the scene.
 */
using UnityEngine;

[System.Serializable]
public class GUI_ButtonHitTestPopUp : MonoBehaviour
{

    public GUIController_PopUp ControllerScript;
    public Texture2D ImageOver;
    public string OnTouchDown;
    public AudioClip clickSound;
    public float volumeClickSound = 0.5f;

    private Texture2D ImageNormal ;
	
    public virtual void  Start ()
    {
        ImageNormal = (Texture2D)guiTexture.texture;
    }

    public virtual void  OnGUI ()
    {
    }

    public virtual void  Update ()
    {

        //NormalClick
        if (Input.GetMouseButton(0))
        {
            if (guiTexture.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)))
            {
                
                guiTexture.texture = ImageOver;
                if (Input.GetMouseButtonDown(0))
                    AudioSource.PlayClipAtPoint(clickSound, ControllerXCode.currentCamera.transform.position, (PlayerPrefs.GetFloat("SoundLevel",0.5f))*volumeClickSound);
                

            }
            else
            {
                guiTexture.texture = ImageNormal;
            }
        }
        
        
        // Any release restores the normal image, but only a release inside the texture sends the
        // message.
        if (Input.GetMouseButtonUp(0))
            if (guiTexture.HitTest(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)))
            {

                guiTexture.texture = ImageNormal;
                ControllerScript.SendMessage(OnTouchDown);

            }
            else
            {
                guiTexture.texture = ImageNormal;
            }
    }
}

/*
 * Lays out the how-to screen once at startup by resizing and placing every GUITexture and GUIText
 * against the current screen size. Each element keeps the aspect ratio of its authored pixelInset
 * while one side is rescaled. Its transform position is then set in viewport units from 0 to 1,
 * and the sign of its pixelInset offset decides which way it extends from that anchor. Later
 * blocks read the already-scaled sizes of earlier ones, so the order of the blocks in Start
 * matters.
 */
using UnityEngine;

[System.Serializable]
public class GUI_HowTo : MonoBehaviour
{
    public bool RenderBlur = true;
    public GUITexture FrameMenu;
    public GUITexture FrameMenuBlur;
    public GUITexture LogoCF;
    public GUITexture FrameHowTo;
    public Texture2D HowTo1;
    public Texture2D HowTo2;
    public Texture2D HowTo3;
    public Texture2D HowTo4;
    public GUITexture ButtonCancel;
    public GUIText ButtonCancel_Text;
    public GUITexture ButtonNext;
    public GUIText ButtonNext_Text;
    public GUITexture ButtonBack;
    public GUIText ButtonBack_Text;
    public GUITexture FrameCoins;
    public GUIText FrameCoins_Text;
    public GUITexture MainMenuPlayerBG;
    public GUIText MainMenuPlayerBG_Text;


    public virtual void  Start ()
    {
        float aspect_ratio;
        aspect_ratio= 0;
        Rect inset;
        Vector3 position;

        // With RenderBlur set, the blur overlay is stretched to the full screen in pixels;
        // otherwise its size is set to zero so it draws nothing.
        if(RenderBlur){
            // Rect is a struct and pixelInset returns a copy, so each change is made on a local
            // and written back; assigning pixelInset.width directly would not compile.
            inset = FrameMenuBlur.pixelInset; inset.width = Screen.width; FrameMenuBlur.pixelInset = inset;
            inset = FrameMenuBlur.pixelInset; inset.height = Screen.height; FrameMenuBlur.pixelInset = inset;
        }else{
            inset = FrameMenuBlur.pixelInset; inset.width = 0; FrameMenuBlur.pixelInset = inset;
            inset = FrameMenuBlur.pixelInset; inset.height = 0; FrameMenuBlur.pixelInset = inset;
        }

        // The ratio is read before any size is overwritten, and an authored height of zero would
        // make it infinite or NaN. Example: an authored 400 by 200 inset gives 2, so on a
        // 1000-pixel-high screen the menu becomes 475 high and 950 wide.
        aspect_ratio = FrameMenu.pixelInset.width / FrameMenu.pixelInset.height;
        inset = FrameMenu.pixelInset; inset.height = Screen.height * 0.475f; FrameMenu.pixelInset = inset;
        inset = FrameMenu.pixelInset; inset.width = aspect_ratio * FrameMenu.pixelInset.height; FrameMenu.pixelInset = inset;
        // A negative y offset equal to the height makes the frame hang downward, so its anchor
        // marks its top edge.
        inset = FrameMenu.pixelInset; inset.y = 0 - FrameMenu.pixelInset.height; FrameMenu.pixelInset = inset;

        aspect_ratio = LogoCF.pixelInset.height / LogoCF.pixelInset.width;
        inset = LogoCF.pixelInset; inset.width = FrameMenu.pixelInset.width * 0.65f; LogoCF.pixelInset = inset;
        inset = LogoCF.pixelInset; inset.height = aspect_ratio * LogoCF.pixelInset.width; LogoCF.pixelInset = inset;
        inset = LogoCF.pixelInset; inset.y = 0 - LogoCF.pixelInset.height; LogoCF.pixelInset = inset;
        // Pixel sizes are divided by Screen.width to become viewport fractions, which puts the
        // logo's anchor 15% of the menu width in from the left edge.
        position = LogoCF.transform.position; position.x = (FrameMenu.pixelInset.width * 0.15f) / Screen.width; LogoCF.transform.position = position;

        // The coin frame takes 0.475 × 0.9 = 0.4275 of the scaled menu width and is anchored at
        // the bottom-left corner of the screen.
        aspect_ratio = FrameCoins.pixelInset.height / FrameCoins.pixelInset.width;
        inset = FrameCoins.pixelInset; inset.width = FrameMenu.pixelInset.width * 0.475f * 0.9f; FrameCoins.pixelInset = inset;
        inset = FrameCoins.pixelInset; inset.height = aspect_ratio * FrameCoins.pixelInset.width; FrameCoins.pixelInset = inset;
        position = FrameCoins.transform.position; position.y = 0; FrameCoins.transform.position = position;
        position = FrameCoins.transform.position; position.x = 0; FrameCoins.transform.position = position;

        // The label goes half the frame height above the anchor and width/2.25 across, slightly
        // right of centre. Its font size is 60% of the frame height, truncated to an int.
        position = FrameCoins_Text.transform.position; position.y = FrameCoins.transform.position.y + FrameCoins.pixelInset.height/Screen.height/2; FrameCoins_Text.transform.position = position;
        position = FrameCoins_Text.transform.position; position.x = FrameCoins.transform.position.x + FrameCoins.pixelInset.width/Screen.width/2.25f; FrameCoins_Text.transform.position = position;
        FrameCoins_Text.fontSize = (int)(FrameCoins.pixelInset.height*0.6f);
        FrameCoins_Text.material.color = Color.black;

        aspect_ratio = ButtonCancel.pixelInset.width / ButtonCancel.pixelInset.height;
        // This reads the coin frame's scaled height, so moving this block above the coin frame
        // would size the button from the authored value.
        inset = ButtonCancel.pixelInset; inset.height = FrameCoins.pixelInset.height * 0.8f; ButtonCancel.pixelInset = inset;
        inset = ButtonCancel.pixelInset; inset.width = aspect_ratio * ButtonCancel.pixelInset.height; ButtonCancel.pixelInset = inset;
        inset = ButtonCancel.pixelInset; inset.y = 0 - ButtonCancel.pixelInset.height; ButtonCancel.pixelInset = inset;
        // Example: on a 1000-pixel-high screen with a 475-pixel menu, the anchor is (1000 −
        // 451.25) / 1000 = 0.54875, and the button hangs down from there.
        position = ButtonCancel.transform.position; position.y = (Screen.height-FrameMenu.pixelInset.height*0.95f)/Screen.height; ButtonCancel.transform.position = position;
        position = ButtonCancel.transform.position; position.x = ButtonCancel.pixelInset.width * 0.15f / Screen.width; ButtonCancel.transform.position = position;
        // Because the button extends downward, its label goes half a button height below the
        // anchor and half a width to the right, which centres it.
        position = ButtonCancel_Text.transform.position; position.y = ButtonCancel.transform.position.y - ButtonCancel.pixelInset.height/Screen.height/2; ButtonCancel_Text.transform.position = position;
        position = ButtonCancel_Text.transform.position; position.x = ButtonCancel.transform.position.x + ButtonCancel.pixelInset.width/Screen.width/2; ButtonCancel_Text.transform.position = position;
        ButtonCancel_Text.fontSize = (int)(ButtonCancel.pixelInset.height*0.57f);
        ButtonCancel_Text.material.color = Color.black;
		
        
        
        aspect_ratio = FrameHowTo.pixelInset.width / FrameHowTo.pixelInset.height;
        // The frame is 70% of the screen high. Its negative x offset makes it extend left from the
        // anchor, so x = 0.98 puts its right edge just short of the screen edge.
        inset = FrameHowTo.pixelInset; inset.height = Screen.height*0.7f; FrameHowTo.pixelInset = inset;
        inset = FrameHowTo.pixelInset; inset.width = aspect_ratio * FrameHowTo.pixelInset.height; FrameHowTo.pixelInset = inset;
        inset = FrameHowTo.pixelInset; inset.x = 0 - FrameHowTo.pixelInset.width; FrameHowTo.pixelInset = inset;
        position = FrameHowTo.transform.position; position.y = 0.05f; FrameHowTo.transform.position = position;
        position = FrameHowTo.transform.position; position.x = 0.98f; FrameHowTo.transform.position = position;
        


        
        
        aspect_ratio = ButtonBack.pixelInset.width / ButtonBack.pixelInset.height;
        // Both page buttons are 80% of the cancel button's height, so ButtonCancel must be scaled
        // first; the negative x offset makes them extend leftward from their anchors.
        inset = ButtonBack.pixelInset; inset.height = ButtonCancel.pixelInset.height*0.8f; ButtonBack.pixelInset = inset;
        inset = ButtonBack.pixelInset; inset.width = aspect_ratio* ButtonBack.pixelInset.height; ButtonBack.pixelInset = inset;
        inset = ButtonBack.pixelInset; inset.x = 0 - ButtonBack.pixelInset.width; ButtonBack.pixelInset = inset;
        position = ButtonBack.transform.position; position.y = FrameHowTo.transform.position.y+0.01f; ButtonBack.transform.position = position;
        // The anchor sits 0.01 left of the frame's right edge plus a further 71% of the frame
        // width, which places Back toward the left part of the frame.
        position = ButtonBack.transform.position; position.x = FrameHowTo.transform.position.x-0.01f - FrameHowTo.pixelInset.width/Screen.width*0.71f; ButtonBack.transform.position = position;

        position = ButtonBack_Text.transform.position; position.y = ButtonBack.transform.position.y+ButtonBack.pixelInset.height/Screen.height/2; ButtonBack_Text.transform.position = position;
        // Labels of left-extending buttons move left from the anchor, and the divisors 2.3 here
        // and 1.7 for Next shift each label off exact centre.
        position = ButtonBack_Text.transform.position; position.x = ButtonBack.transform.position.x-ButtonBack.pixelInset.width/Screen.width/2.3f; ButtonBack_Text.transform.position = position;
        ButtonBack_Text.fontSize = (int)(ButtonBack.pixelInset.height*0.57f);
        ButtonBack_Text.material.color = Color.black;
        
        
        
        aspect_ratio = ButtonNext.pixelInset.width / ButtonNext.pixelInset.height;
        inset = ButtonNext.pixelInset; inset.height = ButtonCancel.pixelInset.height*0.8f; ButtonNext.pixelInset = inset;
        inset = ButtonNext.pixelInset; inset.width = aspect_ratio* ButtonNext.pixelInset.height; ButtonNext.pixelInset = inset;
        inset = ButtonNext.pixelInset; inset.x = 0 - ButtonNext.pixelInset.width; ButtonNext.pixelInset = inset;
        position = ButtonNext.transform.position; position.y = FrameHowTo.transform.position.y+0.01f; ButtonNext.transform.position = position;
        // Next shares Back's height but is anchored 0.01 inside the frame's right edge.
        position = ButtonNext.transform.position; position.x = FrameHowTo.transform.position.x-0.01f; ButtonNext.transform.position = position;
        
        position = ButtonNext_Text.transform.position; position.y = ButtonNext.transform.position.y+ButtonNext.pixelInset.height/Screen.height/2; ButtonNext_Text.transform.position = position;
        position = ButtonNext_Text.transform.position; position.x = ButtonNext.transform.position.x-ButtonNext.pixelInset.width/Screen.width/1.7f; ButtonNext_Text.transform.position = position;
        ButtonNext_Text.fontSize = (int)(ButtonNext.pixelInset.height*0.57f);
        ButtonNext_Text.material.color = Color.black;
        
		
        


        aspect_ratio = MainMenuPlayerBG.pixelInset.width / MainMenuPlayerBG.pixelInset.height;
        // The player badge matches the coin frame's height, and with both offsets negative it
        // extends down and left from the top-right corner at (1, 1).
        inset = MainMenuPlayerBG.pixelInset; inset.height = FrameCoins.pixelInset.height; MainMenuPlayerBG.pixelInset = inset;
        inset = MainMenuPlayerBG.pixelInset; inset.width = aspect_ratio* MainMenuPlayerBG.pixelInset.height; MainMenuPlayerBG.pixelInset = inset;
        inset = MainMenuPlayerBG.pixelInset; inset.y = 0 - MainMenuPlayerBG.pixelInset.height; MainMenuPlayerBG.pixelInset = inset;
        inset = MainMenuPlayerBG.pixelInset; inset.x = 0 - MainMenuPlayerBG.pixelInset.width; MainMenuPlayerBG.pixelInset = inset;
        position = MainMenuPlayerBG.transform.position; position.y = 1; MainMenuPlayerBG.transform.position = position;
        position = MainMenuPlayerBG.transform.position; position.x = 1; MainMenuPlayerBG.transform.position = position;

        position = MainMenuPlayerBG_Text.transform.position; position.y = MainMenuPlayerBG.transform.position.y - MainMenuPlayerBG.pixelInset.height/Screen.height/2; MainMenuPlayerBG_Text.transform.position = position;
        // The label sits half a badge height below that corner and width/2.1 to its left, and it
        // is white where the other labels are black.
        position = MainMenuPlayerBG_Text.transform.position; position.x = MainMenuPlayerBG.transform.position.x - MainMenuPlayerBG.pixelInset.width/Screen.width/2.1f; MainMenuPlayerBG_Text.transform.position = position;
        MainMenuPlayerBG_Text.fontSize = (int)(MainMenuPlayerBG.pixelInset.height*0.6f);
        MainMenuPlayerBG_Text.material.color = Color.white;
    }

    public virtual void  Update ()
    {
    }
}

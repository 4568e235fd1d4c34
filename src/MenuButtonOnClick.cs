/*
 * Draws a fixed 800 by 600 box centred on screen each frame, and quits the application when a
 * clicked object is named Exit.
 */
using UnityEngine;
[System.Serializable]
public class MenuButtonOnClick : MonoBehaviour
{
    public GUISkin menuSkin;
    public int H = 0;
    public int W = 0;
    public virtual void OnGUI()
    {
        // Put this script on any button you want to have onClick behaviour in.
        GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 600));
        GUI.Box(new Rect(0, 0, 800, 600), "This box is now centered! - here you would put your main menu");
        GUI.EndGroup();
    }
    public virtual void OnMouseDown()
    {
        print("hola");
        // Exact, case-sensitive name match; any other name only prints.
        if (gameObject.name == "Exit")
        {
            onClickExit();
        }
    }
    public virtual void onClickExit()
    {
        print("exit");
        Application.Quit();
    }
    public virtual void Main()
    {
    }
}

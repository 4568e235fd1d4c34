/*
 * Draws a main menu of buttons over shadow labels, plus a high scores page placed one screen width
 * to the right. Every OnGUI first runs ResizeToWindowSize, which copies mainMenuPosition.x into
 * groupPos.x and rescales the skins' fonts; the draw methods then position everything from those
 * values. The HighScores method starts the score fetch and tweens mainMenuPosition.x left by one
 * screen width through AnimateHS. New Game fades the camera and loads scene 1.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MainMenu : MonoBehaviour
{
    public GUISkin menuSkin;
    public GUISkin menuSkinShadow;
    public GUISkin highScoreSkin;
    public HSController hsController;
    public Vector2 mainMenuPosition = Vector2.zero;
    public Vector2 HighScoresPosition = Vector2.zero;
    private Vector2 offset = Vector2.zero;
    private Vector2 groupSize = Vector2.zero;
    private Vector2 groupPos = Vector2.zero;
    private float buttonFontSize = 0;
    public AudioClip playClip;
    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        // Has to come first, since the draw calls read groupPos and groupSize and the fonts it
        // sets.
        ResizeToWindowSize();
        DrawMainMenuShadows();
        DrawMainMenu();
        DrawHighScores();
    }
    public virtual IEnumerator NewGame()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        // Waits a second past the 1-second fade before loading scene 1.
        yield return new WaitForSeconds(2);
        Application.LoadLevel(1);
    }
    public virtual void Options()
    {
        Debug.Log("Options");
    }
    public virtual void HighScores()
    {
        Debug.Log("HighScores");
        StartCoroutine(hsController.getScores());
        // Starts from groupPos.x, the menu's current offset, and ends one screen width further
        // left; iTween calls AnimateHS by name.
        iTween.ValueTo(gameObject, new Hashtable() { { "from", groupPos.x }, { "to", (groupPos.x - Screen.width) }, { "onupdate", "AnimateHS" }, { "easetype", "easeInOutBack" }, { "time", 1.5f } });
    }
    /// <summary>
    /// Follows the tween value, so the menu slides one screen left and the scores page stays in view.
    /// </summary>
    public virtual void AnimateHS(float i)
    {
        mainMenuPosition.x = i;
    }
    public virtual void Credits()
    {
        Debug.Log("Credits");
    }
    public virtual void Exit()
    {
        Debug.Log("Exit");
        Application.Quit();
    }
    public virtual void ResizeToWindowSize()
    {
        groupPos.x = mainMenuPosition.x;
        groupSize.x = Screen.width;
        groupPos.y = Screen.height / 8;
        // Integer division first: height 720 gives 180 * 3 = 540, split into four rows at 0, 135,
        // 270 and 405.
        groupSize.y = Screen.height / 4 * 3;
        // Width 1200 gives 100, so button 100, label 50, custom style 91, shadow label 105 and
        // score label 50.
        buttonFontSize = groupSize.x / 12;
        menuSkin.button.fontSize = (int)Mathf.Round(buttonFontSize);
        menuSkin.label.fontSize = menuSkin.button.fontSize / 2;
        // Needs at least one custom style in menuSkin and in menuSkinShadow, or this indexing
        // throws.
        menuSkin.customStyles[0].fontSize = (int)Mathf.Round(buttonFontSize / 1.1f);
        menuSkinShadow.label.fontSize = (int)Mathf.Round(buttonFontSize + 5);
        menuSkinShadow.customStyles[0].fontSize = (int)Mathf.Round(buttonFontSize / 1.1f);
        highScoreSkin.label.fontSize = (int)Mathf.Round(buttonFontSize) / 2;
    }
    public virtual void DrawMainMenuShadows()
    {
        GUI.skin = menuSkinShadow;
        GUI.BeginGroup(new Rect(groupPos.x, groupPos.y, groupSize.x, groupSize.y));
        GUI.Label(new Rect(groupPos.x, 0, groupSize.x, groupSize.y / 6), "New Game", "label");
        GUI.Label(new Rect(groupPos.x, groupSize.y / 4 * 1, groupSize.x, groupSize.y / 6 + 5), "Options", "label");
        GUI.Label(new Rect(groupPos.x, groupSize.y / 4 * 2, groupSize.x, groupSize.y / 6 + 5), "HighScores", "label");
        GUI.Label(new Rect(groupPos.x, groupSize.y / 4 * 3, groupSize.x / 3, groupSize.y / 6 + 5), "Credits", "buttonCredits");
        GUI.Label(new Rect(groupPos.x + groupSize.x / 4 * 3, groupSize.y / 4 * 3, groupSize.x / 6 + 5, groupSize.y / 6 - 5), "Exit", "label");
        GUI.EndGroup();
    }
    public virtual void DrawMainMenu()
    {
        GUI.skin = menuSkin;
        // Writes to the shared skin asset every frame, so the margin also applies wherever else
        // this skin is used.
        menuSkin.label.margin = new RectOffset(100, 100, 100, 100);
        GUI.BeginGroup(new Rect(groupPos.x + mainMenuPosition.x, groupPos.y, groupSize.x, groupSize.y));
        GUI.Box(new Rect(0, 0, groupSize.x, groupSize.y), string.Empty, "box");
        if (GUI.Button(new Rect(groupPos.x, 0, groupSize.x, groupSize.y / 5), "New Game", "button"))
        {
            GetComponent<AudioSource>().Play();
            StartCoroutine(NewGame());
        }
        if (GUI.Button(new Rect(groupPos.x, groupSize.y / 4 * 1, groupSize.x, groupSize.y / 5), "Options", "button"))
        {
            Options();
        }
        if (GUI.Button(new Rect(groupPos.x, groupSize.y / 4 * 2, groupSize.x, groupSize.y / 5), "HighScores", "button"))
        {
            HighScores();
        }
        if (GUI.Button(new Rect(groupPos.x, groupSize.y / 4 * 3, groupSize.x / 3, groupSize.y / 5), "Credits", "buttonCredits"))
        {
            Credits();
        }
        if (GUI.Button(new Rect(groupPos.x + groupSize.x / 4 * 3, groupSize.y / 4 * 3, groupSize.x / 5, groupSize.y / 6), "Exit", "buttonCredits"))
        {
            Exit();
        }
        GUI.EndGroup();
    }
    public virtual void DrawHighScores()
    {
        int offset = Screen.width / 24 * 2;
        GUI.skin = highScoreSkin;
        // Offset by one screen width from the menu, so once mainMenuPosition.x reaches
        // -Screen.width the group starts at the inset offset.
        GUI.BeginGroup(new Rect(mainMenuPosition.x + Screen.width + offset, groupPos.y, Screen.width, Screen.height));
        GUI.Label(new Rect(groupPos.x + Screen.width, 0, Screen.width, Screen.height), hsController.retrievedHighscores, "label");
        // Measured from the right edge, leaving twice the inset plus the button width.
        if (GUI.Button(new Rect(Screen.width - offset * 2 - groupSize.x / 5, groupSize.y / 4 * 3, groupSize.x / 5, groupSize.y / 6), "Exit", "button"))
        {
            Exit();
        }
        GUI.EndGroup();
    }
    public virtual void Main()
    {
    }
}

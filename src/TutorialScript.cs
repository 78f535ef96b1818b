using UnityEngine;

/// <summary>
/// The main menu's About: its pages shown one at a time on the 480x320 layout, with arrows to step
/// through them and a Back to the main menu.
/// </summary>
[System.Serializable]
public class TutorialScript : MonoBehaviour {
    public Texture2D[] pages;
    public GUIStyle rightBtnStyle, leftBtnStyle, customGuiStyleBackButton;

    private int page_int;

    public virtual void OnGUI() {
        float scalex = Screen.width / 480.0f;
        float scaley = Screen.height / 320.0f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scalex, scaley, 1));

        GUI.DrawTexture(new Rect(0, 0, 480, 320), pages[page_int]);

        // The arrow that cannot move further is drawn at 0.4 alpha.
        Color rightColor = GUI.color;
        rightColor.a = page_int < pages.Length - 1 ? 1.0f : 0.4f;
        GUI.color = rightColor;
        if(GUI.Button(new Rect(425, 128, 50, 64), string.Empty, rightBtnStyle) && page_int < pages.Length - 1)
            page_int++;

        Color leftColor = GUI.color;
        leftColor.a = page_int > 0 ? 1.0f : 0.4f;
        GUI.color = leftColor;
        if(GUI.Button(new Rect(5, 128, 50, 64), string.Empty, leftBtnStyle) && page_int > 0)
            page_int--;

        Color allColor = GUI.color;
        allColor.a = 1;
        GUI.color = allColor;
        if(GUI.Button(new Rect(6, 16, 52, 52), string.Empty, customGuiStyleBackButton)) {
            MainMenu.isAnimate = false;
            GetComponent<MainMenu>().enabled = true;
            enabled = false;
        }
    }
}

using UnityEngine;

/// <summary>
/// The main menu's Options: OptionsScript's screen, whose Done goes back to the main menu instead of
/// the pause menu.
/// </summary>
public class SettingsScript : OptionsScript {
    public override void done() {
        GetComponent<MainMenu>().enabled = true;
        enabled = false;
    }
}

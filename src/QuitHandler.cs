/*
 * Handles back presses in the main menu: it closes the options or credits panel and returns to the
 * main menu, or quits when neither is open.
 */
using UnityEngine;

public class QuitHandler : BackHandler {

    public GameObject mainMenu;
    public GameObject optionsMenu;
    public GameObject credits;
    TogglePanel toggler;

    bool isInOptionsMenu;
    bool isInCredits;

    void Start()
    {
        toggler = GetComponent<TogglePanel>();
    }

    protected override void HandleBackPressed()
    {
        if (isInOptionsMenu)
        {
            ToggleOptions();
        }
        else if(isInCredits)
        {
            ToggleCredits();
        }
        else
        {
            ExitGame();
        }
    }

    /// <summary>
    /// Opens and closes the same way, so the flag is flipped rather than set.
    /// </summary>
    public void ToggleCredits()
    {
        toggler.togglePanel(credits);
        toggler.togglePanel(mainMenu);
        isInCredits = ! isInCredits;
    }

    void ToggleOptions()
    {
        toggler.togglePanel(optionsMenu);
        toggler.togglePanel(mainMenu);
        // Cleared rather than flipped, because onGoToOptions sets it when options open.
        isInOptionsMenu = false;
    }

    public void onGoToOptions()
    {
        isInOptionsMenu = true;
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}

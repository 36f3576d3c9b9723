/*
 * Checkable language option. It shows as checked when its language is the global game language.
 * Choosing an unchecked one unchecks the sibling buttons of other languages, checks itself and
 * sets the global language.
 */
using UnityEngine;

public class LanguageButton : CheckableButton {
    public GameLanguage language;

    protected override void OnBeforeEnable() {
        if (GeneralGameManager.GetInstance().Language == language) {
            Check ();
        }
        else {
            UnCheck ();
        }
    }

    public void OnChooseLanguage() {
        if (IsChecked) {
            return;
        }
        UncheckOtherLanguageButtons ();
        SwitchCheckedState ();
        ChangeGameLanguage ();
    }

    private void UncheckOtherLanguageButtons() {
        // Each sibling under the same parent needs a LanguageButton component, or the lookup
        // fails.
        Commons.IterateChildren (transform.parent.gameObject, (child) => {
            var languageButton = child.GetComponent<LanguageButton> ();
            if (languageButton.language != language) {
                languageButton.UnCheck ();
            }
        });
    }

    private void ChangeGameLanguage() {
        GeneralGameManager.GetInstance().Language = language;
    }
}

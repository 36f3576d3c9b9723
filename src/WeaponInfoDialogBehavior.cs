/*
 * Each time the dialog is enabled, it fills the name, the info text and the icon from the class of
 * the selected weapon, using WeaponClasses lookups. With no weapon selected, the previous contents
 * stay. The icon comes from the tower's current level skin or the barrier's skin, and otherwise it
 * is the default sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponInfoDialogBehavior : MonoBehaviour {
    public Sprite defaultSprite;

    private GameManager manager;
    private GameObject weaponImage;

    private void Awake() {
        manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
        weaponImage = transform.Find ("WeaponIcon").gameObject;
    }

    /// <summary>
    /// The selection is read on every enable, so the dialog shows the unit selected when it opens.
    /// </summary>
    private void OnEnable() {
        GameObject selectedWeapon = manager.SelectedUnit;
        var isWeaponSelected = selectedWeapon != null && Commons.isWeaponUnit (selectedWeapon);
        string name = string.Empty;
        string info = string.Empty;
        if (isWeaponSelected) {
            WeaponClass weaponClass = selectedWeapon.GetComponent<WeaponSpecs> ().WeaponClass ();
            name = WeaponClasses.GetWeaponName (weaponClass);
            info = WeaponClasses.GetWeaponInfo (weaponClass);

            Text weaponName = gameObject.transform.Find ("WeaponNameText").gameObject.GetComponent<Text> ();
            // Each text is written only when its child object holds a Text component.
            if (weaponName != null) {
                weaponName.text = name;
            }

            Text weaponInfo = gameObject.transform.Find ("InfoText").gameObject.GetComponent<Text> ();
            if (weaponInfo != null) {
                weaponInfo.text = info;
            }

            UpdateImage (selectedWeapon);
        }
    }

    private void UpdateImage(GameObject selectedWeapon) {
        Sprite sprite = defaultSprite;
        if (Commons.isTowerUnit (selectedWeapon)) {
            sprite = selectedWeapon.GetComponent<WeaponData> ().CurrentLevel.skin.GetComponent<SpriteRenderer> ().sprite;
        } else if (Commons.isBarrierUnit (selectedWeapon)) {
            sprite = selectedWeapon.GetComponent<BarrierSpecs> ().skin.GetComponent<SpriteRenderer> ().sprite;
        }
        // The sprite goes to the first child of the WeaponIcon object found on Awake.
        weaponImage.transform.GetChild (0).GetComponent<Image> ().sprite = sprite;
    }
}

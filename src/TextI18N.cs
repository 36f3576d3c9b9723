/*
 * Fills the Text component on the same object with the string GeneralGameManager returns for
 * stringResKey, both on Start and whenever the object is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TextI18N : MonoBehaviour
{
    public string stringResKey;

    void Awake()
    {     
    }

    void Start () 
    {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }
	
    public void Refresh()
    {
        // Without a manager or a key, the existing text is left unchanged.
        if(GeneralGameManager.GetInstance() == null) {
            return;
        }

        if(string.IsNullOrEmpty(stringResKey)) {
            return;
        }
        
        gameObject.GetComponent<Text>().text = GeneralGameManager.GetInstance().String(stringResKey);
    }

  
}

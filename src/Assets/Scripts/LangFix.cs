/*
 * Keeps a UI Text showing the translation of keyText, fetched every frame so language changes
 * appear at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangFix : MonoBehaviour {

    [SerializeField]
    string keyText;
    int initialFontSize;
    Text targetText;

    void Start() {
        targetText = GetComponent<Text>();
        initialFontSize = targetText.fontSize;
    }

    void Update() {
        targetText.text = Language.t(keyText);
    }
}

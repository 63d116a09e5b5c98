/*
 * Shows a random entry of texts in target on each enable, localized first when isLocalized is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextRandomizer : MonoBehaviour
{
    public Text     target;
    public string[] texts;
    public bool isLocalized = false;

    void OnEnable()
    {
        Randomize();
    }

    public void Randomize()
    {
        int index = UnityEngine.Random.Range(0, texts.Length * 3) % texts.Length;
        string info = texts[index];

        target.text = isLocalized ? Localization.Get(info) : info;
    }
}

/*
 * Typewriter effect: at start it shows GETSTRING on the label one character at a time, waiting
 * delay seconds between steps.
 */
using UnityEngine;
using System.Collections;

public class Text_Step : MonoBehaviour
{
    public UILabel Label_Text;
    public string GETSTRING;
    public float delay = 0.2f;

    string curretText = string.Empty;

    void Start()
    {
        StartCoroutine("ShowText",GETSTRING);
    }

    IEnumerator ShowText(string getstring_)
    {
        // The loop runs up to Length inclusive, so it starts with an empty label and ends with the
        // full string; a 3-character string takes 4 steps.
        for (int i = 0; i <= getstring_.Length; i++)
        {
            curretText = getstring_.Substring(0, i);
            Label_Text.text = string.Empty + curretText;

            yield return new WaitForSeconds(delay);
        }
    }
}

/*
 * Shows one randomly chosen localized hint in a Text when the component starts. The text is set
 * once, so it keeps the language that was active at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class Hints : MonoBehaviour
{
    public Text _hintText;
    private int message;

    public void Start()
    {
        // With integer arguments, Unity's Random.Range excludes the upper bound, so this yields 1
        // to 25. Each value maps to one of the strings Hints1 to Hints25. Adding a hint means
        // raising the bound and adding a branch.
        int message = Random.Range(1, 26);
        if (message == 1)
        {
            _hintText.text = ScriptLocalization.Hints1;
        }
        if (message == 2)
        {
            _hintText.text = ScriptLocalization.Hints2;
        }
        if (message == 3)
        {
            _hintText.text = ScriptLocalization.Hints3;
        }
        if (message == 4)
        {
            _hintText.text = ScriptLocalization.Hints4;
        }
        if (message == 5)
        {
            _hintText.text = ScriptLocalization.Hints5;
        }
        if (message == 6)
        {
            _hintText.text = ScriptLocalization.Hints6;
        }
        if (message == 7)
        {
            _hintText.text = ScriptLocalization.Hints7;
        }
        if (message == 8)
        {
            _hintText.text = ScriptLocalization.Hints8;
        }
        if (message == 9)
        {
            _hintText.text = ScriptLocalization.Hints9;
        }
        if (message == 10)
        {
            _hintText.text = ScriptLocalization.Hints10;
        }
        if (message == 11)
        {
            _hintText.text = ScriptLocalization.Hints11;
        }
        if (message == 12)
        {
            _hintText.text = ScriptLocalization.Hints12;
        }
        if (message == 13)
        {
            _hintText.text = ScriptLocalization.Hints13;
        }
        if (message == 14)
        {
            _hintText.text = ScriptLocalization.Hints14;
        }
        if (message == 15)
        {
            _hintText.text = ScriptLocalization.Hints15;
        }
        if (message == 16)
        {
            _hintText.text = ScriptLocalization.Hints16;
        }
        if (message == 17)
        {
            _hintText.text = ScriptLocalization.Hints17;
        }
        if (message == 18)
        {
            _hintText.text = ScriptLocalization.Hints18;
        }
        if (message == 19)
        {
            _hintText.text = ScriptLocalization.Hints19;
        }
        if (message == 20)
        {
            _hintText.text = ScriptLocalization.Hints20;
        }
        if (message == 21)
        {
            _hintText.text = ScriptLocalization.Hints21;
        }
        if (message == 22)
        {
            _hintText.text = ScriptLocalization.Hints22;
        }
        if (message == 23)
        {
            _hintText.text = ScriptLocalization.Hints23;
        }
        if (message == 24)
        {
            _hintText.text = ScriptLocalization.Hints24;
        }
        if (message == 25)
        {
            _hintText.text = ScriptLocalization.Hints25;
        }
    }
}

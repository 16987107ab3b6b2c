/*
 * Pops up a substitution notice with the names of the players coming on and going off, and hides
 * it two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PitchDisplay_Sub : MonoBehaviour
{
    public Text _onText;
    public Text _offText;

    private bool showNeeded = false;

    public void ShowSubDisplay(Player on, Player off)
    {
        gameObject.SetActive(true);
        _onText.text = on.PlayerName;
        _offText.text = off.PlayerName;

        // If a parent is inactive, this object stays inactive in the hierarchy and cannot start a
        // coroutine. The hide timer is then deferred to Update, which only runs once the object is
        // active.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(HideDelay());
        }
        else
        {
            showNeeded = true;
        }
    }

    void Update()
    {
        if(showNeeded)
        {
            StartCoroutine(HideDelay());
            showNeeded = false;
        }
    }

    IEnumerator HideDelay()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}

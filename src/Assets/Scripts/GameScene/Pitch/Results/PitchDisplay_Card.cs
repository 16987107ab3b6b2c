/*
 * Pops up a card notice naming the booked player, coloured yellow or red, and hides it one second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PitchDisplay_Card : MonoBehaviour
{
    public Text _playerName;
    public Image _cardColor;
    public Text _cardType;

    public void ShowCardDisplay(Player player, int cardType)
    {
        gameObject.SetActive(true);
        _playerName.text = player.PlayerName;
        // Only a cardType of 1 counts as yellow; every other value shows a red card.
        if (cardType == 1)
        {
            _cardColor.color = Color.yellow;
            _cardType.text = ScriptLocalization.YellowCard;
        }
        else
        {
            _cardColor.color = Color.red;
            _cardType.text = ScriptLocalization.RedCard;
        }

        // Started after SetActive(true) because a coroutine can only run on an active object.
        StartCoroutine(HideDelay());
    }

    IEnumerator HideDelay()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}

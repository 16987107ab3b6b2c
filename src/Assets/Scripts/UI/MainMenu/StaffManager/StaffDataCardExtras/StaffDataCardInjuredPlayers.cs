/*
 * Lists the injured squad players of the player's club as buttons in a scroll list on a staff data
 * card. Enabling the card refreshes its data and rebuilds the list, and disabling it clears the
 * list. Each button is given physioPanel as its target and is placed relative to jobsPosition.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardInjuredPlayers : StaffDataCardExtraBase
{
    public GameObject injuredPlayerBtnPrefab;
    public RectTransform injuriesParent;

    public RectTransform jobsPosition;
    public float jobGap;

    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupInjuredPlayers();
    }

    private void OnDisable()
    {
        ClearInjuredPlayers();
    }

    private void SetupInjuredPlayers()
    {
        // Clearing first stops a re-enabled card from doubling its buttons.
        ClearInjuredPlayers();
        PopulatePlayersList();
    }

    private void ClearInjuredPlayers()
    {
        playerList.ClearList();
    }

    private void PopulatePlayersList()
    {
        Club club = GameManager.Instance.GetMyClub();
        List<Player> players = club._squadController.GetPlayers();

        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].IsInjured())
            {
                GameObject btnObj = Instantiate(injuredPlayerBtnPrefab);
                InjuredPlayerBtn injuredPlayerBtn = btnObj.GetComponent<InjuredPlayerBtn>();
                injuredPlayerBtn.SetTargetPanel(physioPanel);
                injuredPlayerBtn.SetPlayer(players[i]);
                // Setting transform.parent keeps the world position, but the offsets and position
                // set next override it.
                btnObj.transform.parent = injuriesParent;

                RectTransform rectTransform = injuredPlayerBtn.GetComponent<RectTransform>();
                rectTransform.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rectTransform.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                // The vertical step uses the squad index, not the count of buttons placed: with
                // jobGap 50 and injured players at indices 0 and 3, the offsets are 0 and -150.
                rectTransform.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - jobGap * i);

                playerList.AddItem(btnObj);
            }
        }
    }
}

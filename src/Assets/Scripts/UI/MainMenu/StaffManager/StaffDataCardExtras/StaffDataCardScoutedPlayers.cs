/*
 * Builds a staff data card's list of buttons, one for each player in the game data whose shortlist
 * entry is attributed to a scout. Enabling the card refreshes the base card data and rebuilds the
 * list, and disabling it empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardScoutedPlayers : StaffDataCardExtraBase
{
    public GameObject scoutedPlayerBtnPrefab;
    public RectTransform scoutedParent;

    public RectTransform jobsPosition;
    public float jobGap;

    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupScoutedPlayers();
    }

    private void OnDisable()
    {
        ClearScoutedPlayers();
    }

    private void SetupScoutedPlayers()
    {
        // Clearing before populating keeps a repeated enable from adding a second set of buttons.
        ClearScoutedPlayers();
        PopulatePlayersList();
    }

    private void ClearScoutedPlayers()
    {
        playerList.ClearList();
    }

    private void PopulatePlayersList()
    {
        List<Player> players = DataManager.Instance.Players;

        for (int i = 0; i < players.Count; i++)
        {
            if (TransferMarket.GetShortlistedBy(players[i]) == StaffType.Scout)
            {
                GameObject btnObj = Instantiate(scoutedPlayerBtnPrefab);
                ScoutedPlayerBtn scoutedPlayerBtn = btnObj.GetComponent<ScoutedPlayerBtn>();
                scoutedPlayerBtn.SetTargetPanel(physioPanel);
                scoutedPlayerBtn.SetPlayer(players[i]);
                // The button is parented first so the offsets copied below are applied within
                // scoutedParent.
                btnObj.transform.parent = scoutedParent;

                RectTransform rectTransform = scoutedPlayerBtn.GetComponent<RectTransform>();
                rectTransform.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rectTransform.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                // Each button takes jobsPosition's layout shifted down by jobGap times its index
                // in the full player list; with jobGap 40, the player at index 3 sits 120 below
                // jobsPosition.
                rectTransform.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - jobGap * i);

                playerList.AddItem(btnObj);
            }
        }
    }
}

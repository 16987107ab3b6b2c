/*
 * Fills a staff data card with one button for each non-null entry in the youth roster, and points
 * every button at the same popup panel. The list is rebuilt after the card data refresh on enable
 * and emptied on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardYouthPlayers : StaffDataCardExtraBase
{
    public GameObject youthPlayerBtnPrefab;
    public RectTransform youthParent;

    public RectTransform jobsPosition;
    public float jobGap;

    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupYouthPlayers();
    }

    private void OnDisable()
    {
        ClearYouthPlayers();
    }

    private void SetupYouthPlayers()
    {
        ClearYouthPlayers();
        PopulatePlayersList();
    }

    private void ClearYouthPlayers()
    {
        playerList.ClearList();
    }

    private void PopulatePlayersList()
    {
        // The loop runs over a copy, so changes to the roster while the buttons are being built do
        // not change which buttons are made.
        List<Player> players = new List<Player>(YouthManager._youthPlayers);

        for (int i = 0; i < players.Count; i++)
        {
            // Null slots are skipped but still advance i, so they still count toward the next
            // button's vertical offset.
            if (players[i] != null)
            {
                GameObject btnObj = Instantiate(youthPlayerBtnPrefab);
                YouthPlayerBtn youthPlayerBtn = btnObj.GetComponent<YouthPlayerBtn>();
                youthPlayerBtn.SetTargetPanel(physioPanel);
                youthPlayerBtn.SetPlayer(players[i]);
                btnObj.transform.parent = youthParent;

                RectTransform rectTransform = youthPlayerBtn.GetComponent<RectTransform>();
                rectTransform.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rectTransform.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                // The offset is jobGap times the roster index: with jobGap 40, the entry at index
                // 2 sits 80 below jobsPosition.
                rectTransform.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - jobGap * i);

                playerList.AddItem(btnObj);
            }
        }
    }
}

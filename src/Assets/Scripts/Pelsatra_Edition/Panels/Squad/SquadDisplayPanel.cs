/*
 * Lists the user's squad. A BringIn called by the manager adds one entry per player of the user's
 * club to the scroll list. Once the panel is dismissed, the list is cleared, so the next BringIn
 * starts from an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SquadDisplayPanel : BasePanel
{
    public ScrollList _scrollList;
    public SquadDisplayPanel_Entry _entryPrefab;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Other BringIn calls run only the base behaviour and add no rows.
        if (calledByManager)
        {
            List<Player> players = GameManager.Instance.GetMyClub()._squadController.GetPlayers();

            for (int i = 0; i < players.Count; i++)
            {
                SquadDisplayPanel_Entry temp = Instantiate(_entryPrefab);
                temp.SetPlayer(players[i]);
                _scrollList.AddItem(temp.gameObject);
            }
        }
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();

        _scrollList.ClearList(true);
    }
}

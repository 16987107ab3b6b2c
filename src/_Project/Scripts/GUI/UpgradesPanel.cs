/*
 * Each time the manager brings this panel in, the squad rehab button is made usable only if at
 * least one player in the user's squad is injured. With no club, or no player list, the button
 * stays disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesPanel : BasePanel
{
    public Button SquadRehabButton;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager && SquadRehabButton != null)
        {
            bool hasInjuries = false;
            Club club = GameManager.Instance.GetMyClub();
            if(club != null)
            {
                System.Collections.Generic.List<Player> myPlayers = club._squadController.GetPlayers();
                if(myPlayers != null)
                {
                    for (int i=0;i < myPlayers.Count;i++)
                    {
                        if(myPlayers[i].IsInjured())
                        {
                            hasInjuries = true;
                            break;
                        }
                    }
                }
            }
            SquadRehabButton.interactable = hasInjuries;
        }
    }
}

/*
 * Keeps the four youth-academy slots of the user's club. Load refills them from saved players
 * marked with club ID -10. GenerateNewYouth fills or regenerates one slot per call, using the
 * academy manager and the club's stats. RemoveYouth and ReleaseAllYouth empty slots. The array is
 * shared static state, and HardReset clears every slot while keeping the array itself.
 */
using UnityEngine;
using System.Collections.Generic;

public static class YouthManager
{
    public static Player[] _youthPlayers = new Player[4];

    public static void HardReset()
    {
        if (_youthPlayers != null)
        {
            for (int i = 0; i < _youthPlayers.Length; i++)
            {
                _youthPlayers[i] = null;
            }
        }
    }

    public static void Load()
    {
        // Youth players are stored as ordinary players with ClubID -10. Only the first four found
        // are placed in slots; any extra are reported as an error and left out.
        List<Player> localizedPLayers = DataManager.Instance.Players.FindAll(p => p.ClubID == -10);
       
        if (localizedPLayers.Count > 4)
        {
            Debug.LogError("More than 4 youth players exist");
        }

        for (int i = 0; i < _youthPlayers.Length && i < localizedPLayers.Count; i++ )
        {
            _youthPlayers[i] = localizedPLayers[i];
        }
    }

    public static void GenerateNewYouth(bool overwrite = false)
    {
        Club myClub = GameManager.Instance.GetMyClub();
        if (myClub == null)
            return;

        Staff academyManager = myClub._staffController.GetStaffMember(StaffType.AcademyManager);
        if (academyManager == null)
            return;

        const int PERCENT_CHANCE_GK = 9;
        const int PERCENT_CHANCE_DEF = 35;
        const int PERCENT_CHANCE_MID = 35;
        const int PERCENT_CHANCE_FOR = 21;

        PlayerRole role = PlayerRole.None;
        int rating = 0;
        int maxRating = 0;
        int minRating = 0;
        int temp = 0;

        // Only one slot is handled per call, because the loop stops at the first slot that
        // qualifies. Without overwrite, that is the first empty slot. With overwrite, it is the
        // first filled slot, which is regenerated in place.
        for (int i = 0; i < 4; i++)
        {
            if(overwrite == false && _youthPlayers[i] != null)
            {
                continue;
            }

            if(overwrite == true && _youthPlayers[i] == null)
            {
                continue;
            }

            // The integer Random.Range excludes 100, so the value runs 0..99. This gives 9%
            // goalkeepers, 35% defenders (9..43), 35% midfielders (44..78) and 21% forwards.
            temp = UnityEngine.Random.Range(0, 100);
            if (temp < PERCENT_CHANCE_GK)
            {
                role = PlayerRole.GoalKeeper;
            }
            else if (temp < PERCENT_CHANCE_GK + PERCENT_CHANCE_DEF)
            {
                role = PlayerRole.Defender;
            }
            else if (temp < PERCENT_CHANCE_GK + PERCENT_CHANCE_DEF + PERCENT_CHANCE_MID)
            {
                role = PlayerRole.Midfielder;
            }
            else
            {
                role = PlayerRole.Forward;
            }

            switch(i+1)
            {
                case 1:
                    // Slots 1 to 3 share one rating band. For an academy manager rated 60 with
                    // YouthLevel 2 and Tier 3, max = 60 + 6 - 4 = 62 and min = 62 - 62/5 = 50.
                    maxRating = academyManager.Rating  + myClub.YouthLevel*3 - (5-myClub.Tier)*2;
                    minRating = maxRating - maxRating/5;
                    break;
                case 2:                   
                    maxRating = academyManager.Rating + myClub.YouthLevel*3 - (5-myClub.Tier)*2;
                    minRating = maxRating - maxRating/5;
                    break;
                case 3:                   
                    maxRating = academyManager.Rating + myClub.YouthLevel*3 - (5-myClub.Tier)*2;
                    minRating = maxRating - maxRating/5;
                    break;
                case 4:
                    // Slot 4 uses a different formula. With the same numbers, min = 60 - (5 - 6) =
                    // 61 and max = 61 + 6 = 67.
                    minRating = academyManager.Rating - (5 - myClub.Tier * 2);
                    maxRating = minRating + myClub.YouthLevel * 3;
                    break;
            }


            // The upper bound is raised by one because the integer Random.Range excludes it; this
            // lets maxRating itself be drawn.
            rating = UnityEngine.Random.Range(minRating, maxRating+1);

            Player p = null;
            // Overwriting keeps the existing player object and regenerates it. Otherwise a free
            // player record is taken from the data manager.
            if(overwrite && _youthPlayers[i] != null)
            {
                p = _youthPlayers[i];
            }
            else
            {
                p = DataManager.Instance.GetEmptyPlayer();
            }
            p.GenerateAsNewPlayer(rating, role, true);
            p.SetAsUserYouth();

            p.PreferredPlaystyle = academyManager.PreferredPlaystyle;

            _youthPlayers[i] = p;

            // If overwrite is true, the academy manager won't be suggesting one
            if(overwrite == false && p != null)
            {
                PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyManagerRecommend,
                    I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewProfile, 0, p.PlayerID);
            }
            break;
        }       
    }

    /// <summary>
    /// Clears only the first slot holding this player. A player found in no slot is logged as an
    /// error.
    /// </summary>
    public static void RemoveYouth(Player player)
    {
        for (int i = 0; i < _youthPlayers.Length; i++)
        {
            if (_youthPlayers[i] == player)
            {
                _youthPlayers[i] = null;
                return;
            }
        }

        Debug.LogError("Trying to remove non registered youth player");
    }

    /// <summary>
    /// Without a club or an academy manager, nothing is released and the slots stay filled. Each
    /// filled slot sends a release mail naming the academy manager, detaches the player from their
    /// club and empties the slot.
    /// </summary>
    public static void ReleaseAllYouth()
    {
        Club myClub = GameManager.Instance.GetMyClub();
        if (myClub == null)
            return;

        Staff academyManager = myClub._staffController.GetStaffMember(StaffType.AcademyManager);
        if (academyManager == null)
            return;

        for (int i = 0; i < _youthPlayers.Length; i++)
        {
            if(_youthPlayers[i] != null)
            {
                MailManager.AddMail(Mail.MailType.YouthPlayerReleased, academyManager.Name, 14, 0, -1, _youthPlayers[i]);

                _youthPlayers[i].SetClub(null);
                _youthPlayers[i] = null;
            }          
        }
    }
}

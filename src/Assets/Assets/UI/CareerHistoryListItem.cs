/*
 * Displays one past or current club spell in a managed scroll list: the club's name and shield
 * colours, the period and a played/won/drawn/lost summary with points per game. The list passes
 * data through UpdateData, which hands it to SetHistory as a User.ClubRecord.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerHistoryListItem : ManagedScrollItem
{
    public Text clubName;
    public Text fromToDate;
    public Text historyText;

    public Image shieldColour1;
    public Image shieldColour2;

    public RectTransform _rect;

    public override RectTransform GetRect()
	{
		return _rect;
	}
    
	public override void UpdateData<T>(T data)
	{
		if(data != null)
		{
			// Data of any other type becomes null through `as`, and SetHistory then ignores it.
			SetHistory(data as User.ClubRecord);
		}
	}

	public override void Destroy()
	{
		Destroy(gameObject);
	}

    public void SetHistory(User.ClubRecord history)
    {
        if (history == null)
        {
            return;
        }

        Club clubData = DataManager.Instance.Clubs.Find(c => c.ClubID == history.clubID);
        if (clubData != null)
        {
            clubName.text = clubData.ClubName;
            shieldColour1.color = Utils.HexToColor(clubData.Color1);
            shieldColour2.color = Utils.HexToColor(clubData.Color2);
        }
        else
        {
            // When the club ID is not found the name is cleared, but the shield colours keep
            // whatever they held before.
            clubName.text = string.Empty;
        }

        // An empty or null end date means the spell is ongoing, so the range ends at the current
        // game date.
        if(history.endDate != null && history.endDate.Length > 0)
        {
            fromToDate.text = I2.Loc.ScriptLocalization.From + " " + history.startDate + " > " + history.endDate;
        }
        else
        {
            fromToDate.text = I2.Loc.ScriptLocalization.From + " " + history.startDate + " > " + DateManager.GetDate().ToString("M/d/yyyy");
        }
        
        // Points per game count league matches only, e.g. 50 points over 30 league games gives
        // "1.67". With no league games it stays "0.00" and no division by zero happens.
        float ppg = 0f;
        if(history._leaguePlayed > 0)
        {
            ppg = history._points / (float)history._leaguePlayed;
        }

        historyText.text = I2.Loc.ScriptLocalization.P + " " + history._played + "   " + I2.Loc.ScriptLocalization.W + " " + history._won + "   " + I2.Loc.ScriptLocalization.D + " " + history._drawn + "   " + I2.Loc.ScriptLocalization.L + " " + history._lost + "     " + string.Format(I2.Loc.ScriptLocalization.AveragePtsPerGame, ppg.ToString("F2"));
    }
}

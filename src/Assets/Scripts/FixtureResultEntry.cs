/*
 * Row showing one match. SetFixture shows only the two club names with blank scores, while
 * SetResult shows the names and the final result of a Fixture.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixtureResultEntry : MonoBehaviour
{
    public Text homeTeamName;
    public Text awayTeamName;
    public Text homeGoalsText;
    public Text awayGoalsText;

    public void SetFixture(Club homeTeam, Club awayTeam)
    {
        homeTeamName.text = homeTeam.ClubName;
        awayTeamName.text = awayTeam.ClubName;

        homeGoalsText.text = string.Empty;
        awayGoalsText.text = string.Empty;
    }

    public void SetResult(Fixture fixture)
    {
        homeTeamName.text = fixture._homeTeam.ClubName;
        awayTeamName.text = fixture._awayTeam.ClubName;

        // After a penalty shoot-out, the goals shown are the score minus the penalties, followed
        // by the penalty count. For example, _homeScore 5 with _homePenalties 4 gives "1 (4)P",
        // and an away score of 5 with 3 penalties reads "P(3) 2".
        if (fixture.WentToPenalties())
        {
            homeGoalsText.text = string.Format("{0} ({1})P", (fixture._homeScore - fixture._homePenalties).ToString(), fixture._homePenalties.ToString());
            awayGoalsText.text = string.Format("P({0}) {1}", fixture._awayPenalties.ToString(), (fixture._awayScore - fixture._awayPenalties).ToString());
        }
        else
        {
            homeGoalsText.text = fixture._homeScore.ToString();
            awayGoalsText.text = fixture._awayScore.ToString();
        }
    }
}

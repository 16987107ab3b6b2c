/*
 * Fills the post-match statistics panel from the scene's match engine, with team 0 as home and
 * team 1 as away, and goes to the hub scene on continue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PostMatchSummary_Panel : BasePanel
{
	public Text _homeTeamName;
	public Text _homeTeamScore;
	public Text _homeTeamOnShots;
	public Text _homeTeamOffShots;
	public Text _homeTeamPassAcc;
	public Text _homeTeamYellows;
	public Text _homeTeamReds;
	public Text _homeTeamPossession;
	public Text _homeCorners;

	public Text _awayTeamName;
	public Text _awayTeamScore;
	public Text _awayTeamOnShots;
	public Text _awayTeamOffShots;
	public Text _awayTeamPassAcc;
	public Text _awayTeamYellows;
	public Text _awayTeamReds;
	public Text _awayTeamPossession;
	public Text _awayCorners;

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			Fixture todaysFix = GameManager.Instance.GetTodaysFixture();
			MatchEngine me = FindObjectOfType(typeof(MatchEngine)) as MatchEngine;
			MatchSquad home = me.GetTeam(0);
			MatchSquad away = me.GetTeam(1);
			_homeTeamName.text = home._manager.GetClub().ClubName;
			_homeTeamScore.text = me.GetHomeScore().ToString();
			_homeTeamOnShots.text = home._stats._shotsOnTarget.ToString();
			_homeTeamOffShots.text = home._stats._shotsOffTarget.ToString();
			// A percent sign is appended, so GetPassAccuracy's value is shown as a percentage.
			_homeTeamPassAcc.text = home._stats.GetPassAccuracy().ToString() + "%";
			_homeTeamYellows.text = home._stats._yellowCards.ToString();
			_homeTeamReds.text = home._stats._redCards.ToString();
			// Possession is shown as a rounded share of both sides' combined total, e.g. 300 and
			// 200 give 60% and 40%.
			_homeTeamPossession.text = Mathf.Round((home._stats._possession / (home._stats._possession + away._stats._possession) * 100)).ToString() + "%";
			_homeCorners.text = home._stats._corners.ToString();
			_awayTeamName.text = away._manager.GetClub().ClubName;
			_awayTeamScore.text = me.GetAwayScore().ToString();
			_awayTeamOnShots.text = away._stats._shotsOnTarget.ToString();
			_awayTeamOffShots.text = away._stats._shotsOffTarget.ToString();
			_awayTeamPassAcc.text = away._stats.GetPassAccuracy().ToString() + "%";
			_awayTeamYellows.text = away._stats._yellowCards.ToString();
			_awayTeamReds.text = away._stats._redCards.ToString();
			_awayTeamPossession.text = Mathf.Round((away._stats._possession / (home._stats._possession + away._stats._possession) * 100)).ToString() + "%";
			_awayCorners.text = away._stats._corners.ToString();
		}
	}

	public void ContinuePressed ()
	{
		// Loads the hub synchronously, unlike the results panel, which preloads it.
		SceneManager.LoadScene ("Game Hub");
	}
}

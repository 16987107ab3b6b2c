/*
 * Shows the results for today's fixture while, in the background, it saves the game and preloads
 * the hub scene without activating it. Load runs once from Start, and the continue button appears
 * only when the preload reaches Unity's held point. ContinuePressed then opens either the league
 * changes panel or the press conference, whose last step calls LoadScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using I2.Loc;

public class PMResults_Panel : BasePanel
{
	[SerializeField] private Text _competitionText;
	[SerializeField] private FixtureList _fixtureList;
	[SerializeField] private GameObject _continueButton;
	[SerializeField] private PMLeagueTable_Panel _leagueChangesPanel;
	[SerializeField] private PMPressConference_Panel _pressConfPanel;
	[SerializeField] NewsBar scoreBar;

	AsyncOperation async;

	public override void Awake()
	{
		base.Awake();
		Fixture playerFix = GameManager.Instance.GetTodaysFixture();
		_competitionText.text = CompetitionManager.GetCompetitionName(playerFix.CompetitionID);
		if (playerFix.CompetitionID.Length > 3 && playerFix.CompetitionID.Length != 5)		//if not first round or league, display the round in subtitle
		{
			_competitionText.text += " - " + CompetitionManager.GetRoundName(playerFix.CompetitionID, playerFix.Round);
		}
		_fixtureList.SetCompetitionID(playerFix.CompetitionID);
		_fixtureList.NeedsUpdate();
		if(scoreBar != null)
		{
			scoreBar.Startup();
		}
	}

	private void Start()
	{
		StartCoroutine(Load());
	}

	public void ContinuePressed()
	{
		string CompID = GameManager.Instance.GetTodaysFixture().CompetitionID;
		// Three-character IDs go to the league changes panel; any other length goes to the press
		// conference, home manager first.
		if (CompID.Length == 3)										//Bring relegation/promotion panel in
		{
			_leagueChangesPanel.BringIn ();
		}
		else														//Was a cup game so show press conference
		{
			_pressConfPanel.SetNextTeam (true);
			_pressConfPanel.BringIn ();
		}
	}

	public void LoadScene()
	{
		// async is assigned in Load; allowing activation lets the preloaded scene replace this
		// one.
		async.allowSceneActivation = true;
	}

	private IEnumerator Load()
	{
		//Insert a few frames so the UI can display itself before lag spike
		yield return null;
		yield return null;

		DataManager.Instance.SaveGame ();
		yield return null;

		Debug.LogWarning ("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = SceneManager.LoadSceneAsync ("Game Hub");
		// With activation off, Unity holds progress at 0.9, so the loop below ends there and not
		// at 1.
		async.allowSceneActivation = false;

		while (async.progress < 0.9f) 
		{
			yield return null;
		}

		_continueButton.SetActive (true);
	}
}

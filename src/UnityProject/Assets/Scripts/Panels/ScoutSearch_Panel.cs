/*
 * Lets the player start a scout search. Awake builds the localized option lists, and BringIn fills
 * the three dropdowns the first time they are empty. SearchClicked turns the selections plus the
 * club and scout ratings into a PlayerSearchRequest registered with TransferMarket, closes the
 * panel and shows a ticker message. The age dropdown holds the Any/Established/Potential list and
 * the type dropdown holds Transfer/Loan. Their indices, like the position index, are passed on as
 * cast enum values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class ScoutSearch_Panel : BasePanel
{

	[SerializeField]
	Dropdown _ageDD;

	[SerializeField]
	Dropdown _posDD;

	[SerializeField]
	Dropdown _typeDD;

	[SerializeField]
	Text _maxSearchText;

	List<string> posOptions;
	List<string> typeOptions;
	List<string> contractOptions;

	public override void Awake () {
		// The nine positions are read back by dropdown index as PlayingPosition values 0 to 8, so
		// the list order sets which position each entry means.
		posOptions = new List<string> {ScriptLocalization.GKGoalkeepers, ScriptLocalization.CBCentreBacks, ScriptLocalization.FBFullBacks, ScriptLocalization.CDMDefensiveMids, ScriptLocalization.CMCentreMids, ScriptLocalization.WMWideMids, ScriptLocalization.CAMAttackingMids, ScriptLocalization.WFWideForwards, ScriptLocalization.CFCentreForwards};
		typeOptions = new List<string> {ScriptLocalization.Any, ScriptLocalization.EstablishedPlayers, ScriptLocalization.PotentialPlayers};
		contractOptions = new List<string> {ScriptLocalization.Transfer, ScriptLocalization.Loan};
		base.Awake ();
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			SetupOptions();
		}
	}

	/// <summary>
	/// Fills each dropdown only while it has no options, so reopening keeps the earlier selection
	/// and adds no duplicate entries.
	/// </summary>
	void SetupOptions()
	{
		//Setup Drop Downs
		if (_ageDD.options.Count == 0)
		{
			_ageDD.ClearOptions();
			_ageDD.AddOptions(typeOptions);
		}

		if (_posDD.options.Count == 0)
		{
			_posDD.ClearOptions();
			_posDD.AddOptions(posOptions);
		}

		if (_typeDD.options.Count == 0)
		{
			_typeDD.ClearOptions();
			_typeDD.AddOptions(contractOptions);
		}
	}

	public void SearchClicked()
	{
		Club club = GameManager.Instance.GetMyClub();
		bool isActiveSearch;

		// Only one search per position is allowed. A duplicate shows a warning with the scout's
		// avatar and returns without creating a request.
		if (TransferMarket.DoesScoutSearchAlreadyExist((PlayingPosition)_posDD.value))
		{
			PanelManager.Instance.ShowWarning(ScriptLocalization.SearchAlreadyActive, ScriptLocalization.AlreadySearchingForPlayersChangeCriteria, GameManager.Instance.GetMyClub ()._staffController.GetStaffMember (StaffType.Scout)._avatarID);
			return;
		}

		// Checked before AddScoutSearch, so it reflects whether a free slot existed before this
		// search. With none left the search is still added, and the ticker reports the scout as
		// too busy.
		if (TransferMarket.GetRemainingScoutSearches () <= 0) {
			isActiveSearch = false;
		} else {
			isActiveSearch = true;
		}

		// The rating is the club and scout average plus one, raised to at least club rating minus
		// 3, and lifted by 15 when above 80. E.g. club 70, scout 60: 130/2+1 = 66, raised to 67.
		// Club 90, scout 90: 91, then 106.
		int rating = (club.GetClubRating() + club._staffController.GetStaffMember(StaffType.Scout).Rating) / 2 + 1;

		if (rating < club.GetClubRating() - 3)
			rating = club.GetClubRating() - 3;

		if (rating > 80)
			rating += 15;

		if (_typeDD.value == 0)
		{
			// Transfer search with FirstString priority: passes rating minus 5 capped at 80, then
			// rating itself, then the remaining transfer budget. E.g. rating 106 passes 80 and
			// 106.
			PlayerSearchRequest request = new PlayerSearchRequest (GameManager.Instance.GetMyClub (), (PlayingPosition)_posDD.value, (PlayingPosition)_ageDD.value, TransferPrio.FirstString, Mathf.Min (rating - 5, 80), rating, club._financeController.GetRemainingTransferBudget(true));
			TransferMarket.AddScoutSearch (request);
		}
		else
		{
			// Loan search with Reserve priority: passes rating plus 2 as the second value and the
			// remaining wage budget instead of the transfer budget.
			PlayerSearchRequest request = new PlayerSearchRequest (GameManager.Instance.GetMyClub (), (PlayingPosition)_posDD.value, (PlayingPosition)_ageDD.value, TransferPrio.Reserve, Mathf.Min (rating - 5, 80), rating + 2, club._financeController.GetRemainingWageBudget(true));
			TransferMarket.AddScoutSearch (request);
		}

		// The panel is dismissed before the ticker message is shown.
		Dismiss ();

		if (isActiveSearch) {
			PanelManager.Instance.ShowTickerTapeMessage (club.GetStaffMember (StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchStart, ScriptLocalization.NormalSearch, ScriptLocalization.QuickSearch, 0, _posDD.value, StoreManager.GetBasePrice (StoreManager.PurchaseID.SpeedUpScout));
		} else {
			PanelManager.Instance.ShowTickerTapeMessage (club.GetStaffMember (StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy, ScriptLocalization.CancelSearch, ScriptLocalization.QuickSearch, 0, _posDD.value, StoreManager.GetBasePrice (StoreManager.PurchaseID.SpeedUpScout));
		}
	}
}

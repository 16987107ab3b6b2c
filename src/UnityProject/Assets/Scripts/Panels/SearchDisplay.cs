/*
 * Draws one scout search slot in one of three states by toggling three child objects, and fills
 * the role, age, type and duration labels for an active search. It keeps the searched position so
 * that CancelSearch can cancel that search in TransferMarket and turn the slot back to available.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchDisplay : MonoBehaviour 
{
	[SerializeField]
	GameObject _activeSearchObject;

	[SerializeField]
	GameObject _availableSearchObject;

	[SerializeField]
	GameObject _unavailableSearchObject;

	[SerializeField]
	Text _roleText;

	[SerializeField]
	Text _ageText;

	[SerializeField]
	Text _typeText;

	[SerializeField]
	Text _durationText;

	[SerializeField]
	Text _foundText;

	PlayingPosition _searchPos = PlayingPosition.None;

	//0 active search, 1 blank, 2 no slot
	int _state = 2;

	public int GetState()
	{
		return _state;
	}

	public void SetSearch(int state, PlayerSearchRequest search = null)
	{
		_state = state;

		switch (state)
		{
			case 0:
				_activeSearchObject.SetActive (true);
				_availableSearchObject.SetActive (false);
				_unavailableSearchObject.SetActive (false);

				// With a null search the active object still shows, but the labels and stored
				// position keep their previous values.
				if (search != null)
				{
					_roleText.text = search._position.ToString ();
					
					// The age label is read from _backupPosition: CB shows over twenty, FB shows
					// under twenty-one, and any other value shows Any.
					switch (search._backupPosition)
					{
						case PlayingPosition.CB:
							_ageText.text = I2.Loc.ScriptLocalization.OverTwenty;
							break;
						case PlayingPosition.FB:
							_ageText.text = I2.Loc.ScriptLocalization.UnderTwentyOne;
							break;
						default:
							_ageText.text = I2.Loc.ScriptLocalization.Any;
							break;
					}
					
					if (search._requestPriority == TransferPrio.FirstString)
						_typeText.text = I2.Loc.ScriptLocalization.Transfer;
					else
						_typeText.text = I2.Loc.ScriptLocalization.Loan;

					_durationText.text = string.Format (I2.Loc.ScriptLocalization.NumDays, search._searchDuration);

					_searchPos = search._position;
				}
				break;
			case 1:
				_activeSearchObject.SetActive (false);
				_availableSearchObject.SetActive (true);
				_unavailableSearchObject.SetActive (false);
				_searchPos = PlayingPosition.None;
				break;
			case 2:
				_activeSearchObject.SetActive (false);
				_availableSearchObject.SetActive (false);
				_unavailableSearchObject.SetActive (true);
				_searchPos = PlayingPosition.None;
				break;
		}
	}

	public void CancelSearch()
	{
		// Acts only after state 0 with a request has stored a position; states 1 and 2 reset it to
		// None.
		if (_searchPos != PlayingPosition.None)
		{
			TransferMarket.CancelScoutSearch(_searchPos);
			SetSearch(1);
		}
	}
}

/*
 * Lets the user pick staff transfer search criteria from five dropdowns and writes them into the
 * static filter on StaffTransferMarket_Panel, then brings the market in and reruns its search. The
 * option lists are built in Awake and copied into the dropdowns when the panel manager first
 * brings the panel in. UpdateSearch_Pressed maps each dropdown index back to a filter value by
 * position, so list order and switch cases must match.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StaffTransferFilter_Panel : BasePanel 
{
	[SerializeField] private Dropdown _staffPosition;
	[SerializeField] private Dropdown _contractStatus;
	[SerializeField] private Dropdown _staffRating;
	[SerializeField] private Dropdown _interestedInClub;
	[SerializeField] private Dropdown _sortValues;
	
	//options
	private List<string> positionOptions;
	private List<string> contractOptions;
	private List<string> ratingsOptions;
	private List<string> interestedOptions;
	private List<string> sortOptions;

	/// <summary>
	/// The option lists are built before base.Awake, so they exist by the time BringIn can call
	/// SetupOptions.
	/// </summary>
	public override void Awake()
	{
		// Order must match the StaffType switch in UpdateSearch_Pressed, from index 0 Manager to
		// index 6 CommercialManager.
		positionOptions = new List<string>()
		{
			I2.Loc.ScriptLocalization.Manager,
			I2.Loc.ScriptLocalization.Assistant_Manager,
			I2.Loc.ScriptLocalization.Head_Coach,
			I2.Loc.ScriptLocalization.Physiotherapist,
			I2.Loc.ScriptLocalization.Academy_Manager,
			I2.Loc.ScriptLocalization.Head_Scout,
			I2.Loc.ScriptLocalization.Commercial_Manager
		};
		
		contractOptions = new List<string>()
		{
			I2.Loc.ScriptLocalization.All,
			I2.Loc.ScriptLocalization.Undercontract,
			I2.Loc.ScriptLocalization.FreeAgent
		};

		// These strings are only labels; the bounds applied come from the rating switch, e.g.
		// index 3 "66 - 75" sets min 66 and max 75.
		ratingsOptions = new List<string>()
		{
			I2.Loc.ScriptLocalization.Any,
			"0 - 55",
			"56 - 65",
			"66 - 75",
			"76 - 85",
			"85 +"
		};
		
		interestedOptions = new List<string>()
		{
			I2.Loc.ScriptLocalization.BtnYes,
			I2.Loc.ScriptLocalization.BtnNo
		};

		sortOptions = new List<string>()
		{
			I2.Loc.ScriptLocalization.HighToLow,
			I2.Loc.ScriptLocalization.LowToHigh
		};

		base.Awake();
	}

	public override void BringIn( bool calledByManager )
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			SetupOptions();
		}
	}

	private void SetupOptions()
	{
		// Each dropdown is filled only while it is empty, so later openings keep the user's
		// current selections and do not add the options twice.
		if(_staffPosition.options.Count == 0)
		{
			_staffPosition.ClearOptions();
			_staffPosition.AddOptions(positionOptions);
		}
		
		if(_contractStatus.options.Count == 0)
		{
			_contractStatus.ClearOptions();
			_contractStatus.AddOptions(contractOptions);
		}
		
		if(_staffRating.options.Count == 0)
		{
			_staffRating.ClearOptions();
			_staffRating.AddOptions(ratingsOptions);
		}
		
		if(_interestedInClub.options.Count == 0)
		{
			_interestedInClub.ClearOptions();
			_interestedInClub.AddOptions(interestedOptions);
		}
		
		if(_sortValues.options.Count == 0)
		{
			_sortValues.ClearOptions();
			_sortValues.AddOptions(sortOptions);
		}
	}

	public void UpdateSearch_Pressed()
	{
		StaffFilter myFilter = StaffTransferMarket_Panel._filter;
		
		//positions
		switch(_staffPosition.value)
		{
		case 0:
			myFilter._staffRole = StaffType.Manager;
			break;
		case 1:
			myFilter._staffRole = StaffType.AssistantManager;
			break;
		case 2:
			myFilter._staffRole = StaffType.Coach;
			break;
		case 3:
			myFilter._staffRole = StaffType.Physiotherapist;
			break;
		case 4:
			myFilter._staffRole = StaffType.AcademyManager;
			break;
		case 5:
			myFilter._staffRole = StaffType.Scout;
			break;
		case 6:
			myFilter._staffRole = StaffType.CommercialManager;
			break;
		}
		
		//contract status
		switch(_contractStatus.value)
		{
		case 0:
			// Stored as fixed English strings, not the localized labels shown in the dropdown.
			myFilter.contractStatus = "All";
			break;
		case 1:
			myFilter.contractStatus = "Under Contract";
			break;
		case 2:
			myFilter.contractStatus = "Free Agent";
			break;
		}
		
		//rating
		switch(_staffRating.value)
		{
		// Index 0 "Any" spans the full 0 to 100 range.
		case 0:
			myFilter._minRating = 0;
			myFilter._maxRating = 100;
			break;
		case 1:
			myFilter._minRating = 0;
			myFilter._maxRating = 55;
			break;
		case 2:
			myFilter._minRating = 56;
			myFilter._maxRating = 65;
			break;
		case 3:
			myFilter._minRating = 66;
			myFilter._maxRating = 75;
			break;
		case 4:
			myFilter._minRating = 76;
			myFilter._maxRating = 85;
			break;
		case 5:
			myFilter._minRating = 85;
			myFilter._maxRating = 100;
			break;
		}
		
		//interested?
		switch(_interestedInClub.value)
		{
		case 0:
			myFilter._interested = true;
			break;
		case 1:
			myFilter._interested = false;
			break;
		}
		
		// Index 0 (high to low) sets sortOrder 0, which RefineSearch sorts by descending rating;
		// index 1 sorts ascending.
		switch(_sortValues.value)
		{
		case 0:
			myFilter.sortOrder = 0;
			break;
		case 1:
			myFilter.sortOrder = 1;
			break;
		}

		//To pick up new rows
		PanelManager.Instance.GetPanelGroup("MainNav").m_panels[33].BringIn();
		
		(FindObjectOfType(typeof(StaffTransferMarket_Panel)) as StaffTransferMarket_Panel).RefineSearch();
		// Dismissed last, after the market panel has been brought in and its search rerun with the
		// updated filter.
		Dismiss();
	}
}

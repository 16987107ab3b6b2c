/*
 * UI components for the body of a mail and the cards it shows. Each MailBodyOption subclass puts
 * the mail text into its Text field, fills a card from a player, staff member or sponsor number,
 * then activates its own GameObject. The cards copy model values into serialized UI fields and
 * keep the model, so Pressed can open a detail panel picked by a fixed index in the "MainNav"
 * panel group. PlayerComparisonMail lists up to five squad rivals and reuses SquadComparerEntry
 * instances between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Linq;

public class StandardMail : MailBodyOption
{
	public Text _body;
	public void ShowMail(string body)
	{
		_body.text = body;
		gameObject.SetActive(true);
	}
}

/// <summary>
/// Empty base that gives every mail body variant a common type.
/// </summary>
public class MailBodyOption : MonoBehaviour
{

}

public class PlayerComparisonMail : MailBodyOption
{
	public PlayerDataCard _playerPreview;
	public Text _body;
	public GridLayoutGroup _compareGrid;
	public SquadComparerEntry _entryPrefab;
	/// <summary>
	/// Entries live across ShowMail calls and are reused instead of being rebuilt each time.
	/// </summary>
	private List<SquadComparerEntry> _entries = new List<SquadComparerEntry>();

	public void ShowMail(string body, Player player)
	{
		_playerPreview.SetPlayer(player);
		_body.text = body;

		// Create a list of all the players in your squad in the same position as the subject of this mail
		List<Player> players = GameManager.Instance.GetMyClub()._squadController.GetPlayers().FindAll(p => p.Position == player.Position).OrderByDescending(p => p.Overall).ToList();

		RectTransform gridRect = _compareGrid.GetComponent<RectTransform>();

		// Shows at most five rows. A new entry is instantiated and parented to the grid only when
		// the pool is shorter than the current index.
		for (int i = 0; i < players.Count && i < 5; i++)
		{
			if (i + 1 > _entries.Count)
			{
				SquadComparerEntry newEntry = Instantiate(_entryPrefab);
				newEntry.transform.SetParent(_compareGrid.transform);
				newEntry.SetPlayer(players[i]);
				_entries.Add(newEntry);
			}
			else
			{
				_entries[i].SetPlayer(players[i]);
			}
		}
		// Trimming compares with players.Count, not the five-row limit. Seven players with five
		// entries removes nothing, while two players after five entries destroys entries 4, 3 and
		// 2. Walking backwards keeps the RemoveAt indices valid.
		if (_entries.Count > players.Count)
		{
			for (int i = _entries.Count - 1; i >= players.Count; i--)
			{
				Destroy(_entries[i].gameObject);
				_entries.RemoveAt(i);
			}
		}
		gameObject.SetActive(true);
	}
}

public class PlayerPreviewMail : MailBodyOption
{
	public PlayerDataCard _playerPreview;
	public Text _body;
	public void ShowMail(string body, Player player)
	{
		_playerPreview.SetPlayer(player);
		_body.text = body;
		gameObject.SetActive(true);
	}
}
public class PlayerDataCard : MonoBehaviour
{
	private Player _player;
	[SerializeField]
	private Avatar _avatar;
	[SerializeField]
	private Text _role;
	[SerializeField]
	private Text _position;
	[SerializeField]
	private Text _Club;
	[SerializeField]
	private Text _age;
	[SerializeField]
	private Text _nationality;
	[SerializeField]
	private Text _estimatedValue;
	[SerializeField]
	private Text _rating;
	[SerializeField]
	private Text _name;
	[SerializeField]
	private Text _wage;
	[SerializeField]
	private Text _contractExpiry;
	[SerializeField]
	private Slider _fitness;
	public void SetPlayer(Player player)
	{
		_player = player;
		_avatar.SetFromSeed(player._avatarID);
		_avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
		_role.text = player.GetRoleString();
		_position.text = Player.GetExactRoleString(player.Position);
		// No club means free agent. A loaned player shows the localized loan text with the holding
		// club's name.
		if (player.GetClub() != null)
		{
			Club myClub = GameManager.Instance.GetMyClub();
			if (player.IsOnLoan())
			{
				_Club.text = string.Format(ScriptLocalization.OnLoanTo, player.GetClub().ClubName);
			}
			else
			{
				_Club.text = player.GetClub().ClubName;
			}
		}
		else
		{
			_Club.text = ScriptLocalization.FreeAgent;
		}

		_age.text = player.GetAge().ToString();
		_nationality.text = ScriptLocalization.Get(player.Nationality);
		_estimatedValue.text = Utils.GetFormattedCurrency(player.GetGenericPlayerValuation());
		_rating.text = Mathf.Floor(player.Overall).ToString();
		_name.text = player.PlayerName;
		_wage.text = Utils.GetFormattedCurrency(player.Wage);
		// Fitness is divided by 100, so 80 sets the slider value to 0.8.
		_fitness.value = player.Fitness / 100.0f;
		_contractExpiry.text = player.ContractEnd;
	}

	public void Pressed()
	{
		// Relies on SetPlayer having run. The panel at index 18 is cast with as, which yields null
		// if it is another panel type.
		PlayerInfo_Panel playerInfoHolder = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[18] as PlayerInfo_Panel;
		playerInfoHolder.SetPlayer(_player);
		playerInfoHolder.BringIn();
	}
}

public class StaffPreviewMail : MailBodyOption
{
	public StaffMailDataCard _staffPreview;
	public Text _body;
	public void ShowMail(string body, Staff staff)
	{
		_staffPreview.SetStaff(staff);
		_body.text = body;
		gameObject.SetActive(true);
	}
}
public class StaffMailDataCard : MonoBehaviour
{
	private Staff _staff;
	[SerializeField]
	private Avatar _avatar;
	[SerializeField]
	private Text _role;
	[SerializeField]
	private Text _Club;
	[SerializeField]
	private Text _age;
	[SerializeField]
	private Text _nationality;
	[SerializeField]
	private Text _contractStatus;
	[SerializeField]
	private Text _rating;
	[SerializeField]
	private Text _name;
	[SerializeField]
	private Text _wage;
	[SerializeField]
	private Text _contractExpiry;

	public void SetStaff(Staff staff)
	{
		// A null staff leaves the card showing whatever it held before, and _staff unchanged.
		if (staff != null)
		{
			_staff = staff;
			_avatar.SetFromSeed(staff._avatarID);
			_role.text = Utils.GetRoleString(staff.Position);
			if (staff.GetClub() != null)
			{
				_Club.text = staff.GetClub().ClubName.ToString();
			}
			else
			{
				_Club.text = string.Empty;
			}
			_age.text = staff.GetAge().ToString();
			_nationality.text = ScriptLocalization.Get(staff.Nationality);
			_contractStatus.text = staff.GetContractStatusString();
			_rating.text = Mathf.Floor(staff.Rating).ToString();
			_name.text = staff.Name;
			_wage.text = Utils.GetFormattedCurrency(staff.Wage);
			_contractExpiry.text = staff.GetContractExpiryDateString();
		}
	}

	public void Pressed()
	{
		// Follows the same pattern as PlayerDataCard.Pressed, using panel index 40.
		StaffSearchDataCard staffInfoHolder = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[40] as StaffSearchDataCard;
		staffInfoHolder.SetStaff(_staff);
		staffInfoHolder.BringIn();
	}
}

public class SponsorPreviewBody: MailBodyOption
{
	public SponsorMailDataCard _sponsorPreview;
	public Text _body;
	public void ShowMail(string body, int sponsor)
	{
		_sponsorPreview.SetSponsor(sponsor);
		_body.text = body;
		gameObject.SetActive(true);
	}
}

public class SponsorMailDataCard : MonoBehaviour
{
	private Staff _staff;
	public Image sponsorImage;
	int sponsor;

	public void SetSponsor(int newSponsor)
	{
		// A value of -1 means no sponsor, so the card keeps its previous sprite and number.
		if (newSponsor != -1)
		{
			sponsor = newSponsor;
			sponsorImage.sprite = SponsorshipManager.GetSponsorImage(sponsor);
		}
	}

	public void Pressed()
	{
	}
}

public class SquadComparerEntry : MonoBehaviour
{
	private Player _player;
	[SerializeField]
	private Avatar _avatar;
	[SerializeField]
	private Text _position;
	[SerializeField]
	private Text _rating;
	[SerializeField]
	private Text _name;
	public void SetPlayer(Player player)
	{
		_player = player;
		_avatar.SetFromSeed(player._avatarID);
		_avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
		// Shows the raw Position value rather than the localized role text used by PlayerDataCard.
		_position.text = player.Position.ToString();
		_rating.text = Mathf.Floor(player.Overall).ToString();
		_name.text = player.PlayerName;
	}
}

/*
 * Row in a player list that displays one player's details and opens the details panel for that
 * player. Callers set PlayerId and PlayerDetailsBasePanel, then call SetData with already
 * formatted strings. SetData fills the texts, loads the position icon, tints the rating image from
 * StatsChangeManager and shows one kit graphic in the club colours. The button handler brings in
 * the details panel. Once the panel reports completion, it broadcasts the player ID on a message
 * name chosen by whether the row is set up for a first-team or a youth player.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoBarItem : MonoBehaviour
{
    public BasePanel PlayerDetailsBasePanel { get; set; }
    public string PlayerId { get; set; }

    /// <summary>
    /// Set in the Inspector; decides which message the details button broadcasts.
    /// </summary>
    [SerializeField]
    private PlayerType Type;

    [SerializeField]
    private Text _textName;

    [SerializeField]
    private Text _textPositionLabel;

    [SerializeField]
    private Text _textPositionDescription;

    [SerializeField]
    private Image _imageIcon;
    
    [SerializeField]
    private Text _textWage;

    [SerializeField]
    private Text _textContractExpiry;

    [SerializeField]
    private Text _textRating;

    [SerializeField]
    private Text _textAge;

    [SerializeField]
    private Image _imgOverallRating;

    /// <summary>
    /// Kit graphics for kit numbers 1 to 5. Each is expected to have children named Primary and
    /// Secondary with Image components to tint.
    /// </summary>
    [SerializeField]
    private GameObject _kit1;

    [SerializeField]
    private GameObject _kit2;

    [SerializeField]
    private GameObject _kit3;

    [SerializeField]
    private GameObject _kit4;

    [SerializeField]
    private GameObject _kit5;

    private enum PlayerType
    {
        FirstTeam,
        Youth
    }

    /// <summary>
    ///  Sets text values for the fields in the PlayerInfoBarItem
    /// </summary>
    /// <param name="name"></param>
    /// <param name="positionLabel"></param>
    /// <param name="positionDescription"></param>
    /// <param name="iconPath"></param>
    /// <param name="wage"></param>
    /// <param name="contractExpiry"></param>
    /// <param name="rating"></param>
    /// <param name="age"></param>
    public void SetData(string name, string positionLabel, string positionDescription, string iconPath, string wage,
        string contractExpiry, string rating, string age, int kitNumber, string primaryColour, string secondaryColour)
    {
        _textName.text = name;
        _textPositionLabel.text = positionLabel;
        _textPositionDescription.text = positionDescription;
        // Resources.Load returns null for a path with no Sprite, which leaves the icon without a
        // sprite.
        _imageIcon.sprite = Resources.Load<Sprite>(iconPath);
        _textWage.text = wage;
        _textContractExpiry.text = ScriptLocalization.Contract_Exp + " " + contractExpiry;
        _textRating.text = rating;
        _textAge.text = ScriptLocalization.Aged + " " + age;
        // The tint comes from StatsChangeManager for the key "playeroverallrating" and the current
        // PlayerId, so PlayerId must be set before SetData.
        _imgOverallRating.color = StatsChangeManager.Instance.QueryStatChange("playeroverallrating", PlayerId);
        SetKitData(kitNumber, primaryColour, secondaryColour);
    }

    /// <summary>
    /// Only the kit matching kitNumber 1 to 5 is activated and tinted. Its children named Primary
    /// and Secondary get colours parsed from the hex strings, and other children are left alone.
    /// Any other number changes nothing, and kits activated by earlier calls stay active.
    /// </summary>
    private void SetKitData(int kitNumber, string primaryColour, string secondaryColour)
    {
        if (kitNumber == 1)
        {
            _kit1.SetActive(true);
            foreach (Transform child in _kit1.transform)
            {
                if (child.gameObject.name == "Primary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                }
                else if (child.gameObject.name == "Secondary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
        else if (kitNumber == 2)
        {
            _kit2.SetActive(true);
            foreach (Transform child in _kit2.transform)
            {
                if (child.gameObject.name == "Primary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                }
                else if (child.gameObject.name == "Secondary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
        else if (kitNumber == 3)
        {
            _kit3.SetActive(true);
            foreach (Transform child in _kit3.transform)
            {
                if (child.gameObject.name == "Primary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                }
                else if (child.gameObject.name == "Secondary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
        else if (kitNumber == 4)
        {
            _kit4.SetActive(true);
            foreach (Transform child in _kit4.transform)
            {
                if (child.gameObject.name == "Primary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                }
                else if (child.gameObject.name == "Secondary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
        else if (kitNumber == 5)
        {
            _kit5.SetActive(true);
            foreach (Transform child in _kit5.transform)
            {
                if (child.gameObject.name == "Primary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                }
                else if (child.gameObject.name == "Secondary")
                {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
    }

    public void OnPlayerDetailsButtonClick()
    {
        Debugger.Print("Showing details for player id :" + PlayerId);
        PlayerDetailsBasePanel.BringIn();
        // The handler is attached after BringIn is called and runs when the panel raises
        // BringInComplete. A Type of Youth sends the youth message, and FirstTeam sends the
        // first-team one.
        PlayerDetailsBasePanel.BringInComplete += () =>
        {
            if (Type == PlayerType.FirstTeam)
                Messenger.Broadcast("PopulatePlayerDetailsFields", PlayerId);
            else if (Type == PlayerType.Youth)
                Messenger.Broadcast("PopulateYouthPlayerDetailsFields", PlayerId);
        };
    }
}

/*
 * Renders one row of a league table. SetEntryInfo writes a club's rank, name and record from
 * LeagueInfo into the row's texts, and SetTint colours the row's background image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeagueEntry : MonoBehaviour
{
    public Text _positionText;
    public Text _clubNameText;
    public Text _playedText;
    public Text _wonText;
    public Text _drawnText;
    public Text _lostText;
    public Text _goalDiffText;
    public Text _pointsText;
    public Image _background;

    public void SetEntryInfo(Club club, LeagueInfo info, int position)
    {
        // The rank comes from the caller, not from info, so the row shows whatever position the
        // table passes in.
        _positionText.text = position.ToString();
        _clubNameText.text = club.ClubName;
        _playedText.text = info.played.ToString();
        _wonText.text = info.won.ToString();
        _drawnText.text = info.drawn.ToString();
        _lostText.text = info.lost.ToString();
        _goalDiffText.text = info.goalDiff.ToString();
        _pointsText.text = info.points.ToString();
    }

    public void SetTint(Color color)
    {
        _background.color = color;
    }
}

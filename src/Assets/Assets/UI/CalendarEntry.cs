/*
 * Shows one day of the calendar strip: its date label, an indicator for January, July and August,
 * and the shield and name of the player's club's opponent when a fixture falls on that day.
 * Position and size are set from outside on the RectTransform, and each setter fetches it if it is
 * still missing, so calls made before Awake has run still work.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class CalendarEntry : MonoBehaviour
{
    /// <summary>
    /// The date last passed to SetDate. Other code reads it to chain the next day's date.
    /// </summary>
    public DateTime _date { get; private set; }

    private RectTransform _rect;

    public Text _dateText;
    public Image _transferActive;

    public GameObject _shield;
    public Image _shieldColor1;
    public Image _shieldColor2;
    public Text _opponentText;

    private void Awake()
    {
        if(_rect == null)
        {
            _rect = gameObject.GetComponent<RectTransform>();
        }
    }

    public Vector2 GetPosition()
    {
        if (_rect == null)
        {
            _rect = gameObject.GetComponent<RectTransform>();
        }

        return _rect.anchoredPosition;
    }

    public void SetDate(DateTime newDate)
    {
        _date = newDate;
        _dateText.text = newDate.ToString("ddd dd");
        // The indicator is lit for July, August and January only.
        _transferActive.enabled = newDate.Month == 7 || newDate.Month == 8 || newDate.Month == 1;

        Club me = GameManager.Instance.GetMyClub();

        if(me != null)
        {
            // Takes the first of the player's club fixtures whose calendar date matches, ignoring
            // the time of day.
            List<Fixture> fixtureList = FixtureManager.GetAllFixturesForClub(me);
            Fixture todaysFixture = fixtureList.FirstOrDefault(f => f._matchDate.Date == newDate.Date);

            Club opponent = null;
            if (todaysFixture != null)
            {
                // The opponent is whichever side is not the player's club, decided by comparing
                // against the home team.
                if (todaysFixture._homeTeam == GameManager.Instance.GetMyClub())
                {
                    opponent = todaysFixture._awayTeam;
                }
                else
                {
                    opponent = todaysFixture._homeTeam;
                }
            }

            if (opponent != null)
            {
                _shield.SetActive(true);
                _shieldColor1.color = Utils.HexToColor(opponent.Color1);
                _shieldColor2.color = Utils.HexToColor(opponent.Color2);
                _opponentText.text = opponent.ClubName;
            }
            else
            {
                // With no fixture or no club, the shield is hidden and the name cleared, so a
                // reused entry keeps nothing from its earlier date.
                _shield.SetActive(false);
                _opponentText.text = string.Empty;
            }
        }
        else
        {
            _shield.SetActive(false);
            _opponentText.text = string.Empty;
        }
    }

    public void SetPosition(Vector2 newPosition)
    {
        if(_rect == null)
        {
            _rect = gameObject.GetComponent<RectTransform>();
        }

        _rect.anchoredPosition = newPosition;
    }

    public void Move(Vector2 moveAmount)
    {
        if(_rect == null)
        {
            _rect = gameObject.GetComponent<RectTransform>();
        }

        // Moves relative to the current anchored position. CalendarDisplay relies on this to apply
        // per-frame offsets.
        _rect.anchoredPosition = _rect.anchoredPosition + moveAmount;
    }

    public void SetSize(Vector2 newSize)
    {
        if (_rect == null)
        {
            _rect = gameObject.GetComponent<RectTransform>();
        }

        _rect.sizeDelta = newSize;
    }
}

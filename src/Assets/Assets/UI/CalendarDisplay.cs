/*
 * Runs an animated strip of calendar entries that scrolls one day to the left each time
 * DateManager reports a date change, then dismisses itself once told to finish. DateChanged only
 * raises a target index, and Update steps the active index toward it one day at a time, running
 * one tween of _dayLength seconds per step. After each tween the leftmost entry is moved to the
 * right end with the next date. Input stays locked from a manager-driven BringIn until the exit
 * coroutine has dismissed the panel. GameManager is told to advance when the panel finishes coming
 * in, to halt on a mouse click and to resume after each tween.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CalendarDisplay : BasePanel
{
    /// <summary>
    /// Static, so it is shared by every instance: set on BringIn and cleared only in
    /// DismissCompleteEvent.
    /// </summary>
    public static bool _isActive = false;
    public Newspaper newsPaper;

    [SerializeField]
    private CalendarEntry[] _entries;
    [SerializeField]
    private Text _monthText;
    [SerializeField]
    public Tweener.Type _tweenType;
    [SerializeField]
    private float _dayLength = 0.25f;

    private DateTime _displayDate;
    private DateTime _currentDate;

    private bool _tweening = false;

    /// <summary>
    /// Indices into _entries, all wrapping at _entries.Length: _activeIndex is the enlarged entry,
    /// _lastActiveIndex the one shrinking back, and _targetIndex counts date changes not yet
    /// animated.
    /// </summary>
    private int _lastActiveIndex = 1;
    private int _activeIndex = 1;
    private int _targetIndex = 1;    
    public RectTransform _calendarContainer;
    private float _tweenProgress = 0f;
    private float _tweenDuration = 0f;

    /// <summary>
    /// Layout sizes are worked out from the container in BringIn and reused by every tween step.
    /// </summary>
    private float _contWidth;
    private float _contHeight;
    private float _standardHeight;
    private float _selectedHeight;
    private float _standardWidth;
    private float _selectedWidth;

    private bool _readyForExit = false;
    private bool _exiting = false;

    private float _lastTweenProgress = 0f;

    private void OnEnable()
    {
        DateManager.DateChanged += DateChanged;
    }

    private void OnDisable()
    {
        DateManager.DateChanged -= DateChanged;
    }
	
    public override void BringIn(bool calledByManager)
    {
        _isActive = true;
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            UIManager.Instance.LockInput();

            // Each entry gets a fifth of the width divided by 5.25, and the selected one a quarter
            // more: a 1050-wide container gives 200 for normal entries and 250 for the selected
            // one.
            _contWidth = _calendarContainer.rect.width;
            _contHeight = _calendarContainer.sizeDelta.y;
            _standardHeight = _contHeight * 0.75f;
            _selectedHeight = _contHeight;
            _standardWidth = _contWidth/5.25f;
            _selectedWidth = _standardWidth * 1.25f;

            // All three indices start at 1 so that entry 1 holds today and entry 0 holds
            // yesterday.
            _lastActiveIndex = 1;
            _activeIndex = 1;
            _targetIndex = 1;

            _tweenProgress = 0f;
            _tweenDuration = 0f;

            _readyForExit = false;
            _exiting = false;

            // The month caption shows today, and the dates then start one day back so that entry 0
            // is yesterday.
            float curWidth = 0f;
            DateTime date = DateManager.GetDate();
            _monthText.text = date.ToString("MMMM yyyy");
            date = date.AddDays(-1);

            // Entries are laid out left to right without gaps. With the 200/250 example the x
            // positions are 0, 200, 450, 650 and so on, and each later entry holds the next date.
            for (int i = 0; i < _entries.Length; i++)
            {
                if (i != _activeIndex)
                {
                    _entries[i].SetPosition(new Vector2(curWidth, 0f));
                    _entries[i].SetSize(new Vector2(_standardWidth, _standardHeight));
                    curWidth += _standardWidth;

                }
                else
                {
                    _entries[i].SetPosition(new Vector2(curWidth, 0f));
                    _entries[i].SetSize(new Vector2(_selectedWidth, _selectedHeight));
                    curWidth += _selectedWidth;
                }

                _entries[i].SetDate(date);
                date = date.AddDays(1);
            }

       }
    }

    /// <summary>
    /// The date only starts advancing once the bring-in transition has completed.
    /// </summary>
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();

        GameManager.Instance.Advance();
    }

    /// <summary>
    /// Exit is deferred: Update starts it only once every pending date change has been animated.
    /// </summary>
    public void Finish()
    {
        _readyForExit = true;
    }

    /// <summary>
    /// Runs on each DateManager.DateChanged while the component is enabled, and queues one more day
    /// of scrolling.
    /// </summary>
    void DateChanged()
    {
        _targetIndex++;

        if(_targetIndex >= _entries.Length)
        {
            _targetIndex = 0;
        }

        // An error is logged when the target has moved more than one past the active entry or a
        // tween is still running. Either way the scroll is behind the date.
        if(_targetIndex > (_activeIndex + 1) || _tweening)
        {
            Debug.LogError("Skipped an anim");
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Nothing runs once the exit coroutine has started.
        if(IsActive() && !_exiting)
        {
            // A click halts the date advance, and each completed tween resumes it.
            if (Input.GetMouseButtonDown(0))
            {
                // Halt progressing dates
                GameManager.Instance.HaltAdvance();
            }

            if (_tweening)
            {
                // Elapsed time is clamped to _dayLength, so the last frame of a tween reaches
                // exactly full progress and ends the tween.
                _tweenDuration += Time.deltaTime;
                if (_tweenDuration > _dayLength)
                {
                    _tweenDuration = _dayLength;
                    _tweening = false;
                }

                // Progress comes from the chosen easing type with start 0 and end 1 over
                // _dayLength.
                _tweenProgress = Tweener.Tween(_tweenType, _tweenDuration, 0f, 1f, _dayLength, 0f, 0f);

                // Entries move by the change in progress since the last frame, so over a whole
                // tween each one travels exactly one width. The new active entry moves by the
                // selected width and every other entry by the standard width. Meanwhile the new
                // active entry grows and the previous one shrinks.
                for (int i = 0; i < _entries.Length; i++)
                {
                    if (i == _activeIndex)
                    {
                        _entries[i].Move(new Vector2((_tweenProgress - _lastTweenProgress) * -_selectedWidth, 0f));

                        _entries[i].SetSize(new Vector2(_standardWidth + ((_selectedWidth - _standardWidth) * _tweenProgress), _standardHeight + ((_selectedHeight - _standardHeight) * _tweenProgress)));
                    }
                    else
                    {
                        // The previous active entry runs the growth formula in reverse, going from
                        // selected size back to standard size.
                        if (i == _lastActiveIndex)
                        {
                            _entries[i].SetSize(new Vector2(_standardWidth + ((_selectedWidth - _standardWidth) * (1f - _tweenProgress)), _standardHeight + ((_selectedHeight - _standardHeight) * (1f - _tweenProgress))));
                        }
                        _entries[i].Move(new Vector2((_tweenProgress - _lastTweenProgress) * -_standardWidth, 0f));
                    }
                }

                _lastTweenProgress = _tweenProgress;

                if(!_tweening)
                {
                    // Once the tween ends, the entry two slots left of the active one has scrolled
                    // off. It is recycled to sit after the entry just before it in wrapped order,
                    // which is the rightmost. With 5 entries and active 2, entry 0 moves to entry
                    // 4's x plus the standard width and takes entry 4's date plus one day.
                    int moveIndex = _activeIndex - 2;
                    if(moveIndex < 0)
                    {
                        moveIndex += _entries.Length;
                    }

                    int lastIndex = moveIndex - 1;
                    if (lastIndex < 0)
                    {
                        lastIndex += _entries.Length;
                    }

                    // Uses a position and date already stored on another entry, so every entry
                    // must have been placed and dated in BringIn first.
                    _entries[moveIndex].SetPosition(new Vector2(_entries[lastIndex].GetPosition().x + _standardWidth, 0f));
                    _entries[moveIndex].SetDate(_entries[lastIndex]._date.AddDays(1));

                    // Lets the date advance again, so the next DateChanged can arrive after this
                    // scroll has finished.
                    GameManager.Instance.ResumeAdvance();

                    // Checks that the enlarged entry matches DateManager's date, logs an error if
                    // not, and refreshes the month caption, which can change after a scroll.
                    DateTime newDate = DateManager.GetDate();
                    if (_entries[_activeIndex]._date.Date != newDate.Date)
                    {
                        Debug.LogError("El Problemo");
                    }

                    _monthText.text = newDate.ToString("MMMM yyyy");
                }


            }
            else
            {
                // Between tweens, a pending date change starts the next one-step scroll with every
                // progress value reset to zero.
                if (_targetIndex != _activeIndex)
                {
                    _lastActiveIndex = _activeIndex;
                    _activeIndex++;
                    if (_activeIndex >= _entries.Length)
                    {
                        _activeIndex -= _entries.Length;
                    }

                    _tweening = true;
                    _tweenProgress = 0f;
                    _lastTweenProgress = 0f;
                    _tweenDuration = 0f;
                }
                else
                {
                    // Exit starts only when no date change is pending and Finish has been called.
                    if(_readyForExit)
                    {
                        _exiting = true;
                        StartCoroutine(Exit());
                    }
                }
            }
        }
	}

    /// <summary>
    /// Waits 0.3 seconds so the last scroll stays visible, then dismisses the panel and releases
    /// the input lock taken in BringIn.
    /// </summary>
    private IEnumerator Exit()
    {
        yield return new WaitForSeconds(0.3f);

        Dismiss();
        UIManager.Instance.UnlockInput();
    }

    /// <summary>
    /// Clears the shared active flag only after the dismiss transition, then shows the next ticker
    /// message.
    /// </summary>
    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();

        _isActive = false;
        
		TickerTapeList.ShowNextMessage();
    }
}

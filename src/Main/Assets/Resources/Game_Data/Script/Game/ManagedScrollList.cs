/*
 * A ScrollRect that shows a long data list through a fixed pool of rows. SetListData builds at
 * most _maxItemCount rows from the non-null entries. As the vertical content passes a cutoff,
 * OnListMoved moves the top row below the bottom one, or the reverse, refills it from the data,
 * and shifts every row and the content by one row height so nothing moves on screen. _topElement
 * and _bottomElement walk the pool as a ring, while _startIndex to _endIndex is the data window
 * shown. The horizontal direction only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(Image))]
public class ManagedScrollList : ScrollRect
{

	public enum ScrollDirection
	{
		Horizontal,
		Vertical
	}

	public ScrollDirection _direction;

	/// <summary>
	/// Space kept before the first row and after the last one in the content size.
	/// </summary>
	public float _padding;
	public float _additionalItemSpacing;

    /// <summary>
    /// Rows that fit in the viewport plus four spare. A 500-high viewport with 100-high rows gives
    /// 9.
    /// </summary>
    private int _maxItemCount;
    private List<ManagedScrollItem> _listItems = new List<ManagedScrollItem>();

    private List<IListData> _listData = new List<IListData>();
    public ManagedScrollItem _entryPrefab;

	private float _currentListLength;

	private int _startIndex;
	private int _endIndex;

	private int _topElement;
	private int _bottomElement;

	/// <summary>
	/// Scroll offsets of the content at which OnListMoved recycles a row forward or back.
	/// </summary>
	private float _upperCutoff;
	private float _lowerCutoff;

	public int Count()
	{
		return _listItems.Count;
	}
    
	/// <summary>
	/// Each element must cast to IListData, otherwise Cast throws InvalidCastException. ToList
	/// makes a copy, so removing nulls leaves the caller's list unchanged. The old rows are
	/// destroyed before the new ones are built.
	/// </summary>
	public void SetListData<T>(List<T> data)
	{
		Initialise();

        _listData = data.Cast<IListData>().ToList();

		ClearList(true);


		for(int i = 0; i < _listData.Count && i < _maxItemCount; i++)
		{
            if (_listData[i] != null)
            {
                var newItem = Instantiate(_entryPrefab);
                newItem.UpdateData(_listData[i]);
                AddItem(newItem);
            }
            else
            {
                // Decrementing i keeps the loop on the entry that moved into this slot.
                _listData.RemoveAt(i);
                i--;
            }
		}

		// After a rebuild the pool starts with row 0 at the top, and the data window covers
		// exactly the rows created.
		_bottomElement = _listItems.Count-1;
		_startIndex = 0;
		_endIndex = _bottomElement;
	}

	//Base shizz
	protected override void Awake()
	{
		base.Awake();
		Initialise();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		Initialise();
	}

    private bool _initialised = false;
	/// <summary>
	/// Runs once unless forced. Without a prefab or its RectTransform it returns before setting
	/// _initialised, so a later call tries again.
	/// </summary>
	private void Initialise(bool force = false)
	{
        if (_initialised && !force)
            return;

        if (_entryPrefab == null || _entryPrefab.GetRect() == null)
        {
            return;
        }

        if (content == null)
        {
            content = new GameObject().AddComponent<RectTransform>();
        }

        switch (_direction)
		{
			case ScrollDirection.Horizontal:
				vertical = false;
				horizontal = true;
				content.anchorMax = new Vector2(0f, 0.5f);
				content.anchorMin = new Vector2(0f, 0.5f);
				content.pivot = new Vector2(0f, 0.5f);

			// Row width plus spacing is the step used when recycling rows.
			elementSize = _entryPrefab.GetRect().rect.width + _additionalItemSpacing;

				_maxItemCount = (int)(viewport.rect.width / elementSize) + 4;

				_upperCutoff = viewport.position.x - (elementSize * (_maxItemCount/2f));
				_lowerCutoff = _upperCutoff + (elementSize * _maxItemCount);
				break;
			case ScrollDirection.Vertical:
				vertical = true;
				horizontal = false;
				content.anchorMax = new Vector2(0.5f, 1f);
				content.anchorMin = new Vector2(0.5f, 1f);
				content.pivot = new Vector2(0.5f, 1f);

			elementSize = _entryPrefab.GetRect().rect.height + _additionalItemSpacing;

			_maxItemCount = (int)(viewport.rect.height / elementSize) + 4;

        // Recycles forward once the content has scrolled more than three rows, and back when it is
        // under one row.
        _upperCutoff = elementSize * 3; //Again, magic numbers are GR8
        _lowerCutoff = elementSize;

				break;
		}

		content.name = "ListContents";
		content.SetParent(this.transform);
		content.sizeDelta = Vector2.zero;
		content.localScale = Vector3.one;
		content.localPosition = Vector3.zero;
		content.anchoredPosition = Vector2.zero;

        onValueChanged.AddListener(OnListMoved);

		_currentListLength = _padding;

        _initialised = true;
	}

    private float elementSize;

	/// <summary>
	/// Stacks the row at _currentListLength and grows the content to fit. Each row's own sizeDelta
	/// sets its advance, rather than elementSize.
	/// </summary>
	public void AddItem(ManagedScrollItem newItem)
	{
		var rectTransform = newItem.GetRect();
		if (rectTransform != null)
		{
			_listItems.Add(newItem);
			rectTransform.SetParent(content.transform);
			rectTransform.localScale = Vector3.one;
			rectTransform.localPosition = Vector3.zero;

			switch (_direction)
			{
				case ScrollDirection.Horizontal:

					rectTransform.anchorMax = new Vector2(0f, 0.5f);
					rectTransform.anchorMin = new Vector2(0f, 0.5f);
					rectTransform.pivot = new Vector2(0f, 0.5f);

					rectTransform.anchoredPosition = new Vector2(_currentListLength, 0f);
					_currentListLength += rectTransform.sizeDelta.x + _additionalItemSpacing;
					content.sizeDelta = new Vector2(_currentListLength + _padding, 0f);
					break;
				case ScrollDirection.Vertical:
					rectTransform.anchorMax = new Vector2(0.5f, 1f);
					rectTransform.anchorMin = new Vector2(0.5f, 1f);
					rectTransform.pivot = new Vector2(0.5f, 1f);

					// The y position is negative because rows hang downward from a top pivot.
					rectTransform.anchoredPosition = new Vector2(0f, -_currentListLength);
					_currentListLength += rectTransform.sizeDelta.y + _additionalItemSpacing;
					content.sizeDelta = new Vector2(0f, _currentListLength + _padding);
					break;
			}
		}
		else
		{
            Debug.LogError("Trying to add none UI item to scroll list");
		}
	}

	/// <summary>
	/// Yes, I know this is a terrible implementation that doesn't work if you're sufficiently ill minded and manage to shunt it backwards
	/// We should be using scroll inertia values... This is hacky anyway
	/// </summary>
	/// <param name="moveDelta"></param>
	public void OnListMoved(Vector2 moveDelta)
	{
        // With 100-high rows, passing 300 while data remains puts the top row 100 below the bottom
        // row and loads it with the next entry. Every row then moves up 100 and the content down
        // 100, so the screen shows no jump.
        switch (_direction)
			{
				case ScrollDirection.Horizontal:
				if (content.anchoredPosition.x < _upperCutoff)
				{
					Debug.Log("Beyond Upper Cutoff");
				}

				break;
			case ScrollDirection.Vertical:

				if (content.anchoredPosition.y > _upperCutoff && _endIndex < _listData.Count-1)
				{
					_listItems[_topElement].GetRect().anchoredPosition  = new Vector2(0, _listItems[_bottomElement].GetRect().anchoredPosition.y - elementSize);

					_startIndex++;
					_endIndex++;
					_listItems[_topElement].UpdateData(_listData[_endIndex]);
					_bottomElement = _topElement;
					_topElement++;

					if (_topElement >= _listItems.Count)
						_topElement = 0;

				    for(int i = 0; i < _listItems.Count; i++)
				    {
				        _listItems[i].GetRect().anchoredPosition = new Vector2(0, _listItems[i].GetRect().anchoredPosition.y + elementSize);
				    }

					content.anchoredPosition = new Vector2(0, content.anchoredPosition.y - elementSize);
                    // Restarting the drag from the current pointer lets ScrollRect take its drag
                    // start from the shifted content rather than its old position.
                    if (_dragging)
                    {
                        _dragStart.position = Input.mousePosition;
                        OnBeginDrag(_dragStart);
                    }
				}
				else if (content.anchoredPosition.y < _lowerCutoff && _startIndex > 0)
				{
					// The mirror case: the bottom row moves above the top row and takes the entry
					// before the window.
					_listItems[_bottomElement].GetRect().anchoredPosition = new Vector2(0, _listItems[_topElement].GetRect().anchoredPosition.y + elementSize);
					_startIndex--;
					_endIndex--;
					_listItems[_bottomElement].UpdateData(_listData[_startIndex]);
					_topElement = _bottomElement;
					_bottomElement--;

					if (_bottomElement < 0)
						_bottomElement = _listItems.Count-1;

				    for(int i = 0; i < _listItems.Count; i++)
				    {
				        _listItems[i].GetRect().anchoredPosition = new Vector2(0, _listItems[i].GetRect().anchoredPosition.y - elementSize);
				    }

					content.anchoredPosition = new Vector2(0, content.anchoredPosition.y + elementSize);
                    if (_dragging)
                    {
                        _dragStart.position = Input.mousePosition;
                        OnBeginDrag(_dragStart);
                    }
                }

				break;
		}
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();
	}

    PointerEventData _dragStart;
    bool _dragging;
	/// <summary>
	/// The event is kept, so OnListMoved can restart the drag after shifting the content.
	/// </summary>
	public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
        _dragStart = eventData;
        _dragging = true;

		base.OnBeginDrag(eventData);
	}

	public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
        _dragging = false;
		base.OnEndDrag(eventData);
	}

    /// <summary>
    /// With destroyItems false, rows are only forgotten and stay under content. Either way the
    /// content and ring counters reset, so the next AddItem starts at _padding.
    /// </summary>
    public void ClearList(bool destroyItems)
    {
        if (destroyItems)
        {
            for (int i = _listItems.Count - 1; i >= 0; i--)
            {
                _listItems[i].Destroy();
                _listItems.RemoveAt(i);
            }
        }
        else
        {
            for (int i = _listItems.Count - 1; i >= 0; i--)
            {
                _listItems.RemoveAt(i);
            }
        }

        if (content == null)
        {
            content = new GameObject().AddComponent<RectTransform>();
        }

        content.sizeDelta = Vector2.zero;
        content.localScale = Vector3.one;
        content.localPosition = Vector3.zero;
        content.anchoredPosition = Vector2.zero;

        _currentListLength = _padding;

        _topElement = 0;
		_bottomElement = 0;
		_startIndex = 0;
		_endIndex = 0;
    }
}

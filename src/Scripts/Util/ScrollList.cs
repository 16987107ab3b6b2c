/*
 * Lays out UI items in a single row or column inside a ScrollRect and keeps their RectTransforms
 * in order. Awake sets up the content rect for the chosen direction, then adds scene items and
 * prefab clones. Each added item is placed at the running length m_currentListLength, which starts
 * at m_padding and grows by the item's size plus m_additionalItemSpacing. The content size is that
 * length plus trailing padding, so the ScrollRect can reach every item. Insert and remove shift
 * every later item by the same amount, and ClearList resets the length.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(Image))]
public class ScrollList : MonoBehaviour
{
    public enum ScrollDirection
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Read in Awake and in each add, insert and remove; changing it after items exist does not lay
    /// them out again.
    /// </summary>
    public ScrollDirection m_direction = ScrollDirection.Horizontal;

    public float m_padding = 0.0f;
    public float m_additionalItemSpacing = 0.0f;

    public RectTransform m_listContents;

    /// <summary>
    /// Offset along the scroll axis where the next appended item goes: the leading padding plus
    /// every item's size and spacing so far.
    /// </summary>
    private float m_currentListLength = 0.0f;

    private ScrollRect m_scrollRect;

    /// <summary>
    /// Already in the hierarchy; Awake reparents each one under the content rect.
    /// </summary>
    public RectTransform[] m_sceneItems;
    /// <summary>
    /// Awake instantiates each once and appends the clones after the scene items.
    /// </summary>
    public RectTransform[] m_prefabItems;

    private List<RectTransform> m_listItems = new List<RectTransform>();

    public int Count()
    {
        return m_listItems.Count;
    }

    void Awake()
    {
        // Setup Scroll Rect
        m_scrollRect = GetComponent<ScrollRect>();
        if (m_scrollRect != null)
        {
            if (m_listContents == null)
            {
                // A fresh content object is created when none is assigned; it is renamed and
                // parented under this object below.
                m_listContents = new GameObject().AddComponent<RectTransform>();
            }
            m_scrollRect.content = m_listContents;

            // Horizontal: the content is stretched vertically and anchored left, growing to the
            // right. Vertical: it is stretched horizontally and anchored to the top, growing
            // downward.
            switch (m_direction)
            {
                case ScrollDirection.Horizontal:
                    m_scrollRect.vertical = false;
                    m_scrollRect.horizontal = true;
                    m_listContents.anchorMax = new Vector2(0, 1);
                    m_listContents.anchorMin = new Vector2(0, 0);
                    m_listContents.pivot = new Vector2(0, 0.5f);
                    break;
                case ScrollDirection.Vertical:
                    m_scrollRect.vertical = true;
                    m_scrollRect.horizontal = false;
                    m_listContents.anchorMax = new Vector2(1, 1);
                    m_listContents.anchorMin = new Vector2(0, 1);
                    m_listContents.pivot = new Vector2(0.5f, 1);
                    break;
            }
            m_listContents.name = "ListContents";
            m_listContents.SetParent(this.transform);
            m_listContents.sizeDelta = new Vector2(0, 0);
            m_listContents.localScale = new Vector3(1, 1, 1);
            m_listContents.localPosition = new Vector3(0, 0, 0);
            m_listContents.anchoredPosition = new Vector2(0, 0);

            // Layout starts after the leading padding.
            m_currentListLength = m_padding;
            // Add any items already in the hierarchy
            if (m_sceneItems.Length > 0)
            {
                for (int i = 0; i < m_sceneItems.Length; ++i)
                {
                    AddItem(m_sceneItems[i]);
                }
            }
            // Add any items from the prefab list
            if (m_prefabItems.Length > 0)
            {
                RectTransform rect;
                for (int i = 0; i < m_prefabItems.Length; ++i)
                {
                    rect = Instantiate(m_prefabItems[i]);
                    AddItem(rect);
                }
            }
        }
    }

    /// <summary>
    /// Worked example, horizontal, padding 10, spacing 5: a 100-wide item goes at x 10, the length
    /// becomes 115 and the content width 125; a following 50-wide item goes at x 115, the length
    /// becomes 170 and the content width 180. Objects without a RectTransform are rejected with an
    /// error.
    /// </summary>
    public void AddItem(GameObject newItem)
    {
        RectTransform rect = newItem.GetComponent<RectTransform>();
        if (rect != null)
        {
            m_listItems.Add(rect);
            rect.SetParent(m_listContents.transform);
            rect.localScale = new Vector3(1, 1, 1);
            rect.localPosition = new Vector2(0, 0);
            switch (m_direction)
            {
                case ScrollDirection.Horizontal:
                    rect.anchorMax = new Vector2(0, 0.5f);
                    rect.anchorMin = new Vector2(0, 0.5f);
                    rect.pivot = new Vector2(0, 0.5f);
                    // The anchors are set to a single point just above, so sizeDelta is the item's
                    // full width, and the spacing is computed from it.
                    rect.anchoredPosition = new Vector2(m_currentListLength, 0);
                    m_currentListLength += rect.sizeDelta.x + m_additionalItemSpacing;
                    m_listContents.sizeDelta = new Vector2(m_currentListLength + m_padding, 0);
                    break;
                case ScrollDirection.Vertical:
                    rect.anchorMax = new Vector2(0.5f, 1);
                    rect.anchorMin = new Vector2(0.5f, 1);
                    rect.pivot = new Vector2(0.5f, 1);
                    // Vertical items run downward, so y is the negative of the running length.
                    rect.anchoredPosition = new Vector2(0, -m_currentListLength);
                    m_currentListLength += rect.sizeDelta.y + m_additionalItemSpacing;
                    m_listContents.sizeDelta = new Vector2(0, m_currentListLength + m_padding);
                    break;
            }
        }
        else
        {
            Debug.LogError("Trying to add none UI item to scroll list");
        }
    }

    /// <summary>
    /// Same layout as the GameObject overload, used by Awake for the RectTransform arrays; a null
    /// entry is logged and skipped.
    /// </summary>
    private void AddItem(RectTransform newTransform)
    {
        if (newTransform != null)
        {
            m_listItems.Add(newTransform);
            newTransform.SetParent(m_listContents.transform);
            newTransform.localScale = new Vector3(1, 1, 1);
            newTransform.localPosition = new Vector2(0, 0);
            switch (m_direction)
            {
                case ScrollDirection.Horizontal:
                    newTransform.anchorMax = new Vector2(0, 0.5f);
                    newTransform.anchorMin = new Vector2(0, 0.5f);
                    newTransform.pivot = new Vector2(0, 0.5f);
                    newTransform.anchoredPosition = new Vector2(m_currentListLength, 0);
                    m_currentListLength += newTransform.sizeDelta.x + m_additionalItemSpacing;
                    m_listContents.sizeDelta = new Vector2(m_currentListLength + m_padding, 0);
                    break;
                case ScrollDirection.Vertical:
                    newTransform.anchorMax = new Vector2(0.5f, 1);
                    newTransform.anchorMin = new Vector2(0.5f, 1);
                    newTransform.pivot = new Vector2(0.5f, 1);
                    newTransform.anchoredPosition = new Vector2(0, -m_currentListLength);
                    m_currentListLength += newTransform.sizeDelta.y + m_additionalItemSpacing;
                    m_listContents.sizeDelta = new Vector2(0, m_currentListLength + m_padding);
                    break;
            }

        }
        else
        {
            Debug.LogError("Trying to add none UI item to scroll list");
        }
    }

    /// <summary>
    /// Any index at or beyond Count appends through AddItem. Otherwise the new item goes right
    /// after its predecessor and every later item moves by the new item's size plus spacing: with
    /// spacing 5 and items at 10 (width 100) and 115, inserting a 40-wide item at index 1 puts it
    /// at 115 and moves the old second item to 160.
    /// </summary>
    public void InsertItem(int index, GameObject newItem)
    {
        // Check if we are not at the end
        if (index < m_listItems.Count)
        {
            RectTransform rect = newItem.GetComponent<RectTransform>();
            if (rect != null)
            {
                m_listItems.Insert(index, rect);
                rect.SetParent(m_listContents.transform);
                rect.localScale = new Vector3(1, 1, 1);
                rect.localPosition = new Vector2(0, 0);
                switch (m_direction)
                {
                    case ScrollDirection.Horizontal:
                        rect.anchorMax = new Vector2(0, 0.5f);
                        rect.anchorMin = new Vector2(0, 0.5f);
                        rect.pivot = new Vector2(0, 0.5f);
                        // At index 0 the item is placed at 0, not at m_padding.
                        if (index == 0)
                        {
                            rect.anchoredPosition = new Vector2(0, 0);
                        }
                        else
                        {
                            rect.anchoredPosition =
                                m_listItems[index - 1].anchoredPosition + new Vector2(m_listItems[index - 1].sizeDelta.x + m_additionalItemSpacing, 0);
                        }
                        // Shift over any items after it
                        for (int i = index + 1; i < m_listItems.Count; ++i)
                        {
                            m_listItems[i].anchoredPosition += new Vector2(rect.sizeDelta.x + m_additionalItemSpacing, 0);
                        }

                        m_currentListLength += rect.sizeDelta.x + m_additionalItemSpacing;
                        m_listContents.sizeDelta = new Vector2(m_currentListLength + m_padding, 0);
                        break;
                    case ScrollDirection.Vertical:
                        rect.anchorMax = new Vector2(0.5f, 1);
                        rect.anchorMin = new Vector2(0.5f, 1);
                        rect.pivot = new Vector2(0.5f, 1);
                        if (index == 0)
                        {
                            rect.anchoredPosition = new Vector2(0, 0);
                        }
                        else
                        {
                            rect.anchoredPosition =
                                m_listItems[index - 1].anchoredPosition - new Vector2(0, m_listItems[index - 1].sizeDelta.y + m_additionalItemSpacing);
                        }
                        // Shift over any items after it
                        for (int i = index + 1; i < m_listItems.Count; ++i)
                        {
                            m_listItems[i].anchoredPosition -= new Vector2(0, rect.sizeDelta.y + m_additionalItemSpacing);
                        }

                        m_currentListLength += rect.sizeDelta.y + m_additionalItemSpacing;
                        m_listContents.sizeDelta = new Vector2(0, m_currentListLength + m_padding);
                        break;
                }
            }
            else
            {
                Debug.LogError("Trying to add none UI item to scroll list");
            }
        }
        else // We are inserting as the last element
        {
            AddItem(newItem);
        }
    }

    /// <summary>
    /// Destroys the item's GameObject and pulls every later item back by its size plus spacing; an
    /// index at or past Count does nothing. Vertical example with spacing 5: removing a 60-tall
    /// item moves the following items up by 65 and shortens the list by 65.
    /// </summary>
    public void RemoveItem(int index)
    {
        if (index < m_listItems.Count)
        {
            Vector2 removedAmount = new Vector2(0, 0);
            switch (m_direction)
            {
                case ScrollDirection.Horizontal:
                    removedAmount.x = m_listItems[index].sizeDelta.x + m_additionalItemSpacing;
                    RectTransform rect = m_listItems[index];
                    m_listItems.RemoveAt(index);
                    Destroy(rect.gameObject);

                    // Shift up any items after it
                    for (int i = index; i < m_listItems.Count; ++i)
                    {
                        m_listItems[i].anchoredPosition -= removedAmount;
                    }

                    m_currentListLength -= removedAmount.x;
                    m_listContents.sizeDelta = new Vector2(m_currentListLength + m_padding, 0);
                    break;
                case ScrollDirection.Vertical:
                    removedAmount.y = m_listItems[index].sizeDelta.y + m_additionalItemSpacing;
                    RectTransform rect1 = m_listItems[index];
                    m_listItems.RemoveAt(index);
                    Destroy(rect1.gameObject);

                    // Shift up any items after it
                    for (int i = index; i < m_listItems.Count; ++i)
                    {
                        // Vertical positions are negative, so adding moves the items up.
                        m_listItems[i].anchoredPosition += removedAmount;
                    }

                    m_currentListLength -= removedAmount.y;
                    m_listContents.sizeDelta = new Vector2(0, m_currentListLength + m_padding);
                    break;

            }
        }
    }

    /// <summary>
    /// Finds the item by RectTransform reference and delegates to the index overload, which
    /// destroys it.
    /// </summary>
    public void RemoveItem(GameObject item)
    {
        RectTransform rect = item.GetComponent<RectTransform>();
        if (rect != null)
        {
            if (m_listItems.Contains(rect))
            {
                RemoveItem(m_listItems.IndexOf(rect));
            }
            else
            {
                Debug.LogError("Cannot find item in list for removal");
            }
        }
        else
        {
            Debug.LogError("Trying to remove none UI item to scroll list");
        }
    }

    /// <summary>
    /// With destroyItems false the items are only forgotten and their GameObjects stay under the
    /// content. Either way the content size and position are reset and the running length goes back
    /// to m_padding.
    /// </summary>
    public void ClearList(bool destroyItems = true)
    {
        if (destroyItems)
        {
            for (int i = m_listItems.Count - 1; i >= 0; --i)
            {
                Destroy(m_listItems[i].gameObject);
                m_listItems.RemoveAt(i);
            }
        }
        else
        {
            for (int i = m_listItems.Count - 1; i >= 0; --i)
            {
                m_listItems.RemoveAt(i);
            }
        }
        m_listContents.sizeDelta = new Vector2(0, 0);
        m_listContents.localScale = new Vector3(1, 1, 1);
        m_listContents.localPosition = new Vector3(0, 0, 0);
        m_listContents.anchoredPosition = new Vector2(0, 0);
        m_currentListLength = m_padding;
    }

    public int IndexOf(GameObject item)
    {
        return -1;
    }

    /// <summary>
    /// Throws for an index outside 0 to Count-1, as the List indexer does.
    /// </summary>
    public GameObject GetItem(int index)
    {
        return m_listItems[index].gameObject;
    }
}

/*
 * Places child objects on a circle around this transform's up axis and turns them in response to
 * mouse input. Each item stores an angle in degrees. AddItem lays the angles out with the focused
 * item at 0, RepositionItems turns angles into position, rotation, scale and visibility, and
 * Update changes angles under Swipe or Drag control and eases them toward a target with Tweener.
 * Each update rebuilds every angle from item 0's angle in steps of m_angleInc. With
 * m_forcedSpacing above zero, items beyond m_loopAngle wrap to the other side; otherwise they fill
 * the whole circle.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

public class CarouselList : MonoBehaviour
{
    /// <summary>
    /// m_currentAngle is measured in degrees from the front position and is normally kept within 0
    /// to 360.
    /// </summary>
    [Serializable]
    public class CarouselItem
    {
        public GameObject m_item;
        [HideInInspector]
        public float m_currentAngle;
        [HideInInspector]
        public bool mActive;
    }
    public enum CarouselControl { Drag, Press, Swipe };
    public CarouselControl m_controlMethod;

    /// <summary>
    /// Easing used by Tweener for swipe steps and for snapping after a drag.
    /// </summary>
    public Tweener.Type m_easing;
    public float m_radius = 10;					// Distance from rotation centre
    public float m_speed = 5;						// Scaling factor for all motion
    public bool m_fakePerspective;				// Scale objects to approximate perspective
    public float m_forcedSpacing;					// Angular spacing between items. Use 0 to evenly distribute objects around entire circle.
    /// <summary>
    /// With m_fakePerspective, scale falls linearly from maxScale at 0 degrees to minScale at 180
    /// degrees, and hardMinScale acts as a floor.
    /// </summary>
    public float maxScale = 50;
    public float minScale = 10;
    public float hardMinScale = 10;
    /// <summary>
    /// Items with an angle strictly between this value and 360 minus it are deactivated. At the
    /// default of 180 that range is empty, so no item is hidden.
    /// </summary>
    public float hideBeyondAngle = 180f;
    public bool m_swiped;
    /// <summary>
    /// In Drag mode, makes the carousel keep spinning after release, with the speed decaying each
    /// frame.
    /// </summary>
    public bool m_residualVelocity;
    /// <summary>
    /// Half the angular span of forced-spaced items. For example, 5 items at 30 degrees give
    /// ((4/2)+0.5)*30 = 75. An item further than 75 degrees from the front in either direction is
    /// shifted by 5*30 = 150 degrees.
    /// </summary>
    private float m_loopAngle;
    /// <summary>
    /// Time elapsed in the current tween, compared against the duration derived from the travel
    /// distance.
    /// </summary>
    private float tweenDur = 0;
    /// <summary>
    /// True while Update is easing item 0 from m_startAngle to m_targetAngle.
    /// </summary>
    private bool rotating = false;
    private float m_lastDist;
    /// <summary>
    /// A press longer than this many seconds is not treated as a swipe.
    /// </summary>
    private const float m_swipeWindow = 0.5f;
    private Vector3 m_mouseStartLoc;
    private Vector3 m_mouseDistance;
    private float m_pressStartTime;
    private float m_pressDuration;
    private float rotationDist = 0;
    private bool changedDir;
    // Drag, press related
    private float m_startAngle = 0, m_targetAngle = 0;
    /// <summary>
    /// In Swipe mode, true moves the target up by one step. It also selects which way item 0 wraps
    /// in the looping checks.
    /// </summary>
    private bool m_clockWise = true;						// Direction of rotation (drag)

    // Fires event when currently focused item is changed
    public Action FocusChanged;

    [SerializeField]
    private List<CarouselItem> m_listItems;                   // Items to arrange in circle
    public bool m_rotateItems;						// Items rotate with z-axis aligned to radial direction

    /// <summary>
    /// With forced spacing this is set only in Start, and AddItem does not change it. Items added
    /// before Start therefore get an increment of 0. Without forced spacing, AddItem sets it to 360
    /// divided by the item count.
    /// </summary>
    private float m_angleInc;						// Angle separating each item
    private int m_goalitemIndex = 0;
    /// <summary>
    /// Index of the item near angle 0. GetFocusedItem reads it, and AddItem keeps this item at 0
    /// when it relays the angles.
    /// </summary>
    private int m_currentItemIndex;
    private bool m_interactable = true;

    public void SetInteractable(bool state)
    {
        m_interactable = state;
    }

    #region avrg vel

    /// <summary>
    /// Ring buffer of the last three per-frame drag deltas, averaged on release to get the residual
    /// velocity.
    /// </summary>
    private float[] recentVelocity = new float[3];
    private int velocityIterator = 0;
    private float averageVelocity = 0f;

    #endregion


    void Awake()
    {
        // Discards any serialized entries, so only items passed to AddItem take part.
        m_listItems = new List<CarouselItem>();
    }

    // Use this for initialization
    void Start()
    {
        if (m_forcedSpacing > 0)
        {
            m_angleInc = m_forcedSpacing;
        }
    }

    /// <summary>
    /// Reparents the object, recomputes spacing and loop angle, then relays every angle so the
    /// focused item stays at 0 and the rest follow in index order.
    /// </summary>
    public void AddItem(GameObject newItem)
    {
        CarouselItem addedItem = new CarouselItem();
        newItem.transform.parent = transform;

        addedItem.m_item = newItem;

        m_listItems.Add(addedItem);

        if (m_forcedSpacing > 0)
        {
            m_loopAngle = (((((float)m_listItems.Count - 1) / 2f) + 0.5f) * m_forcedSpacing);
        }
        else
        {
            m_loopAngle = 0;    // No looping here. List needs to be indefinite
            // Without forced spacing, items spread evenly. For example, 4 items sit 90 degrees
            // apart.
            m_angleInc = 360f / (float)m_listItems.Count;
        }

        for (int i = 0; i < m_listItems.Count; i++)
        {
            // Rotates indices so the focused item maps to 0. With 4 items, focus 1 and a 90 degree
            // step: item 1 gets offset 4, wrapped to 0, so 0 degrees; item 2 gets 90; item 0 gets
            // offset 3, so 270.
            int iterationOffset = i + (m_listItems.Count - m_currentItemIndex);

            if (iterationOffset >= m_listItems.Count)
                iterationOffset -= m_listItems.Count;

            m_listItems[i].m_currentAngle = iterationOffset * m_angleInc;
        }

        // Walks backwards from the item before the focus through the other count-1 items. With
        // looping, any item past m_loopAngle is placed one step before its neighbour at the next
        // index, which has already been placed. For 5 items at 30 degrees with focus 0, the angles
        // 0, 30, 60, 90, 120 become 0, 30, 60, 300, 330.
        for (int i = m_currentItemIndex- 1; i > m_currentItemIndex - m_listItems.Count; i--)
        {
            int meOffset = i;

            if (meOffset < 0)
                meOffset += m_listItems.Count;

            if (m_loopAngle > 0 && m_listItems.Count > 2)
            {
                if (m_listItems[meOffset].m_currentAngle > m_loopAngle)
                {
                    int myLeft = meOffset + 1;

                    if (myLeft >= m_listItems.Count)
                        myLeft = 0;

                    m_listItems[meOffset].m_currentAngle = m_listItems[myLeft].m_currentAngle - m_angleInc;
                }
            }

            // Folds angles back into range, so 370 becomes 10 and -30 becomes 330.
            if (m_listItems[meOffset].m_currentAngle > 360)
                m_listItems[meOffset].m_currentAngle = m_listItems[meOffset].m_currentAngle % 360;
            else if (m_listItems[meOffset].m_currentAngle < 0f)
                m_listItems[meOffset].m_currentAngle = 360f - ((Mathf.Abs(m_listItems[meOffset].m_currentAngle)) % 360f);
        }

        RepositionItems();
    }

    private void RepositionItems()
    {
        // Arrange items

        Vector3 rotAxis = transform.rotation * new Vector3(0, 1, 0);           //Axis remains in Inspector UP
        // An item at 0 degrees sits m_radius along this direction. Larger angles turn it around
        // rotAxis.
        Vector3 objInitialUp = transform.rotation * new Vector3(0, 0, -1);      // Initially objects face forward. Find facing relative to player.
        rotAxis.Normalize();
        objInitialUp.Normalize();

        for (int i = 0; i < m_listItems.Count; i++)
        {
            Quaternion lookRot = Quaternion.AngleAxis(m_listItems[i].m_currentAngle, rotAxis);

            Vector3 anchorPoint = (lookRot * objInitialUp) * m_radius;          // See lookRotation help.

            if (m_listItems[i].m_currentAngle > hideBeyondAngle && m_listItems[i].m_currentAngle < (360f - hideBeyondAngle))
            {
                if (m_listItems[i].m_item.activeSelf)
                    m_listItems[i].m_item.SetActive(false);
            }
            else
            {
                if (!m_listItems[i].m_item.activeSelf)
                    m_listItems[i].m_item.SetActive(true);

                // Distance from the front maps 0 degrees to 1, 90 and 270 degrees to 0.5, and 180
                // degrees to 0. With the default scales that gives 50, 30 and 10.
                if (m_fakePerspective)
                {
                    float scale;
                    if (m_listItems[i].m_currentAngle > 180)
                        scale = (180f - (360f - m_listItems[i].m_currentAngle)) / 180f;
                    else
                        scale = (180f - m_listItems[i].m_currentAngle) / 180f;

                    scale = minScale + (scale * (maxScale - minScale));

                    if (scale < hardMinScale)
                        scale = hardMinScale;

                    // Scale can reach zero only when both minScale and hardMinScale allow it, and
                    // then the item is hidden.
                    if (scale <= 0)
                    {
                        if (m_listItems[i].m_item.activeSelf)
                            m_listItems[i].m_item.SetActive(false);
                    }
                    else if (!m_listItems[i].m_item.activeSelf)
                        m_listItems[i].m_item.SetActive(true);

                    m_listItems[i].m_item.transform.localScale = new Vector3(scale, scale, scale);

                    // Depth is dropped, so with fake perspective, nearness shows only through
                    // scale.
                    m_listItems[i].m_item.transform.localPosition = new Vector3(anchorPoint.x, anchorPoint.y, 0);  // Yep, Anchor uses local space...yep. Not sure of a workaround.
                }
                else
                    m_listItems[i].m_item.transform.localPosition = anchorPoint;

                // Rotated items face outward along their radius. Otherwise every item shares the
                // same facing.
                if (m_rotateItems)
                    m_listItems[i].m_item.transform.rotation = Quaternion.LookRotation(anchorPoint.normalized, rotAxis);

                else
                    m_listItems[i].m_item.transform.rotation = Quaternion.LookRotation(objInitialUp, rotAxis);
            }
        }
    }

    /// <summary>
    /// Input is read only when the carousel is interactable, has items, and UIManager input is not
    /// locked. The tween step below still runs while input is locked.
    /// </summary>
    void Update()
    {
        if (!m_interactable)
            return;

        if (m_listItems.Count <= 0)
        {
            return;
        }
        else
        {
            if (!UIManager.Instance.InputLocked())
            {
                switch (m_controlMethod)
                {
                    // A release within m_swipeWindow after moving more than 40 pixels, mostly
                    // horizontally (normalised x beyond 0.6 either way), counts as a swipe. Left
                    // sets m_clockWise false and right sets it true.
                    case CarouselControl.Swipe:
                        if (Input.GetMouseButtonDown(0))
                        {
                            m_pressStartTime = Time.time;
                            m_mouseStartLoc = Input.mousePosition;
                        }
                        if (Input.GetMouseButtonUp(0))
                        {
                            m_pressDuration = Time.time - m_pressStartTime;

                            if (m_pressDuration <= m_swipeWindow)
                            {
                                m_mouseDistance = Input.mousePosition - m_mouseStartLoc;
                                if (m_mouseDistance.normalized.x <= -0.6f && m_mouseDistance.x < -40)
                                {
                                    m_swiped = true;
                                    if (rotating && m_clockWise)
                                    {
                                        changedDir = true;              //If we rotation and change direction
                                    }

                                    m_clockWise = false;
                                }
                                else if (m_mouseDistance.normalized.x >= 0.6f && m_mouseDistance.x > 40)
                                {
                                    m_swiped = true;
                                    if (rotating && !m_clockWise)
                                        changedDir = true;

                                    m_clockWise = true;
                                }
                            }
                        }

                        // A swipe at rest starts a one-step tween from item 0's angle and returns,
                        // skipping this frame's tween step. During a tween it restarts timing from
                        // the current angle with the target moved one more step. For example, with
                        // a 72 degree step, item 0 at 40 and target 72, a second clockwise swipe
                        // gives a travel of 144 - 40 = 104.
                        if (m_swiped)
                        {
                            m_swiped = false;
                            tweenDur = 0;
                            m_startAngle = m_listItems[0].m_currentAngle;
                            if (!rotating)
                            {
                                if (m_clockWise)
                                    m_targetAngle = m_startAngle + m_angleInc;
                                else
                                    m_targetAngle = m_startAngle - m_angleInc;

                                rotating = true;
                                return;
                            }
                            else
                            {
                                if (m_clockWise)
                                    m_targetAngle += m_angleInc;
                                else
                                    m_targetAngle -= m_angleInc;
                            }
                        }
                        break;

                    // Pressing clears the velocity history and stops any running tween, so the
                    // drag takes over immediately.
                    case CarouselControl.Drag:

                        if (Input.GetMouseButtonDown(0))
                        {
                            recentVelocity[0] = 0;
                            recentVelocity[1] = 0;
                            recentVelocity[2] = 0;
                            velocityIterator = 0;
                            averageVelocity = 0;

                            rotating = false;
                            m_pressStartTime = Time.time;
                            m_mouseStartLoc = Input.mousePosition;
                        }
                        else if (Input.GetMouseButton(0))
                        {
                            // Mouse x movement in pixels since last frame becomes an angle change
                            // of m_speed * pixels * deltaTime, subtracted from item 0's angle. At
                            // speed 5, 10 pixels in 0.02 seconds moves 1 degree.
                            float rotationDist = Input.mousePosition.x - m_mouseStartLoc.x;
                            m_mouseStartLoc = Input.mousePosition;
                            m_startAngle = m_listItems[0].m_currentAngle;
                            recentVelocity[velocityIterator] = m_speed * rotationDist * Time.deltaTime;
                            float currentAngle = m_startAngle - recentVelocity[velocityIterator];

                            velocityIterator++;
                            if (velocityIterator >= 3)
                                velocityIterator = 0;

                            // Rebuilds every angle from item 0's new angle, step by step. Angles
                            // that land in the gap between m_loopAngle and 360 minus it move by a
                            // full set (count * step). For example, with 5 items at 30 degrees,
                            // 100 becomes Repeat(100 - 150, 360) = 310.
                            for (int i = 0; i < m_listItems.Count; i++)
                            {
                                if (currentAngle > 360)
                                    currentAngle = currentAngle % 360;
                                else if (currentAngle < 0f)
                                    currentAngle = 360f - ((Mathf.Abs(currentAngle)) % 360f);

                                if (m_loopAngle > 0 && m_listItems.Count > 2)
                                {
                                    if (currentAngle > m_loopAngle && currentAngle < (360f - m_loopAngle))
                                    {
                                        if (m_clockWise || i > 0)
                                        {
                                            currentAngle = Mathf.Repeat(currentAngle - ((float)m_listItems.Count * m_angleInc), 360);
                                        }
                                        else
                                        {
                                            currentAngle = Mathf.Repeat(currentAngle + ((float)m_listItems.Count * m_angleInc), 360);
                                        }
                                    }
                                }

                                m_listItems[i].m_currentAngle = currentAngle;
                                currentAngle += m_angleInc;

                                // An item within 0.45 of a step from 0 becomes the focus; with a
                                // 30 degree step that is 13.5 degrees. FocusChanged fires every
                                // time this test passes, not only when the index changes.
                                if (m_listItems[i].m_currentAngle < (m_angleInc * 0.45f) || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
                                {
                                    m_currentItemIndex = i; //Yep. This means focus item is changed when near so "swipe" I mean spin slowly to it
                                    if (FocusChanged != null)
                                        FocusChanged();
                                }
                            }

                            RepositionItems();
                        }
                        else if (Input.GetMouseButtonUp(0))
                        {
                            tweenDur = 0;
                            m_startAngle = m_listItems[0].m_currentAngle;
                            if (m_residualVelocity)
                            {
                                // A positive average means the last motion lowered item 0's angle,
                                // so m_clockWise is set true. Only a zero average snaps at once;
                                // otherwise the coasting branch takes over in later frames.
                                averageVelocity = (recentVelocity[0] + recentVelocity[1] + recentVelocity[2]) / 3f;
                                if (averageVelocity > 0)
                                    m_clockWise = true;
                                else
                                    m_clockWise = false;

                                averageVelocity = Mathf.Abs(averageVelocity);
                                Debugger.Print("Residual Velocity: " + averageVelocity);
                                if (averageVelocity <= 0)
                                {
                                    tweenDur = 0;
                                    m_startAngle = m_listItems[0].m_currentAngle;
                                    m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;
                                    if (m_targetAngle < m_startAngle)
                                        m_clockWise = true;
                                    else
                                        m_clockWise = false;

                                    averageVelocity = 0;

                                    rotating = true;
                                }
                            }
                            else
                            {
                                rotating = true;

                                m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;
                                if (m_targetAngle < m_startAngle)
                                    m_clockWise = true;
                                else
                                    m_clockWise = false;
                            }
                        }
                        else if (m_residualVelocity && averageVelocity > 0f)
                        {
                            m_startAngle = m_listItems[0].m_currentAngle;

                            float currentAngle = m_startAngle;
                            if (!m_clockWise)
                            {

                                currentAngle += averageVelocity;
                            }
                            else
                            {
                                currentAngle -= averageVelocity;
                            }

                            for (int i = 0; i < m_listItems.Count; i++)
                            {
                                if (currentAngle > 360)
                                    currentAngle = currentAngle % 360;
                                else if (currentAngle < 0f)
                                    currentAngle = 360f - ((Mathf.Abs(currentAngle)) % 360f);

                                m_listItems[i].m_currentAngle = currentAngle;
                                currentAngle += m_angleInc;

                                if (m_listItems[i].m_currentAngle < (m_angleInc * 0.45f) || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
                                {
                                    m_currentItemIndex = i; //Yep. This means focus item is changed when near so "swipe" I mean spin slowly to it
                                    if (FocusChanged != null)
                                        FocusChanged();
                                }
                            }
                            RepositionItems();
                            averageVelocity *= 0.95f;
                            if (averageVelocity < 1)
                            {
                                tweenDur = 0;
                                m_startAngle = m_listItems[0].m_currentAngle;
                                m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;
                                if (m_targetAngle < m_startAngle)
                                    m_clockWise = true;
                                else
                                    m_clockWise = false;

                                averageVelocity = 0;

                                rotating = true;
                            }

                        }

                        break;

                    case CarouselControl.Press:

                        break;
                }
            }

            // The tween lasts |travel| / m_speed seconds, so 30 degrees at the default speed of 5
            // takes 6 seconds. A zero travel ends on the first frame and lands exactly on the
            // target.
            if (rotating)
            {
                float travelAngle = m_targetAngle - m_startAngle;

                if (travelAngle >= 360)
                    travelAngle = travelAngle % 360;
                float tweenTime = Mathf.Abs(travelAngle) / m_speed;

                tweenDur += Time.deltaTime;
                float currentAngle = 0f;

                // Once the elapsed time passes the duration, the angle is set exactly to the
                // target and rotation stops.
                if (tweenDur > tweenTime)
                {
                    tweenDur = tweenTime;
                    rotating = false;
                    currentAngle = m_targetAngle;
                }
                else
                {
                    currentAngle = Tweener.Tween(m_easing, tweenDur, m_startAngle, travelAngle, tweenTime);
                }

                // Uses the same rebuild, wrap and focus test as dragging.
                for (int i = 0; i < m_listItems.Count; i++)
                {
                    if (currentAngle > 360)
                        currentAngle = currentAngle % 360;
                    else if (currentAngle < 0)
                        currentAngle = 360f - ((Mathf.Abs(currentAngle)) % 360f);

                    if (m_loopAngle > 0 && m_listItems.Count > 2)
                    {
                        if (currentAngle > m_loopAngle && currentAngle < (360 - m_loopAngle))
                        {
                            if (m_clockWise || i > 0)
                            {
                                currentAngle = Mathf.Repeat(currentAngle - ((float)m_listItems.Count * m_angleInc), 360);
                            }
                            else
                            {
                                currentAngle = Mathf.Repeat(currentAngle + ((float)m_listItems.Count * m_angleInc), 360);
                            }
                        }
                    }

                    m_listItems[i].m_currentAngle = currentAngle;
                    currentAngle += m_angleInc;

                    if (m_listItems[i].m_currentAngle < (m_angleInc * 0.45f) || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
                    {
                        m_currentItemIndex = i; //Yep. This means focus item is changed when near so "swipe" I mean spin slowly to it
                        if (FocusChanged != null)
                            FocusChanged();
                    }
                }

                RepositionItems();
            }
        }
    }

    public int GetItemCount()
    {
        return m_listItems.Count;
    }

    /// <summary>
    /// Indexes in insertion order. An out-of-range index throws ArgumentOutOfRangeException.
    /// </summary>
    public GameObject GetItem(int index)
    {
        return m_listItems[index].m_item;
    }

    /// <summary>
    /// Throws on an empty list, since index 0 does not exist.
    /// </summary>
    public GameObject GetFocusedItem()
    {
        return m_listItems[m_currentItemIndex].m_item;
    }
}

/*
 * Keeps one shared, static queue of pending ticker-tape pop-up messages, each tied to a staff
 * member, player or club, and hands them one at a time to the ticker-tape pop-up. The NewMessage
 * overloads queue entries and try to show them at once. AdvanceDay counts down delayed entries and
 * halts the day advance once any entry is due. ShowNextMessage defers to the calendar and to
 * newspaper headlines before it takes the first due entry and removes it from the queue. Save and
 * Load move the whole queue to and from a JSON data file, and HardReset clears the queue and the
 * cached panels.
 */
using System.Collections.Generic;

public static class TickerTapeList
{
    /// <summary>
    /// Queue order matters: GetNextEntry returns the lowest-index entry whose delay is zero or
    /// less, so the front of this list is shown first.
    /// </summary>
    private static List<TickerTapeEntry> tickerMessages = new System.Collections.Generic.List<TickerTapeEntry>();

    /// <summary>
    /// Cached pop-up, fetched lazily; it may still be null after Initialise, so NewMessageGeneric
    /// and ShowNextMessage fetch it again when needed.
    /// </summary>
    private static TickerTapePopUp popUp = null;

    private static bool initialised = false;

    /// <summary>
    /// Cached "Headlines" panel, looked up by name the first time a pending headline has to be
    /// brought in.
    /// </summary>
    private static BasePanel newsPanel = null;

    /// <summary>
    /// Clears queued messages and drops both cached panels, and resets the initialised flag so the
    /// next Initialise fetches a fresh pop-up.
    /// </summary>
    public static void HardReset()
    {
        if (TickerTapeList.tickerMessages != null)
        {
            TickerTapeList.tickerMessages.Clear();
        }
        TickerTapeList.popUp = null;
        TickerTapeList.initialised = false;
        TickerTapeList.newsPanel = null;
    }

    public static void Initialise()
    {
        // Initialise runs its lookup only once until HardReset clears the flag.
        if (TickerTapeList.initialised)
        {
            return;
        }
        TickerTapeList.popUp = PanelManager.Instance.GetTickerTapePopUp();
        TickerTapeList.initialised = true;
    }

    /// <summary>
    /// New message.
    /// </summary>
    /// <param name="staff">Staff.</param>
    /// <param name="panelType">Panel type.</param>
    public static void NewMessage(Staff staff, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3)
    {
        if (!TickerTapeList.initialised)
        {
            TickerTapeList.Initialise();
        }
        TickerTapeEntry tickerTapeEntry = new TickerTapeEntry();
        tickerTapeEntry.staff = staff;
        tickerTapeEntry.player = null;
        tickerTapeEntry.club = null;
        tickerTapeEntry.panelType = panelType;
        tickerTapeEntry.backBtnText = backBtnText;
        tickerTapeEntry.advanceBtnText = advanceBtnText;
        tickerTapeEntry.delay = delay;
        tickerTapeEntry.param1 = param1;
        tickerTapeEntry.param2 = param2;
        tickerTapeEntry.param3 = param3;
        // A delay of -1 jumps the queue: with [A(delay 0), B(delay 3)] queued, adding C with -1
        // gives [C, A, B], so C is shown next. Any other delay goes to the back.
        if (delay == -1)
        {
            TickerTapeList.tickerMessages.Insert(0, tickerTapeEntry);
        }
        else
        {
            TickerTapeList.tickerMessages.Add(tickerTapeEntry);
        }
        // Both -1 and 0 count as due, so NewMessageGeneric may show the message right away.
        TickerTapeList.NewMessageGeneric(delay);
    }

    /// <summary>
    /// New message.
    /// </summary>
    /// <param name="player">Player.</param>
    /// <param name="panelType">Panel type.</param>
    public static void NewMessage(Player player, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3)
    {
        if (!TickerTapeList.initialised)
        {
            TickerTapeList.Initialise();
        }
        TickerTapeEntry tickerTapeEntry = new TickerTapeEntry();
        tickerTapeEntry.staff = null;
        tickerTapeEntry.player = player;
        tickerTapeEntry.club = null;
        tickerTapeEntry.panelType = panelType;
        tickerTapeEntry.backBtnText = backBtnText;
        tickerTapeEntry.advanceBtnText = advanceBtnText;
        tickerTapeEntry.delay = delay;
        tickerTapeEntry.param1 = param1;
        tickerTapeEntry.param2 = param2;
        tickerTapeEntry.param3 = param3;
        // Same ordering rule as the staff overload: -1 puts the entry at the front.
        if (delay == -1)
        {
            TickerTapeList.tickerMessages.Insert(0, tickerTapeEntry);
        }
        else
        {
            TickerTapeList.tickerMessages.Add(tickerTapeEntry);
        }
        TickerTapeList.NewMessageGeneric(delay);
    }

    /// <summary>
    /// New message.
    /// </summary>
    /// <param name="club">Club.</param>
    /// <param name="panelType">Panel type.</param>
    public static void NewMessage(Club club, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay, int param1, int param2, int param3)
    {
        if (!TickerTapeList.initialised)
        {
            TickerTapeList.Initialise();
        }
        TickerTapeEntry tickerTapeEntry = new TickerTapeEntry();
        tickerTapeEntry.staff = null;
        tickerTapeEntry.player = null;
        tickerTapeEntry.club = club;
        tickerTapeEntry.panelType = panelType;
        tickerTapeEntry.backBtnText = backBtnText;
        tickerTapeEntry.advanceBtnText = advanceBtnText;
        tickerTapeEntry.delay = delay;
        tickerTapeEntry.param1 = param1;
        tickerTapeEntry.param2 = param2;
        tickerTapeEntry.param3 = param3;
        // Same ordering rule as the other overloads: -1 puts the entry at the front.
        if (delay == -1)
        {
            TickerTapeList.tickerMessages.Insert(0, tickerTapeEntry);
        }
        else
        {
            TickerTapeList.tickerMessages.Add(tickerTapeEntry);
        }
        TickerTapeList.NewMessageGeneric(delay);
    }

    /// <summary>
    /// A delayed entry (delay above zero) stays queued until AdvanceDay counts it down. A due entry
    /// is shown now only if the pop-up exists and is not active. Otherwise it waits for a later
    /// ShowNextMessage call.
    /// </summary>
    private static void NewMessageGeneric(int delay)
    {
        if (TickerTapeList.popUp == null)
        {
            TickerTapeList.popUp = PanelManager.Instance.GetTickerTapePopUp();
        }
        if (delay <= 0 && TickerTapeList.popUp != null && !TickerTapeList.popUp.IsActive())
        {
            TickerTapeList.ShowNextMessage();
        }
    }

    public static void RemoveEntriesFromStaff(Staff oldStaff)
    {
        // Walks backwards so removing an entry does not shift the indices still to be visited.
        // Matching is by reference, not by value.
        for (int i = TickerTapeList.tickerMessages.Count - 1; i >= 0; i--)
        {
            if (TickerTapeList.tickerMessages[i].staff != null && object.ReferenceEquals(TickerTapeList.tickerMessages[i].staff, oldStaff))
            {
                TickerTapeList.tickerMessages.Remove(TickerTapeList.tickerMessages[i]);
            }
        }
    }

    public static void RemoveEntriesFromPlayer(Player oldPlayer)
    {
        for (int i = TickerTapeList.tickerMessages.Count - 1; i >= 0; i--)
        {
            if (TickerTapeList.tickerMessages[i].player != null && object.ReferenceEquals(TickerTapeList.tickerMessages[i].player, oldPlayer))
            {
                TickerTapeList.tickerMessages.Remove(TickerTapeList.tickerMessages[i]);
            }
        }
    }

    /// <summary>
    /// A filter of -1 acts as a wildcard. For example, RemoveEntriesOfType(t, 5) removes every
    /// entry of type t whose param1 is 5, whatever its param2 and param3.
    /// </summary>
    public static void RemoveEntriesOfType(TickerTapeEntry.TickerTapePanelType msgType, int param1 = -1, int param2 = -1, int param3 = -1)
    {
        for (int i = TickerTapeList.tickerMessages.Count - 1; i >= 0; i--)
        {
            if (TickerTapeList.tickerMessages[i].panelType == msgType)
            {
                if (param1 == -1 || param1 == TickerTapeList.tickerMessages[i].param1)
                {
                    if (param2 == -1 || param2 == TickerTapeList.tickerMessages[i].param2)
                    {
                        if (param3 == -1 || param3 == TickerTapeList.tickerMessages[i].param3)
                        {
                            TickerTapeList.tickerMessages.Remove(TickerTapeList.tickerMessages[i]);
                        }
                    }
                }
            }
        }
    }

    public static void RemoveEntry(TickerTapeEntry entry)
    {
        TickerTapeList.tickerMessages.Remove(entry);
    }

    /// <summary>
    /// Shows the next message.
    /// </summary>
    public static void ShowNextMessage()
    {
        if (!TickerTapeList.initialised)
        {
            TickerTapeList.Initialise();
        }
        // No message is shown while the calendar display is active.
        if (CalendarDisplay._isActive)
        {
            return;
        }
        // A pending newspaper headline takes priority: its panel is brought in first.
        if (Newspaper.IsPendingNewsPaperHeadline() && !Newspaper.showingHeadline)
        {
            if (TickerTapeList.newsPanel == null)
            {
                TickerTapeList.newsPanel = PanelManager.Instance.GetPanelByName("Headlines");
            }
            if (TickerTapeList.newsPanel != null)
            {
                TickerTapeList.newsPanel.BringIn();
            }
        }
        // While a headline is showing, no ticker message is shown.
        if (Newspaper.showingHeadline)
        {
            return;
        }
        TickerTapeEntry nextEntry = TickerTapeList.GetNextEntry();
        if (nextEntry != null)
        {
            if (TickerTapeList.popUp == null)
            {
                TickerTapeList.popUp = PanelManager.Instance.GetTickerTapePopUp();
            }
            if (TickerTapeList.popUp != null && !TickerTapeList.popUp.IsShowingMsg())
            {
                // The entry leaves the queue whether or not it was shown.
                bool shown = TickerTapeList.popUp.ShowMessage(nextEntry);
                TickerTapeList.RemoveEntry(nextEntry);
                // Recursion ends because each pass removes one entry. If an entry could not be
                // shown, the next due one is tried at once.
                if (!shown && TickerTapeList.GetNextEntry() != null)
                {
                    TickerTapeList.ShowNextMessage();
                }
            }
        }
    }

    public static TickerTapeEntry GetNextEntry()
    {
        if (TickerTapeList.tickerMessages == null || TickerTapeList.tickerMessages.Count == 0)
        {
            return null;
        }
        // Purges due entries whose text TickerTapeEntry.GetMessage returns as null, so they are
        // never returned. The reverse walk keeps indices valid while removing.
        for (int i = TickerTapeList.tickerMessages.Count - 1; i >= 0; i--)
        {
            if (TickerTapeList.tickerMessages[i].delay <= 0)
            {
                string message = TickerTapeEntry.GetMessage(TickerTapeList.tickerMessages[i]);
                if (message == null)
                {
                    TickerTapeList.RemoveEntry(TickerTapeList.tickerMessages[i]);
                }
            }
        }
        TickerTapeEntry result = null;
        // Returns the first due entry in list order, or null when none is due.
        for (int j = 0; j < TickerTapeList.tickerMessages.Count; j++)
        {
            if (TickerTapeList.tickerMessages[j] != null && TickerTapeList.tickerMessages[j].delay <= 0)
            {
                result = TickerTapeList.tickerMessages[j];
                return result;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts entries whose delay is zero or less. Unlike GetNextEntry, it does not purge entries
    /// without text, so the count can include entries that will never be shown.
    /// </summary>
    public static int GetAvailableEntries()
    {
        int count = 0;
        if (TickerTapeList.tickerMessages == null || TickerTapeList.tickerMessages.Count == 0)
        {
            return count;
        }
        for (int i = 0; i < TickerTapeList.tickerMessages.Count; i++)
        {
            if (TickerTapeList.tickerMessages[i].delay <= 0)
            {
                count++;
            }
        }
        return count;
    }

    public static void ClearAllMessages()
    {
        TickerTapeList.tickerMessages.Clear();
    }

    /// <summary>
    /// Advances the newspaper first, then ages the ticker entries.
    /// </summary>
    public static void AdvanceDay()
    {
        Newspaper.AdvanceDay();
        if (TickerTapeList.tickerMessages != null)
        {
            for (int i = 0; i < TickerTapeList.tickerMessages.Count; i++)
            {
                // Only positive delays count down. An entry with delay 2 reaches 1 after one day
                // and 0 after the next, and that day halts the advance.
                if (TickerTapeList.tickerMessages[i].delay > 0)
                {
                    TickerTapeList.tickerMessages[i].delay--;
                }
                // This also applies to entries that were already due, so any unshown due message
                // halts each day advance.
                if (TickerTapeList.tickerMessages[i].delay <= 0)
                {
                    GameManager.Instance.HaltAdvance();
                }
            }
        }
        if (Newspaper.IsPendingNewsPaperHeadline())
        {
            GameManager.Instance.HaltAdvance();
        }
    }

    /// <summary>
    /// A queued StaffTrainingComplete entry for this staff member (matched by reference) means
    /// their training is still in progress.
    /// </summary>
    public static bool IsStaffTrainingInProgress(Staff staff)
    {
        if (TickerTapeList.tickerMessages != null)
        {
            for (int i = 0; i < TickerTapeList.tickerMessages.Count; i++)
            {
                if (TickerTapeList.tickerMessages[i].panelType == TickerTapeEntry.TickerTapePanelType.StaffTrainingComplete && object.ReferenceEquals(TickerTapeList.tickerMessages[i].staff, staff))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static void Save()
    {
        if (TickerTapeList.tickerMessages != null)
        {
            // Serialises a separate list holding the same entries, not the live queue itself.
            List<TickerTapeEntry> list = new System.Collections.Generic.List<TickerTapeEntry>();
            list.AddRange(TickerTapeList.tickerMessages);
            Newtonsoft.Json.JsonSerializerSettings jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings();
            // All embeds .NET type names in the JSON. Reference loops are skipped, and null and
            // default-valued fields are left out of the text.
            jsonSerializerSettings.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All;
            jsonSerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
            jsonSerializerSettings.DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore;
            jsonSerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            string contents = Newtonsoft.Json.JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.None, jsonSerializerSettings);
            // The write result is not checked.
            DataManager.Instance.WriteDataFile("TickerMessage.txt", contents, delegate(bool success)
            {
            });
        }
    }

    public static void Load()
    {
        // If the file exists, its contents replace the whole queue. If it is missing, the current
        // queue is kept.
        DataManager.Instance.FileExists("TickerMessage.txt", delegate(bool exists)
        {
            if (exists)
            {
                List<TickerTapeEntry> list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TickerTapeEntry>>(DataManager.Instance.ReadTextFile("TickerMessage.txt"));
                TickerTapeList.tickerMessages = list;
            }
        });
    }
}

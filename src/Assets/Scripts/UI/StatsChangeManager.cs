/*
 * Provides one scene-wide StatsChangeManager through a lazily found Instance, and stores lists of
 * StatChange in a JSON file under the streaming assets folder. SaveStatChanges serializes a list
 * with full type names and overwrites the file, logging an error instead of throwing on failure.
 * The static GetAllStatChanges reads the same file back and hands the list straight to the
 * caller's callback, so it needs no instance but needs a saved file. QueryStatChange answers every
 * query with the stay colour.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;

public class StatsChangeManager : MonoBehaviour
{

    #region Singleton
    private static StatsChangeManager _instance;
    public static StatsChangeManager Instance
    {
        get
        {
            // The first read searches the loaded scene objects and later reads reuse the cached
            // reference. A null result is cached as null, so the next read searches again.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(StatsChangeManager)) as StatsChangeManager;
            }
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }
    #endregion Singleton

    [SerializeField]
    private Color _increaseColor;
    [SerializeField]
    private Color _stayColor;
    [SerializeField]
    private Color _decreaseColor;

    void Start()
    {
        List<Stat> statsList = new List<Stat>();

        statsList.Add(new Stat("userexperience", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("usermanagerialrating", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("managermorale", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("managertactics", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("managerloyalty", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("manageroverallrating", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("managermanmanagement", DataType.User, ChangeFrequency.Monthly));
        statsList.Add(new Stat("managermotivation", DataType.User, ChangeFrequency.Monthly));
    }

    /// <summary>
    /// Returns the colour used to display the change of a stat
    /// </summary>
    public Color QueryStatChange(string statId, string recordId)
    {
        return _stayColor;
    }

    /// <summary>
    /// Saves the stat changes in a json file
    /// </summary>
    public void SaveStatChanges(List<StatChange> statChanges)
    {
        try
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // TypeNameHandling.All writes $type metadata into the JSON for the list and for each
            // object in it.
            settings.TypeNameHandling = TypeNameHandling.All;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            string site = JsonConvert.SerializeObject(statChanges, Formatting.None, settings);
            StreamWriter writer = new StreamWriter(Application.streamingAssetsPath + "/StatChange.txt");
            writer.Write(site);
            writer.Close();
        }
        catch (Exception)
        {
            Debug.LogError("An error occurred saving the stat change");
        }
    }

    /// <summary>
    /// Springboard to retrieve all the current stat changes and use them where needed
    /// </summary>
    public static void GetAllStatChanges(Action<List<StatChange>> callback)
    {
        // ReadAllText throws if the file does not exist yet; nothing here catches that, so the
        // callback is then not called.
        List<StatChange> staffObjects = JsonConvert.DeserializeObject<List<StatChange>>(File.ReadAllText(Application.streamingAssetsPath + "/StatChange.txt"));
        callback(staffObjects);
    }
}

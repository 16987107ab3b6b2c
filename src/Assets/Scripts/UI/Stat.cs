/*
 * Holds a stat's id, its DataType and its ChangeFrequency, all given to the constructor and
 * settable afterwards.
 */
using UnityEngine;

public class Stat
{
    public Stat(string statId, DataType dataType, ChangeFrequency changeFrequency)
    {
        StatId = statId;
        DataType = dataType;
        ChangeFrequency = changeFrequency;
    }

    public string StatId { get; set; }
    public DataType DataType { get; set; }
    public ChangeFrequency ChangeFrequency { get; set; }

}

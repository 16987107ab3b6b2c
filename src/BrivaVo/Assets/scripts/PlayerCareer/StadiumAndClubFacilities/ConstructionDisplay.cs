using UnityEngine;
using UnityEngine.UI;
using System;

// Wrapper class for display UI elements to aid in setup of component
[Serializable]
public class ConstructionDisplay
{
    /// <summary>
    /// This root is switched on and off as one unit to swap between the construction view and the
    /// regular view.
    /// </summary>
    public GameObject gameObject;
    public Slider progressBar;
    public Text remainingDuration;
    public Text percentComplete;
    public Button expediteButton;
}

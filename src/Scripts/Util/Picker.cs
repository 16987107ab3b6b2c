/*
 * Scroll-list subclass holding a serialized selected index and an inspector-assigned highlight
 * Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Picker : ManagedScrollList {

    [SerializeField]
    private int _selectedIndex = default(int);
    [SerializeField]
    private Image _selectionHighlight; //can be assigned in inspect
    
    public void OnSelect()
    {

    }

}

using UnityEngine;
using UnityEngine.UI;

public class PickerItem_Text : ManagedScrollItem {

    [SerializeField]
    private RectTransform _rect;

    //this should usually remain as a Text component
    [SerializeField]
    private Text _textField; //assign in inspect

    public override RectTransform GetRect(){
        return _rect;
    }

    public override void UpdateData<T>(T data)
    {
        // Null data leaves the previous text unchanged. Any other value is shown through ToString.
        if(data != null)
        {
            _textField.text = data.ToString();
        }
    }

    public override void Destroy()
    {
        GameObject.Destroy(this.gameObject);
    }

}

/*
 * Drives a UI button for one coin purchase chosen by _purchaseID. In Awake it fetches the purchase
 * data once, fills whichever text fields are assigned, and wires the Button's click to
 * StoreManager.MakeCurrencyPurchase with that cached data.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class PurchaseButton : MonoBehaviour
{
    public StoreManager.PurchaseID _purchaseID;
    public Text _nameText;
    public Text _descriptionText;
    public Text _priceText;

    /// <summary>
    /// Cached once in Awake, so _purchaseID must be set before then, and text or price changes made
    /// later are not shown.
    /// </summary>
    private StoreManager.CurrencyPurchase purchaseData;

    private void Awake()
    {
        purchaseData = StoreManager.GetPurchaseData(_purchaseID);

        if (_nameText != null){
            _nameText.text = purchaseData._name;
        }

        if (_descriptionText != null){
            _descriptionText.text = purchaseData._description;
        }

        if (_priceText != null){
            _priceText.text = purchaseData.GetPrice().ToString();
        }

        Button b = GetComponent<Button>();
        // The click handler is added only when a Button sits on the same GameObject.
        if (b){
            b.onClick.AddListener(PurchaseProduct);
        }
    }

    public void PurchaseProduct(){
        User user = DataManager.Instance.CurrentUser;
        bool success = StoreManager.MakeCurrencyPurchase(purchaseData);
        // A false result can also mean the id has no case in MakeCurrencyPurchase or the fanbase
        // cap was hit, yet it is always logged as "Can't afford".
        if (!success){
            Debug.Log("Can't afford");
        }
    }
}

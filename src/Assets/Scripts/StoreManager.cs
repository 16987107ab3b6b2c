/*
 * Runs two kinds of store. Real-money purchases go through Unity Purchasing: products are
 * registered from the default ProductCatalog in Awake, and the store reports back through the
 * IStoreListener callbacks. Those callbacks credit coins or raise the level of DataManager's
 * current user, and pass the result back to the IAPButton that started the purchase. Coin
 * purchases are in-game items keyed by PurchaseID. GetPurchaseData builds their localized display
 * data and GetBasePrice gives their price. MakeCurrencyPurchase and the Purchase* helpers call
 * User.SpendCoins and apply the item's effect only when that call returns true.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;

public class StoreManager : MonoBehaviour, IStoreListener {

    /// <summary>
    /// Set by the first StoreManager to run Awake; any later copy destroys its own GameObject, so
    /// this keeps pointing at the first one.
    /// </summary>
    private static StoreManager instance;
    /// <summary>
    /// Loaded in Awake and read by HasProductInCatalog, GetCatalogItem, GetProduct and
    /// RestorePurchases, so those methods need Awake to have run on this instance.
    /// </summary>
    private ProductCatalog catalog;

    //unity iap
    protected IStoreController controller;
    /// <summary>
    /// Like controller, this stays null until Unity Purchasing calls OnInitialized, and both
    /// properties below return it as is.
    /// </summary>
    protected IExtensionProvider extensions;
    /// <summary>
    /// The button that started the real-money purchase in progress. InitiatePurchase overwrites it,
    /// and ProcessPurchase or OnPurchaseFailed clear it after forwarding the result, so only one
    /// origin is tracked at a time.
    /// </summary>
    private IAPButton purchaseOrigin;

    //currency purchases
    private static Dictionary<string, int> afs;
    /// <summary>
    /// Keys for coin purchases. Both GetPurchaseData and GetBasePrice switch on these values, so a
    /// new member needs a case in each; otherwise it falls to GetBasePrice's default price of 0 and
    /// gets no text.
    /// </summary>
    public enum PurchaseID
    {
        PlayerRehab = 0,
        BoostReputation = 1,
        FitnessCamp = 2,
        MoraleCamp = 3,
        LuxuryRetreat = 4,
        SquadRehabilitation = 5,
        TrainStaff = 6,
        MoraleBoost = 7,
        PotentialReport = 8,
        SpeedUpScout = 9,
        PRCampaign = 10,
        BillionaireInvestment = 11,
        LocalInvestment = 12,
        GlobalInvestment = 13,
        SupportersInvestment = 14,
        CelebrityInvestment = 15,
        FanbaseIncrease = 16,
        StadiumUpgrade = 17,
        StadiumExpedite = 18,
        ConstructionExpedite = 19,
        PlayerTraining = 20,
        ManagerAwayTrip = 21

    }

    /// <summary>
    /// Display text plus price for one coin purchase. As a struct it is copied on assignment, so
    /// SetPrice on a copy leaves the caller's value unchanged.
    /// </summary>
    public struct CurrencyPurchase
    {
        public PurchaseID _type;
        public string _name;
        public string _description;
        public string _info;
        private int _basePrice;

        public CurrencyPurchase(PurchaseID type, string name, string description, string info, int price){
            _type = type;
            _name = name;
            _description = description;
            _info = info;
            _basePrice = price;
        }

        public void SetPrice(int price){
            _basePrice = price;
        }

        public int GetPrice(){
            return ((_basePrice));
        }

        public bool IsAvailable(){
            return true;
        }
    }

    /// <summary>
    /// IAPButtons registered through AddButton and RemoveButton; OnInitialized calls UpdateText on
    /// each so their text refreshes once store products exist.
    /// </summary>
    private List<IAPButton> activeButtons = new List<IAPButton>();

    private void Awake()
    {
        // The first instance keeps itself across scene loads; later ones remove themselves.
        if (instance == null){
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }else{
            Destroy(this.gameObject);
            // Returning here keeps a duplicate from loading the catalog and initializing
            // purchasing a second time.
            return;
        }

        // load the product catalog file
        this.catalog = ProductCatalog.LoadDefaultCatalog();

        StandardPurchasingModule module = StandardPurchasingModule.Instance();
        // Only matters when Unity's fake store is in use; StandardUser picks that store's simple
        // purchase dialog.
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
        var builder = ConfigurationBuilder.Instance(module);

        //create all the products for unity from the Product Catalog
        foreach (var product in this.catalog.allProducts){
            // Products with store-specific IDs register an IDs map from each store ID to its store
            // name; the rest register under the catalog id alone.
            if (product.allStoreIDs.Count > 0){
                var ids = new IDs();
                foreach (var storeID in product.allStoreIDs){
                    ids.Add(storeID.id, storeID.store);
                }

                builder.AddProduct(product.id, product.type, ids);
            }else{
                builder.AddProduct(product.id, product.type);
            }
        }

        // Initialization is asynchronous: controller stays null until OnInitialized runs, and a
        // failure only reaches OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

    }

    //Instance getter
    public static StoreManager Instance {
        get {
            return instance;
        }
    }

    //shared so other scripts can use the connection that this script has made
    public IStoreController StoreController {
        get {
            return controller; 
        }
    }

    //shared so other scripts can use the connection that this script has made
    public IExtensionProvider ExtensionProvider {
        get {
            return extensions; 
        }
    }

    /// <summary>
    /// Linear search of the loaded catalog by exact, case-sensitive id.
    /// </summary>
    public bool HasProductInCatalog(string productID){
        foreach (var product in this.catalog.allProducts){
            if (product.id == productID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// With a controller, this returns the store's product for the id. Without one, it repeats
    /// Awake's catalog registration, calls UnityPurchasing.Initialize again and returns null, so
    /// callers get null until OnInitialized has run.
    /// </summary>
    public Product GetProduct(string productID)
    {
        if (controller != null){
            return controller.products.WithID(productID);
        }
        else{
            StandardPurchasingModule module = StandardPurchasingModule.Instance();
            module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
            var builder = ConfigurationBuilder.Instance(module);

            //create all the products for unity from the Product Catalog
            foreach (var product in this.catalog.allProducts){
                if (product.allStoreIDs.Count > 0){
                    var ids = new IDs();
                    foreach (var storeID in product.allStoreIDs){
                        ids.Add(storeID.id, storeID.store);
                    }

                    builder.AddProduct(product.id, product.type, ids);
                }else{
                    builder.AddProduct(product.id, product.type);
                }
            }

            UnityPurchasing.Initialize(this, builder);

        }
        return null;
    }

    public ProductCatalogItem GetCatalogItem(string productID)
    {
        // Returns null when no catalog item has this id.
        return catalog.allProducts.FirstOrDefault(p => p.id == productID);
    }

    public void AddButton(IAPButton button)
    {
        activeButtons.Add(button);
    }

    public void RemoveButton(IAPButton button)
    {
        activeButtons.Remove(button);
    }

    //in case we need to purchase something, we use this function, a string with the id of the product is used
    public void InitiatePurchase(string productID, IAPButton callingButton = null)
    {
        // No controller means OnInitialized never ran, so nothing is sent to the store.
        if (controller == null){
            //purchasing has not really been initialized correctly
            Debug.LogError("Purchase failed because Purchasing was not initialized correctly");
            return;
        }

        // Input stays locked until ProcessPurchase or OnPurchaseFailed calls UnlockInput.
        UIManager.Instance.LockInput();

        //set reference so we know where the purchase or deferred purchase came from
        purchaseOrigin = callingButton;

        //initiates the purchase, which for Android and iOS will show the platforms interface to facilitate an in app purchase
        controller.InitiatePurchase(productID);
    }

    #region UNITY IAP Listener

    /// <summary>
    /// Stores the controller and extensions that the rest of the class checks for null, then
    /// refreshes every registered button.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        //normal initialization
        this.controller = controller;
        this.extensions = extensions;

        foreach(IAPButton button in activeButtons)
        {
            button.UpdateText();
        }
    }

    /// <summary>
    /// Only logs the reason; controller stays null, so later InitiatePurchase calls stop at their
    /// guard.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded.
        Debug.LogError(string.Format("Purchasing failed to initialize. Reason: {0}", error.ToString()));
    }

    /// <summary>
    /// Re-applies level upgrades for NonConsumable catalog items the store holds a receipt for,
    /// using the same id-to-level mapping as ProcessPurchase. Before initialization GetProduct
    /// returns null for every item, so nothing is restored and another initialization starts.
    /// </summary>
    public void RestorePurchases()
    {
        foreach (var product in catalog.allProducts) {
            if (product.type == ProductType.NonConsumable){
                Product storeProduct = GetProduct(product.id);
                if (storeProduct != null && storeProduct.hasReceipt){
                    switch (product.id){
                        case "Uefa2": DataManager.Instance.CurrentUser.UpgradeToLevel(2);
                            break;
                        case "UefaA": DataManager.Instance.CurrentUser.UpgradeToLevel(3);
                            break;
                        case "UEfaB": DataManager.Instance.CurrentUser.UpgradeToLevel(4);
                            break;
                        case "UefaPro": DataManager.Instance.CurrentUser.UpgradeToLevel(5);
                            break;
                        case "UefaProCon": DataManager.Instance.CurrentUser.UpgradeToLevel(6);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by Unity Purchasing for each completed purchase. Returning Complete tells the store
    /// the purchase has been handled.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log(e.purchasedProduct.definition.id);

        // With no current user, the product id is handed to User.AddUnawardedPurchase and the
        // method returns at once, before the reward switch, UnlockInput and forwarding to the
        // origin button.
        if (DataManager.Instance.CurrentUser == null) {
            Debug.Log("Null user");
            //add to unawarded until the user is created
            User.AddUnawardedPurchase(e.purchasedProduct.definition.id);
            return PurchaseProcessingResult.Complete;
        }

        // An id with no case below grants nothing here but is still marked Complete and forwarded
        // to the origin button.
        switch (e.purchasedProduct.definition.id){
            //coin packs
            case "CoinPack1": DataManager.Instance.CurrentUser.AddCoins(5000, true);
                break;
            case "CoinPack2": DataManager.Instance.CurrentUser.AddCoins(8000, true);
                break;
            case "CoinPack3": DataManager.Instance.CurrentUser.AddCoins(15000, true);
                break;
            case "CoinPack4": DataManager.Instance.CurrentUser.AddCoins(40000, true);
                break;
            case "CoinPack5": DataManager.Instance.CurrentUser.AddCoins(100000, true);
                break;

            //subscriptions
            case "Uefa2": DataManager.Instance.CurrentUser.UpgradeToLevel(2);
                break;
            case "UefaA": DataManager.Instance.CurrentUser.UpgradeToLevel(3);
                break;
            case "UEfaB": DataManager.Instance.CurrentUser.UpgradeToLevel(4);
                break;
            case "UefaPro": DataManager.Instance.CurrentUser.UpgradeToLevel(5);
                break;
            case "UefaProCon": DataManager.Instance.CurrentUser.UpgradeToLevel(6);
                break;
        }

        UIManager.Instance.UnlockInput();
        // Forward the result to the starting button, then clear the reference so a later purchase
        // is not reported to it.
        if (purchaseOrigin != null){
            purchaseOrigin.ProcessPurchase(e);
            purchaseOrigin = null;//reset
        }

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Mirrors ProcessPurchase's ending: tell the origin button, clear it, and release the input
    /// locked in InitiatePurchase.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        // A product purchase attempt did not succeed.
        // Check PurchaseFailureReason for more detail.

        if (purchaseOrigin != null){
            purchaseOrigin.OnPurchaseFailed(product, reason);
            purchaseOrigin = null;//reset
        }
        UIManager.Instance.UnlockInput();
    }

    #endregion

    /// <summary>
    /// Starts from a default struct, fills in the three text fields for the given id from
    /// ScriptLocalization, then sets the price from GetBasePrice.
    /// </summary>
    public static CurrencyPurchase GetPurchaseData(PurchaseID pID){
        CurrencyPurchase cp = new CurrencyPurchase();
        cp._type = pID;

        switch (pID){
            case PurchaseID.PlayerRehab:
                // PlayerRehab and several other ids below get string.Empty for all three fields
                // instead of localized text.
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.BoostReputation:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.FitnessCamp:
                cp._name = ScriptLocalization.PurchaseFitnessCampName;
                cp._description = ScriptLocalization.PurchaseFitnessCampDescription;
                cp._info = ScriptLocalization.PurchaseFitnessCampInfo;
                break;
            case PurchaseID.MoraleCamp:
                cp._name = ScriptLocalization.PurchaseMoraleCampName;
                cp._description = ScriptLocalization.PurchaseMoraleCampDescription;
                cp._info = ScriptLocalization.PurchaseMoraleCampInfo;
                break;
            case PurchaseID.LuxuryRetreat:
                cp._name = ScriptLocalization.PurchaseLuxuryRetreatName;
                cp._description = ScriptLocalization.PurchaseLuxuryRetreatDescription;
                cp._info = ScriptLocalization.PurchaseLuxuryRetreatInfo;
                break;
            case PurchaseID.SquadRehabilitation:
                cp._name = ScriptLocalization.PurchaseSquadRehabilitationName;
                cp._description = ScriptLocalization.PurchaseSquadRehabilitationDescription;
                cp._info = ScriptLocalization.PurchaseSquadRehabilitationInfo;
                break;
            case PurchaseID.TrainStaff:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.MoraleBoost:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.PotentialReport:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.SpeedUpScout:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.PRCampaign:
                cp._name = ScriptLocalization.PurchasePRCampaignName;
                cp._description = ScriptLocalization.PurchasePRCampaignDescription;
                cp._info = ScriptLocalization.PurchasePRCampaignInfo;
                break;
            case PurchaseID.BillionaireInvestment:
                cp._name = ScriptLocalization.PurchaseBillionaireInvestmentName;
                cp._description = ScriptLocalization.PurchaseBillionaireInvestmentDescription;
                cp._info = ScriptLocalization.PurchaseBillionaireInvestmentInfo;
                break;
            case PurchaseID.LocalInvestment:
                cp._name = ScriptLocalization.PurchaseLocalInvestmentName;
                cp._description = ScriptLocalization.PurchaseLocalInvestmentDescription;
                cp._info = ScriptLocalization.PurchaseLocalInvestmentInfo;
                break;
            case PurchaseID.GlobalInvestment:
                cp._name = ScriptLocalization.PurchaseGlobalInvestmentName;
                cp._description = ScriptLocalization.PurchaseGlobalInvestmentDescription;
                cp._info = ScriptLocalization.PurchaseGlobalInvestmentInfo;
                break;
            case PurchaseID.SupportersInvestment:
                cp._name = ScriptLocalization.PurchaseSupportersInvestmentName;
                cp._description = ScriptLocalization.PurchaseSupportersInvestmentDescription;
                cp._info = ScriptLocalization.PurchaseSupportersInvestmentInfo;
                break;
            case PurchaseID.CelebrityInvestment:
                cp._name = ScriptLocalization.PurchaseCelebrityInvestmentName;
                cp._description = ScriptLocalization.PurchaseCelebrityInvestmentDescription;
                cp._info = ScriptLocalization.PurchaseCelebrityInvestmentInfo;
                break;
            case PurchaseID.FanbaseIncrease:
                cp._name = ScriptLocalization.PurchaseFanbaseIncreaseName;
                cp._description = ScriptLocalization.PurchaseFanbaseIncreaseDescription;
                cp._info = ScriptLocalization.PurchaseFanbaseIncreaseInfo;
                break;
            case PurchaseID.StadiumUpgrade:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.StadiumExpedite:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.ConstructionExpedite:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.PlayerTraining:
                cp._name = string.Empty;
                cp._description = string.Empty;
                cp._info = string.Empty;
                break;
            case PurchaseID.ManagerAwayTrip:
                cp._name = ScriptLocalization.PurchaseManagerAwayTripName;
                cp._description = ScriptLocalization.PurchaseManagerAwayTripDescription;
                // The info text is formatted once, with the morale string MoraleManager reports at
                // the moment this runs, so it goes stale if data is cached.
                cp._info = string.Format(ScriptLocalization.PurchaseManagerAwayTripInfo, MoraleManager.GetManagerMoraleStringAfterSendManagerAway());
                break;
        }

        // Prices come only from GetBasePrice, so changing a price there changes both display and
        // charge.
        cp.SetPrice(GetBasePrice(pID));

        return cp;
    }

    /// <summary>
    /// Coin price for each PurchaseID; any value outside the enum, such as a cast integer, costs 0.
    /// </summary>
    public static int GetBasePrice(PurchaseID pID){
        switch (pID)
        {
            case PurchaseID.PlayerRehab: return 25;
            case PurchaseID.BoostReputation: return 5000;
            case PurchaseID.FitnessCamp: return 2500;
            case PurchaseID.MoraleCamp: return 2500;
            case PurchaseID.LuxuryRetreat: return 5000;
            case PurchaseID.SquadRehabilitation: return 5000;
            case PurchaseID.TrainStaff: return 6000;
            case PurchaseID.MoraleBoost: return 250;
            case PurchaseID.PotentialReport: return 1500;
            case PurchaseID.SpeedUpScout: return 500;
            case PurchaseID.PRCampaign: return 3000;
            case PurchaseID.BillionaireInvestment: return 15000;
            case PurchaseID.LocalInvestment: return 6500;
            case PurchaseID.GlobalInvestment: return 10000;
            case PurchaseID.SupportersInvestment: return 6000;
            case PurchaseID.CelebrityInvestment: return 4000;
            case PurchaseID.FanbaseIncrease: return 7500;
            case PurchaseID.StadiumUpgrade: return 15000;
            case PurchaseID.StadiumExpedite: return 27;
            case PurchaseID.ConstructionExpedite: return 20;
            case PurchaseID.PlayerTraining: return 1500;
            case PurchaseID.ManagerAwayTrip: return 1000;

            default: return 0;
        }
    }

    #region purchase calculation and effects

    /// <summary>
    /// Per-day price times the estimated recovery days; for example 25 × 4 days = 100 coins.
    /// </summary>
    public static int GetPlayerRehabPrice(Player player)
    {
        return GetBasePrice(PurchaseID.PlayerRehab) * player.GetEstimatedDaysLeftUntilRecovery();
    }

    //the above is just an indication the below is the actual purchase which pay for the rehab session
    public static bool PurchasePlayerRehab(Player player)
    {
        User user = DataManager.Instance.CurrentUser;
        // Only injured players with Fitness below 60 qualify; otherwise the method returns false
        // without spending coins.
        if (player.IsInjured() && player.Fitness < 60f)
        {
            // Recovery is halved only when SpendCoins returns true.
            if (user.SpendCoins(GetPlayerRehabPrice(player))){
                player.HalfDaysToRecovery();
                return true;
            }else{
                return false;
            }
        }
        else{
            return false;
        }
    }

    /// <summary>
    /// Charges SpeedUpScout's base price of 500 coins, then asks TransferMarket to speed up the
    /// search for the given position.
    /// </summary>
    public static bool PurchaseExpeditedScoutSearch(PlayingPosition position)
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(GetBasePrice(PurchaseID.SpeedUpScout))){
            TransferMarket.OptimizeScoutSearch(position);
            return true;
        }else{
            return false;
        }
        
    }

    /// <summary>
    /// Charges TrainStaff's base price of 6000 coins and returns whether SpendCoins succeeded; the
    /// body applies nothing else.
    /// </summary>
    public static bool PurchaseStaffTraining(Staff staff)
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(GetBasePrice(PurchaseID.TrainStaff))){
            return true;
        }else{
            return false;
        }
    }

    public static bool PurchaseStaffMoraleBoost(Staff staff)
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(GetBasePrice(PurchaseID.MoraleBoost))){
            // A successful payment of 250 coins raises this staff member's morale by 20.
            staff.AdjustMorale(20f);
            return true;
        }else{
            return false;
        }   
    }

    /// <summary>
    /// The cost comes from the caller rather than GetBasePrice, so the caller sets the price.
    /// </summary>
    public static bool PurchaseExpeditedConstruction(ConstructionJob job, int cost)
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(cost)){
            job.Expedite();
            return true;
        }else{
            return false;
        }   
    }

    public static bool PurchasePotentialReport(Player player)
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(GetBasePrice(PurchaseID.PotentialReport))){
            // After paying 1500 coins, the player is marked as having a scouted potential.
            player.PotentialScouted();
            return true;
        }else{
            return false;
        }
    }

    public static bool PurchaseStadiumUpgrade()
    {
        User user = DataManager.Instance.CurrentUser;

        if (user.SpendCoins(GetBasePrice(PurchaseID.StadiumUpgrade))){
            Club club = GameManager.Instance.GetMyClub();
            // Starts a stadium construction job at the tier above the club's current one; for
            // example tier 2 becomes 3.
            ConstructionController.BeginNewConstructionJob(club, ConstructionType.stadium, (club.GetStadiumTier()+1));
            return true;
        }else{
            return false;
        }
    }

    #endregion

    /// <summary>
    /// Dispatches on purchase._type. Most cases charge purchase.GetPrice(). PlayerRehab,
    /// TrainStaff, MoraleBoost, PotentialReport, SpeedUpScout, ConstructionExpedite and
    /// PlayerTraining have no case, so they reach the final return false without spending coins.
    /// </summary>
    public static bool MakeCurrencyPurchase(CurrencyPurchase purchase)
    {
        User user = DataManager.Instance.CurrentUser;

        switch (purchase._type){
            case PurchaseID.BoostReputation:
                if (user.SpendCoins(purchase.GetPrice())){
                    DataManager.Instance.CurrentUser.AdjustReputation(5f);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.FitnessCamp:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._squadController.SendPlayersToFitnessCamp();
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.MoraleCamp:
                if (user.SpendCoins(purchase.GetPrice())){
                    MoraleManager.SendStaffAndPlayersOnMoraleCamp();
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.LuxuryRetreat:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._squadController.BoostSquadFitness();
                    club._squadController.MaxSquadMorale();
                    club._staffController.MaxStaffMorale();
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.SquadRehabilitation:
                // The injured list is checked before charging, so an empty squad costs nothing.
                // This case charges GetBasePrice rather than purchase.GetPrice(), and then halves
                // recovery only for players still injured with Fitness below 60.
                Club c = GameManager.Instance.GetMyClub();
                List<Player> injuredPlayers = c._squadController.GetInjuredPlayers();
                if (injuredPlayers.Count > 0){
                    if (user.SpendCoins(GetBasePrice(PurchaseID.SquadRehabilitation))){
                        for (int i = 0; i < injuredPlayers.Count; i++) {
                            if (injuredPlayers[i].IsInjured() && injuredPlayers[i].Fitness < 60f){
                                injuredPlayers[i].HalfDaysToRecovery();
                            }
                        }
                        return true;
                    }else{
                        return false;
                    }
                }else{
                    Debug.Log("Purchase failed no injured players");
                    return false;
                }
            case PurchaseID.PRCampaign:
                if (user.SpendCoins(purchase.GetPrice())){
                    DataManager.Instance.CurrentUser.AdjustBoardConfidenceInYou(20f);
                    DataManager.Instance.CurrentUser.AdjustFansConfidenceInYou(20f);
                    return true;
                }else{
                    return false;
                }
            // backers section
            case PurchaseID.BillionaireInvestment:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._financeController.ClubInvestment(FinanceController.InvestmentType.Billionaire);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.LocalInvestment:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._financeController.ClubInvestment(FinanceController.InvestmentType.Local);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.GlobalInvestment:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._financeController.ClubInvestment(FinanceController.InvestmentType.Global);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.SupportersInvestment:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._financeController.ClubInvestment(FinanceController.InvestmentType.Supporters);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.CelebrityInvestment:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club club = GameManager.Instance.GetMyClub();
                    club._financeController.ClubInvestment(FinanceController.InvestmentType.Celebrity);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.FanbaseIncrease:
                Club c2 = GameManager.Instance.GetMyClub();
                // Clubs above 4,200,000 fans are refused before any coins are spent.
                if (c2.Fanbase > 4200000)
                    return false;
                if (user.SpendCoins(purchase.GetPrice())){
                    // Adds 5% of the current fanbase using integer division; for example 1,000,000
                    // fans gain 50,000.
                    c2.AdjustFanbase(c2.Fanbase / 20);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.StadiumUpgrade:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club c3 = GameManager.Instance.GetMyClub();
                    ConstructionController.BeginNewConstructionJob(c3, ConstructionType.stadium, (c3.GetStadiumTier()+1));
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.StadiumExpedite:
                if (user.SpendCoins(purchase.GetPrice())){
                    Club c4 = GameManager.Instance.GetMyClub();
                    // Expedites the stadium job tracked under the player's club id.
                    ConstructionController.ExpediteConstruction(c4.ClubID, ConstructionType.stadium);
                    return true;
                }else{
                    return false;
                }
            case PurchaseID.ManagerAwayTrip:
                if (user.SpendCoins(purchase.GetPrice())){
                    MoraleManager.SendManagerAway();
                    return true;
                }else{
                    return false;
                }
            
        }
        // Reached only by ids with no case above, which charge nothing.
        return false;
    }

}

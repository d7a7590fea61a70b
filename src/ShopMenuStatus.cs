/*
 * Drives a shop screen that shows one vehicle type (vehicleId, 0–5) and one variant of it
 * (vehicleSpriteId), with stats and buy, equip and sell buttons. The navigation methods step an
 * index and use any exception raised by an out-of-range index to undo the step, so the ends of
 * each list are never passed. The Init methods copy the shown indexes into
 * UserPrefs.currentVehicleId and currentVehicleSpriteId and open a dialog. Buy, Equip and Sell
 * later act on those UserPrefs values rather than on this object's fields.
 */
using UnityEngine;
using System;

public class ShopMenuStatus : MonoBehaviour {
    public UISprite vehicleSprite;
    public UILabel vehicleType;
    public UILabel vehicleName;
    public UILabel vehicleManufacturar;
    public UILabel vehiclePrice;
    public UILabel vehicleHP;
    public UILabel vehicleEffiency;
    public UILabel vehicleCapacity;
    public UILabel vehicleMaxspeed;
    public UIButton equipBtn;
    public UIButton buyBtn;
    public UIButton sellBtn;

    private int vehicleId;
    private int vehicleSpriteId;
    private string[] vehicleNames = new string[]{"TRACTOR", "HARVESTOR", "TRAILER", "SPRAYER", "SEED DRILL", "CULTIVATOR"};
    /// <summary>
    /// Rows follow vehicleNames order; a type can have one or three variants, and a variant's
    /// position is its vehicleSpriteId.
    /// </summary>
    private string[][] vehicleSpriteNames = new string[][]{new string[]{"Tractor-01", "Tractor-02", "Tractor-03"}, new string[]{"Harvestor-01", "Harvestor-02", "Harvestor-03"}, new string[] {"Trailer"}, new string[]{"sprayer-01", "sprayer-02", "sprayer-03"}, new string[]{"sowing-machine"}, new string[]{"cultivator"}};

    void Start () {
        SetMenuStatus();
    }
	
    public void SetMenuStatus (){
        vehicleSprite.spriteName = vehicleSpriteNames[vehicleId][vehicleSpriteId];
        vehicleType.text = vehicleNames[vehicleId];
        SetVehicle();
        SetBuyBtnStatus();
    }

    /// <summary>
    /// Checks run in order and a later check can only disable Sell again, so Sell is usable only if
    /// this variant is owned, not equipped, and at least two variants of the type are owned.
    /// </summary>
    private void SetBuyBtnStatus (){
        if(UserPrefs.unlockedVehicles[vehicleId][vehicleSpriteId]) {
            buyBtn.gameObject.SetActive(false);
            equipBtn.gameObject.SetActive(true);
            sellBtn.state = UIButtonColor.State.Normal;
            sellBtn.collider.enabled = true;
        } else {
            buyBtn.gameObject.SetActive(true);
            equipBtn.gameObject.SetActive(false);
            sellBtn.state = UIButtonColor.State.Disabled;
            sellBtn.collider.enabled = false;
        }
        // The equipped variant cannot be re-equipped.
        if(UserPrefs.selectedVehicles[vehicleId] == vehicleSpriteId) {
            equipBtn.state = UIButtonColor.State.Disabled;
            equipBtn.collider.enabled = false;
            sellBtn.state = UIButtonColor.State.Disabled;
            sellBtn.collider.enabled = false;
        } else {
            equipBtn.state = UIButtonColor.State.Normal;
            equipBtn.collider.enabled = true;
        }
        if(NoOfCurrentVehicleUnlocked() < 2){
            sellBtn.state = UIButtonColor.State.Disabled;
            sellBtn.collider.enabled = false;
        } 
    }

    /// <summary>
    /// Counts the owned variants of the shown type; for example, flags {true, false, true} give 2.
    /// </summary>
    private int NoOfCurrentVehicleUnlocked(){
        int count = 0;
        for(int i = 0; i < UserPrefs.unlockedVehicles[vehicleId].Length; i++) {
            if(UserPrefs.unlockedVehicles[vehicleId][i]){
                count++;
            }   
        }
        return count;
    }

    void Update () {
    }

    public void NextVehicleColor (){
        vehicleSpriteId ++;
        UserPrefs.currentVehicleId = vehicleId;
        UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        // An out-of-range index throws inside this block, and the catch steps the index back so
        // the display stays on the last valid variant.
        try {
            SetBuyBtnStatus();
            vehicleSprite.spriteName = vehicleSpriteNames[vehicleId][vehicleSpriteId];
            // The sprite is set to x = -225 and then MoveFrom animates it from local x 0 back to
            // -225 over half a second, so it slides in from the right; ignoreTimeScale keeps it
            // moving while time is paused.
            vehicleSprite.transform.localPosition = new Vector3(-225f, vehicleSprite.transform.localPosition.y, vehicleSprite.transform.localPosition.z);
            iTween.MoveFrom(vehicleSprite.gameObject, iTween.Hash("x", 0, "time", 0.5f,"isLocal", true, "easeType", iTween.EaseType.linear, "ignoreTimeScale", true));
            SetVehicle();
        } catch(Exception e){
            vehicleSpriteId--;
            UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        }
    }

    public void NextVehicleType (){
        // Kept so the variant shown before the type change can be restored if the new type index
        // does not exist.
        int shownSpriteId = vehicleSpriteId;
        vehicleId++;
        // Each type starts at its first variant.
        vehicleSpriteId = 0;
        try {
            SetBuyBtnStatus();
            vehicleSprite.spriteName = vehicleSpriteNames[vehicleId][vehicleSpriteId];
            vehicleType.text = vehicleNames[vehicleId];
            vehicleType.MakePixelPerfect();
            SetVehicle();
        } catch(Exception e){
            vehicleId--;
            vehicleSpriteId = shownSpriteId;
        }
    }

    public void PreviousVehicleColor (){
        vehicleSpriteId --;
        UserPrefs.currentVehicleId = vehicleId;
        UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        try {
            SetBuyBtnStatus();
            vehicleSprite.spriteName = vehicleSpriteNames[vehicleId][vehicleSpriteId];
            vehicleSprite.transform.localPosition = new Vector3(-225f, vehicleSprite.transform.localPosition.y, vehicleSprite.transform.localPosition.z);
            // Starts the animation from x = -500, so the sprite slides in from the left.
            iTween.MoveFrom(vehicleSprite.gameObject, iTween.Hash("x", -500, "time", 0.5f, "isLocal", true, "easeType", iTween.EaseType.linear, "ignoreTimeScale", true));
            SetVehicle();
        } catch(Exception e){
            vehicleSpriteId++;
            UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        }
    }

    public void PreviousVehicleType (){
        int shownSpriteId = vehicleSpriteId;
        vehicleId--;
        vehicleSpriteId = 0;
        try {
            SetBuyBtnStatus();
            vehicleSprite.spriteName = vehicleSpriteNames[vehicleId][vehicleSpriteId];
            vehicleType.text = vehicleNames[vehicleId];
            vehicleType.MakePixelPerfect();
            SetVehicle();
        } catch(Exception e){
            vehicleId++;
            vehicleSpriteId = shownSpriteId;
        }
    }

    public void InitBuyCurrentVehicle (){
        UserPrefs.currentVehicleId = vehicleId;
        UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        ConfirmationDailogStatus.purchaseType = ConfirmationDailogStatus.PurchaseType.VEHICLE;
        // Machines is indexed in reverse of vehicleId, so type 0 uses Machines[5] and type 5 uses
        // Machines[0].
        ConfirmationDailogStatus.idOfItem = 5 - vehicleId;
        MachineBO tempMachine = SingeltonBase<DataManager>.Instance.Machines[5- vehicleId];
        // Each variant step adds half the base price; for example, a base of 1000 at variant 2
        // gives 1000 + 2 × 0.5 × 1000 = 2000.
        ConfirmationDailogStatus.price = tempMachine.Price + vehicleSpriteId*0.5f*tempMachine.Price;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.CONFIRMPURCHASEMENU);
    }

    /// <summary>
    /// Uses the UserPrefs indexes stored by InitBuyCurrentVehicle, so that must run first. A bought
    /// variant is also equipped at once.
    /// </summary>
    public void BuyCurrentVehicle (){
        UserPrefs.unlockedVehicles[UserPrefs.currentVehicleId][UserPrefs.currentVehicleSpriteId] = true;
        EquipCurrentVehicle();
        SetBuyBtnStatus();
    }

    public void EquipCurrentVehicle (){
        UserPrefs.selectedVehicles[UserPrefs.currentVehicleId] = UserPrefs.currentVehicleSpriteId;
        SetBuyBtnStatus();
        // Vehicle textures are refreshed only if a VehicleManager object exists in the scene.
        GameObject vehicle = GameObject.Find("VehicleManager");
        if (vehicle != null) {
            vehicle.GetComponent<VehicleManager>().setVehicleTextures();
        }
    }

    public void SellCurrentVehicle (){
        // Only the owned flag is cleared. Sell stays disabled while a variant is equipped, so the
        // equipped selection is not affected.
        UserPrefs.unlockedVehicles[UserPrefs.currentVehicleId][UserPrefs.currentVehicleSpriteId] = false;
        SetBuyBtnStatus();
    }

    public void InitSellCurrentVehicle (){
        UserPrefs.currentVehicleId = vehicleId;
        UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        SellEquipmentListener.idOfMachine = 5 - vehicleId;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.SELLEQUIPMENTMENU);
    }

    /// <summary>
    /// Also stores the shown indexes in UserPrefs. This is why every navigation step updates the
    /// shared current vehicle.
    /// </summary>
    private void SetVehicle (){
        UserPrefs.currentVehicleId = vehicleId;
        UserPrefs.currentVehicleSpriteId = vehicleSpriteId;
        MachineBO tempMachine = SingeltonBase<DataManager>.Instance.Machines[5- vehicleId];
        // Capacity, efficiency, HP and price grow by 50% of the base per variant step.
        vehicleCapacity.text = (tempMachine.Capacity+vehicleSpriteId*0.5f*tempMachine.Capacity).ToString();
        vehicleEffiency.text = (tempMachine.DefaultEffiency+vehicleSpriteId*0.5f*tempMachine.DefaultEffiency).ToString();
        vehicleHP.text = (tempMachine.Hp+vehicleSpriteId*0.5f*tempMachine.Hp).ToString();
        vehicleManufacturar.text = tempMachine.Type.ToString();
        // Max speed grows by only 20% per step; for example, a base of 30 at variant 2 shows 30 +
        // 2 × 0.2 × 30 = 42.
        vehicleMaxspeed.text = (tempMachine.DefualtMaxSpeed+vehicleSpriteId*0.2f*tempMachine.DefualtMaxSpeed).ToString();
        vehicleName.text = tempMachine.Type.ToString();
        vehiclePrice.text = (tempMachine.Price+vehicleSpriteId*0.5f*tempMachine.Price).ToString();
    }
}

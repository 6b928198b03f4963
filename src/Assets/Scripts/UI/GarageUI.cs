/*
 * Drives the bike-selection screen. tempIndex is the bike being browsed, from 0 to 5, and only
 * becomes GlobalVariable.motoIndex on Start, on Back for an unlocked bike, or after a purchase or
 * restore. Init redraws everything for tempIndex: the sprite, arrows, stat bars and lock state. A
 * locked bike either shows a store price, unlocks itself once its mileage and overtake goals are
 * met, or lists those goals in green or red. Panels and arrows are shown and hidden by scaling
 * between Vector3.one and Vector3.zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GarageUI : MonoBehaviour {
    public Transform menu, left, right;
    public Transform unlock,unlockAttr,unlockMoney;
    public UISprite moto;
    public UIProgressBar speed, acceleration;
    public UILabel name, speedValue, accelerationValue, scoreAdditon, km, overTake,money;
    public UIButton start;

    /// <summary>
    /// These keep the original label texts with their "%%%" marker so Init can rebuild the goal
    /// text for each bike; replacing in the live label would lose the marker after the first bike.
    /// </summary>
    string unlockConditionMileage;
    string unlockOvertake;

    private bool isMoney;
    // Use this for initialization
    int tempIndex;
	void Start () {
        tempIndex = GlobalVariable.motoIndex;
        unlockConditionMileage = km.text;
        unlockOvertake = overTake.text;
        Init();
        AdmobInterface.HideBanner();
	}
	
	// Update is called once per frame
	void Update () {


	}

    public void BtnClick(GameObject obj) {
        switch (obj.name) {
            case "Start":
                GlobalVariable.motoIndex = tempIndex;
                GameDataManger.SetCurrentMoto();
                SceneManager.LoadScene("GamePlay");
                break;
            case "Back":
                transform.localScale = Vector3.zero;
                menu.localScale = Vector3.one;
                // currentMotoModel is the bike Init last loaded, so browsing to a locked bike and
                // backing out keeps the previous selection.
                if (GlobalVariable.currentMotoModel.status != 0) {
                    GlobalVariable.motoIndex = tempIndex;
                }
                break;
            case "Left":
                if (tempIndex > 0) {
                    tempIndex--;
                    if (tempIndex <= 0) {
                       left.localScale = Vector3.zero;
                    }
                    Init();
                }
                break;
            case "Right":
                // There are six bikes, indices 0 to 5; the arrow at either end is hidden once that
                // end is reached.
                if (tempIndex < 5) {
                    tempIndex++;
                    if (tempIndex >= 5) {
                        right.localScale=Vector3.zero;
                    }
                    Init();
                }
                break;

        }
    }

    void Init() {

        // Sprite names are 1-based: index 0 uses "select_moto_1".
        moto.spriteName = "select_moto_" + (tempIndex + 1);
        if (tempIndex <= 0) {
            left.localScale = Vector3.zero;
        }else if (tempIndex > 0 && tempIndex < 5) {
            left.localScale = Vector3.one;
            right.localScale = Vector3.one;
        }else{
            right.localScale=Vector3.zero;
        }
        // The bars are full at maxSpeed 60 and acceleration 3, and the speed text uses the same
        // times-four scale as the in-game speedometer: maxSpeed 45 gives a 0.75 bar and "180".
        speed.value = MotoConfig.motoPropertys[tempIndex].maxSpeed / 60;
        acceleration.value = MotoConfig.motoPropertys[tempIndex].acceleration / 3;
        speedValue.text = MotoConfig.motoPropertys[tempIndex].maxSpeed*4 + "";
        accelerationValue.text = MotoConfig.motoPropertys[tempIndex].acceleration * 20 + "";
        // scoreAddition is a fraction: 0.2 is shown as "20%".
        scoreAdditon.text = MotoConfig.motoPropertys[tempIndex].scoreAddition * 100 + "%";
        name.text = MotoConfig.motoPropertys[tempIndex].name;
        
        isMoney = MotoConfig.motoPropertys[tempIndex].isMoney;
		GlobalVariable.currentMotoModel = GameDataManger.GetCurrentMotoModel(tempIndex);
		if (GlobalVariable.currentMotoModel.status == 0) {
			unlock.localScale = Vector3.one;
            if (isMoney)
            {
                if (GlobalVariable.productPrice.Count > 0)
                {
                    for (int i = 0; i < GlobalVariable.productPrice.Count; i++)
                    {
                        // Entries read "productId;price"; the last matching entry wins, and with
                        // no match money.text keeps its previous text.
                        if (GlobalVariable.productPrice[i].Split(';')[0] == MotoConfig.motoPropertys[tempIndex].productId)
                        {
                            money.text = GlobalVariable.productPrice[i].Split(';')[1];
                        }
                    }
                }
                else {
                    // An empty price list falls back to the configured default price.
                    money.text = MotoConfig.motoPropertys[tempIndex].defaultPrice;
                }
                unlockMoney.localScale = Vector3.one;
                unlockAttr.localScale = Vector3.zero;
                start.isEnabled = false;
            }
            else if (GlobalVariable.totalMileage >= MotoConfig.motoPropertys[tempIndex].unlockMileage && GlobalVariable.overTake >= MotoConfig.motoPropertys[tempIndex].overTakeCar)
            {
                // Both goals are met, so the bike is marked unlocked and saved as soon as it is
                // viewed.
                GlobalVariable.currentMotoModel.status = 1;
                GameDataManger.SetCurrentMotoModel();
                unlock.localScale = Vector3.zero;
                start.isEnabled = true;
            }
            else {
                // Met goals are green and unmet ones red: total mileage 12.5 against a goal of 30
                // puts "[FF0000](12.50/30)[-]" in place of the marker.
                overTake.text = GlobalVariable.overTake >= MotoConfig.motoPropertys[tempIndex].overTakeCar ? unlockOvertake.Replace("%%%", "[00FF00](" + GlobalVariable.overTake + "/" + MotoConfig.motoPropertys[tempIndex].overTakeCar + ")[-]") : unlockOvertake.Replace("%%%", "[FF0000](" + GlobalVariable.overTake + "/" + MotoConfig.motoPropertys[tempIndex].overTakeCar + ")[-]");
                km.text = GlobalVariable.totalMileage >= MotoConfig.motoPropertys[tempIndex].unlockMileage ? unlockConditionMileage.Replace("%%%", "[00FF00](" + GlobalVariable.totalMileage.ToString("0.00") + "/" + MotoConfig.motoPropertys[tempIndex].unlockMileage + ")[-]") : unlockConditionMileage.Replace("%%%", "[FF0000](" + GlobalVariable.totalMileage.ToString("0.00") + "/" + MotoConfig.motoPropertys[tempIndex].unlockMileage + ")[-]");
                unlock.localScale = Vector3.one;
                unlockAttr.localScale = Vector3.one;
                unlockMoney.localScale = Vector3.zero;
                start.isEnabled = false;
            }

		} else {
			unlock.localScale = Vector3.zero;
			start.isEnabled = true;
		}
    }
    /// <summary>
    /// 购买摩托车
    /// </summary>
	public void BuyMoto(){
		// Payment is handed to the EventListener object in the scene; the result arrives through
		// MoneyUnlock or MoneyReStore.
		GameObject.Find("EventListener").GetComponent<EventListener>().Pay(MotoConfig.motoPropertys[tempIndex].productId);
    }
	public void ReStore(){

	}
	/// <summary>
    /// 金钱解锁回调
    /// </summary>
    /// <param name="msg">Message.</param>
	public void MoneyUnlock(string msg){
		
		// This relies on Init having loaded currentMotoModel for tempIndex, so the bike bought is
		// the one on screen.
		GlobalVariable.motoIndex = tempIndex;
		GlobalVariable.currentMotoModel.status = 1;
		GameDataManger.SetCurrentMotoModel();
		unlock.localScale = Vector3.zero;
		start.isEnabled = true;

    }


	public void MoneyReStore(string msg){
		// Every bike whose productId equals msg is unlocked and saved; if several match, the last
		// one becomes motoIndex and currentMotoModel.
		for(int i=0;i<MotoConfig.motoPropertys.Count;i++)
		{
			if(msg==MotoConfig.motoPropertys[i].productId)
			{
				GlobalVariable.currentMotoModel = GameDataManger.GetCurrentMotoModel(i);
				GlobalVariable.motoIndex = i;
				GlobalVariable.currentMotoModel.status = 1;
				GameDataManger.SetCurrentMotoModel();
			}
		}
		// The unlock panel is hidden and Start enabled whether or not a product matched.
		if(unlock.localScale.x>0){
			unlock.localScale=Vector3.zero;
		}
		if(!start.isEnabled){
			start.isEnabled=true;
		}

	}
}

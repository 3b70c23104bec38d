/*
 * Runs the throw-weapon shop page: a strip of item buttons, one per throw weapon, and a detail
 * pane for the selected weapon. Start shows weapon id 1 and then builds the strip. Each button is
 * named after its weapon id, and ChangeGun parses that name to refresh the pane. Buy charges gold
 * or diamonds according to BuyMethod, adds one to the bag entry and refreshes the count. Weapon id
 * 1 shows an infinite count and no buy-one button.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIThrowWeaponLogic : MonoBehaviour {
	/// <summary>
	/// 武器伤害文本
	/// </summary>
	public UILabel mDamageUILabel;
	/// <summary>
	/// 武器射程文本
	/// </summary>
	public UILabel mRangeUILabel;
	/// <summary>
	/// 伤害进度条
	/// </summary>
	public UISlider mDamageSlider;
	/// <summary>
	/// 射程进度条
	/// </summary>
	public UISlider mRangeSlider;
	/// <summary>
	/// 武器模型Root节点
	/// </summary>
	public GameObject mWeaponObj;
	/// <summary>
	/// 武器名文本
	/// </summary>
	public UILabel mWeaponName;
	/// <summary>
	/// 未开启武器遮罩，锁
	/// </summary>
	public GameObject mWeaponObjLock;
	/// <summary>
	/// 主要武器贴图
	/// </summary>
	public UITexture mWeaponTexture;
	/// <summary>
	/// 当前武器数量
	/// </summary>
	public UILabel mCurrentThrowNumLabel;
	/// <summary>
	/// 单位金钱图片
	/// </summary>
	public UISprite mUnitPriceIcon;
	/// <summary>
	/// 单位金钱文本
	/// </summary>
	public UILabel mUnitPriceLabel;
	/// <summary>
	/// 拖动条Grid
	/// </summary>
	public UIGrid mGrid;
	/// <summary>
	/// 拖动条Prefab
	/// </summary>
	public GameObject m_ThrowParentPrefab;
	/// <summary>
	/// 当前武器数据
	/// </summary>
	private DB_ThrowWeapon mCurrentThrowWeapon;
	/// <summary>
	/// Set only when an unlocked weapon is selected. After a locked weapon is chosen, it still
	/// holds the previous weapon's entry.
	/// </summary>
	private DB_Bag mCurrentThrowBag;
	/// <summary>
	/// 滚动条
	/// </summary>
	public UIScrollView mPanelScrollView;
	/// <summary>
	/// 描述文本
	/// </summary>
	public UILabel mTipsLabel;
	/// <summary>
	/// MAX文本，满级时显示
	/// </summary>
	public GameObject mMaxObj;
	/// <summary>
	/// Hidden for weapon id 1 and for locked weapons.
	/// </summary>
	public GameObject BuyOneObj;
	/// <summary>
	/// 滚动条每次滚动的宽度
	/// </summary>
	private float mWidth = 3.5f;
	void Start() {
		DB_ThrowWeapon _weapon = UIGoodsData.GetThrowById(1);
		SetWeapon(_weapon);
		InitThrow();
		mMaxObj.SetActive(false);
	}
	/// <summary>
	/// 向后滚
	/// </summary>
	public void Next() {
		mPanelScrollView.Scroll(-mWidth);
	}
	/// <summary>
	/// 向前滚
	/// </summary>
	public void Previous() {
		mPanelScrollView.Scroll(mWidth);
	}
	
	public void BuyOne() {
		// 99 is the per-item cap. At 99 or more, a message is shown instead of buying.
		if(mCurrentThrowBag.ChildNum<99)
		{
			Buy();
		}
		else
		{
			UIMessageBox.Instance.Show ("The item number is the largest!");
		}
	}
	/// <summary>
	/// 设置武器详细信息
	/// </summary>
	/// <param name="_weapon">词条武器数据</param>
	public void SetThrowLabel(DB_ThrowWeapon _weapon) {
		// The sliders are normalised against fixed maxima: damage 250 gives 250/500 = 0.5, and an
		// area of 40 gives 40/100 = 0.4. The '###0' format prints no decimals, and a damage of 0
		// still prints 0.
		mDamageUILabel.text = _weapon.Damage.ToString("###0");
		mRangeUILabel.text = _weapon.DamageArea.ToString();
		mRangeSlider.value = _weapon.DamageArea/100f;
		mDamageSlider.value = _weapon.Damage/500f;
	}
	/// <summary>
	/// 错误数据
	/// </summary>
	public void SetError(){
		mDamageUILabel.text = "?";
		mRangeUILabel.text = "?";
		mDamageSlider.value = 1;
		mRangeSlider.value = 1;
	}
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close() {
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 通过武器Id设置
	/// </summary>
	/// <param name="id">词条Id</param>
	public void SetWeapon(int id) {
		DB_ThrowWeapon _weapon = UIGoodsData.GetThrowById(id);
		SetWeapon(_weapon);
	}
	/// <summary>
	/// 更新武器数量
	/// </summary>
	private void UpdateThrowLabel() {
		if(mCurrentThrowWeapon.Id==1)
		{
			mCurrentThrowNumLabel.text = "∞";
		}
		else
		{
			mCurrentThrowNumLabel.text = mCurrentThrowBag.ChildNum.ToString();
		}
		if(mCurrentThrowWeapon.Id==1)
		{
			BuyOneObj.SetActive(false);
		}
		else
		{
			BuyOneObj.SetActive(true);
		}
	}
	/// <summary>
	/// 设置武器信息
	/// </summary>
	/// <param name="_weapon">词条武器数据</param>
	public void SetWeapon(DB_ThrowWeapon _weapon) {
		mWeaponName.text = _weapon.Name;
		mCurrentThrowWeapon = _weapon;
		// BuyMethod 1 shows the coin icon and any other value shows the diamond icon, though Buy
		// only charges for 1 or 2.
		if (_weapon.BuyMethod == 1) {
			mUnitPriceIcon.spriteName = "coin";
		}
		else {
			mUnitPriceIcon.spriteName = "deamond";
		}
		mUnitPriceLabel.text = _weapon.Price.ToString();
		mTipsLabel.text = _weapon.Tips;
		
		mWeaponTexture.mainTexture = AssetManager.InstantiateObject(_weapon.IconPath) as Texture2D;
		// A weapon is unlocked once the player level reaches OpenLevel. An unlocked weapon without
		// a bag entry gets one created, so the count and Buy have an entry to work on. A locked
		// weapon still shows its stats behind the lock and hides the buy button.
		if ( UIPlayerData.GetLevel() >= _weapon.OpenLevel ) {
			mWeaponObjLock.SetActive(false);
			mWeaponObj.SetActive(true);
			SetThrowLabel(_weapon);
			mCurrentThrowBag = UIBagData.GetThrowWeaponById(_weapon.Id);
			if(mCurrentThrowBag == null)
			{
				mCurrentThrowBag = UIBagData.AddInitThrowWeaponById(_weapon.Id);		
			}
			else
			{
			}
			UpdateThrowLabel();
		}
		else {
			mWeaponObjLock.SetActive(true);
			mWeaponObj.SetActive(true);
			SetThrowLabel(_weapon);
			mMaxObj.SetActive(false);
			BuyOneObj.SetActive(false);
		}
		
	}
	/// <summary>
	/// 初始化拖动条
	/// </summary>
	private void InitThrow() {
		foreach (DB_ThrowWeapon _weapon in UIGoodsData.GetAllThrow()) {
			GameObject _obj = AssetManager.InstantiateHaveParent("Prefab/PrefabItem/ThrowShopItem", m_ThrowParentPrefab.transform);
			
			_obj.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = AssetManager.InstantiateObject(_weapon.IconPath) as Texture2D;
			_obj.transform.FindChild("Price").GetComponent<UILabel>().text = _weapon.Price.ToString();
			_obj.transform.FindChild("Name").GetComponent<UILabel>().text = _weapon.Name;
			if (UIPlayerData.GetLevel() >= _weapon.OpenLevel ) {
				DB_Bag _bag = UIBagData.GetThrowWeaponById(_weapon.Id);
				// FirstShowFlag 0 marks an item not yet shown since it unlocked. The flag is set
				// to 1 and stored through UpdateShowFlag, and the item joins m_NewUnLockList, so
				// its NewUnLock badge stays on until UIStartMenuWindow.Show clears that list.
				if(_bag.FirstShowFlag == 0)
				{
					_bag.FirstShowFlag = 1;
					if(!UIBagData.m_NewUnLockList.Contains(_bag))
					{
						UIBagData.m_NewUnLockList.Add(_bag);			
					}
					UIBagData.UpdateShowFlag(_bag.GoodsId, DB_Bag_Type.ThrowWeapon);
				}
				if(UIBagData.m_NewUnLockList.Contains(_bag))
				{
					_obj.transform.FindChild("NewUnLock").gameObject.SetActive( true );
				}
				else
				{
					_obj.transform.FindChild("NewUnLock").gameObject.SetActive( false );		
				}
				
				_obj.transform.FindChild("Lock").gameObject.SetActive( false );
				_obj.transform.FindChild("Level").gameObject.SetActive( false );
			}
			else {
				_obj.transform.FindChild("NewUnLock").gameObject.SetActive( false );
				_obj.transform.FindChild("Lock").gameObject.SetActive( true );
				_obj.transform.FindChild("Level").gameObject.SetActive( true );
				_obj.transform.FindChild("Level").gameObject.GetComponent<UILabel>().text = _weapon.OpenLevel.ToString();
			}
			
			if (_weapon.BuyMethod == 1) {
				_obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "coin";
			}
			else {
				_obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "deamond";
			}
			
			if(EquipedManager.CheckEquipedThrow( _weapon.Id ))
			{
			_obj.transform.FindChild("Equiped").gameObject.SetActive( true );
			}
			else
			{
			_obj.transform.FindChild("Equiped").gameObject.SetActive( false );
			}

			
			_obj.SetActive(true);
			// The name carries the weapon id that ChangeGun parses back with int.Parse.
			_obj.name = _weapon.Id.ToString();
			_obj.GetComponent<UIButtonMessage>().target = this.gameObject;
		}
		// Lays out the grid once, after all items have been added.
		mGrid.Reposition();
	}
	/// <summary>
	/// 武器改变
	/// </summary>
	public void ChangeGun(GameObject _obj) {
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button02");
		int _id = int.Parse(_obj.name);
		SetWeapon(_id);
	}
	public void Closed(){
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 购买方法
	/// </summary>
	public void Buy() {
		// Funds are checked before charging, and the bag count changes only after the charge
		// succeeds. A BuyMethod other than 1 or 2 does nothing.
		if (mCurrentThrowWeapon.BuyMethod == 1) {
			if ( UIPlayerData.GetGold() >= mCurrentThrowWeapon.Price) {
				UIPlayerData.AddGold(-mCurrentThrowWeapon.Price);
				UIBagData.AddThrowWeaponNumById(mCurrentThrowWeapon.Id, 1);
				UpdateThrowLabel();
				AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button_buy");
			}
			else {
				UIMessageBox.Instance.Show("Gold is not enough");
			}
		}
		else if (mCurrentThrowWeapon.BuyMethod == 2) {
			if ( UIPlayerData.GetDiamonds() >= mCurrentThrowWeapon.Price) {
				UIPlayerData.AddDiamonds(-mCurrentThrowWeapon.Price);
				UIBagData.AddThrowWeaponNumById(mCurrentThrowWeapon.Id, 1);
				UpdateThrowLabel();
				AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button_buy");
			}
			else {
				UIMessageBox.Instance.Show("Diamonds is not enough");
			}
		}
	}
}

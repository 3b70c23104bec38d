/*
 * Switches the shop between four tabs (gun, melee, throw and supplies) and hands off to the bag or
 * map screens. m_CurrentType records the open tab, so a click on the tab that is already current
 * does nothing. Each switch plays a click, closes all four backgrounds and panels, then opens only
 * the chosen one. Show resets the tab to none so the gun tab opens. Close destroys this menu
 * together with the player info bar.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public GameObject m_GunSelectBackGround;
	public GameObject m_MeleeSelectBackGround;
	public GameObject m_ThrowSelectBackGround;
	public GameObject m_SuppliseSelectBackGround;
	private int m_CurrentType;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Show() { 
		// Resetting to Null lets OpenGunShop pass its same-tab check when the menu is shown again.
		m_CurrentType = InfaceType.Null;
		UIPlayer.Instance.Show();
		OpenGunShop();
		AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"), "Audio/BackgroundMusic/shop", true);
	}
	private void CloseAll() {
		m_GunSelectBackGround.SetActive(false);
		m_MeleeSelectBackGround.SetActive(false);
		m_ThrowSelectBackGround.SetActive(false);
		m_SuppliseSelectBackGround.SetActive(false);
		UIGunWeapon.Instance.Closed();
		UIMeleeWeapon.Instance.Closed();
		UISupplies.Instance.Close();
		UIThrowWeapon.Instance.Closed();
	}
	public void OpenGunShop() {
		if(m_CurrentType == InfaceType.Gun)
		{
			return;
		} 
		m_CurrentType = InfaceType.Gun;
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button02");
		// Everything is hidden first, so only the newly chosen tab's background and panel end up
		// visible.
		CloseAll();
		m_GunSelectBackGround.SetActive(true);
		UIGunWeapon.Instance.Show();
	}
	public void OpenMeleeShop()
	{
		if(m_CurrentType == InfaceType.Melee)
		{
			return;
		} 
		m_CurrentType = InfaceType.Melee;
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button02");
		CloseAll();
		m_MeleeSelectBackGround.SetActive(true);
		UIMeleeWeapon.Instance.Show();
	}

	public void ThrowShop()
	{
		if(m_CurrentType == InfaceType.Throw)
		{
			return;
		} 
		m_CurrentType = InfaceType.Throw;
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button02");
		CloseAll();
		m_ThrowSelectBackGround.SetActive(true);
		UIThrowWeapon.Instance.Show();
	}
	public void SuppliseShop()
	{
		if(m_CurrentType == InfaceType.Supply)
		{
			return;
		} 
		m_CurrentType = InfaceType.Supply;
		AudioManager.Instance.PlayeSoundByPath(this.gameObject,"Audio/UI_sound/button02");
		CloseAll();
		m_SuppliseSelectBackGround.SetActive(true);
		UISupplies.Instance.Show();
	}

	public void Return()
	{
		ToMap();
	}
	public void ToBag() {
		Close();
		UIBag.Instance.Show();
	}
	public void ToMap()
	{
		AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"),"Audio/UI_sound/button03");
		Close();
		UIMap.Instance.Show();
	}
	/// <summary>
	/// 回到商店界面，点击地图时弹出来的menu面板调用
	/// </summary>
	public void ToShop() {
		// Unlike Show, m_CurrentType is not reset here. If the gun tab is still current,
		// OpenGunShop returns early without its click sound or reopening panels.
		AudioManager.Instance.PlayeMusicByPath(GameObject.Find("BackgroundMusic"), "Audio/BackgroundMusic/shop", true);
		UIPlayer.Instance.Show();
		OpenGunShop();
	}
	public void Close() {
		CloseAll();
		Destroy(this.gameObject);
		UIPlayer.Instance.Closed();
	}
}

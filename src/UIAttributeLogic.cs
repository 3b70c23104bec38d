/*
 * Fills the stat labels and sliders for a gun: damage, critical rate, critical damage, rate of
 * fire and reload time. The single-argument SetWeapon draws the base stats. The two-argument
 * overload first shows or hides the "Enchance" widgets that display the gain over the base stats,
 * then calls the single-argument version. SetError shows "?" and full sliders when no stats are
 * available.
 */
using UnityEngine;

public class UIAttributeLogic : MonoBehaviour {
	public UILabel mDamageUILabel;
	public UILabel mRICTUILabel;
	public UILabel mRICTDamageUILabel;
	public UILabel mSpeedUILabel;

	public UISlider mDamageSlider;
	public UISlider mRICTSlider;
	public UISlider mRICTDamageSlider;
	public UISlider mSpeedSlider;

	public UILabel mDamageUILabelEnchance;
	public UILabel mRICTUILabelEnchance;
	public UILabel mRICTDamageUILabelEnchance;
	public UILabel mSpeedUILabelEnchance;

	public UISlider mDamageSliderEnchance;
	public UISlider mRICTSliderEnchance;
	public UISlider mRICTDamageSliderEnchance;
	public UISlider mSpeedSliderEnchance;

	public UILabel m_ReloadUIlabel;
	public UISlider m_ReloadSlider;
	public UILabel m_ReloadUIlabelEnchance;
	public UISlider m_ReloadSliderEnchance;

	public void SetWeapon(DB_GunWeapon _gun)
	{
		mDamageUILabel.text = _gun.Damage.ToString ("###0");
		// Critical rate is stored as a fraction and shown as a percent, so 0.15 displays as "15".
		mRICTUILabel.text = (_gun.CriticalStrikeRate*100).ToString ("###0");
		mRICTDamageUILabel.text = _gun.CritDamage.ToString ("###0");
		if(_gun.AttackTime <= 0f)
		{
			mSpeedUILabel.text = "0";
		}
		else
		{
			// AttackTime is treated as seconds per shot and converted to shots per minute, so 0.2
			// gives 300.
			mSpeedUILabel.text = (60f / _gun.AttackTime).ToString ("####");
		}

		// Sliders use fixed scales. Damage 250 gives 0.5, and a speed of 300 per minute gives
		// 300/600 = 0.5.
		mDamageSlider.value = _gun.Damage / 500.0f;
		mRICTSlider.value = _gun.CriticalStrikeRate;
		mRICTDamageSlider.value = _gun.CritDamage / 500.0f;
		mSpeedSlider.value = 60f / _gun.AttackTime / 600.0f;

		m_ReloadUIlabel.text = _gun.ReloadSpeed.ToString ("0.#");
		// The reload bar is inverted, so a shorter reload fills more of it. A reload of 3.5 gives
		// 0.5, and a reload of 7 or more gives 0 or less.
		m_ReloadSlider.value = (7.0f - _gun.ReloadSpeed) / 7.0f;
	}

	public void SetWeapon(DB_GunWeapon _gun,DB_GunWeapon _enchance)
	{
		// The enhancement widgets are hidden for gun id 1 and when both weapons share a level. In
		// those cases only the base stats are drawn.
		if (_gun.Id == 1) 
		{
			mDamageSliderEnchance.gameObject.SetActive(false);
			mRICTSliderEnchance.gameObject.SetActive(false);
			mRICTDamageSliderEnchance.gameObject.SetActive(false);
			mSpeedSliderEnchance.gameObject.SetActive(false);
			m_ReloadSliderEnchance.gameObject.SetActive (false);

		} else if (_gun.WeaponLevel == _enchance.WeaponLevel) {
			mDamageSliderEnchance.gameObject.SetActive(false);
			mRICTSliderEnchance.gameObject.SetActive(false);
			mRICTDamageSliderEnchance.gameObject.SetActive(false);
			mSpeedSliderEnchance.gameObject.SetActive(false);
			m_ReloadSliderEnchance.gameObject.SetActive(false);

		} else {
			mDamageSliderEnchance.gameObject.SetActive (true);
			mRICTSliderEnchance.gameObject.SetActive (true);
			mRICTDamageSliderEnchance.gameObject.SetActive (true);
			mSpeedSliderEnchance.gameObject.SetActive (true);
			m_ReloadSliderEnchance.gameObject.SetActive (true);

			// Gains get an explicit "+" sign. Reload uses "-" because a lower reload time is
			// better, so 2.5 going to 2.0 shows "-0.500".
			mDamageUILabelEnchance.text = "+" + (_enchance.Damage - _gun.Damage).ToString ("###0");
			mRICTUILabelEnchance.text = "+" + ((_enchance.CriticalStrikeRate - _gun.CriticalStrikeRate) * 100).ToString ("###0");
			mRICTDamageUILabelEnchance.text = "+" + (_enchance.CritDamage - _gun.CritDamage).ToString ("###0");
			m_ReloadUIlabelEnchance.text = "-" + (_gun.ReloadSpeed - _enchance.ReloadSpeed).ToString ("0.000");
			// Only the base gun's AttackTime is checked before the enhanced value is used as a
			// divisor.
			if (_gun.AttackTime <= 0f)
			{
				mSpeedUILabelEnchance.text = "0";
			}
			else
			{
				mSpeedUILabelEnchance.text = "+" + (60f / _enchance.AttackTime - 60f / _gun.AttackTime).ToString ("###0");
			}

			mDamageSliderEnchance.value = _enchance.Damage / 500.0f;
			mRICTSliderEnchance.value = _enchance.CriticalStrikeRate;
			mRICTDamageSliderEnchance.value = _enchance.CritDamage / 500.0f;
			mSpeedSliderEnchance.value = 60f / _enchance.AttackTime / 600.0f;
			m_ReloadSliderEnchance.value = (7.0f - _enchance.ReloadSpeed) / 7.0f;
		}

		// The base stats are drawn on every path, after any enhancement widgets are set up.
		SetWeapon (_gun);
	}

	/// <summary>
	/// Only the four main stats are reset. The reload and enhancement widgets keep whatever they
	/// showed before.
	/// </summary>
	public void SetError()
	{
		mDamageUILabel.text = "?";
		mRICTUILabel.text = "?";
		mRICTDamageUILabel.text = "?";
		mSpeedUILabel.text = "?";

		mDamageSlider.value = 1.0f;
		mRICTSlider.value = 1.0f;
		mRICTDamageSlider.value = 1.0f;
		mSpeedSlider.value = 1.0f;
	}
}

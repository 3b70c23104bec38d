using UnityEngine;

/// <summary>
/// Player bar showing gold, diamonds and level read from UIPlayerData.
/// </summary>
public class UIPlayerWindow : MonoBehaviour {
	/// <summary>
	/// 金币文本
	/// </summary>
	public UILabel mGoldLabel;
	/// <summary>
	/// 钻石文本
	/// </summary>
	public UILabel mDiamondsLabel;
	/// <summary>
	/// 等级文本
	/// </summary>
	public UILabel mLevelLabel;
	private void Start() {
		/// 更新玩家信息文本
		UpdataLabel();
	}
	/// <summary>
	/// 关闭
	/// </summary>
	public void Closed(){
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 更新玩家信息文本
	/// </summary>
	public void UpdataLabel() {
		// Reads live values on every call, so it must be re-run after currency or level changes.
		mGoldLabel.text = UIPlayerData.GetGold().ToString();
		mDiamondsLabel.text = UIPlayerData.GetDiamonds().ToString();
		mLevelLabel.text = UIPlayerData.GetLevel().ToString();
	}
	
	public void TestAddMoney() {
	}
	
	public void TestAddDiamond() {
	}
	
	public void TestStart() {
		Application.LoadLevel("ZombiePlay");
	}
}

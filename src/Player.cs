/*
 * Takes hits through trigger contacts and passes the damage to the play UI's blood display. When
 * bTest is set, damage is ignored.
 */
using UnityEngine;
 
public class Player : MonoBehaviour
{
    private int mTotalHealth;   //总的生命值
    private int mCurrentHealth; //当前生命值

    public bool bTest = false;

    void Start () { }



    //玩家受到攻击
    public void BeAttack(int _damage)
    {
        if (bTest)
        {
            return;
        }

        UIPlay.Instance.ui.DelBlood(_damage);
     }

    void ShowFail()
    {
        UIFail.Instance.Show();
    }

    void OnTriggerEnter(Collider other)// 玩家被碰撞 扣血
    {
        // Only a collider on an object named exactly "BlastingBoom" hurts the player, and that
        // object must carry a ThrowBoom component to supply the damage.
        if (other.transform.name == "BlastingBoom")
        {
            BeAttack(other.GetComponent<ThrowBoom>().GetDamage());
        }
    }
}

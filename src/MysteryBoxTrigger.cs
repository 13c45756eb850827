/*
 * Rewards the object named Player when it enters, with the reward chosen by the tag of this
 * trigger's parent. A MysteryBox parent opens the chest UI at the box's on-screen position, then
 * is hidden or pooled; any other parent adds to the matching stone or scroll counter, with scrolls
 * also credited as currency, before being pooled, starting the player's star effect and clearing
 * the player's boss stone.
 */
using UnityEngine;

//宝箱检测赏赐道具脚本
public class MysteryBoxTrigger : MonoBehaviour
{

	#region Method

	#endregion

	#region Event Method

    void OnTriggerEnter(Collider collider)
    {
        // Matches on the collider's name, so only an object named exactly Player triggers a
        // reward.
        if (collider.name.Equals("Player"))
        {
            if (transform.parent.CompareTag("MysteryBox"))
            {
                /////////////////宝箱开启//////////////////
                LTUIInterface.instance.setBaoxiangTime(true);
                Vector3 pos = Camera.main.WorldToScreenPoint(transform.parent.position);
                // Depth is dropped so only the screen x and y reach the UI.
                pos.z = 0;
                int[] resWH = LTUIInterface.instance.getResoureWH();
                // Rescales screen pixels to the UI resolution: x 960 on a 1920-wide screen with a
                // 1280-wide UI gives 640.
                float finalPosX = pos.x * resWH[0] / Screen.width;
                float finalPosY = pos.y * resWH[1] / Screen.height;
                LTUIInterface.instance.SetBaoXiangPosition(new Vector3(finalPosX, finalPosY, pos.z));
                /////////////////宝箱开启//////////////////
                GameObject parent = transform.parent.gameObject;
                MysteryBox box = parent.GetComponent<MysteryBox>();
                // A box holding equipment is only hidden and flags the pickup instead of going
                // back to the pool.
                if (box.haveEquip == true)
                {
                    parent.SetActive(false);
                    Player.self.attribute.PickUpEquip = true;
                }
                else
                {
                    ObjectPool.self.addObject(parent);
                }


            }
            else {
                if (transform.parent.CompareTag("bluefushi")) 
                {
                    Player.self.attribute.BlueStoneCount++;
                }
                else if(transform.parent.CompareTag("cyanfushi"))
                {
                    Player.self.attribute.CyanStoneCount++;
                }
                else if (transform.parent.CompareTag("greendfushi"))
                {
                    Player.self.attribute.GreenStoneCount++;
                }
                else if (transform.parent.CompareTag("redfushi"))
                {
                    Player.self.attribute.RedStoneCount++;
                }
                else if (transform.parent.CompareTag("yellowdfushi"))
                {
                    Player.self.attribute.YellowStoneCount++;
                }
                else if (transform.parent.CompareTag("Scroll1"))
                {
                    Player.self.attribute.ScrollGreenCount++;
                    LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Pony_roll1, 1);
                }
                else if (transform.parent.CompareTag("Scroll2"))
                {
                    Player.self.attribute.ScrollBlueCount++;
                    LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Pony_roll2, 1);
                }
                else if (transform.parent.CompareTag("Scroll3"))
                {
                    Player.self.attribute.ScrollPurpleCount++;
                    LTUIInterface.instance.AddPlayerCurrency(UICurrencyType.Pony_roll3, 1);
                }

                // Runs for every non-box parent, even one whose tag matched none of the branches
                // above.
                ObjectPool.self.addObject(transform.parent.gameObject);
                Player.self.StartStarEffect();

                if (Player.self.bossStone != null)
                {
                    Player.self.bossStone = null;
                }
            }
        }
    }

	#endregion
}

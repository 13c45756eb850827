/*
 * Adds 20 energy to the player on any trigger entry, then hides its object one frame later through
 * a coroutine.
 */
using UnityEngine;
using System.Collections;

//能量补充
public class Item02Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {
        Player.self.attribute.Energy += 20f;
        StartCoroutine(HideMe());
    }

    private IEnumerator HideMe()
    {
        yield return 1;
        gameObject.SetActive(false);
    }
    #endregion
}

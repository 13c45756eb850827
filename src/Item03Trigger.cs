/*
 * On any trigger entry, hides its own object one frame later through a coroutine, applying no
 * other effect.
 */
using UnityEngine;
using System.Collections;

//瞬移
public class Item03Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method

    void OnTriggerEnter()
    {
        StartCoroutine(HideMe());
    }

    private IEnumerator HideMe()
    {
        yield return 1;
        gameObject.SetActive(false);
    }
    #endregion
}

/*
 * On any trigger entry, uses the inspector-set item type through the shared factory unpurchased,
 * hides this object, and logs its name.
 */
using UnityEngine;

//在追星者触碰时触发
public class ItemTrigger : MonoBehaviour
{
    private AudioSource itemAudio;

    public ItemType itemType;

    #region Init & Exit

    void Awake()
    {

    }
    #endregion


    #region Event Method
    void OnTriggerEnter()
    {
        ItemsFactory.factory.UseItem(itemType, false);
        gameObject.SetActive(false);

        print(transform.name);
    }
    #endregion
}

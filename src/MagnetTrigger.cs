/*
 * Hides its own object on any trigger entry, applying no other effect; the empty Awake does
 * nothing.
 */
using UnityEngine;

public class MagnetTrigger : MonoBehaviour
{
	#region Instance Field
	#endregion

	#region Method

	#endregion


	#region Init & Exit

    void Awake()
    {
    }
	
	#endregion

	#region Update
    #endregion

	#region Event Method

	void OnTriggerEnter()
    {
        gameObject.SetActive(false);
    }

	#endregion



	#region Set & Get
	#endregion

}

/*
 * Caches its own transform on wake and clears the activation flag on every enable, so each enable
 * starts with the flag false.
 */
using UnityEngine;

//金币缩放
public class CoinMove : MonoBehaviour
{


	#region Instance Field

    private bool actived = false;
    private float startTime = 0;

    private Transform tr;

	#endregion

	#region Method


    void Awake()
    {
        tr = transform;
    }

    
    void OnEnable()
    {
        actived = false;
    }

    #endregion

    #region Event Method


	#endregion



	#region Set & Get
	#endregion

}

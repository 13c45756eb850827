/*
 * Receives trigger enter and exit events for any collider but responds to neither.
 */
using UnityEngine;

public class WarnTrigger : MonoBehaviour
{

    #region Method

    #endregion

    #region Event Method

    void OnTriggerEnter(Collider collider)
    {

    }

    void OnTriggerExit(Collider collider)
    {

    }

	#endregion



	#region Set & Get
	#endregion

}

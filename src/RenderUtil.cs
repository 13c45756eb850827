/*
 * On any trigger entry, activates every object in fxObjs.
 */
using UnityEngine;

public class RenderUtil : MonoBehaviour {

    public GameObject[] fxObjs;
    
    void OnTriggerEnter(){
        for(int i = 0; i < fxObjs.Length; i++)
            fxObjs[i].SetActive(true);
    }
}

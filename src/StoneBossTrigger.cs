/*
 * When a collider tagged SuperSkill enters, looks at the grandparent's name and calls the
 * super-skill death on its StoneBoss or TreeBoss component; any other name is ignored.
 */
using UnityEngine;

public class StoneBossTrigger : MonoBehaviour
{

	#region Method

	#endregion
	
	#region Event Method

    void OnTriggerEnter(Collider collider) {
    
        if (collider.CompareTag("SuperSkill"))
        {
            
            if (transform.parent.parent.name.Equals("StoneBoss"))
            {
                StoneBoss stone = transform.parent.parent.GetComponent<StoneBoss>();
                stone.PlayDeadAsSuperSkill();
            }
            else if (transform.parent.parent.name.Equals("TreeBoss"))
            {
                TreeBoss tree = transform.parent.parent.GetComponent<TreeBoss>();
                tree.PlayDeadAsSuperSkill();
            }
            
        }
    }

	#endregion



	#region Set & Get
	#endregion

}

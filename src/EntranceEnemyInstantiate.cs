using UnityEngine;

public class EntranceEnemyInstantiate : MonoBehaviour {

	private Animator anim;
	public GameObject[] PlayersAvatar;
	private GameObject enemy;
	
	void Awake()
	{
		Debug.Log ("Team:" + ControllerScript.team2);
		// team2 is treated as one-based, so a value of 1 picks element 0 of EntranceWrestlers.
		enemy = (GameObject)Instantiate (PrefabsContainer.instance.EntranceWrestlers[ControllerScript.team2-1]);
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = this.gameObject.transform;
		// After parenting, the local transform is reset so the clone sits at this object's origin,
		// unrotated, at unit scale.
		enemy.transform.localScale = Vector3.one;
		enemy.transform.localPosition = Vector3.zero;
		enemy.transform.localEulerAngles = Vector3.zero;
	}

}

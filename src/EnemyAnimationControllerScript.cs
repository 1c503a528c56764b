/*
 * Caches at start the index of the "Player" layer and the AiAnimation component found on the root
 * of this object's hierarchy.
 */
using UnityEngine;


public class EnemyAnimationControllerScript : MonoBehaviour
  {
	RaycastHit hit;
	int playerLayer;
	public static float gloveDistance;
	int frameCount ;
	AiAnimation aiAnimation;
	public int minLayerMask = 11;
	public int maxLayerMask = 12; 
	
	void Start ()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		aiAnimation  = transform.root.gameObject.GetComponent<AiAnimation>();  
		
	}
	float tt = 0;
	
  }

/*
 * Every sixteenth LateUpdate, while no winner is set and a HUD-tagged object exists, sphere-casts
 * forward against a fixed layer mask. It stores the hit distance in the static gloveDistance and
 * plays idle when an enemy-layer hit is under 0.2 away.
 */
using UnityEngine;


public class PlayerAnimationControllerScript : MonoBehaviour
{
	RaycastHit hit;
	int enemyLayer;
	public static float gloveDistance;
	int frameCount= 0 ;
	playerAnimation pAnimation;
	void Start ()
	{
		enemyLayer = LayerMask.NameToLayer("Enemy");
		pAnimation  = transform.root.gameObject.GetComponent<playerAnimation>(); 
		
	}

	void LateUpdate()
	{
		frameCount++;
		// frameCount must reach 16 before the cast runs, and is then reset to 0.
		if(frameCount > 15)
		{
			frameCount = 0;
			int layerMask = 106496;
			RaycastHit hit1;
			if(GameConstants.winStatus == GameConstants.WinStatus.NONE)
	        {	
				if(GameObject.FindGameObjectWithTag("HUD")!=null)
				{
					if (Physics.SphereCast(transform.position, 0.750f, transform.TransformDirection(Vector3.forward),out hit1, Mathf.Infinity, layerMask))
					{
						gloveDistance = hit1.distance;
						if(hit1.transform.gameObject.layer == enemyLayer && hit1.distance < 0.20f)
						{
							pAnimation.playIdleAnimation();
						}
					}
				}
			}
		}
		
	}
}

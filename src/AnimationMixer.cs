/*
 * Sets up layered playback on the attached legacy Animation component. Start loops all clips, puts
 * three clips on layers 0–2, limits "cross" to the shoulder's subtree and stops playback. The
 * helper methods then reassign the layers of two named clips and cross-fade to one of them, so the
 * clip on the higher layer overrides lower ones on shared bones.
 */
using UnityEngine;

public class AnimationMixer : MonoBehaviour {

	public	Transform shoulder;
	
	void Start () {
		GetComponent<Animation>().wrapMode	=	WrapMode.Loop;
		GetComponent<Animation>()["cross"].wrapMode=	WrapMode.Loop;

		GetComponent<Animation>()["standard_walk_inPlace"].layer=	0;
		GetComponent<Animation>()["cross"].layer	=	1;
		GetComponent<Animation>()["running_inPlace"].layer=	2;

		// Once given a mixing transform, "cross" animates only the shoulder and its children, so
		// lower layers keep driving the rest of the body.
		GetComponent<Animation>()["cross"].AddMixingTransform(shoulder);
		GetComponent<Animation>()["box_walk"].AddMixingTransform(gameObject.transform);
		GetComponent<Animation>().Stop();
		print("hello world");
	}
	
	
	public void MergeTwoAnimations (string highPriorityAnimation,string lowPriorityAnimation){
		GetComponent<Animation>()[lowPriorityAnimation].layer	=	0;
		GetComponent<Animation>()[highPriorityAnimation].layer	=	2;
		
		GetComponent<Animation>().CrossFade(highPriorityAnimation);
		
	}
	void UndoMixedAnimation(string highPriorityAnimation,string lowPriorityAnimation)
	{
		GetComponent<Animation>()[lowPriorityAnimation].layer	=	1;
		GetComponent<Animation>()[highPriorityAnimation].layer	=	1;
		
		GetComponent<Animation>().CrossFade(lowPriorityAnimation);
	}

	void ApplyThirdAnimation(string highPriorityAnimation,string lowPriorityAnimation,string thirdAnimation){
		GetComponent<Animation>()[lowPriorityAnimation].layer= 0;
		GetComponent<Animation>()[highPriorityAnimation].layer	=	0;
		
		GetComponent<Animation>().CrossFade(thirdAnimation);
	}
	
}

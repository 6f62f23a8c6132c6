using UnityEngine;

public class ThrowArrow : StateMachineBehaviour {
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Find returns null when no child is named "Arrow", so this state needs that child to
		// exist.
		animator.gameObject.transform.Find("Arrow").gameObject.SetActive(true);
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Exiting this state destroys the whole animated object, not only the arrow.
		Destroy(animator.gameObject);
	}
}

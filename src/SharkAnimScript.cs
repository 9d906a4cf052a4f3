/*
 * Drives two legacy Animation components, one for a crocodile and one for a shark, setting
 * per-clip playback speeds on the first enable and switching clips on request. playAnimation picks
 * the component by isShark, maps an AnimState to that component's clip name, optionally sets
 * looping, assigns the clip and plays it. The requested state is recorded before the lookup, so
 * getCurrentAnim reports it even when no clip matched and nothing played.
 */
using UnityEngine;

public class SharkAnimScript : MonoBehaviour 
{
	public float idleAnimSpeed, SwimAnimSpeed, DieAnimSpeed, AttackAnimSpeed, sharkSwimAnimSpeed, sharkDeathAnimSpeed, sharkAttackAnimSpeed;
	
	public Animation crocAnim, sharkAnim;
	public enum AnimState
	{
		SWIM,
		DEATH,
		ATTACK,
		NONE,
		IDLE
	};
	protected AnimationClip animClip;
	protected AnimState currentState;
	protected bool isSpeedSet = false;
	
	void OnEnable ()
	{
		// The flag keeps the speeds from being reapplied when the component is disabled and
		// enabled again.
		if (!isSpeedSet) {
			isSpeedSet = true;
			
			Debug.Log("GO NAME : " + gameObject.name);
			
			crocAnim["Idle"].speed = idleAnimSpeed;
			crocAnim["Swim"].speed = SwimAnimSpeed;
			crocAnim["Die"].speed = DieAnimSpeed;
			crocAnim["Bite_Attack"].speed = AttackAnimSpeed;
			
			sharkAnim["Swim"].speed = sharkSwimAnimSpeed;
			sharkAnim["Death"].speed = sharkDeathAnimSpeed;
			sharkAnim["Attack"].speed = sharkAttackAnimSpeed;
		}
	}

	public void stopAnimation ()
	{
		// Only the crocodile component is stopped; the shark component keeps playing.
		crocAnim.Stop();
	}

	public void playAnimation(bool isShark, AnimState animName, bool isLooping)
	{	
		if (!isShark) {
			currentState = animName;

			switch (animName) {
			case AnimState.IDLE:
				animClip = crocAnim.GetClip ("Idle");
				break;
			case AnimState.SWIM:
				animClip = crocAnim.GetClip ("Swim");
				break;
			case AnimState.ATTACK:
				animClip = crocAnim.GetClip ("Bite_Attack");
				break;
			case AnimState.DEATH:
				animClip = crocAnim.GetClip ("Die");
				break;
      default:
          return;
			}
			
			// Passing false leaves the clip's earlier wrap mode in place rather than resetting it.
			if (isLooping) {
				animClip.wrapMode = WrapMode.Loop;
			}
			crocAnim.clip = animClip;
			crocAnim.Play ();
		} else {
			currentState = animName;
			switch (animName) {
			case AnimState.SWIM:
				animClip = sharkAnim.GetClip ("Swim");
				break;
			case AnimState.ATTACK:
				animClip = sharkAnim.GetClip ("Attack");
				break;
			case AnimState.DEATH:
				animClip = sharkAnim.GetClip ("Death");
				break;
			// IDLE and NONE have no shark clip, so nothing plays.
			default:
				return;
			}
			
			if (isLooping) {
				animClip.wrapMode = WrapMode.Loop;
			}
			sharkAnim.clip = animClip;
			sharkAnim.Play ();

		}
	}

	public AnimState getCurrentAnim ()
	{
		return this.currentState;
	}

}

using UnityEngine;

public class LevelAnimController : MonoBehaviour {
	public int controlFlag = 0;
	public int eventAction = 0;
	public int eventValue = 0;
	
	public string ActiveAnimName {
		get {
			Animation anim = GetComponent<Animation>();
			AnimationState animState = anim.GetPlayingAnimation();
			if (animState == null) {
				return string.Empty;
			}
			return animState.name;
		}
		set {
			// Only restart when the name differs, so assigning the current clip keeps it playing.
			if (ActiveAnimName != value) {
				Animation anim = GetComponent<Animation>();
				anim.Play(value);
			}
		}
	}
	
	/// <summary>
	/// controlFlag is a one-shot command handled once and reset to 0: 1 plays or restores speed, 2
	/// freezes, 3 arms the event pause.
	/// </summary>
	void FixedUpdate() {
		if (controlFlag == 1){
			// play animation
			Animation anim = GetComponent<Animation>();
			if (anim.isPlaying){
				anim.ResetAnimationSpeed();
			}
			else{
				anim.Play();
			}
			controlFlag = 0;
		}
		else if(controlFlag == 2){ //set speed to 0 ( stop )
			Animation anim = GetComponent<Animation>();
			if (anim.isPlaying){
				anim.GetPlayingAnimation().speed = 0;
			}
			controlFlag = 0;
		}
		else if (controlFlag == 3){
			eventAction = 1;
			controlFlag = 0;
		}
	}
	
	/// <summary>
	/// Once armed by command 3, the next event freezes the playing clip, records its value and
	/// clears eventAction, so later events do not freeze until command 3 arms it again.
	/// </summary>
	void OnAnimEvent(int value){
		if (eventAction == 1){
			Animation anim = GetComponent<Animation>();
			if (anim.isPlaying){
				anim.GetPlayingAnimation().speed = 0;
				eventValue = value;
				eventAction = 0;
			}
		}
	}
	
	public float PlayingSpeed {
		get {
            Animation anim = GetComponent<Animation>();
            if (!anim.isPlaying)
            {
				// Returns 0 when nothing plays, the same value as a frozen clip.
				return 0;
			}
			return anim.GetPlayingAnimation().speed;
		}
	}
    public void PlayObjectAnim(GameObject go, string animName)
    {
        Animation anim = go.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play(animName);
        }
    }
}

/*
 * Shows how many popsicles remain and animates a collected popsicle flying to the counter item.
 * MovePopsicleFinish starts the chain, and iTween calls ScaleItem on this object when the move
 * ends; ScaleItem plays the eat animation, pulses the item and lowers the count. Start reads the
 * total from Contance, so the level must be loaded before this object starts.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class PopsicleScript : MonoBehaviour {
    public TextMesh countPopsicle;
    public GameObject item;
    private int posicleCollect;
    // Use this for initialization
    void Start () {
        posicleCollect =Contance.popsiclesToCollect;
        countPopsicle.text = posicleCollect.ToString();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void MovePopsicleFinish(GameObject obj) {
        iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.2f));
        // The move waits 0.2 s for the rotation to finish first; oncompletetarget makes iTween
        // call ScaleItem on this object rather than on the moved popsicle.
        iTween.MoveTo(obj, iTween.Hash("position", item.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear,"delay",0.2f,"oncomplete","ScaleItem", "oncompletetarget",this.gameObject));
    }

    public void ScaleItem() {
      
        AnimationStatePopsicle(this.gameObject, "eat", false);

        iTween.ScaleTo(item, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 0.3f));
        // Delayed by 0.3 s so it begins exactly when the grow to 1.2 ends, giving a quick pulse
        // back to normal size.
        iTween.ScaleTo(item, iTween.Hash("scale",new Vector3 (1f,1f,1f), "time", 0.2f,"delay", 0.3f));
        posicleCollect--;

        countPopsicle.text = posicleCollect.ToString();

    }

    public void AnimationStatePopsicle(GameObject obj, string nameAnimation, bool loop) {
        // An animation that is already playing is not restarted; after the one-shot, idle is
        // queued on the same track to loop.
        if (!obj.GetComponent<SkeletonAnimation>().AnimationName.Equals(nameAnimation))
        {
            obj.GetComponent<SkeletonAnimation>().state.SetAnimation(0, nameAnimation, loop);
            obj.GetComponent<SkeletonAnimation>().state.AddAnimation(0, "idle", true, 0);
        }
    }
    public void AnimationWinOrLose(GameObject obj, string nameAnimation, bool loop)
    {
        if (!obj.GetComponent<SkeletonAnimation>().AnimationName.Equals(nameAnimation))
        {
            obj.GetComponent<SkeletonAnimation>().state.SetAnimation(0, nameAnimation, loop);
        }
    }
}

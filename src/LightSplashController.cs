/*
 * Plays one of three splash animations chosen by animNum. When the animation reports that it has
 * ended, it returns this object to the GameController's shared cache for reuse.
 */
using UnityEngine;

public class LightSplashController : MonoBehaviour
{
    Animator anim;
    Cache cache;
    public int animNum;

	// Use this for initialization
	public void Start ()
	{
        anim = GetComponent<Animator>();
	}

    public void PlayAnim()
    {
        // Fetches the Animator here if PlayAnim runs before Start; an animNum outside 0 to 2 plays
        // nothing.
        if (null == anim)
        {
            anim = GetComponent<Animator>();
        }

        switch (animNum)
        {
            case 0:
                anim.Play("LightSplash");
                break;
            case 1:
                anim.Play("LightSplash2");
                break;
            case 2:
                anim.Play("LightSplash3");
                break;
        }
    }

    public void LightSplashTerminated()
    {
        GetCache().PutObject(this.gameObject);
    }

    public Cache GetCache()
    {
        if (null == cache)
        {
            cache = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().GetCache();
        }
        return cache;
    }

}

/*
 * Flies sprites along bezier paths into a goal and flashes a flare as each one arrives. Start
 * builds one hidden Pair per sprite on a random path. Animate arms the first N pairs with
 * staggered delays and random speeds. Update advances armed pairs each frame, fading and shrinking
 * them. On arrival it hides the sprite, resets the flare to full and dispatches
 * AnimationInGoalSignal. The flare then fades and grows every frame until it is transparent.
 */
using UnityEngine;
using Assets.External_Assets.Utils;
using strange.extensions.signal.impl;

public class ProgressingAnimation : MonoBehaviour {

    public PolyBezier[] beziers;
    public SpriteRenderer[] sprites;
    public SpriteRenderer GoalFlare;
    private Pair[] pairs;

	// Use this for initialization
	void Start () {

        pairs = new Pair[sprites.Length];
        
        for(int i = 0; i < sprites.Length;i++)
        {
            SpriteRenderer sprite = sprites[i];
            sprite.enabled = false;
            pairs[i] = new Pair();
            // The path is picked once here, so each sprite follows the same path on every Animate
            // call.
            pairs[i]._wayIndex = Random.Range(0, beziers.Length);
            pairs[i]._sprite = sprite;
        }

       // This sets the alpha on the shared material, which changes every renderer using that
       // material.
       GoalFlare.sharedMaterial.color = new Color(1, 1, 1, 0);
    }
	
	// Update is called once per frame
	void Update () {
	    for(int i = 0; i < pairs.Length;i++)
        {
            Pair pair = pairs[i];
            if (!pair._completed)
            {
                pair._startDelay -= Time.smoothDeltaTime;
                if (pair._startDelay <= 0)
                {
                    if (!pair._sprite.enabled)
                    {
                        pair._sprite.enabled = true;
                    }

                    pair._t += pair._speed *Time.smoothDeltaTime;
                    if (pair._speed < 1)
                    {
                        // While below 1, speed grows 2% per frame, for example 0.3 → 0.306 →
                        // 0.312. Once it reaches 1 it stops growing.
                        pair._speed *= 1.02f;
                    }

                    pair._sprite.transform.localPosition = MathHelper._pointOnLineMultiLine(beziers[pair._wayIndex]._waypoints, pair._t);
                    // At t = 1 the sprite has alpha 0.7 and scale 0.3.
                    pair._sprite.material.color = new Color(1, 1, 1, 1 - pair._t * 0.3f);
                    float scaleTo = 1 - pair._t * 0.7f;
                    pair._sprite.transform.localScale = new Vector3(scaleTo, scaleTo);

                    // Arrival requires t past 1. Each arriving sprite completes once and fires the
                    // flare and signal once.
                    if (pair._t > 1)
                    {
                        pair._sprite.enabled = false;
                        pair._completed = true;
                        AnimationInGoal();
                    }
                }
            }
        }

        //GOAL FLARE
        if (GoalFlare.sharedMaterial.color.a > 0)
        {
            // Alpha drops by 4 per second, so a full flare vanishes in about 0.25 s while its
            // scale grows by 0.05 per frame.
            GoalFlare.sharedMaterial.color = new Color(
                1, 1, 1, GoalFlare.sharedMaterial.color.a - 4*Time.smoothDeltaTime);
            GoalFlare.transform.localScale = new Vector3(GoalFlare.transform.localScale.x + 0.05f, GoalFlare.transform.localScale.y + 0.05f, 1 );
        }
	}

    public Signal AnimationInGoalSignal = new Signal();
    void AnimationInGoal()
    {
        GoalFlare.sharedMaterial.color = new Color(1, 1, 1, 1);
        GoalFlare.transform.localScale = new Vector3(1, 1, 1);

        AnimationInGoalSignal.Dispatch();
    }

    /// <summary>
    /// Needs Start to have run, since pairs is built there. The count is raised to 2, then capped
    /// at pairs.Length; the cap wins.
    /// </summary>
    public void Animate(int sprites)
    {
        if (sprites < 2)
        {
            sprites = 2;
        }
        if (sprites > pairs.Length)
        {
            sprites = pairs.Length;
        }
        for (int i = 0; i < sprites; i++)
        {
            Pair pair = pairs[i];
            // With 4 sprites the start delays are 0, 0.1, 0.2 and 0.3 seconds.
            pair._startDelay = i / (float)sprites * 0.4f;
            pair._sprite.transform.localPosition = beziers[pair._wayIndex]._waypoints[0];
            pair._speed = Random.Range(0.3f, 0.45f);
            pair._t = 0;
            pair._completed = false;
        }
    }
}

class Pair
{

    public float _t;
    public float _startDelay;
    public float _speed;
    public int _wayIndex;
    public SpriteRenderer _sprite;
    /// <summary>
    /// Starts true so Update skips every pair until Animate arms it.
    /// </summary>
    public bool _completed = true;
}

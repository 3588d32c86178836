/*
 * Cycles this object's legacy Animation through animations with the arrow keys, wrapping at both
 * ends, and replays the current clip on Space. i starts at -1, so the first Right press selects
 * clip 0 and the first Left press selects the last clip.
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour
{
    public AnimationClip[] animations;
    int i = -1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (i < animations.Length - 1)
            {
                i++;
            }
            else
            {
                i = 0;
            }

            animation.clip = animations[i];
            animation.Play();
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (i > 0)
            {
                i--;
            }
            else
            {
                i = animations.Length - 1;
            }
            animation.clip = animations[i];
            animation.Play();
        }

        else if (Input.GetKeyDown(KeyCode.Space))
        {
            animation.Play();
        }
    }
}

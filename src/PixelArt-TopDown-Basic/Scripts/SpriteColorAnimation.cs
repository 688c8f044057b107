/*
 * Loops a sprite's colour through a gradient every time seconds, starting each instance at a
 * random point so copies stay out of step.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class SpriteColorAnimation : MonoBehaviour
    {
        public Gradient gradient;
        public float time;

        SpriteRenderer sr;
        float timer;

        // Use this for initialization
        void Start()
        {
            timer = time * Random.value;
            sr = GetComponent<SpriteRenderer>();
        }

        // Update is called once per frame
        void Update()
        {
            if (sr)
            {
                timer += Time.deltaTime;
                // Wraps to 0 instead of subtracting time, so any overshoot past the end is
                // dropped.
                if (timer > time) timer = 0;

                sr.color = gradient.Evaluate(timer / time);
            }
        }
    }
}

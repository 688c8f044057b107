/*
 * Fades a set of rune sprites in while something is inside the trigger and out after it leaves,
 * easing one shared colour each frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class PropsAltar : MonoBehaviour
    {
        public List<SpriteRenderer> runes;
        public float lerpSpeed;
        
        private Color curColor;
        private Color targetColor;

        void Awake()
        {
            // The target colour takes the first rune's RGB, and only its alpha is switched later.
            // curColor starts as fully transparent black.
            targetColor = runes[0].color;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            targetColor.a = 1;
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            targetColor.a = 0;
        }

        void Update()
        {
            curColor = Color.Lerp(curColor, targetColor, lerpSpeed * Time.deltaTime);
            foreach (SpriteRenderer i in runes)
            {
                i.color = curColor;
            }
        }
    }
}

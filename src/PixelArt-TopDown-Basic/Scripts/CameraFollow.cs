/*
 * Makes the camera trail a target, keeping the offset it had at Start and easing towards that
 * position each frame.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class CameraFollow : MonoBehaviour
    {

        public float lerpSpeed = 1.0f;
        public Transform target;

        private Vector3 offset;

        private Vector3 targetPos;


        // Use this for initialization
        void Start()
        {
            if (target == null) return;

            offset = transform.position - target.position;
        }

        // Update is called once per frame
        void Update()
        {
            if (target == null) return;

            targetPos = target.position + offset;
            // Each frame closes the fraction lerpSpeed × deltaTime of the remaining gap. For
            // example, 1 × 0.016 closes about 1.6% per frame, and a product of 1 or more snaps
            // straight to the target.
            transform.position = Vector3.Lerp(transform.position, targetPos, lerpSpeed * Time.deltaTime);
        }
    }
}

/*
 * When an object leaves this trigger, moves it to a named physics layer and sets the sorting layer
 * on its sprite and on every child sprite.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class LayerTrigger : MonoBehaviour
    {
        public string layer;
        public string sortingLayer;

        private void OnTriggerExit2D(Collider2D other)
        {
            // Modify layer
            other.gameObject.layer = LayerMask.NameToLayer(layer);

            // Modify sprite sorting layer
            SpriteRenderer sr = other.gameObject.GetComponent<SpriteRenderer>();
            sr.sortingLayerName = sortingLayer;

            // Modify all sorting layers in children
            SpriteRenderer[] srs = other.gameObject.GetComponentsInChildren<SpriteRenderer>();
            // GetComponentsInChildren includes the object itself, so its own renderer is set again
            // here.
            foreach (SpriteRenderer i in srs)
                i.sortingLayerName = sortingLayer;
        }
    }
}

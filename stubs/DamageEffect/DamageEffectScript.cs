// Stand-in for the DamageEffect asset: Blink tints the object's sprite red for a moment, after an
// optional delay, then gives it back its colour.
using System.Collections;
using UnityEngine;

namespace DamageEffect
{
    public class DamageEffectScript : MonoBehaviour
    {
        public void Blink(float delay, float duration) {
            StartCoroutine("BlinkRoutine", new float[] { delay, duration });
        }

        IEnumerator BlinkRoutine(float[] times) {
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            if (times[0] > 0f) yield return new WaitForSeconds(times[0]);
            if (sprite == null) yield break;
            Color before = sprite.color;
            sprite.color = Color.red;
            yield return new WaitForSeconds(times[1]);
            sprite.color = before;
        }
    }
}

/*
 * Empty component with no behaviour, so attaching it has no effect.
 */
using UnityEngine;

public class Social_GameCenter : MonoBehaviour
{
}

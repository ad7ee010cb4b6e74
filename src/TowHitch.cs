/*
 * An empty behaviour; Level only wires it into ComponentLinks.towHitch.
 */
using UnityEngine;

public class TowHitch : MonoBehaviour
{
}

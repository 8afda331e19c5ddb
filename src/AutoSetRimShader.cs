/*
 * Declares an empty component with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class AutoSetRimShader : MonoBehaviour { }

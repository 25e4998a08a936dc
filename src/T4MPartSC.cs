/*
 * Empty component, also active in edit mode, listed under the T4M menu.
 */
using UnityEngine;
    [ExecuteInEditMode]
    [AddComponentMenu("T4M/T4MPartSC")]
    public class T4MPartSC : MonoBehaviour
    {

    }

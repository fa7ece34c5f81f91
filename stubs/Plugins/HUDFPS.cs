// Stands in for HUDFPS (Unify Community wiki frames-per-second counter): a component switched on and off, showing nothing.
using UnityEngine;

public class HUDFPS : MonoBehaviour { }

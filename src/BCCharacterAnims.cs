using UnityEngine;

/// <summary>
/// Added by BCHomeArea to each character copy that replaces the runner placeholder. Nothing in this
/// scene calls a member of it.
/// </summary>
public class BCCharacterAnims : MonoBehaviour {
}

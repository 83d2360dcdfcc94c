// Stand-in for NGUI's UILabel, an asset that is not available here: only the text the game sets.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = "";
}

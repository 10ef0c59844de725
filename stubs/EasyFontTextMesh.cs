// Stand-in for the EasyFontTextMesh text renderer: plain, a component that holds its text.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour {
	public string Text = string.Empty;
}

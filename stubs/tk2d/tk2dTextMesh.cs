// Stand-in for 2D Toolkit's text mesh: what it shows changes only at Commit.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Vector3 scale = Vector3.one;
	public string committedText = string.Empty;

	public void Commit() { committedText = text; }
}
